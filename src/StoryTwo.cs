/*
 * Plays the second story screen. A story text image fades in over 1.5 s, a SpriteAnimation on the
 * background is switched on at 0.5 s, and three image strips fill in turn. Each strip grows by
 * 0.08 every 0.2 s, and the next strip starts 0.4 s after one is full. Once the third strip is
 * full, the StoryThree state is pushed 0.5 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ConsoliDLL;
using UnityEngine.UI;

public class StoryTwo : BaseMenu
{
    public GameObject storyLineText;
    public Image stripOne;
    public Image stripTwo;
    public Image stripThree;
    public GameObject bgAnimation;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(FadeToText(1.0f, 1.5f));
        Invoke("StripOneAppear", 0.5f);
        Invoke("RunBgAnimation", 0.5f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Enabling the component is the only trigger, and nothing here disables it again.
    /// </summary>
    void RunBgAnimation()
    {
        CancelInvoke("RunBgAnimation");
        bgAnimation.GetComponent<SpriteAnimation>().enabled = true;

    }
    /// <summary>
    /// From 0, thirteen 0.08 steps reach 1 because fillAmount clamps to 0–1, so at 0.2 s per step
    /// each strip takes about 2.6 s.
    /// </summary>
    public void StripOneAppear()
    {
        CancelInvoke("StripOneAppear");
        if (stripOne.fillAmount==1f)
        {
            CancelInvoke("StripOneAppear");
            Invoke("StripTwoAppear", 0.4f);
        }
        else
        {
            stripOne.fillAmount += 0.08f;
            Invoke("StripOneAppear", 0.2f);
        }
    }
    public void StripTwoAppear()
    {
        CancelInvoke("StripTwoAppear");
        if (stripTwo.fillAmount==1f)
        {
            CancelInvoke("StripOneAppear");
            Invoke("StripThreeAppear", 0.4f);
        }
        else
        {
            stripTwo.fillAmount += 0.08f;
            Invoke("StripTwoAppear", 0.2f);
        }
    }
    public void StripThreeAppear()
    {
        CancelInvoke("StripThreeAppear");
        if(stripThree.fillAmount==1f)
        {
            CancelInvoke("StripThreeAppear");
            Invoke("MoveToStoryThree", 0.5f);
        }
        else
        {
            stripThree.fillAmount += 0.08f;
            Invoke("StripThreeAppear", 0.2f);
        }
    }
    public void MoveToStoryThree()
    {
        Singleton<MenuManager>.Instance.PushMenu(Game_Manager.GameState.StoryThree);
    }

    /// <summary>
    /// t gains deltaTime/aTime each frame, so with aTime 1.5 the fade ends after roughly 1.5 s of
    /// frames.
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

    public void MoveToStart()
    {

    }
}
