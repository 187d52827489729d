using UnityEngine;

public class ExitPopUp : BaseMenu
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Application.Quit has no effect in the editor or on some platforms.
    /// </summary>
    public void OnYesButtonPress()
    {
        Application.Quit();
    }

    /// <summary>
    /// Closes only this popup by removing it from the menu stack.
    /// </summary>
    public void OnNoButtonPress()
    {
        Game_Manager.Instance.isBack = true;
        Singleton<MenuManager>.Instance.PopMenu();
    }
}
