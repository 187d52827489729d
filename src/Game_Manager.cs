/*
 * Holds game-wide state as a singleton: the list of game states, the state at the top of
 * MenuManager's navigation stack, and many gameplay counters and flags reset in Start. Awake
 * publishes the instance; OnEnable hooks OnGameStateChanged onto the GameStateChanged action, so
 * any invoker of that action refreshes Stack_Peek. Start writes zero defaults for progress keys
 * that are missing from PlayerPrefs. The purchase and restore callbacks set "RemoveAds" to 1 for
 * the ad-removal category, which CharacterSelection's Update reads to unlock every character.
 */
using UnityEngine;
using System;

public class Game_Manager : MonoBehaviour {

	/// <summary>
	/// Explicit numbers matter because Stack_Peek is cast from the navigation stack's top, so
	/// stored values must line up with these.
	/// </summary>
	public enum GameState
	{
		MainMenuScene = 0,
		SelectionScene = 1,                       
		GamePlayScene = 2,        
		ExitPanel = 3,
		DummyScene =4,
		StoryOne = 5,
		StoryTwo = 6,
		StoryThree = 7,
		LevelSelectionScene = 8,
		MiniGameOne = 9,
		MiniGameTwo = 10,
		NoseSurgery = 11,
		NoseSurgeryZoom = 12,
		ScarSurgeryScene = 13,
		LipsSurgery = 14,
		HairTransplant = 15,
		HairSampling = 16,
		StartScene = 17,
		CharacterSelection = 18,
		QuitPopUp = 19,
		ExitPopUp = 20,
		RateUs = 21
	}


    [Header("Core Tweakers")]
    [Space(5)]
    public GameState initialState;
    [Space(5)]
	public GameState Stack_Peek;
    /// <summary>
    /// Left null until OnEnable adds OnGameStateChanged, and emptied again in OnDisable.
    /// </summary>
    public System.Action GameStateChanged;	

    [Space(10)]
    [Header("Temp Attribs")]
    
    [Space(5)]
    public int GamePlayCount;      

    public bool isBack = true;
	public bool Call_Rate_Us;

    public int globalCounter = 1;
	public int counterOne = 0;
	public int counterTwo = 0;
	public int counterThree = 0;
	public int counterFour = 0;

	public int lifeCounter = 0;
	public int peopleCounter = 0;
	public int lifeCounterTwo;

	public bool isClipperOne;
	public bool isClipperTwo;

	public bool isBackFromNoseSurgeryZoom = false;
	public bool isPlasticOne = false;
	public bool isPlasticTwo = false;
	public bool isInjectionOne = false;
	public bool isInJectionTwo = false;
	public bool isInJectionThree = false;

	public int countcuts = 0;

	public bool CheckXray = false;
	public int CheckStatus = 0;

    public static Game_Manager Instance;

    public NavigationManager navigationManager = new NavigationManager();

    void OnEnable() {
        GameStateChanged += OnGameStateChanged;
    }

    void OnDisable() {
        GameStateChanged -= OnGameStateChanged;
    }

    public void OnGameStateChanged() {

        // Reads the top of the stack without removing it.
        Stack_Peek = (GameState)MenuManager.Instance.navigationStack.Peek();
    }
	    
    void Awake() {
        // Set in Awake so other scripts can use Instance from their Start; a later Awake on
        // another copy replaces it.
        Instance = this;
	}

	void Start () {
		isClipperOne = false;
		isClipperTwo = false;

		counterOne = 0;
		counterTwo = 0;
		counterThree = 0;
		counterFour = 0;

		lifeCounter = 0;
		CheckStatus = 0;
		// Unlike the other counters, this one starts at 3.
		lifeCounterTwo = 3;
		peopleCounter = 0;

		isBackFromNoseSurgeryZoom = false;
		isPlasticOne = false;
		isPlasticTwo = false;

		isInjectionOne = false;
		isInJectionTwo = false;
		isInJectionThree = false;

		countcuts = 0;

		CheckXray = false;

		// HasKey guards keep saved progress and purchases; only missing keys get 0, and the single
		// Save at the end writes them all.
		if (!PlayerPrefs.HasKey ("RateUs")) {
			PlayerPrefs.SetInt ("RateUs", 0);
		}

		if (!PlayerPrefs.HasKey ("RemoveAds")) {
			PlayerPrefs.SetInt ("RemoveAds", 0);
		}

		// For Others
		if (!PlayerPrefs.HasKey ("MiniGameTwoCounter")) {
			PlayerPrefs.SetInt ("MiniGameTwoCounter", 0);
		}
		// For Level Two
		if (!PlayerPrefs.HasKey ("levelTwo")) {
			PlayerPrefs.SetInt ("levelTwo", 0);
		}
		if (!PlayerPrefs.HasKey ("levelTwoSurgery")) {
			PlayerPrefs.SetInt ("levelTwoSurgery", 0);
		}
		// For Level Three
		if (!PlayerPrefs.HasKey ("levelThree")) {
			PlayerPrefs.SetInt ("levelThree", 0);
		}
		if (!PlayerPrefs.HasKey ("levelThreeSurgery")) {
			PlayerPrefs.SetInt ("levelThreeSurgery", 0);
		}
		// For Level Four
		if (!PlayerPrefs.HasKey ("levelFour")) {
			PlayerPrefs.SetInt ("levelFour", 0);
		}
		if (!PlayerPrefs.HasKey ("levelFourSurgery")) {
			PlayerPrefs.SetInt ("levelFourSurgery", 0);
		}
		// For Level Five
		if (!PlayerPrefs.HasKey ("levelFive")) {
			PlayerPrefs.SetInt ("levelFive", 0);
		}
		PlayerPrefs.Save ();
	}

	public void PurchaseSuccessfullEvent (string categoryName, string skuId, float value)
	{
		Debug.Log ("*** Unity *** " + this.name + "  *** PurchaseSuccessfullEvent "
			+ " { SkuId: " + skuId + " } :"
			+ " { CategoryName: " + categoryName + " } :"
			+ " { Value: " + value + " }"
		);

		// Branches on categoryName, not skuId; only the ad-removal category changes anything, and
		// every other purchase is only logged.
		switch (categoryName) {
			case "com.cosmetic.removeads":
				PlayerPrefs.SetInt ("RemoveAds", 1);
				PlayerPrefs.Save ();
				break;
			default:
				break;
		}
	}

	public void RestorePurchaseSuccessfullEvent (string categoryName, string skuId, float value)
	{
		Debug.Log ("*** Unity *** " + this.name + "  *** RestorePurchaseSuccessfullEvent "
			+ " { SkuId: " + skuId + " } :"
			+ " { CategoryName: " + categoryName + " } :"
			+ " { Value: " + value + " }"
		);

		// Restores take the same path as purchases, so a restored ad removal sets the same flag.
		switch (categoryName) {
		case "com.cosmetic.removeads":
			PlayerPrefs.SetInt ("RemoveAds", 1);
			PlayerPrefs.Save ();
			break;
		default:
			break;
		}
	}
}
