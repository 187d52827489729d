/*
 * Reacts when this object's 2D trigger meets the arm-surgery collider for the current
 * "CharacterIndex", tagged "ArmSurgery" to "ArmSurgery4" for indices 0 to 3. It shows the matching
 * red dot on GameHandler and runs a timed sequence: it disables the X-ray machine's collider,
 * shows the recommendation and operation-theatre objects, shows an interstitial, then loads that
 * index's surgery scene. The GameHandler, Emergency and OxygenMask singletons must be set before a
 * trigger fires.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CollisionForRedDot : MonoBehaviour
{
    GameHandler gh;

    // Use this for initialization
    void Start()
    {
        gh = GameHandler._instance;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// An index outside 0 to 3, or a tag that does not belong to the current index, does nothing.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (PlayerPrefs.GetInt("CharacterIndex") == 0)
        {
            if (other.tag == "ArmSurgery")
            {
                gh.redDot.SetActive(true);
                StartCoroutine(callSurgeryPopup());
            }
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 1)
        {
            if (other.tag == "ArmSurgery2")
            {
                gh.redDot2.SetActive(true);
                StartCoroutine(callSurgeryPopup());
            }
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 2)
        {
            if (other.tag == "ArmSurgery3")
            {
                gh.redDot3.SetActive(true);
                StartCoroutine(callSurgeryPopup());
            }
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 3)
        {
            if (other.tag == "ArmSurgery4")
            {
                gh.redDot4.SetActive(true);
                StartCoroutine(callSurgeryPopup());
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "ArmSurgery")
        {
            gh.redDot.SetActive(false);
        }
    }

    /// <summary>
    /// The sequence takes 3 + 2.5 + 4.5 = 10 seconds from the trigger to the scene load.
    /// </summary>
    IEnumerator callSurgeryPopup()
    {
        gh.XrayMachine.GetComponent<BoxCollider2D>().enabled = false;
        yield return new WaitForSeconds(3);
        Debug.Log("SURGERY POPUP");
        Emergency._instance.recomendation.SetActive(true);
        yield return new WaitForSeconds(2.5f);
        OxygenMask._instance.operationTheatre.SetActive(true);
        OxygenMask._instance.otBgExtra.SetActive(true);
        yield return new WaitForSeconds(4.5f);
        ConsoliAds.Instance.ShowInterstitial(1);
        // Indices 0 to 3 map to the head, nose, foot and hand gameplay scenes; any other value
        // leaves the current scene loaded after the interstitial.
        if (PlayerPrefs.GetInt("CharacterIndex") == 0)
        {
            SceneManager.LoadScene("GamePlayHead");
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 1)
        {
            SceneManager.LoadScene("GamePlayNose");
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 2)
        {
            SceneManager.LoadScene("GamePlayFoot");
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 3)
        {
            SceneManager.LoadScene("GamePlayHand");
        }
    }
}
