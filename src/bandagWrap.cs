/*
 * Fills bandage wrap images one at a time. Entering a trigger tagged "wrap" disables that collider
 * and raises the image's fillAmount by 0.2 every 0.05 seconds. When the image is full, the hand
 * hint moves on to the next index, tracked by counter.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class bandagWrap : MonoBehaviour
{
    bool isFilling;

    int counter;

    public GameObject[] hand;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "wrap")
        {
            isFilling = true;
            other.GetComponent<BoxCollider2D>().enabled = false;
            StartCoroutine(wrapping(other.gameObject));
        }
    }

    IEnumerator wrapping(GameObject wrapImg)
    {
        while (isFilling)
        {
            yield return new WaitForSeconds(0.05f);
            // Starting from an empty image, the fill reaches 1 after roughly five 0.05-second
            // steps.
            wrapImg.GetComponent<Image>().fillAmount += 0.2f;
            if (wrapImg.GetComponent<Image>().fillAmount >= 1)
            {
                isFilling = false;

                if(counter == 4)
                {
                    hand[counter].SetActive(false);
                }
                else if (counter == 0)
                {
                    hand[counter].SetActive(false);
                }
                else if (counter == 1)
                {
                    hand[counter].SetActive(false);
                }
                else if (counter == 2)
                {
                    hand[counter].SetActive(false);
                }
                else if (counter == 3)
                {
                    // At counter 3 the fourth wrap is done and "GamePlayMedia" is loaded; for
                    // counters 0 to 2 the current hint is only hidden before the next one is
                    // shown.
                    hand[counter].SetActive(false);
                    Debug.Log("COMPLETE");
                    SceneManager.LoadScene("GamePlayMedia");
                }

                hand[counter + 1].SetActive(true);
                counter++;
            }
        }
    }
}
