/*
 * Handles three tools dropped on the zone named clipper. Each one hides the hand pointer, is
 * locked against dragging and further collisions, and tweens from its release point. The bone
 * cutter also starts its sprite animation and shows a guts child, and the glue gun shows a glue
 * child. Whether the glue gun or the bone platter sends the player back through BackToNoseSurgery
 * depends on the build index of the scene named GamePlayHand.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NoseDrillingHit : MonoBehaviour
{
    public GameObject pointerHand;
    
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
        if (this.name.Equals("clipper")&&other.name.Equals("1_BoneCutter"))
        {
            pointerHand.SetActive(false);
            other.GetComponent<UIDragObject>().enabled=false;
            other.GetComponent<BoxCollider2D>().enabled=false;
            other.GetComponent<SpriteAnimation>().enabled = true;
            other.GetComponent<ToolController>().enabled=false;
            other.GetComponents<TweenPosition>()[0].from = other.transform.localPosition;
            other.GetComponents<TweenPosition>()[0].PlayForward();
            other.GetComponents<TweenRotation>()[0].PlayForward();
            other.transform.Find("guts").gameObject.SetActive(true);
        }

        if (this.name.Equals("clipper") && other.name.Equals("2_GluGun"))
        {
            pointerHand.SetActive(false);
            other.GetComponent<UIDragObject>().enabled = false;
            other.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponent<ToolController>().enabled = false;
            other.GetComponents<TweenPosition>()[0].from = other.transform.localPosition;
            other.GetComponents<TweenPosition>()[0].PlayForward();
            other.transform.Find("glue").gameObject.SetActive(true);
            // The glue gun schedules the return, after 6 seconds, only when that scene's build
            // index is 8.
            if (SceneManager.GetSceneByName("GamePlayHand").buildIndex == 8)
            {
                Debug.Log("glue");
                Invoke("BackToNoseSurgery", 6f);
            }
        }
        if (this.name.Equals("clipper") && other.name.Equals("3_BonePlatter"))
        {
            pointerHand.SetActive(false);
            other.GetComponent<UIDragObject>().enabled = false;
            other.GetComponent<BoxCollider2D>().enabled = false;
            other.GetComponent<ToolController>().enabled = false;
            other.GetComponents<TweenPosition>()[0].from = other.transform.localPosition;
            other.GetComponents<TweenPosition>()[0].PlayForward();
            other.GetComponents<TweenRotation>()[0].PlayForward();
            // This is the reverse of the glue check: at build index 8 the platter only logs, and
            // otherwise it schedules the return after 2 seconds. For any given index, exactly one
            // of the two tools schedules the return.
            if(SceneManager.GetSceneByName("GamePlayHand").buildIndex==8)
            {
                Debug.Log("bone");
            }
            else
            {
                Debug.Log("no bone");
                Invoke("BackToNoseSurgery",2f);
            }
        }
    }
    /// <summary>
    /// It is called through Invoke by name, so renaming this method breaks both Invoke calls above.
    /// </summary>
    public void BackToNoseSurgery()
    {
        CancelInvoke("BackToNoseSurgery");
        Game_Manager.Instance.isBackFromNoseSurgeryZoom = true;
        Singleton<MenuManager>.Instance.PopMenu();
    }
}
