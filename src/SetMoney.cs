using UnityEngine;
using System.Collections;

/// <summary>
/// Pays an amount out as cloned banknote objects, largest notes first.
/// </summary>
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
		// Uses the TotalAmount field.
		StartCoroutine (MoneyGen (TotalAmount));
	}

	public void GenerateSalary(int Salary)
	{
		StartCoroutine (MoneyGen (Salary));
	}

	/// <summary>
	/// The parameter hides the field of the same name, so only the passed amount is paid.
	/// </summary>
	IEnumerator MoneyGen (int TotalAmount) {

		// Waits one second before any notes appear.
		yield return new WaitForSeconds(1f);

		int Total = TotalAmount ;
		// Greedy split: 735 gives 14 fifties, 1 twenty, 1 ten, 1 five and nothing smaller.
		int Fifty = Total / 50;
		Debug.Log ("Fifties : " + Fifty);
		Total = Total - 50 * Fifty;
		GameObject Temp ;
		for(int i = 0 ; i < Fifty ; i ++)
		{

			Temp = Instantiate (fifty) as GameObject;
			// Each clone takes the template's parent, scale and position, so all notes of one
			// value stack on their template.
			Temp.transform.SetParent (fifty.transform.parent);
			Temp.GetComponent<RectTransform> ().localScale = fifty.GetComponent<RectTransform> ().localScale;
			Temp.GetComponent<RectTransform> ().localPosition = fifty.GetComponent<RectTransform> ().localPosition;
			Temp.SetActive (true);
		}

		if (Total > 0) {
			int Twenty = Total / 20;
			Debug.Log ("Twenties : " + Twenty);
			Total = Total - 20 * Twenty;
			for (int i = 0; i < Twenty; i++) {
	
				Temp = Instantiate (twnty) as GameObject;
				Temp.transform.SetParent (twnty.transform.parent);
				Temp.GetComponent<RectTransform> ().localScale = twnty.GetComponent<RectTransform> ().localScale;
				Temp.GetComponent<RectTransform> ().localPosition = twnty.GetComponent<RectTransform> ().localPosition;
				Temp.SetActive (true);
			}
			// Each smaller value is handled only if something is left over.
			if (Total > 0) {
				int TenTotal = Total / 10;
				Debug.Log ("Ten : " + TenTotal);
				Total = Total - 10 * TenTotal;

				for (int i = 0; i < TenTotal; i++) {
		
					Temp = Instantiate (ten) as GameObject;
					Temp.transform.SetParent (ten.transform.parent);

					Temp.GetComponent<RectTransform> ().localScale = ten.GetComponent<RectTransform> ().localScale;
					Temp.GetComponent<RectTransform> ().localPosition = ten.GetComponent<RectTransform> ().localPosition;

					Temp.SetActive (true);
				}
				if (Total > 0) {
					int FiveTotal = Total / 5;
					Debug.Log ("fives : " + FiveTotal);
					Total = Total - 5 * FiveTotal;
					for (int i = 0; i < FiveTotal; i++) {
			
						Temp = Instantiate (five) as GameObject;
						Temp.transform.SetParent (five.transform.parent);
						Temp.GetComponent<RectTransform> ().localScale = five.GetComponent<RectTransform> ().localScale;
						Temp.GetComponent<RectTransform> ().localPosition = five.GetComponent<RectTransform> ().localPosition;

						Temp.SetActive (true);
					}

					if (Total > 0) {
						int TwoTotal = Total / 2;
						Debug.Log ("twos : " + TwoTotal);
						Total = Total - 2 * TwoTotal;
						for (int i = 0; i < TwoTotal; i++) {
				
							Temp = Instantiate (two) as GameObject;
							Temp.transform.SetParent (two.transform.parent);
							Temp.GetComponent<RectTransform> ().localScale = two.GetComponent<RectTransform> ().localScale;
							Temp.GetComponent<RectTransform> ().localPosition = two.GetComponent<RectTransform> ().localPosition;
							Temp.SetActive (true);
						}

						// After the twos, at most 1 is left, so a single one-note is enough.
						if (Total > 0) {
							Temp = Instantiate (one) as GameObject;
							Temp.transform.SetParent (one.transform.parent);
							Temp.GetComponent<RectTransform> ().localScale = one.GetComponent<RectTransform> ().localScale;
							Temp.GetComponent<RectTransform> ().localPosition = one.GetComponent<RectTransform> ().localPosition;
							Temp.SetActive (true);
						}
					} 
				}
			}
		}
		// The hand appears only after every note has been placed.
		MoneyHand.SetActive (true);
	}	
	#endregion 
}//END
