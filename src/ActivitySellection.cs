using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ConsoliDLL;
using UnityEngine.UI;

/// <summary>
/// Activity picker screen. Pressing a button makes it fully opaque and counts the activity.
/// </summary>
public class ActivitySellection : BaseMenu
{
    public GameObject Hands; //Hands
    List<int> CurrentCustomerActivity; //List for activity Done By Customer
    public GameObject[] ActivitiesButtons; //Activity Buttons
    /// <summary>
    /// Starts at 1, not 0.
    /// </summary>
    int countActivities = 1; //count activity Done by chracter
    // Start is called before the first frame update
    void Start()
    {
        for(int a=0;a<5;a++)
        {
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void ClickOnActivityButton(GameObject Activity)
    {
        StartCoroutine(ActivityButton(Activity));
    }
    IEnumerator ActivityButton(GameObject Activity)
    {
        // Keeps the button's RGB and sets alpha to 1.
        Activity.GetComponent<Image>().color = new Color(Activity.GetComponent<Image>().color.r, Activity.GetComponent<Image>().color.g, Activity.GetComponent<Image>().color.b, 1);
        yield return new WaitForSeconds(1f);
        // Counted 1 s after the click, so quick repeated clicks are each counted after their own
        // delay.
        countActivities++;
        for (int a = 0; a < 5; a++)
        {
        }
    }
    IEnumerator GoBack()
    {
        // Waits 1.5 s before popping this menu off the MenuManager stack.
        yield return new WaitForSeconds(1.5f);
        Singleton<MenuManager>.Instance.PopMenu();
    }
}
