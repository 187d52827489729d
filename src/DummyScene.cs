/*
 * BaseMenu screen that keeps base Update but replaces back-button handling with a log message.
 */
using ConsoliDLL;
using UnityEngine;
using UnityEngine.UI;

public class DummyScene : BaseMenu
{
    public override void Update()
    {
        base.Update();
    }

    public override void OnBackBtnPress()
    {
        Debug.Log("Custom Back Button Implementation");
    }
}
