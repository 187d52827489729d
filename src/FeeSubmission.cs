/*
 * Runs a typing mini-game for a fee form and a cheque. On enable it shows the customer chosen by
 * the saved CharacterIndex and copies that customer's details onto the card and into comparison
 * strings. On-screen key presses must then match those strings one character at a time. Switch
 * walks the six form fields in order, moving the Indications highlight, and finishing the last
 * field hands control to GameHandler through afterForm. GenerateFee and Processing pick and show
 * an amount, then open the option window; choosing the cheque moves typing to the second screen.
 * Typing the customer name there fills the transfer bar in Update, after which ResetAll clears
 * everything and the panel disables itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FeeSubmission : MonoBehaviour
{
    /// <summary>
    /// Parent of the customer objects, each with a CustomerProperties. OnEnable reads the first
    /// five children, so it needs at least five, and CharacterIndex 0 to 3 picks which of the first
    /// four is switched on.
    /// </summary>
    public GameObject Customers;
    [Header("Fee Id Card Of Student")]
    [Space(15)]
    public GameObject Card;
    /// <summary>
    /// Text objects on the fee card, filled from the active customer in OnEnable and emptied by
    /// ResetAll.
    /// </summary>
    public GameObject NameOnCard, AddressOnCard, ProffessionOnCard,
                          AgeOnCard, RelativeContactNumberOnCard,
                          DoctorNameOnCard;
    [Header("Cheque For Submit fee")]
    [Space(15)]
    public GameObject Cheque;
    public GameObject NameOnCheque;
    public GameObject AccountNo;
    /// <summary>
    /// Receives the amount chosen by GenerateFee once Processing finishes its dots.
    /// </summary>
    public GameObject AmountOnCheque;
    [Header("First Screen Fee Slip Data Entery Name , Class, Rollno ")]
    [Space(15)]
    public GameObject FirstScreen;
    /// <summary>
    /// Text fields that typed characters are appended to, one per form field, in Switch order.
    /// </summary>
    public GameObject Name, Address, Profession, Age, RelativeContact, DocName;
    [Header("Second Screen For Cheque Data Entery Name And Loading bar ")]
    [Space(15)]
    public GameObject SecondScreen;
    public GameObject NameForCheque;
    /// <summary>
    /// Image whose fillAmount Update raises as the transfer bar once the cheque name is complete.
    /// </summary>
    public GameObject TransferLoadingImage;
    [Header(" KeyBoard Alphabets and Numbers ")]
    [Space(15)]
    public GameObject Alphabets;
    public GameObject Numbers;
    /// <summary>
    /// True while the transfer bar fills; a completed cheque name sets it and Update clears it when
    /// the bar is full.
    /// </summary>
    bool CheckFeeCheque;
    /// <summary>
    /// Each counter is both the index of the next expected character in its comparison string and
    /// the count typed so far; a field is done when it equals that string's length.
    /// </summary>
    int counterForName, counterForAddress, counterForProffession,
                            counterForAge, counterForRelativeContact, counterForDocName, counterForChequeName;
    /// <summary>
    /// Field that takes key presses: 0 to 5 for name, address, profession, age, relative contact
    /// and doctor name. It also indexes the children of Indications.
    /// </summary>
    int Switch;
    /// <summary>
    /// Expected values copied from the active customer in OnEnable; typed keys are checked against
    /// them, and ResetAll empties them.
    /// </summary>
    [Header(" Some Variables for comparision Name , RollNo  ")]
    [Space(15)]
    string NameC, AddressC, ProffessionC,
                             AgeC, RelativeContactNumberC, DoctorNameC;
    [Header(" Generate Button Hand indication , Processing Text , Amount Text ")]
    [Space(15)]
    public GameObject HandIndication;
    public GameObject ProcessingText;
    public GameObject AmountText;
    /// <summary>
    /// Assigned in Awake, so other scripts can reach the panel after it has woken.
    /// </summary>
    public static FeeSubmission _instance;
    GameHandler gh;

    /// <summary>
    /// Gate for InputFromKeyBoard. It is cleared when the form or the cheque name is complete, and
    /// set again by OnEnable or by choosing the cheque option.
    /// </summary>
    [Header(" Input Check ")]
    [Space(15)]
    bool CheckInput;

    [Header(" indications for input fields ")]
    [Space(15)]
    public GameObject Indications;

    [Header(" Option Window ")]
    [Space(15)]
    public GameObject OptionWindow;

    [Header(" Slip in the case of Cheque ")]
    [Space(15)]
    public GameObject Slip;
    /// <summary>
    /// Persistent sound manager; only correct keys in the name field play a sound.
    /// </summary>
    _SoundManager sm;
    void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// Re-arms input and rewinds every counter, including the cheque-name counter that ResetAll
    /// leaves alone, so each showing of the panel starts at the first field.
    /// </summary>
    void OnEnable()
    {

        CheckInput = true;
        CheckFeeCheque = false;
        counterForName = 0;
        counterForAddress = 0;
        counterForProffession = 0;
        counterForAge = 0;
        counterForRelativeContact = 0;
        counterForDocName = 0;
        counterForChequeName = 0;
        Switch = 0;
        // Only CharacterIndex values 0 to 3 switch a customer on. Any other value leaves the
        // children as they were, and the loop below then reads whichever are already active.
        if (PlayerPrefs.GetInt("CharacterIndex") == 0)
        {
            Customers.transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 1)
        {
            Customers.transform.GetChild(1).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 2)
        {
            Customers.transform.GetChild(2).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 3)
        {
            Customers.transform.GetChild(3).gameObject.SetActive(true);
        }
        // Indications needs at least six children, one per value of Switch. The last field's
        // indication, left on by a completed form, goes off.
        Indications.transform.GetChild(5).gameObject.SetActive(false);
        Indications.transform.GetChild(Switch).gameObject.SetActive(true);
        Debug.Log("customer data loaded");
        // Every active child among the first five overwrites the card and the comparison strings,
        // so if more than one is active the last in child order wins.
        for (int i = 0; i < 5; i++)
        {
            if (Customers.transform.GetChild(i).gameObject.activeSelf)
            {
                NameOnCard.GetComponent<Text>().text = Customers.transform.GetChild(i).gameObject.GetComponent<CustomerProperties>().Name;
                AddressOnCard.GetComponent<Text>().text = Customers.transform.GetChild(i).gameObject.GetComponent<CustomerProperties>().Address;
                ProffessionOnCard.GetComponent<Text>().text = Customers.transform.GetChild(i).gameObject.GetComponent<CustomerProperties>().Proffession;
                AgeOnCard.GetComponent<Text>().text = Customers.transform.GetChild(i).gameObject.GetComponent<CustomerProperties>().Age;
                RelativeContactNumberOnCard.GetComponent<Text>().text = Customers.transform.GetChild(i).gameObject.GetComponent<CustomerProperties>().RelativeContactNumber;
                DoctorNameOnCard.GetComponent<Text>().text = Customers.transform.GetChild(i).gameObject.GetComponent<CustomerProperties>().DoctorName;
                NameC = Customers.transform.GetChild(i).gameObject.GetComponent<CustomerProperties>().Name;
                AddressC = Customers.transform.GetChild(i).gameObject.GetComponent<CustomerProperties>().Address;
                ProffessionC = Customers.transform.GetChild(i).gameObject.GetComponent<CustomerProperties>().Proffession;
                AgeC = Customers.transform.GetChild(i).gameObject.GetComponent<CustomerProperties>().Age;
                RelativeContactNumberC = Customers.transform.GetChild(i).gameObject.GetComponent<CustomerProperties>().RelativeContactNumber;
                DoctorNameC = Customers.transform.GetChild(i).gameObject.GetComponent<CustomerProperties>().DoctorName;

            }
        }

    }

    void Start()
    {
        // Neither reference is used by OnEnable, only by key presses and afterForm, so fetching
        // them here is early enough.
        sm = MonoBehaviourSingletonPersistent<_SoundManager>.Instance;
        gh = GameHandler._instance;
    }

    void Update()
    {
        if (CheckFeeCheque)
        {
            // Adds 0.008 per frame, so the bar fills in about 125 frames. Image keeps fillAmount
            // within 0 to 1, which lets the sum land exactly on 1 for the check below.
            TransferLoadingImage.GetComponent<Image>().fillAmount += 0.008f;
            if (TransferLoadingImage.GetComponent<Image>().fillAmount == 1)
            {
                // Clearing the flag first stops further filling; ResetAll then zeroes the bar
                // before the panel hides.
                CheckFeeCheque = false;
                ResetAll();
                gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Called with the pressed key, whose object name must equal the single character expected
    /// next. A wrong key is ignored and the position stays put. For example, with a three-character
    /// expected name, only keys matching characters 0, 1 and 2 in that order raise counterForName
    /// to 3, which ends the field. An empty expected string at the current field makes the index
    /// lookup throw.
    /// </summary>
    public void InputFromKeyBoard(GameObject Key)
    {
        if (CheckInput)
        {
            // Both screens are tested in the same call, but normally only one is active, so only
            // that one consumes the key.
            if (FirstScreen.activeSelf)
            {
                Debug.Log("Key " + Key.transform.name);
                if (Switch == 0)
                {
                    if (Key.transform.name.ToString() == NameC[counterForName].ToString())
                    {
                        sm.playSingleAudio(5);
                        Name.GetComponent<Text>().text += Key.transform.name.ToString();
                        counterForName++;
                    }
                    else
                    {

                    }
                    // Only this transition swaps keyboards; every later form field keeps the
                    // Numbers keyboard shown.
                    if (counterForName == NameC.Length)
                    {
                        Alphabets.SetActive(false);
                        Numbers.SetActive(true);
                        // Each transition hides the current field's indication, advances Switch
                        // and shows the next one, so one highlight is lit while typing.
                        Indications.transform.GetChild(Switch).gameObject.SetActive(false);
                        Switch = 1;
                        Indications.transform.GetChild(Switch).gameObject.SetActive(true);
                    }
                }
                else if (Switch == 1)
                {
                    if (Key.transform.name.ToString() == AddressC[counterForAddress].ToString())
                    {
                        Address.GetComponent<Text>().text += Key.transform.name.ToString();
                        counterForAddress++;
                    }
                    else
                    {


                    }
                    if (counterForAddress == AddressC.Length)
                    {
                        Indications.transform.GetChild(Switch).gameObject.SetActive(false);
                        Switch = 2;
                        Indications.transform.GetChild(Switch).gameObject.SetActive(true);

                    }
                }
                else if (Switch == 2)
                {
                    if (Key.transform.name.ToString() == ProffessionC[counterForProffession].ToString())
                    {
                        Profession.GetComponent<Text>().text += Key.transform.name.ToString();
                        counterForProffession++;
                    }
                    else
                    {

                    }
                    if (counterForProffession == ProffessionC.Length)
                    {
                        Indications.transform.GetChild(Switch).gameObject.SetActive(false);
                        Switch = 3;
                        Indications.transform.GetChild(Switch).gameObject.SetActive(true);

                    }
                }
                else if (Switch == 3)
                {
                    if (Key.transform.name.ToString() == AgeC[counterForAge].ToString())
                    {
                        Age.GetComponent<Text>().text += Key.transform.name.ToString();
                        counterForAge++;
                    }
                    else
                    {

                    }
                    if (counterForAge == AgeC.Length)
                    {
                        Indications.transform.GetChild(Switch).gameObject.SetActive(false);
                        Switch = 4;
                        Indications.transform.GetChild(Switch).gameObject.SetActive(true);

                    }
                }
                else if (Switch == 4)
                {
                    if (Key.transform.name.ToString() == RelativeContactNumberC[counterForRelativeContact].ToString())
                    {
                        RelativeContact.GetComponent<Text>().text += Key.transform.name.ToString();
                        counterForRelativeContact++;
                    }
                    else
                    {

                    }
                    if (counterForRelativeContact == RelativeContactNumberC.Length)
                    {
                        Indications.transform.GetChild(Switch).gameObject.SetActive(false);
                        Switch = 5;
                        Indications.transform.GetChild(Switch).gameObject.SetActive(true);
                    }
                }
                else if (Switch == 5)
                {
                    if (Key.transform.name.ToString() == DoctorNameC[counterForDocName].ToString())
                    {
                        DocName.GetComponent<Text>().text += Key.transform.name.ToString();
                        counterForDocName++;
                    }
                    else
                    {

                    }
                    // The last field turns its indication off and back on, so it stays visible;
                    // input stops until the cheque screen re-arms it.
                    if (counterForDocName == DoctorNameC.Length)
                    {
                        Indications.transform.GetChild(Switch).gameObject.SetActive(false);
                        Indications.transform.GetChild(Switch).gameObject.SetActive(true);
                        CheckInput = false;
                        Debug.Log("Form Complete");
                        afterForm();
                    }
                }
            }
            // The cheque name is checked against NameC, the same customer name typed on the form,
            // but uses its own counter.
            if (SecondScreen.activeSelf)
            {
                if (Key.transform.name.ToString() == NameC[counterForChequeName].ToString())
                {
                    NameForCheque.GetComponent<Text>().text += Key.transform.name.ToString();
                    counterForChequeName++;
                }
                else
                {

                }
                // Starts the transfer bar in Update and stops input until the panel is shown again.
                if (counterForChequeName == NameC.Length)
                {
                    CheckFeeCheque = true;
                    CheckInput = false;
                }
            }
        }
    }

    /// <summary>
    /// Hides the form and customer info, shows the token machine and nurse hand, and replays the
    /// doctor's position tween. ResetToBeginning before PlayForward makes the tween restart even if
    /// it has already run.
    /// </summary>
    public void afterForm()
    {
        gh.form.SetActive(false);
        gh.customerInfo.SetActive(false);
        gh.tokenMachine.SetActive(true);
        gh.nurseHand.SetActive(true);
        gh.doctor.GetComponent<TweenPosition>().ResetToBeginning();
        gh.doctor.GetComponent<TweenPosition>().PlayForward();
    }

    public void GenerateFee()
    {
        // Range with ints excludes the max, so fee is 200 to 699. Retrying until fee divides by 5
        // yields multiples of 5 from 200 to 695, e.g. 203 is rejected, 205 kept.
        int fee = UnityEngine.Random.Range(200, 700);
        // The flag starts true so the body runs at least once. Each pass keeps the current fee
        // only if it divides by 5; otherwise it draws again.
        bool CheckRandom = true;
        while (CheckRandom)
        {
            CheckRandom = false;
            if (fee % 5 == 0)
            {
                CheckRandom = false;
            }
            else
            {
                fee = UnityEngine.Random.Range(200, 700);
                CheckRandom = true;
            }
        }
        // The chosen amount goes to Processing, which reveals it after the dots.
        StartCoroutine(Processing(fee));

    }

    /// <summary>
    /// Takes about five seconds of scaled time. One dot is added per second up to three, then the
    /// text clears, the amount goes onto both the amount text and the cheque, and a second later
    /// the option window opens. With timeScale at 0 the waits do not advance.
    /// </summary>
    IEnumerator Processing(int amount)
    {
        ProcessingText.GetComponent<Text>().text = "Processing";
        yield return new WaitForSeconds(1);
        ProcessingText.GetComponent<Text>().text += ".";
        yield return new WaitForSeconds(1);
        ProcessingText.GetComponent<Text>().text += ".";
        yield return new WaitForSeconds(1);
        ProcessingText.GetComponent<Text>().text += ".";
        yield return new WaitForSeconds(1);
        ProcessingText.GetComponent<Text>().text = string.Empty;
        AmountText.GetComponent<Text>().text = amount.ToString();
        AmountOnCheque.GetComponent<Text>().text = amount.ToString();
        yield return new WaitForSeconds(1);
        OptionWindow.SetActive(true);
    }

    /// <summary>
    /// Option-window handler. An option named exactly Cheque swaps the card for the cheque, moves
    /// to the second screen, re-arms input and shows the letter keyboard for the name. Any other
    /// option clears everything and hides the panel.
    /// </summary>
    public void HideFeeSubmissionOrNot(GameObject Option)
    {
        if (Option.name == "Cheque")
        {
            Cheque.SetActive(true);
            Card.SetActive(false);
            FirstScreen.SetActive(false);
            SecondScreen.SetActive(true);
            CheckInput = true;
            Alphabets.SetActive(true);
            Numbers.SetActive(false);
        }
        else
        {
            ResetAll();
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Clears the card, the comparison strings, the typed fields and the form counters, and returns
    /// screens, keyboards, bar and cheque to their starting state. Switch, CheckInput and
    /// counterForChequeName are left for OnEnable to restore, so both callers disable the panel
    /// right after.
    /// </summary>
    void ResetAll()
    {
        NameOnCard.GetComponent<Text>().text = string.Empty;
        AddressOnCard.GetComponent<Text>().text = string.Empty;
        ProffessionOnCard.GetComponent<Text>().text = string.Empty;
        AgeOnCard.GetComponent<Text>().text = string.Empty;
        RelativeContactNumberOnCard.GetComponent<Text>().text = string.Empty;
        DoctorNameOnCard.GetComponent<Text>().text = string.Empty;
        NameC = string.Empty;
        AddressC = string.Empty;
        ProffessionC = string.Empty;
        AgeC = string.Empty;
        RelativeContactNumberC = string.Empty;
        DoctorNameC = string.Empty;
        NameOnCheque.GetComponent<Text>().text = string.Empty;
        AccountNo.GetComponent<Text>().text = string.Empty;
        counterForName = 0; counterForAddress = 0; counterForProffession = 0;
        counterForAge = 0; counterForRelativeContact = 0; counterForDocName = 0;
        NameForCheque.GetComponent<Text>().text = string.Empty;
        Name.GetComponent<Text>().text = string.Empty;
        Address.GetComponent<Text>().text = string.Empty;
        Profession.GetComponent<Text>().text = string.Empty;
        Age.GetComponent<Text>().text = string.Empty;
        RelativeContact.GetComponent<Text>().text = string.Empty;
        DocName.GetComponent<Text>().text = string.Empty;
        SecondScreen.SetActive(false);
        FirstScreen.SetActive(true);
        Alphabets.SetActive(true);
        Numbers.SetActive(false);
        // A zero bar lets the next transfer fill from the start.
        TransferLoadingImage.GetComponent<Image>().fillAmount = 0f;
        Cheque.SetActive(false);
        AmountText.GetComponent<Text>().text = string.Empty;
    }
}
