using UnityEngine;
using UnityEngine.UI;
 
public class Loading : BaseMenu {

	public GameObject LoadingImage ;

	private bool CheckBar = false ;


	// Use this for initialization
	void Start () {

		// Filling starts only after Start, at 0.007 per frame; the clamp stops it at 1 after about
		// 143 frames.
		CheckBar = true;

	}
	
	// Update is called once per frame
	void Update () {

		if(CheckBar)
		{
			LoadingImage.GetComponent<Image>().fillAmount=  
			LoadingImage.GetComponent<Image>().fillAmount + 0.007f;	

			if(LoadingImage.GetComponent<Image>().fillAmount==1)
			{
			}
		}

	}//END UPDATE

}// END CLASS
