/*
 * Runs a cheque task for the active customer. On enable it reads the name of an active child of
 * Customers, writes that name and a random amount on the cheque, and resets the typing state. Each
 * on-screen key is accepted only if it matches the next letter of the name, and accepted keys are
 * appended to NameForCheque. Once the whole name is typed, Update fills a loading image and then
 * shows OptionWindow. ResetAll clears the texts and name state and deactivates this object, so the
 * next activation starts over in OnEnable.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScholarShip : MonoBehaviour {

	public GameObject Customers;

	[Header("ScholoarShip Cheque ") , Space(15)]
	public GameObject MainScreen;
	public GameObject ChequeOfScholoarShip;
	public GameObject NameOnCheque;
	public GameObject AmountOnCheque;
	public GameObject AccountNo;



	[Header("Cash Recieving Through Cheque"),Space(15)]
	public GameObject NameForCheque;
	public GameObject LoadingImageForCheque;
	private  bool InputForChequeIsDone ;

	[Header(" Keyboard Partd Alphabets and Numbers "),Space(15)]
	public GameObject Alphabets;
	public GameObject Numbers;


	[Header(" Some Variables for comparision Name , ID  "),Space(15)]
	private string NameC;

	[Header(" Some counters variables for Name "),Space(15)]
	private int counterForName;

	[Header(" Input Check "),Space(15)]
	private bool CheckInput;
	

	[Header("Money For Salary"),Space(15)]
	public GameObject SalaryMoney;


	[Header(" Option Window  When Cheque Scene is open"),Space(15)]
	public GameObject OptionWindow;



	#region Unity Based Functions

	void OnEnable () {

		CheckInput = true;
		counterForName = 0;
		// Looks at children 0 to 4, so Customers needs at least five children. If more than one is
		// active, the last active one sets the name and amount.
		for(int i = 0 ; i < 5;i++ )
		{
			if(Customers.transform.GetChild(i).gameObject.activeSelf)
			{
				NameC = Customers.transform.GetChild(i).gameObject.GetComponent<CustomerProperties>().Name;
				NameOnCheque.GetComponent<Text>().text = Customers.transform.GetChild(i).gameObject.GetComponent<CustomerProperties>().Name;
				AmountOnCheque.GetComponent<Text>().text = GenerateSalary ().ToString();
			}

		}
	}
	

	// Use this for initialization
	void Start () {}
	public void InputFromKeyBoard(GameObject Key){

		// A key matches by its object name against a single character, so key names must be single
		// characters in the same case as the name. A wrong key leaves the counter unchanged.
		// Example: for "Ali", keys A, l, i move counterForName from 0 to 3.
		if (counterForName < NameC.Length && Key.transform.name.ToString() == NameC [counterForName].ToString()) {
			NameForCheque.GetComponent<Text>().text = NameForCheque.GetComponent<Text>().text + Key.transform.name.ToString();

			counterForName ++;

		}
		else{

		}

		if (counterForName == NameC.Length) {
			InputForChequeIsDone = true;
		}
	}

	// Update is called once per frame
	void Update () {

		if (InputForChequeIsDone) {
			LoadingImageForCheque.GetComponent<Image>().fillAmount = 
			LoadingImageForCheque.GetComponent<Image> ().fillAmount + 0.008f;

			// Image clamps fillAmount to 1, so the equality is reached. Resetting to 0 and
			// clearing the flag stops the fill after one pass.
			if (LoadingImageForCheque.GetComponent<Image> ().fillAmount == 1) {
				LoadingImageForCheque.GetComponent<Image> ().fillAmount = 0;
				InputForChequeIsDone =false;

				OptionWindow.SetActive(true);
			}
		}	
	}//END
	#endregion 
	

	#region Function To Generate Salary

	public int GenerateSalary()
	{

		// The integer Random.Range leaves out its maximum, so draws run from 400 to 799. The loop
		// redraws until it gets a multiple of 5, which gives 400, 405 and so on up to 795.
		int salary = Random.Range (400, 800);

		bool TryAgain = true;
		while(TryAgain)
		{
			TryAgain = false;
			if( salary % 5 == 0 )
			{
				TryAgain = false;
			}
			else{
				salary = Random.Range (400, 800);
				TryAgain = true;
			}
		}
		

		return salary;
	}


	#endregion

	#region Cheque Cash Function

	public void ChequeCash()
	{
		ResetAll ();
	}

	#endregion
	

	public void SoundPlay()
	{

	}

	#region Reset All 

	public void ResetAll()
	{
		NameC = string.Empty ;
		NameOnCheque.GetComponent<Text>().text = string.Empty;
		AccountNo.GetComponent<Text>().text = string.Empty;
		AmountOnCheque.GetComponent<Text>().text = string.Empty;
		NameForCheque.GetComponent<Text>().text = string.Empty;
		counterForName = 0;
	    // Deactivating means OnEnable runs again on the next activation and reloads the customer's
	    // name and a new amount.
	    this.gameObject.SetActive (false);
	}


	#endregion 


}//END
