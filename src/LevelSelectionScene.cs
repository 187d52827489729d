/*
 * Builds the level-selection screen from saved progress. Start reads PlayerPrefs flags, turns on
 * level colliders, hides lock objects, and chooses which idle character object is shown. When the
 * current level's "Surgery" flag is also set, Start sets the matching isWalking flag and schedules
 * a walking method one second later through Invoke. Each walking method hides the earlier idle and
 * walking objects and shows the next walking one. The other handlers log presses or hide popups.
 */
using UnityEngine;



public class LevelSelectionScene : BaseMenu
{
    public GameObject idelOne;
    public GameObject walkingOne;
    public GameObject idelTwo;
    public GameObject walkingThree;
    public GameObject idelThree;
    public GameObject walkingFour;
    public GameObject idelFour;
    public GameObject walkingFive;
    public GameObject idelSix;

    public GameObject levelockOne;
    public GameObject levelLockTwo;
    public GameObject levelLockThree;
    public GameObject levelLockFour;
    public GameObject buttonOne;
    public GameObject buttonTwo;
    public GameObject buttonThree;
    public GameObject buttonFour;



    public bool isWalkingOne;
    public bool isWalkingThree;
    public bool isWalkingFour;
    public bool isWalkingFive;


    public BoxCollider2D buttonLevelOne;
    public BoxCollider2D buttonLevelTwo;
    public BoxCollider2D buttonLevelThree;
    public BoxCollider2D buttonLevelFour;



    public GameObject PopUpGameOne;
    public GameObject PopUpGameTwo;

    
    

    // Start is called before the first frame update
    void Start()
    {
        isWalkingOne = false;
        isWalkingThree = false;
        isWalkingFour = false;
        isWalkingFive = false;



        // Game_Manager.Instance must already exist when this scene's Start runs, or this line
        // throws; the counter lives on the shared manager, so it keeps counting across visits to
        // this scene.
        Game_Manager.Instance.globalCounter ++;

        if (Game_Manager.Instance.globalCounter % 3 == 0) {
        }



        // Missing PlayerPrefs keys read as 0, so a fresh save enters none of these blocks. Each of
        // the first three blocks needs its own level flag set and the next one clear. For example,
        // levelTwo=1 and levelThree=0 runs only this block. levelThree=1 and levelFour=0 runs only
        // the next block.
        if (PlayerPrefs.GetInt("levelTwo") == 1 && PlayerPrefs.GetInt("levelThree") == 0)
        {
           

            Debug.Log("levelTwo ...");
            levelLockTwo.GetComponent<SpriteButton>().enabled = true;
            levelLockTwo.GetComponent<TweenScale>().enabled = true;


            // The surgery flag moves the level from "lock shown" to "unlocked". The lock object is
            // removed, the level's collider is enabled, and the walk to the next spot is queued.
            if (PlayerPrefs.GetInt("levelTwoSurgery") == 1)
            {

               

                Debug.Log("levelTwoSurgery ...");
                buttonLevelTwo.enabled = true;
                levelLockTwo.SetActive(false);
                // This flag has to be set before the Invoke, because WalkingOne does nothing while
                // isWalkingOne is false.
                isWalkingOne = true;
                // Invoke finds the method by its string name, so renaming WalkingOne stops this
                // call without any compile error.
                Invoke("WalkingOne",1.0f);



            }

        }

        if (PlayerPrefs.GetInt("levelThree") == 1 && PlayerPrefs.GetInt("levelFour") == 0)
        {
            Debug.Log("levelThree ...");
            levelLockTwo.SetActive(false);
            buttonLevelTwo.enabled = true;
            levelLockThree.GetComponent<SpriteButton>().enabled = true;
            levelLockThree.GetComponent<TweenScale>().enabled = true;
            // From this stage on, the first idle character is replaced by the second.
            idelOne.SetActive(false);
            idelTwo.SetActive(true);


            if (PlayerPrefs.GetInt("levelThreeSurgery") == 1)
            {

                Debug.Log("levelThreeSurgery ...");
                buttonLevelTwo.enabled = true;
                buttonLevelThree.enabled = true;
                levelLockThree.SetActive(false);
                isWalkingThree = true;
                Invoke("WalkingThree", 1.0f);

            }



        }

        if (PlayerPrefs.GetInt("levelFour") == 1 && PlayerPrefs.GetInt("levelFive") == 0)
        {
            Debug.Log("levelThree ...");
            levelLockTwo.SetActive(false);
            levelLockThree.SetActive(false);
            buttonLevelOne.enabled = true;
            buttonLevelTwo.enabled = true;
            buttonLevelThree.enabled = true;
            levelLockFour.GetComponent<SpriteButton>().enabled = true;
            levelLockFour.GetComponent<TweenScale>().enabled = true;
            // Both earlier idle objects are hidden, so only idelFour shows at this stage.
            idelOne.SetActive(false);
            idelTwo.SetActive(false);
            idelFour.SetActive(true);


            if (PlayerPrefs.GetInt("levelFourSurgery") == 1)
            {
                Debug.Log("levelFourSurgery ...");
                buttonLevelOne.enabled = true;
                buttonLevelTwo.enabled = true;
                buttonLevelThree.enabled = true;
                buttonLevelFour.enabled = true;
                levelLockFour.SetActive(false);
                isWalkingFive = true;
                Invoke("WalkingFive", 1.0f);


            }



        }

        // No later flag is checked here, so any save with levelFive set lands in this block. Every
        // level collider is enabled and no walk is scheduled.
        if (PlayerPrefs.GetInt("levelFive") == 1 )
        {
            Debug.Log("levelFive yo ...");
            levelLockTwo.SetActive(false);
            levelLockThree.SetActive(false);
            levelLockFour.SetActive(false);
            idelOne.SetActive(false);
            idelSix.SetActive(true);
            buttonLevelOne.enabled = true;
            buttonLevelTwo.enabled = true;
            buttonLevelThree.enabled = true;
            buttonLevelFour.enabled = true;


        }



    }
   
       
        

        

      

    

    // Update is called once per frame
    void Update()
    {
        
    }

    public void WalkingOne()
    {
        // Cancelling by name clears any other pending WalkingOne calls. The switch then happens
        // once even if Start queued it more than once.
        CancelInvoke("WalkingOne");
        // Only Start sets this flag, so a call made without it leaves the scene unchanged.
        if (isWalkingOne) {
            Debug.Log("WalkingOne ...");
            idelOne.SetActive(false);
            walkingOne.SetActive(true);
        }
       

    }

    public void WalkingThree()
    {
        CancelInvoke("WalkingThree");
        if (isWalkingThree) {
            Debug.Log("WalkingThree ...");
            idelOne.SetActive(false);
            walkingOne.SetActive(false);

            idelTwo.SetActive(false);
            walkingThree.SetActive(true);
        }
       

    }

    /// <summary>
    /// Unlike the other walking methods, this one has no flag guard, so any call switches to
    /// walkingFour.
    /// </summary>
    public void WalkingFour()
    {
        CancelInvoke("WalkingFour");

        idelOne.SetActive(false);
        walkingOne.SetActive(false);
        idelTwo.SetActive(false);
        walkingThree.SetActive(false);

        idelThree.SetActive(false);
        walkingFour.SetActive(true);
    }

    public void WalkingFive()
    {
        // Every earlier idle and walking object is hidden below. Only walkingFive stays visible,
        // whichever stage was active before.
        CancelInvoke("WalkingFive");
        if (isWalkingFive) {
           
            idelOne.SetActive(false);
            walkingOne.SetActive(false);
            idelTwo.SetActive(false);
            walkingThree.SetActive(false);
            idelThree.SetActive(false);
            walkingFour.SetActive(false);

            idelFour.SetActive(false);
            walkingFive.SetActive(true);


        }
    }

   

    public void OnCharacterOnePress()
    {
        Debug.Log("OnCharacterOne Press");
    }

    public void OnCharacterTwoPress()
    {
        Debug.Log("OnCharacterTwo Press");
    }

    public void OnCharacterThreePress()
    {
        Debug.Log("OnCharacterThree Press");
    }

    public void OnCharacterFourPress()
    {
        Debug.Log("OnCharacterFour Press");
    }

    /// <summary>
    /// Hiding the popup object closes the first mini-game prompt. It can be shown again later by
    /// activating the object.
    /// </summary>
    public void MiniGameOnePlayed()
    {
        PopUpGameOne.SetActive(false);
    }
    public void MiniGameTwoPlayed()
    {
        PopUpGameTwo.SetActive(false);
    }

    public void LevelBack()
    {
    }

    public void PopUpSound()
    {
    }



}
