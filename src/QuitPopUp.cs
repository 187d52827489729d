using UnityEngine;

public class QuitPopUp : BaseMenu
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
		// The ad setting is read, but both branches do the same here.
		Game_Manager.Instance.isBack = true;
        
        if(PlayerPrefs.GetInt("RemoveAds") == 0){
        }
    }

    public void OnNoButtonPress()
    {
        Game_Manager.Instance.isBack = true;
        // Restores normal time, which opening the quit prompt may have paused.
        Time.timeScale = 1;    
        Singleton<MenuManager>.Instance.PopMenu();
    }
}
