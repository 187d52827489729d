using UnityEngine;
using System.Collections.Generic;

public class CustomerProperties : MonoBehaviour {

	//		This Script  Used To Store Data For Perticular Customer. 
	//		Like The Type Of Screenings Which Customer Need To Go OR
	//		Sets Of Extra Porporties Which Customer Need to Diagnose Disease.(Which Shows Severity Of Disease)... Etc..


	public string Type; // Type Of Custoemr (Like Scholarship / Diagnose)


	public List<int> Activities = new List<int>();/* Extra Actions To Be Perform Like For Scholoarship 
	 											   *  Like Check CNIC , Bank Cheque , ETC..
	 											   *  Here Int Number Is Size Of Activities Perform COunter.
	 											 */

    // Now The Customer Properties

	/// <summary>
	/// The name of the customer.
	/// </summary>
	public string Name = string.Empty;


	/// <summary>
	/// Address Customer.
	/// </summary>
	public string Address = string.Empty;


	/// <summary>
	/// The Proffession Of Customer Like Doctor Or Police Offficer.
	/// </summary>
	public string Proffession = string.Empty;


	/// <summary>
	/// Custoemr Age
	/// </summary>
	public string Age = string.Empty;

	/// <summary>
	/// The Relative Contact Number.
	/// </summary>
	public string RelativeContactNumber = string.Empty;


	/// <summary>
	/// The Name Of Doctor ,.
	/// </summary>
	public string DoctorName = string.Empty;



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
