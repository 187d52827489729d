/*
 * Reacts to tools dropped onto target zones. Each instance is told apart by its GameObject name.
 * When the expected tool enters, it hides a hint pointer, locks the tool so it can no longer be
 * dragged or collide, and plays one of the tool's position tweens from where it was released. Each
 * injection zone uses a different tween index, so the order of TweenPosition components on the
 * injection object decides which path it takes.
 */
using UnityEngine;

public class LipsHit : MonoBehaviour
{
    /// <summary>
    /// lipsPointer is hidden by the marker and injection branches, and headPointer only by the
    /// towel branch.
    /// </summary>
    public GameObject lipsPointer,headPointer;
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
        // Unlike the other zones, the character zone leaves its own collider enabled and switches
        // off only the marker's collider.
        if (this.name.Equals("character")&&other.name.Equals("1_Marker"))
        {
            lipsPointer.SetActive(false);
            Debug.Log("am hit ...");
            other.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponent<ToolController>().enabled = false;
            other.GetComponent<UIDragObject>().enabled = false;
            // Setting from to the current local position makes the tween start where the tool was
            // let go, not at its stored from value.
            other.GetComponents<TweenPosition>()[0].from = other.transform.localPosition;
            other.GetComponents<TweenPosition>()[0].ResetAndPlay();
        }

        if (this.name.Equals("UperOneHit") && other.name.Equals("2_Injection"))
        {
            lipsPointer.SetActive(false);
            Debug.Log("Boom ... i am hit");
            this.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponent<ToolController>().enabled = false;
            other.GetComponent<UIDragObject>().enabled = false;
            other.GetComponents<TweenPosition>()[0].from = other.transform.localPosition;
            other.GetComponents<TweenPosition>()[0].ResetAndPlay();
        }

        // This zone matches the first injection zone except that it drives TweenPosition index 1.
        // The lower zones use 4 and 5, so the injection needs at least six such components.
        if (this.name.Equals("UperTwoHit") && other.name.Equals("2_Injection"))
        {
            lipsPointer.SetActive(false);
            Debug.Log("Boom ... i am hit again ");
            this.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponent<ToolController>().enabled = false;
            other.GetComponent<UIDragObject>().enabled = false;
            other.GetComponents<TweenPosition>()[1].from = other.transform.localPosition;
            other.GetComponents<TweenPosition>()[1].ResetAndPlay();
        }

        if (this.name.Equals("lowerOneHit") && other.name.Equals("2_Injection"))
        {
            lipsPointer.SetActive(false);
            Debug.Log("Boom ... i am hit again n again ");
            this.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponent<ToolController>().enabled = false;
            other.GetComponent<UIDragObject>().enabled = false;
            other.GetComponents<TweenPosition>()[4].from = other.transform.localPosition;
            other.GetComponents<TweenPosition>()[4].ResetAndPlay();
        }

        if (this.name.Equals("lowerTwoHit") && other.name.Equals("2_Injection"))
        {
            lipsPointer.SetActive(false);
            Debug.Log("Boom ... i am hit again n again n again");
            this.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponent<ToolController>().enabled = false;
            other.GetComponent<UIDragObject>().enabled = false;
            other.GetComponents<TweenPosition>()[5].from = other.transform.localPosition;
            other.GetComponents<TweenPosition>()[5].ResetAndPlay();
        }


        // The towel also plays its second TweenRotation forward, so it needs at least two rotation
        // tweens.
        if (this.name.Equals("sweatingDrop") && other.name.Equals("3_Towel"))
        {
            headPointer.SetActive(false);
            Debug.Log("Boom Boom Boom ... again n again");
            this.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponent<ToolController>().enabled = false;
            other.GetComponent<UIDragObject>().enabled = false;
            other.GetComponents<TweenPosition>()[0].from = other.transform.localPosition;
            other.GetComponents<TweenPosition>()[0].ResetAndPlay();
            other.GetComponents<TweenRotation>()[1].PlayForward();
        }
    }
}
