/*
 * Drives a set of nine numbered tools dropped on the zone named noseHit. Every match hides the
 * pointing hand, stops the tool from being dragged or colliding again, and tweens it from its
 * release point. Some tools also play a rotation tween, and the two clippers set isClipperOne and
 * isClipperTwo on Game_Manager. Only the injection continues after the drop: InjectionAnimation
 * and then InjectionReturn run on timers and share the tool through tempObj.
 */
using UnityEngine;

public class OxygenMaskHit : MonoBehaviour
{
    /// <summary>
    /// tempObj is set only by the injection branch and is read by both delayed methods.
    /// </summary>
    public GameObject tempObj, pointedHand;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        Debug.Log(this.name + " collide with " + other.name);
        // Every branch tests this.name, so an instance with any other name ignores all triggers.
        if (this.name.Equals("noseHit") && other.name.Equals("1_OxygenMask"))
        {
            pointedHand.SetActive(false);
            other.GetComponent<UIDragObject>().enabled = false;
            other.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponents<TweenPosition>()[0].from = other.transform.localPosition;
            other.GetComponents<TweenPosition>()[0].PlayForward();
        }

        // The marker and the cutter drive TweenPosition index 1 rather than 0, so these tools need
        // at least two position tweens.
        if (this.name.Equals("noseHit") && other.name.Equals("2_Marker"))
        {
            pointedHand.SetActive(false);
            other.GetComponent<TweenRotation>().PlayForward();
            other.GetComponent<ToolController>().enabled = false;
            other.GetComponent<UIDragObject>().enabled = false;
            other.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponents<TweenPosition>()[1].from = other.transform.localPosition;
            other.GetComponents<TweenPosition>()[1].PlayForward();
        }
        if (this.name.Equals("noseHit") && other.name.Equals("3_Iodine"))
        {
            pointedHand.SetActive(false);
            other.GetComponent<ToolController>().enabled = false;
            other.GetComponent<UIDragObject>().enabled = false;
            other.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponents<TweenPosition>()[0].from = other.transform.localPosition;
            other.GetComponents<TweenPosition>()[0].PlayForward();
        }

        if (this.name.Equals("noseHit") && other.name.Equals("4_Scissor"))
        {
            pointedHand.SetActive(false);
            other.GetComponent<UIDragObject>().enabled = false;
            other.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponents<TweenPosition>()[0].from = other.transform.localPosition;
            other.GetComponents<TweenPosition>()[0].PlayForward();
        }

        if (this.name.Equals("noseHit") && other.name.Equals("5_Injection"))
        {
            pointedHand.SetActive(false);
            other.GetComponent<TweenRotation>().PlayForward();
            other.GetComponent<UIDragObject>().enabled = false;
            other.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponents<TweenPosition>()[0].from = other.transform.localPosition;
            other.GetComponents<TweenPosition>()[0].PlayForward();
            tempObj = other.gameObject;
            // Timing from the drop: the tween and rotation start at once, the sprite animation is
            // enabled 1.5 s later, and the return tween starts 1 s after that, 2.5 s from the
            // drop.
            Invoke("InjectionAnimation", 1.5f);
        }
        if (this.name.Equals("noseHit") && other.name.Equals("6_Cutter"))
        {
            pointedHand.SetActive(false);
            other.GetComponent<UIDragObject>().enabled = false;
            other.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponents<TweenPosition>()[1].from = other.transform.localPosition;
            other.GetComponents<TweenPosition>()[1].PlayForward();
            other.GetComponent<TweenRotation>().PlayForward();
        }
        if (this.name.Equals("noseHit") && other.name.Equals("7_ClipperOne"))
        {
            pointedHand.SetActive(false);
            other.GetComponent<UIDragObject>().enabled = false;
            other.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponents<TweenPosition>()[0].from = other.transform.localPosition;
            other.GetComponents<TweenPosition>()[0].PlayForward();
            // Only the flag is recorded here; nothing in this class reads it back.
            Game_Manager.Instance.isClipperOne = true;
        }

        if (this.name.Equals("noseHit") && other.name.Equals("8_ClipperTwo"))
        {
            pointedHand.SetActive(false);
            other.GetComponent<UIDragObject>().enabled = false;
            other.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponents<TweenPosition>()[0].from = other.transform.localPosition;
            other.GetComponents<TweenPosition>()[0].PlayForward();
            Game_Manager.Instance.isClipperTwo = true;
        }

        if (this.name.Equals("noseHit") && other.name.Equals("9_Stitches"))
        {
            pointedHand.SetActive(false);
            other.GetComponent<UIDragObject>().enabled = false;
            other.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponents<TweenPosition>()[0].from = other.transform.localPosition;
            other.GetComponents<TweenPosition>()[0].PlayForward();
            other.GetComponents<TweenRotation>()[0].PlayForward();
        }
    }

    /// <summary>
    /// Runs 1.5 s after the injection drop. CancelInvoke clears any duplicate pending calls before
    /// InjectionReturn is scheduled 1 s later.
    /// </summary>
    public void InjectionAnimation()
    {
        CancelInvoke("InjectionAnimation");
        tempObj.GetComponent<SpriteAnimation>().enabled = true;
        Invoke("InjectionReturn", 1f);
    }

    public void InjectionReturn()
    {
        CancelInvoke("InjectionReturn");
        // Index 1 is the return path. Its from is reset so it begins at the tool's current
        // position, whether or not the first tween has finished.
        tempObj.GetComponents<TweenPosition>()[1].from = tempObj.transform.localPosition;
        tempObj.GetComponents<TweenPosition>()[1].PlayForward();
    }
}
