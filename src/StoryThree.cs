/*
 * Plays the third story screen. Lips blink on and off, a story text image fades in over 2.5 s, and
 * six image strips fill one after another. Each strip uses a self-rescheduling Invoke every 0.1 s,
 * then waits 0.4 s before the next strip starts. Once the sixth strip is full, the MainMenuScene
 * state is pushed through the MenuManager singleton.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ConsoliDLL;
using UnityEngine.UI;


public class StoryThree : BaseMenu
{
    public GameObject lips;
    public GameObject storyLineText;
    public Image stripOne;
    public Image stripTwo;
    public Image stripThree;
    public Image stripFour;
    public Image stripFive;
    public Image stripSix;
    // Start is called before the first frame update
    void Start()
    {
        // The lips start blinking at 0.5 s and the strips begin at 1.5 s, while the 2.5 s text
        // fade is still running.
        Invoke("LipAppear", 0.5f);
        StartCoroutine(FadeToText(1.0f, 2.5f));
        Invoke("StripOneAppear", 1.5f);
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Pairs with LipDisApear for an endless loop: the lips are visible for 0.5 s, then hidden for
    /// 0.6 s, and this repeats.
    /// </summary>
    public void LipAppear()
    {
        CancelInvoke("LipAppear");
        lips.SetActive(true);
        Invoke("LipDisApear", 0.5f);
    }
    public void LipDisApear()
    {
        CancelInvoke("LipDisApear");
        lips.SetActive(false);
        Invoke("LipAppear", 0.6f);
    }
    /// <summary>
    /// Alpha lerps from the image's current value toward aValue as t advances by deltaTime/aTime
    /// each frame, and the colour is forced to white.
    /// </summary>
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
    /// This strip uses a 0.05 step, unlike the 0.08 of the later strips. From 0 it needs about
    /// twenty steps, roughly 2 s, versus thirteen steps for the others. The clamp of fillAmount to
    /// 0–1 makes the last step land exactly on 1, so the equality test ends the loop.
    /// </summary>
    public void StripOneAppear()
    {
        CancelInvoke("StripOneAppear");
        if (stripOne.fillAmount == 1f)
        {
            CancelInvoke("StripOneAppear");
            Invoke("StripTwoAppear", 0.4f);
        }
        else
        {
            stripOne.fillAmount += 0.05f;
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
    public void StripFiveAppear()
    {
        CancelInvoke("StripFiveAppear");
        if (stripFive.fillAmount == 1f)
        {
            CancelInvoke("StripFiveAppear");
            Invoke("StripSixAppear", 0.4f);
        }
        else
        {
            stripFive.fillAmount += 0.08f;
            Invoke("StripFiveAppear", 0.1f);
        }
    }
    /// <summary>
    /// This is the last strip; once it is full, it hands control to the main menu instead of
    /// starting another strip.
    /// </summary>
    public void StripSixAppear()
    {
        CancelInvoke("StripSixAppear");
        if (stripSix.fillAmount == 1f)
        {
            CancelInvoke("StripFiveAppear");
            // Waits 1 s before MoveToMainMenu.
            Invoke("MoveToMainMenu", 1f);
        }
        else
        {
            stripSix.fillAmount += 0.08f;
            Invoke("StripSixAppear", 0.1f);
        }
    }
    public void MoveToMainMenu()
    {
        Singleton<MenuManager>.Instance.PushMenu(Game_Manager.GameState.MainMenuScene);
    }

    public void MoveToStart()
    {

    }
}
