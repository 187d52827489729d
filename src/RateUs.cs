/*
 * Handles a rating prompt. Yes opens a store page and closes the menu, and No only closes it. Both
 * set Game_Manager's isBack flag first.
 */
using UnityEngine;

public class RateUs : BaseMenu
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnYesButtonPress()
    {
        Game_Manager.Instance.isBack = true;
        Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
        Singleton<MenuManager>.Instance.PopMenu();
    }

    public void OnNoButtonPress()
    {
        Game_Manager.Instance.isBack = true;
        Singleton<MenuManager>.Instance.PopMenu();
    }
}
