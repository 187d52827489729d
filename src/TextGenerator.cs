/*
 * Types a customer's details into the fee form one character at a time and offers a rewarded video
 * for that auto-fill. generateText picks one of four customers by the stored CharacterIndex and
 * starts a coroutine. The coroutine clears six text fields, appends each character of the first
 * entry of every array every 0.2 seconds in a fixed field order, and calls afterForm one second
 * later. booster shows either the video offer or a no-reward panel, depending on whether a
 * rewarded video is ready.
 */
using System.Collections; 
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Serializable so that each customer's arrays can be filled in the Inspector. Only index 0 of each
/// array is read.
/// </summary>
[System.Serializable]
public class mystring
{
    public string[] Name;
    public string[] Address;
    public string[] Proffession;
    public string[] Age;  
    public string[] Contact;
    public string[] DoctorName;
}

public class TextGenerator : MonoBehaviour {

    public mystring[] customers;
    public GameObject watchVideoAutoFillPanel;
    public GameObject noRewardPanel;
    public GameObject watchVideoAutoFillButton;

    public static TextGenerator _instance;
    void Awake()
    {
        _instance = this;

    }
   

    public void generateText()
    {
        // Only the values 0 to 3 start the typing, and any other stored value does nothing.
        // customers must hold at least as many entries as the index reached.
        if (PlayerPrefs.GetInt("CharacterIndex") == 0)
        {
            StartCoroutine(displayAutoText(customers[0]));
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 1)
        {
            StartCoroutine(displayAutoText(customers[1]));
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 2)
        {
            StartCoroutine(displayAutoText(customers[2]));
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 3)
        {
            StartCoroutine(displayAutoText(customers[3]));
        }

    }

    IEnumerator displayAutoText(mystring customer)
    {
        FeeSubmission._instance.Name.GetComponent<UnityEngine.UI.Text>().text =string.Empty;
        FeeSubmission._instance.Address.GetComponent<UnityEngine.UI.Text>().text = string.Empty;
        FeeSubmission._instance.Profession.GetComponent<UnityEngine.UI.Text>().text = string.Empty;
        FeeSubmission._instance.Age.GetComponent<UnityEngine.UI.Text>().text = string.Empty;
        FeeSubmission._instance.RelativeContact.GetComponent<UnityEngine.UI.Text>().text = string.Empty;
        FeeSubmission._instance.DocName.GetComponent<UnityEngine.UI.Text>().text = string.Empty;
        // At 0.2 seconds a character, a 10-letter name takes 2 seconds. The whole form takes 0.2
        // times the total character count, plus 1 second.
        for (int i=0;i<customer.Name[0].Length;i++)
        {
            yield return new WaitForSeconds(0.2f);
        FeeSubmission._instance.Name.GetComponent<UnityEngine.UI.Text>().text+=customer.Name[0][i];
        }

        for (int i = 0; i < customer.Address[0].Length; i++)
        {
            yield return new WaitForSeconds(0.2f);
            FeeSubmission._instance.Address.GetComponent<UnityEngine.UI.Text>().text += customer.Address[0][i];
        }

        for (int i = 0; i < customer.Proffession[0].Length; i++)
        {
            yield return new WaitForSeconds(0.2f);
            FeeSubmission._instance.Profession.GetComponent<UnityEngine.UI.Text>().text += customer.Proffession[0][i];
        }

        for (int i = 0; i < customer.Age[0].Length; i++)
        {
            yield return new WaitForSeconds(0.2f);
            FeeSubmission._instance.Age.GetComponent<UnityEngine.UI.Text>().text += customer.Age[0][i];
        }

        for (int i = 0; i < customer.Contact[0].Length; i++)
        {
            yield return new WaitForSeconds(0.2f);
            FeeSubmission._instance.RelativeContact.GetComponent<UnityEngine.UI.Text>().text += customer.Contact[0][i];
        }

        for (int i = 0; i <customer.DoctorName[0].Length; i++)
        {
            yield return new WaitForSeconds(0.2f);
            FeeSubmission._instance.DocName.GetComponent<UnityEngine.UI.Text>().text += customer.DoctorName[0][i];
        }
        // afterForm runs only after every field is complete.
        yield return new WaitForSeconds(1);
        FeeSubmission._instance.afterForm();

    }

    public void booster()
    {
        // Index 2 is the placement queried for every rewarded video here and in TimeManager. When
        // none is ready, the auto-fill button is hidden so it can't be pressed.
        if (ConsoliAds.Instance.IsRewardedVideoAvailable(2))
        {
            watchVideoAutoFillButton.SetActive(true);
            watchVideoAutoFillPanel.SetActive(true);
        }
        
        else
        {
            watchVideoAutoFillButton.SetActive(false);
            noRewardPanel.SetActive(true);
        }

    }
    public void watchVideoAutoFill()
    {
        _SoundManager.Instance.watchVideoCounter = 6;
        
            RewardedVideoManger.instance.Show();

       
    }
}
