using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CardDetact : MonoBehaviour
{
    public GameObject CardForMachine; //GameObject for Card to Main Machine
    public GameObject Hand; //Hands
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Matches only an object named exactly "Card". The card machine scales in and the hand hides.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)  //Trigger for Check Card is Collision wit Card Placer or not
    {
        if (other.transform.name == "Card")
        {
            CardForMachine.SetActive(true);
            CardForMachine.GetComponent<TweenScale>().PlayForward();
            Hand.SetActive(false);
            // Only the card's Image is disabled, so its GameObject and collider stay active.
            other.gameObject.GetComponent<Image>().enabled = false;
        }
    }
    IEnumerator SetCardOff(GameObject Other)
    {
        yield return new WaitForSeconds(2f);
        Other.SetActive(false);
    }
}
