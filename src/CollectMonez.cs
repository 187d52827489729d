using UnityEngine;

public class CollectMonez : MonoBehaviour
{
    int count; //count For money
    int count2; //count For money
    public GameObject MoneyHand; //Money Hands Animation Gameobject
    public GameObject Slip; //Paper comapre gameobject
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Adds the note or coin value, chosen by tag, to count: 50, 20 or 10 for notes, 5, 2 or 1 for
    /// coins. For example, a 20 note plus a Coin5 gives 25.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        Debug.Log("Fee Collision");
        if (other.gameObject.tag == "50")
        {
            count = count + 50;
        }
        else if (other.gameObject.tag == "20")
        {
            count = count + 20;
        }
        else if (other.gameObject.tag == "10")
        {
            count = count + 10;
        }
        else if (other.gameObject.tag == "Coin5")
        {
            count = count + 5;
        }
        else if (other.gameObject.tag == "Coin2")
        {
            count = count + 2;
        }
        else if (other.gameObject.tag == "Coin1")
        {
            count = count + 1;
        }
        // Every object that enters is destroyed, including ones whose tag adds nothing.
        Destroy(other.gameObject);
    }
    public void ClickonSlip(GameObject Slip)
    {
        if(Slip.name=="SlipToCustomer")
        {
        }
    }
    public void PlayTweenFirst(GameObject Slip)
    {
        // Only the first TweenPosition on Slip is used. Reset first so the tween replays from its
        // start on each call.
        Slip.GetComponents<TweenPosition>()[0].ResetToBeginning();
        Slip.GetComponents<TweenPosition>()[0].PlayForward();
    }
}
