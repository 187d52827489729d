/*
 * Scene-level controller shared through the static _instance. It holds the patient, tool, guide,
 * hand-hint and status-bar objects that other scripts reach into, and it reacts to tween and
 * button events. The reception flow ends in doctoreTweenEnd, which waits three seconds, shows the
 * emergency object, stops the timer and hides reception. Guide panels and hand hints are
 * exclusive: showing one index hides the rest, and each of the six tool hints appears at most once
 * per instance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class GameHandler : MonoBehaviour
{

    public GameObject waitingPatient, tokenHand, form, customerInfo, doctor, tokenMachine, nurseHand, danger, oxygenMask, oxygen,
        faceExpression, faceExpression2, faceExpression3, faceExpression4;

    public Sprite cube, smallCube, smallSandBag;

    public GameObject[] guideHolder, handHolder, statusBars, statusBarsParents;

    /// <summary>
    /// A static count of finished tools, so it is not tied to any instance and carries across scene
    /// loads; bandage increments it and starts the danger state when it reaches 6.
    /// </summary>
    public static int toolCounter = 0;

    public GameObject iceBag;
    public Sprite sprayImg;
    public GameObject spray;

    public GameObject Xray, redDot, redDot2, redDot3, redDot4;

    public GameObject XrayMachine;

    public Sprite skeleton;

    public GameObject reception, emergency;
    public static GameHandler _instance;



    /// <summary>
    /// One flag per tool-hint index from 0 to 5. Each is cleared the first time its hint is shown
    /// and never set back, so later calls for that index only hide the other hints.
    /// </summary>
    bool pluckerCheck = true, scissorCleanerCheck = true, bandageCheck = true, sprayCheck = true, iceBagCheck = true,
        hotSandBagCheck = true;

    void Awake()
    {
        _instance = this;
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void waitingPatientTweenEnd()
    {
        // waitingPatientTweenEnd restarts rotation component 1 and waitingPatientTweenEnd2
        // restarts component 0, so when each is wired to the other tween's finish the two
        // rotations alternate.
        waitingPatient.GetComponents<TweenRotation>()[1].ResetToBeginning();
        waitingPatient.GetComponents<TweenRotation>()[1].PlayForward();
    }

    public void waitingPatientTweenEnd2()
    {
        waitingPatient.GetComponents<TweenRotation>()[0].ResetToBeginning();
        waitingPatient.GetComponents<TweenRotation>()[0].PlayForward();
    }

    public void doctoreTweenEnd()
    {
        Debug.Log("RECEPTION COMPLETE");
        StartCoroutine(emergencyDelay());
    }


    IEnumerator emergencyDelay()
    {
        yield return new WaitForSeconds(3);
        emergency.SetActive(true);
        TimeManager._instance.stopC();
        ReceptionHandler._instance.timer.SetActive(false);
        reception.SetActive(false);
    }

    public void sprayNormalImg()
    {
        this.spray.GetComponent<Image>().sprite = sprayImg;
    }

    public void toolButtonClick()
    {
        // Deactivating the face expression, resetting its sprite animation and reactivating it
        // replays the expression from its first frame on each tool click.
        faceExpression.SetActive(false);
        faceExpression.GetComponent<SpriteAnimation>().ResetToBeginning();
        faceExpression.GetComponent<SpriteAnimation>().enabled = true;
        faceExpression.SetActive(true); 
    }

    public void changeIceBagSprite()
    {
        this.iceBag.GetComponent<Image>().sprite = cube;
    }


    public void guideHolderClick(int index)
    {
        guideHolder[index].SetActive(true);
        guideHolder[index].GetComponent<TweenPosition>().PlayForward();
        for (int a = 0; a < guideHolder.Length; a++)
        {
            if (a != index)
            {
                guideHolder[a].SetActive(false);
            }
        }
    }

    public void handHolderShow(int index)
    {
        // Other hints are hidden before the flag check, so even a repeated index clears every
        // other hand hint.
        turnOffOtherHands(index);
        if (index == 0)
        {
            if (pluckerCheck)
            {
                handHolder[index].SetActive(true);
                pluckerCheck = false;
            }
        }
        else if (index == 1)
        {
            if (scissorCleanerCheck)
            {
                handHolder[index].SetActive(true);
                scissorCleanerCheck = false;
            }
        }
        else if (index == 2)
        {
            if (bandageCheck)
            {
                handHolder[index].SetActive(true);
                bandageCheck = false;
            }
        }
        else if (index == 3)
        {
            if (sprayCheck)
            {
                handHolder[index].SetActive(true);
                sprayCheck = false;
            }
        }
        else if (index == 4)
        {
            if (iceBagCheck)
            {
                handHolder[index].SetActive(true);
                iceBagCheck = false;
            }
        }
        else if (index == 5)
        {
            if (hotSandBagCheck)
            {
                handHolder[index].SetActive(true);
                hotSandBagCheck = false;
            }
        }
    }

    void turnOffOtherHands(int index)
    {
        for (int a = 0; a < handHolder.Length; a++)
        {
            if (a != index)
            {
                handHolder[a].SetActive(false);
            }
        }
    }

    public void watchVideoMoreTime()
    {
        _SoundManager.Instance.watchVideoCounter = 9;
        RewardedVideoManger.instance.Show();
    }
}
