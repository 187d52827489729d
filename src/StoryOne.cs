/*
 * Plays an intro sequence. On start it fades in a blast image and a story text image, blinks a
 * lightning bolt, and from 4 s fills five image strips one after another. Each strip method
 * reschedules itself with Invoke every 0.1 s, adding to its fill until it is full, then schedules
 * the next strip 0.4 s later. The last strip pushes the StoryTwo state after 1 s. The chain is
 * held together only by Invoke method-name strings, so renaming a method breaks it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ConsoliDLL;
using UnityEngine.UI;

public class StoryOne : BaseMenu
{
    public GameObject blast;
    public GameObject storyLineText;
    public Image stripOne;
    public Image stripTwo;
    public Image stripThree;
    public Image stripFour;
    public Image stripFive;
    public GameObject lightingBolt;

    // Start is called before the first frame update
    void Start()
    {
        // Both fades run alongside the Invoke timers: the blast over 5.5 s and the text over 4.5
        // s, while the strips begin at 4 s, before either fade ends.
        StartCoroutine(FadeToBlast(1.0f, 5.5f));
        StartCoroutine(FadeToText(1.0f, 4.5f));
        Invoke("StripOneAppear", 4f);
        Invoke("LightingBoltAppear", 1.5f);
        Invoke("BlastSound", 1.3f);
    }

    /// <summary>
    /// Only clears its own pending invoke, which Start schedules for 1.3 s.
    /// </summary>
    public void BlastSound()
    {
        CancelInvoke("BlastSound");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Together with LightingBoltDisAppear this forms an endless blink that starts 1.5 s after
    /// Start: on for 0.5 s, then off for 1.5 s.
    /// </summary>
    void LightingBoltAppear()
    {
        CancelInvoke("LightingBoltAppear");
        lightingBolt.SetActive(true);
        Invoke("LightingBoltDisAppear", 0.5f);
    }
    void LightingBoltDisAppear()
    {
        CancelInvoke("LightingBoltDisAppear");
        lightingBolt.SetActive(false);
        Invoke("LightingBoltAppear", 1.5f);
    }
    /// <summary>
    /// Lerps the image alpha from its current value toward aValue, and t gains deltaTime/aTime each
    /// frame. At 60 fps with aTime 5.5, each frame adds about 0.003, so the loop runs about 330
    /// frames. RGB is forced to white.
    /// </summary>
    IEnumerator FadeToBlast(float aValue, float aTime)
    {
        float alpha = blast.GetComponent<Image>().color.a;
        for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / aTime)
        {
            Color newColor = new Color(1f, 1f, 1f, Mathf.Lerp(alpha, aValue, t));
            blast.GetComponent<Image>().color = newColor;
            yield return null;
        }
    }
    IEnumerator FadeToText(float aValue, float aTime)
    {
        float alpha = storyLineText.GetComponent<Image>().color.a;
        for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / aTime)
        {
            Color newColor = new Color(1f, 1f, 1f, Mathf.Lerp(alpha, aValue, t));
            storyLineText.GetComponent<Image>().color = newColor;
            yield return null;
        }
    }
    /// <summary>
    /// CancelInvoke first drops any pending call to this method, so only one fill loop is queued.
    /// Image.fillAmount is clamped to 0–1, so from 0 the twelfth step gives 0.96 and the thirteenth
    /// clamps to exactly 1, letting the equality test end the loop about 1.3 s in.
    /// </summary>
    public void StripOneAppear()
    {
        CancelInvoke("StripOneAppear");
        if (stripOne.fillAmount==1f)
        {
            CancelInvoke("StripOneAppear");
            Invoke("StripTwoAppear",0.4f);
        }
        else
        {
            stripOne.fillAmount += 0.08f;
            Invoke("StripOneAppear", 0.1f);
        }
    }
    public void StripTwoAppear()
    {
        CancelInvoke("StripTwoAppear");
        if (stripTwo.fillAmount == 1f)
        {
            CancelInvoke("StripOneAppear");
            Invoke("StripThreeAppear", 0.4f);
        }
        else
        {
            stripTwo.fillAmount += 0.08f;
            Invoke("StripTwoAppear", 0.1f);
        }
    }
    public void StripThreeAppear()
    {
        CancelInvoke("StripThreeAppear");
        if (stripThree.fillAmount == 1f)
        {
            CancelInvoke("StripThreeAppear");
            Invoke("StripFourAppear", 0.4f);
        }
        else
        {
            stripThree.fillAmount += 0.08f;
            Invoke("StripThreeAppear", 0.1f);
        }
    }
    public void StripFourAppear()
    {
        CancelInvoke("StripFourAppear");
        if (stripFour.fillAmount == 1f)
        {
            CancelInvoke("StripFourAppear");
            Invoke("StripFiveAppear", 0.4f);
        }
        else
        {
            stripFour.fillAmount += 0.08f;
            Invoke("StripFourAppear", 0.1f);
        }
    }
    /// <summary>
    /// This is the final strip: when it is full, it waits 1 s and then pushes the StoryTwo state
    /// through the MenuManager singleton.
    /// </summary>
    public void StripFiveAppear()
    {
        CancelInvoke("StripFiveAppear");
        if (stripFive.fillAmount == 1f)
        {
            CancelInvoke("StripFiveAppear");
            Invoke("MoveToStoryTwo", 1f);
        }
        else
        {
            stripFive.fillAmount += 0.08f;
            Invoke("StripFiveAppear", 0.1f);
        }
    }
    public void MoveToStoryTwo()
    {
        Singleton<MenuManager>.Instance.PushMenu(Game_Manager.GameState.StoryTwo);
    }

    public void MoveToStart()
    {

    }
}
