/*
 * Accepts a dragged tool only when its ItemProperty itemName equals this slot's. It then marks the
 * slot hit, shows its tick child, and scales and moves the tool away. One second later AppearAgain
 * restores the tool and reverses the parent's position tween.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniGameTwoHit : MonoBehaviour
{
    public GameObject tempObj;
    public Text count;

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
        if (this.GetComponent<ItemProperty>().itemName.Equals(other.GetComponent<ItemProperty>().itemName))
        {
            Debug.Log("correct hit");
            other.GetComponent<BoxCollider2D>().enabled=false;
            other.GetComponent<ToolController>().enabled=false;
            other.GetComponent<TweenScale>().PlayForward();
            other.GetComponent<TweenPosition>().from = other.transform.localPosition;
            other.GetComponent<TweenPosition>().ResetAndPlay();
            this.transform.Find("tick").gameObject.SetActive(true);
            this.GetComponent<ItemProperty>().ishit = true;
            // tempObj carries the matched tool over to AppearAgain, which runs later and has no
            // collider argument.
            tempObj = other.gameObject;
            Invoke("AppearAgain", 1f);
        }
    }

    void AppearAgain()
    {
        // Cancelling also drops any other AppearAgain calls still queued.
        CancelInvoke("AppearAgain");
        tempObj.GetComponent<TweenScale>().PlayReverse();
        tempObj.GetComponent<BoxCollider2D>().enabled = true;
        tempObj.GetComponent<ToolController>().enabled = true;
        this.transform.parent.gameObject.GetComponent<TweenPosition>().PlayReverse();
    }
}
