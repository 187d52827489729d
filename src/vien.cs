/*
 * Reacts to 2D trigger contacts by tag: touching "MidCollider" hides that object and plays this
 * object's TweenPosition forward, and touching "VienHigh" disables this object's own collider and
 * shows the tray.
 */
using UnityEngine;

public class vien : MonoBehaviour
{

    public GameObject tray;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "VienHigh")
        {
            Debug.Log("call next tool");
            GetComponent<BoxCollider2D>().enabled = false;
            tray.SetActive(true);
        }
        else if(other.tag == "MidCollider")
        {
            other.gameObject.SetActive(false);
            GetComponent<TweenPosition>().PlayForward();
        }

    }
}
