/*
 * Fades a cut each time a collider leaves its trigger; once fully faded it counts the cut, shows
 * particles, swaps hint hands, disables its own collider and adds 0.3 to the bar. The cut named
 * "5" hides the bar, freezes NextCut, plays its tween and sets CheckXray; any other cut enables
 * NextCut's collider.
 */
using UnityEngine;
using UnityEngine.UI;

public class RemovingCuts : MonoBehaviour {
	public GameObject Particles;
	Color cutColor ;
	float  value ;
	public GameObject HandRevious;
	public GameObject HandNext;
	public GameObject NextCut;
	public GameObject ProgressBar;
	// Use this for initialization
	void Start () {
	
		value = 1f;
		cutColor = gameObject.GetComponent <Image>().color;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerExit2D(Collider2D other){

		// Alpha falls 0.2 per exit: 1, 0.8, 0.6, 0.4, 0.2, about 0; completion needs a value below
		// zero, so float rounding of the 0.2 steps decides whether the fifth or sixth exit
		// completes it.
		value = value - 0.2f;
		Debug.Log("Removing value :" + value);
		cutColor.a = value;
		gameObject.GetComponent <Image>().color = cutColor;
		if (value < 0) {
			value = 0;
			Debug.Log("Next ");
			Game_Manager.Instance.countcuts += 1;
			Particles.SetActive (true);
			HandRevious.SetActive(false);
			HandNext.SetActive(true);
			gameObject.GetComponent <BoxCollider2D>().enabled = false;
			ProgressBar.GetComponent<Image>().fillAmount += 0.3f;
			if(transform.name=="5"){
					Debug.Log("Last Cut");
					ProgressBar.transform.parent.gameObject.SetActive(false);
					NextCut.GetComponent<ToolController>().enabled = false;
				NextCut.GetComponent<UIDragObject>().enabled = false;
				NextCut.GetComponent<TweenPosition>().PlayForward();

				Game_Manager.Instance.CheckXray = true;

				
			}
			else{
				NextCut.GetComponent <BoxCollider2D>().enabled = true;
			}


		}


	}
}
