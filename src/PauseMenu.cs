using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PauseMenu : BaseMenu {

	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Restores time scale before closing, since pausing sets it to 0.
	/// </summary>
	public void No()
	{
		Time.timeScale=1;
		Singleton<MenuManager>.Instance.PopMenu();
		
	}
	public void Yes()
	{
		Time.timeScale=1;
		
	}
}
