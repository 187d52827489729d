using UnityEngine;
using UnityEngine.UI;

public class RateUS : BaseMenu{

	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void No()
	{
		Singleton<MenuManager>.Instance.PopMenu();
	}
	/// <summary>
	/// Opens the store page, then closes this menu.
	/// </summary>
	public void Yes()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.fun.crazy.high.school.office.cashier");
		Singleton<MenuManager>.Instance.PopMenu();
	}
}
