/*
 * Turns an amount into on-screen notes by greedy change-making. After a one-second wait, MoneyGen
 * takes as many 50s as fit, then 20s, 10s, 5s and 2s, and at most one 1. Each note is a clone of
 * the matching template, placed beside the template and then activated. GenerateSalary passes an
 * explicit amount, while GenerateMoney passes the TotalAmount field. MoneyHand is shown once all
 * the notes are placed.
 */
using UnityEngine;
using System.Collections;

public class SetMoney : MonoBehaviour {


	public GameObject fifty;
	public GameObject twnty;
	public GameObject ten;
	public GameObject five;
	public GameObject two;
	public GameObject one;


	private int TotalAmount ;

	public GameObject MoneyHand;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	#region Generate Money

	public void GenerateMoney(){
		StartCoroutine (MoneyGen (TotalAmount));
	}

	public void GenerateSalary(int Salary)
	{
		StartCoroutine (MoneyGen (Salary));
	}

	/// <summary>
	/// The parameter hides the field of the same name. Example: 388 gives 7 fifties (38 left), 1
	/// twenty (18 left), 1 ten (8 left), 1 five (3 left), 1 two (1 left) and one 1.
	/// </summary>
	IEnumerator MoneyGen (int TotalAmount) {

		// The wait comes before any note is made, so both the notes and MoneyHand appear a second
		// after the call.
		yield return new WaitForSeconds(1f);

		int Total = TotalAmount ;
		int Fifty = Total / 50;
		Debug.Log ("Fifties : " + Fifty);
		Total = Total - 50 * Fifty;
		GameObject note ;
		for(int i = 0 ; i < Fifty ; i ++)
		{

			note = Instantiate (fifty) as GameObject;
			// SetParent keeps the world transform by default, so localScale and localPosition are
			// copied from the template afterward. Notes of one value therefore stack on the
			// template's spot.
			note.transform.SetParent (fifty.transform.parent);
			note.GetComponent<RectTransform> ().localScale = fifty.GetComponent<RectTransform> ().localScale;
			note.GetComponent<RectTransform> ().localPosition = fifty.GetComponent<RectTransform> ().localPosition;
			note.SetActive (true);
		}

		// Each smaller value is nested under Total > 0, so the work stops once the amount is used
		// up. A zero or negative amount makes no notes, because the integer division gives zero or
		// less.
		if (Total > 0) {
			int Twenty = Total / 20;
			Debug.Log ("Twenties : " + Twenty);
			Total = Total - 20 * Twenty;
			for (int i = 0; i < Twenty; i++) {
	
				note = Instantiate (twnty) as GameObject;
				note.transform.SetParent (twnty.transform.parent);
				note.GetComponent<RectTransform> ().localScale = twnty.GetComponent<RectTransform> ().localScale;
				note.GetComponent<RectTransform> ().localPosition = twnty.GetComponent<RectTransform> ().localPosition;
				note.SetActive (true);
			}
			if (Total > 0) {
				int TenTotal = Total / 10;
				Debug.Log ("Ten : " + TenTotal);
				Total = Total - 10 * TenTotal;

				for (int i = 0; i < TenTotal; i++) {
		
					note = Instantiate (ten) as GameObject;
					note.transform.SetParent (ten.transform.parent);

					note.GetComponent<RectTransform> ().localScale = ten.GetComponent<RectTransform> ().localScale;
					note.GetComponent<RectTransform> ().localPosition = ten.GetComponent<RectTransform> ().localPosition;

					note.SetActive (true);
				}
				if (Total > 0) {
					int FiveTotal = Total / 5;
					Debug.Log ("fives : " + FiveTotal);
					Total = Total - 5 * FiveTotal;
					for (int i = 0; i < FiveTotal; i++) {
			
						note = Instantiate (five) as GameObject;
						note.transform.SetParent (five.transform.parent);
						note.GetComponent<RectTransform> ().localScale = five.GetComponent<RectTransform> ().localScale;
						note.GetComponent<RectTransform> ().localPosition = five.GetComponent<RectTransform> ().localPosition;

						note.SetActive (true);
					}

					if (Total > 0) {
						int TwoTotal = Total / 2;
						Debug.Log ("twos : " + TwoTotal);
						Total = Total - 2 * TwoTotal;
						for (int i = 0; i < TwoTotal; i++) {
				
							note = Instantiate (two) as GameObject;
							note.transform.SetParent (two.transform.parent);
							note.GetComponent<RectTransform> ().localScale = two.GetComponent<RectTransform> ().localScale;
							note.GetComponent<RectTransform> ().localPosition = two.GetComponent<RectTransform> ().localPosition;
							note.SetActive (true);
						}

						// After the twos at most 1 remains, so one 1 note is enough.
						if (Total > 0) {
							note = Instantiate (one) as GameObject;
							note.transform.SetParent (one.transform.parent);
							note.GetComponent<RectTransform> ().localScale = one.GetComponent<RectTransform> ().localScale;
							note.GetComponent<RectTransform> ().localPosition = one.GetComponent<RectTransform> ().localPosition;
							note.SetActive (true);
						}
					} 
				}
			}
		}
		// Shown even when no notes were created.
		MoneyHand.SetActive (true);
	}	
	#endregion 
}//END
