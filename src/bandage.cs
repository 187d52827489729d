/*
 * Handles dragging a bandage onto spots tagged "Bandage". Each hit moves the dragged object to (0,
 * 9) and hides it and its collider for 1.5 seconds. It also disables the spot's collider, shows
 * the spot's first child and advances a shared counter that fills the third status bar.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class bandage : MonoBehaviour
{
    /// <summary>
    /// Static, so the count is shared by every bandage instance and is not reset by Start.
    /// </summary>
    public static float bandageCounter = 0;
    Color bandageColor;
    GameHandler gh;

    // Use this for initialization
    void Start()
    {
        gh = GameHandler._instance;
        bandageColor = Color.white;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "Bandage")
        {
            gameObject.transform.position = new Vector3(0, 9, gameObject.transform.position.z);
            other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            StartCoroutine(dragOff());
            other.transform.GetChild(0).gameObject.SetActive(true);
            bandageCounter++;
            // Dividing by 4f makes each spot add a quarter: after the second spot the bar reads 2
            // / 4 = 0.5.
            gh.statusBars[2].GetComponent<Image>().fillAmount = bandageCounter / 4f;
            HandsHolder._instance.BandageCleanerHand();
            if (bandageCounter == 4)
            {
                gameObject.GetComponent<TweenPosition>().PlayForward();
                // The fourth spot completes this tool. When that makes six finished tools, the
                // danger object, oxygen mask and hand hint 6 appear, and each statusBarsParents
                // and guideHolder entry up to statusBars.Length is hidden.
                GameHandler.toolCounter++;
                if (GameHandler.toolCounter == 6)
                {
                    gh.danger.SetActive(true);
                    gh.oxygenMask.SetActive(true);
                    gh.handHolder[6].SetActive(true);
                    for(int a=0; a < gh.statusBars.Length; a++)
                    {
                        gh.statusBarsParents[a].SetActive(false);
                        gh.guideHolder[a].SetActive(false);
                    }
                }
            }
        }
    }

    IEnumerator delay()
    {
        yield return new WaitForSeconds(2);
        gameObject.GetComponent<UIDragObject>().enabled = true;
    }

    IEnumerator dragOff()
    {
        bandageColor.a = 0;
        gameObject.GetComponent<Image>().color = bandageColor;
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        Debug.Log("OFF");
        yield return new WaitForSeconds(1.5f);
        bandageColor.a = 1;
        gameObject.GetComponent<BoxCollider2D>().enabled = true;
        gameObject.GetComponent<Image>().color = bandageColor;
    }
}
