/*
 * Steps the player through a sequence of hand objects for each of six tools, and each tool has a
 * plain set of arrays and a Female-suffixed set. The stored CharacterIndex picks the set: 0 or 1
 * uses the plain arrays, 2 or 3 the Female arrays, and any other value does nothing. A tool's
 * FirstHand method shows hand 0. Each later call to its step method (PluckerHand or a CleanerHand)
 * hides the current hand and advances a static counter. While the counter is still in range, it
 * then shows the next hand and enables the BoxCollider2D on the Throns entry with the same index.
 * The counters are static, so every instance shares them and Awake does not clear them.
 */
using UnityEngine;

public class HandsHolder : MonoBehaviour
{
    [Header("Male")]

    public GameObject[] PluckerHands;
    public GameObject[] PluckerHandsFemale;
    public GameObject[] PluckerThrons;
    public GameObject[] PluckerThronsFemale;
    /// <summary>
    /// Each counter holds the index of the hand now shown for its tool and set. It starts at 0 to
    /// match the hand that the matching FirstHand method switches on.
    /// </summary>
    public static int PluckerHandCounter = 0;
    public static int PluckerHandCounterFemale = 0;

    public GameObject[] ScissorHands;
    public GameObject[] ScissorHandsFemale;
    public GameObject[] ScissorThrons;
    public GameObject[] ScissorThronsFemale;
    public static int ScissorHandCounter = 0;
    public static int ScissorHandCounterFemale = 0;

    public GameObject[] BandageHands;
    public GameObject[] BandageHandsFemale;
    public GameObject[] BandageThrons;
    public GameObject[] BandageThronsFemale;
    public static int BandageHandCounter = 0;
    public static int BandageHandCounterFemale = 0;


    public GameObject[] SprayHands;
    public GameObject[] SprayHandsFemale;
    public GameObject[] SprayThrons;
    public GameObject[] SprayThronsFemale;
    public static int SprayHandCounter = 0;
    public static int SprayHandCounterFemale = 0;

    public GameObject[] IceHands;
    public GameObject[] IceHandsFemale;
    public GameObject[] IceThrons;
    public GameObject[] IceThronsFemale;
    public static int IceHandCounter = 0;
    public static int IceHandCounterFemale = 0;

    public GameObject[] SandHands;
    public GameObject[] SandHandsFemale;
    public GameObject[] SandThrons;
    public GameObject[] SandThronsFemale;
    public static int SandHandCounter = 0;
    public static int SandHandCounterFemale = 0;



    /// <summary>
    /// Set in Awake so that other components, such as the ice bag, can reach the step methods
    /// through HandsHolder._instance. If there is more than one instance, the last one to wake is
    /// the one kept.
    /// </summary>
    public static HandsHolder _instance;
    private void Awake()
    {
        _instance = this;
    }


    //-------------------------------- For Female and Male
    public void PluckerHand()
    {
        // PlayerPrefs.GetInt returns 0 when CharacterIndex has never been stored, so in that case
        // this first branch runs and the plain arrays are used.
        if (PlayerPrefs.GetInt("CharacterIndex") == 0)
        {
            pluckerHandCharacter1And2();
        }else if (PlayerPrefs.GetInt("CharacterIndex") == 1)
        {
            pluckerHandCharacter1And2();
        }else if (PlayerPrefs.GetInt("CharacterIndex") == 2)
        {
            pluckerHandCharacter3And4();
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 3)
        {
            pluckerHandCharacter3And4();
        }   
    }

    // for male
    void pluckerHandCharacter1And2()
    {
        // The current hand is hidden before the counter advances, so only one hand of the sequence
        // is visible at a time.
        PluckerHands[PluckerHandCounter].SetActive(false);
        PluckerHandCounter++;
        // There are five plucker steps, indexes 0 to 4. With the counter at 3, a call hides hand
        // 3, moves to 4, and shows hand 4 with the collider of PluckerThrons[4] enabled. At 4, a
        // call hides hand 4, moves to 5 and shows nothing.
        if (PluckerHandCounter < 5)
        {
            PluckerHands[PluckerHandCounter].SetActive(true);
            // The Throns array is indexed by the same counter, so it must line up entry for entry
            // with PluckerHands. Only its collider is switched on; the object's active state is
            // left alone.
            PluckerThrons[PluckerHandCounter].GetComponent<BoxCollider2D>().enabled = true;
        }
    }

    //for female
    void pluckerHandCharacter3And4()
    {
        PluckerHandsFemale[PluckerHandCounterFemale].SetActive(false);
        // Same stepping as the plain set, but on its own counter. Changing CharacterIndex partway
        // through therefore resumes the other set from wherever its own counter was left.
        PluckerHandCounterFemale++;
        if (PluckerHandCounterFemale < 5)
        {
            PluckerHandsFemale[PluckerHandCounterFemale].SetActive(true);
            PluckerThronsFemale[PluckerHandCounterFemale].GetComponent<BoxCollider2D>().enabled = true;
        }
    }

    /// <summary>
    /// Only shows hand 0 and does not reset PluckerHandCounter, so it fits the stepping methods
    /// only while that counter is still 0.
    /// </summary>
    public void pluckerFirstHand()
    {
        if (PlayerPrefs.GetInt("CharacterIndex") == 0)
        {
            PluckerHands[0].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 1)
        {
            PluckerHands[0].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 2)
        {
            PluckerHandsFemale[0].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 3)
        {
            PluckerHandsFemale[0].SetActive(true);
        }
        
    }


    //-------------------------------- For Female and Male

    public void ScissorCleanerHand()
    {
        // Same dispatch as PluckerHand: indexes 0 and 1 share the plain scissor arrays, and 2 and
        // 3 share the Female ones.
        if (PlayerPrefs.GetInt("CharacterIndex") == 0)
        {
            ScissorHandCharacter1And2();
        }else if (PlayerPrefs.GetInt("CharacterIndex") == 1)
        {
            ScissorHandCharacter1And2();
        }else if (PlayerPrefs.GetInt("CharacterIndex") == 2)
        {
            ScissorHandCharacter3And4();
        }else if (PlayerPrefs.GetInt("CharacterIndex") == 3)
        {
            ScissorHandCharacter3And4();
        }

    }
    //for male
    void ScissorHandCharacter1And2()
    {
        ScissorHands[ScissorHandCounter].SetActive(false);
        ScissorHandCounter++;
        // There are four scissor steps, indexes 0 to 3. The fourth call takes the counter to 4,
        // hides ScissorHands[3] and shows no further hand.
        if (ScissorHandCounter < 4)
        {
            ScissorHands[ScissorHandCounter].SetActive(true);
            ScissorThrons[ScissorHandCounter].GetComponent<BoxCollider2D>().enabled = true;
        }
    }

    //for female
    void ScissorHandCharacter3And4()
    {
        ScissorHandsFemale[ScissorHandCounterFemale].SetActive(false);
        ScissorHandCounterFemale++;
        if (ScissorHandCounterFemale < 4)
        {
            ScissorHandsFemale[ScissorHandCounterFemale].SetActive(true);
            ScissorThronsFemale[ScissorHandCounterFemale].GetComponent<BoxCollider2D>().enabled = true;
        }
    }

    /// <summary>
    /// Must run before the first ScissorCleanerHand call, because the step method only hides index
    /// 0 and shows indexes from 1 upward.
    /// </summary>
    public void scissorFirstHand()
    {
        if (PlayerPrefs.GetInt("CharacterIndex") == 0)
        {
            ScissorHands[0].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 1)
        {
            ScissorHands[0].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 2)
        {
            ScissorHandsFemale[0].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 3)
        {
            ScissorHandsFemale[0].SetActive(true);
        }
    }

    //-------------------------------- For Female and Male

    public void BandageCleanerHand()
    {
        if (PlayerPrefs.GetInt("CharacterIndex") == 0)
        {
            BandageHandCharacter1And2();
        }else if (PlayerPrefs.GetInt("CharacterIndex") == 1)
        {
            BandageHandCharacter1And2();
        }else if (PlayerPrefs.GetInt("CharacterIndex") == 2)
        {
            BandageHandCharacter3And4();
        }else if (PlayerPrefs.GetInt("CharacterIndex") == 3)
        {
            BandageHandCharacter3And4();
        }

    }

    //for male
    void BandageHandCharacter1And2()
    {
        BandageHands[BandageHandCounter].SetActive(false);
        BandageHandCounter++;
        // Four bandage steps, as with the scissors. Going from counter 0 to 1 shows
        // BandageHands[1]; going from 3 to 4 only hides BandageHands[3].
        if (BandageHandCounter < 4)
        {
            BandageHands[BandageHandCounter].SetActive(true);
            BandageThrons[BandageHandCounter].GetComponent<BoxCollider2D>().enabled = true;
        }
    }

    // for female
    void BandageHandCharacter3And4()
    {
        BandageHandsFemale[BandageHandCounterFemale].SetActive(false);
        BandageHandCounterFemale++;
        if (BandageHandCounterFemale < 4)
        {
            BandageHandsFemale[BandageHandCounterFemale].SetActive(true);
            BandageThronsFemale[BandageHandCounterFemale].GetComponent<BoxCollider2D>().enabled = true;
        }
    }


    public void BandageFirstHand()
    {
        if (PlayerPrefs.GetInt("CharacterIndex") == 0)
        {
            BandageHands[0].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 1)
        {
            BandageHands[0].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 2)
        {
            BandageHandsFemale[0].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 3)
        {
            BandageHandsFemale[0].SetActive(true);
        }
    }

    //-------------------------------- For Female and Male
    public void SprayCleanerHand()
    {
        if (PlayerPrefs.GetInt("CharacterIndex") == 0)
        {
            SprayHandCharacter1And2();
        }else if (PlayerPrefs.GetInt("CharacterIndex") == 1)
        {
            SprayHandCharacter1And2();
        }else if (PlayerPrefs.GetInt("CharacterIndex") == 2)
        {
            SprayHandCharacter3And4();
        }else if (PlayerPrefs.GetInt("CharacterIndex") == 3)
        {
            SprayHandCharacter3And4();
        }
    }

    //for male
    void SprayHandCharacter1And2()
    {
        SprayHands[SprayHandCounter].SetActive(false);
        SprayHandCounter++;
        // Three spray steps. The second call moves from 1 to 2 and shows SprayHands[2]; the third
        // hides it and leaves the counter at 3.
        if (SprayHandCounter < 3)
        {
            SprayHands[SprayHandCounter].SetActive(true);
            SprayThrons[SprayHandCounter].GetComponent<BoxCollider2D>().enabled = true;
        }
    }
    //for female
    void SprayHandCharacter3And4()
    {
        SprayHandsFemale[SprayHandCounterFemale].SetActive(false);
        SprayHandCounterFemale++;
        if (SprayHandCounterFemale < 3)
        {
            SprayHandsFemale[SprayHandCounterFemale].SetActive(true);
            SprayThronsFemale[SprayHandCounterFemale].GetComponent<BoxCollider2D>().enabled = true;
        }
    }

    public void SprayFirstHand()
    {
        if (PlayerPrefs.GetInt("CharacterIndex") == 0)
        {
            SprayHands[0].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 1)
        {
            SprayHands[0].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 2)
        {
            SprayHandsFemale[0].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 3)
        {
            SprayHandsFemale[0].SetActive(true);
        }
    }

    //-------------------------------- For Female and Male
    public void IceCleanerHand()
    {
        // The ice bag calls this each time one ice target fully fades, so the ice counters advance
        // once per finished target.
        if (PlayerPrefs.GetInt("CharacterIndex") == 0)
        {
            IceHandCharacter1And2();
        }else if (PlayerPrefs.GetInt("CharacterIndex") == 1)
        {
            IceHandCharacter1And2();
        }else if (PlayerPrefs.GetInt("CharacterIndex") == 2)
        {
            IceHandCharacter3And4();
        }else if (PlayerPrefs.GetInt("CharacterIndex") == 3)
        {
            IceHandCharacter3And4();
        }
    }

    // for male
    void IceHandCharacter1And2()
    {
        IceHands[IceHandCounter].SetActive(false);
        IceHandCounter++;
        // Two ice steps. The first finished target hides IceHands[0] and shows IceHands[1]. The
        // second hides IceHands[1] and leaves the counter at 2, matching the moment the ice bag's
        // own count reaches 2.
        if (IceHandCounter < 2)
        {
            IceHands[IceHandCounter].SetActive(true);
            IceThrons[IceHandCounter].GetComponent<BoxCollider2D>().enabled = true;
        }
    }

    // for female
    void IceHandCharacter3And4()
    {
        IceHandsFemale[IceHandCounterFemale].SetActive(false);
        IceHandCounterFemale++;
        if (IceHandCounterFemale < 2)
        {
            IceHandsFemale[IceHandCounterFemale].SetActive(true);
            IceThronsFemale[IceHandCounterFemale].GetComponent<BoxCollider2D>().enabled = true;
        }
    }

    public void IceFirstHand()
    {
        if (PlayerPrefs.GetInt("CharacterIndex") == 0)
        {
            IceHands[0].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 1)
        {
            IceHands[0].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 2)
        {
            IceHandsFemale[0].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 3)
        {
            IceHandsFemale[0].SetActive(true);
        }
    }
    //-------------------------------- For Female and Male

    public void SandCleanerHand()
    {
        if (PlayerPrefs.GetInt("CharacterIndex") == 0)
        {
            SandHandCharacter1And2();
        }else if (PlayerPrefs.GetInt("CharacterIndex") == 1)
        {
            SandHandCharacter1And2();
        }else if (PlayerPrefs.GetInt("CharacterIndex") == 2)
        {
            SandHandCharacter3And4();
        }else if (PlayerPrefs.GetInt("CharacterIndex") == 3)
        {
            SandHandCharacter3And4();
        }
    }

    //for male
    void SandHandCharacter1And2()
    {
        SandHands[SandHandCounter].SetActive(false);
        SandHandCounter++;
        // Two sand steps, shaped like the ice sequence: counter 0 to 1 shows SandHands[1] and
        // enables SandThrons[1]'s collider, and 1 to 2 only hides it.
        if (SandHandCounter < 2)
        {
            SandHands[SandHandCounter].SetActive(true);
            SandThrons[SandHandCounter].GetComponent<BoxCollider2D>().enabled = true;
        }
    }

    //for female
    void SandHandCharacter3And4()
    {
        SandHandsFemale[SandHandCounterFemale].SetActive(false);
        SandHandCounterFemale++;
        if (SandHandCounterFemale < 2)
        {
            SandHandsFemale[SandHandCounterFemale].SetActive(true);
            SandThronsFemale[SandHandCounterFemale].GetComponent<BoxCollider2D>().enabled = true;
        }
    }

    /// <summary>
    /// Like the other FirstHand methods, it must be called before the first SandCleanerHand step,
    /// because that method only hides index 0 and shows indexes from 1 upward.
    /// </summary>
    public void SandFirstHand()
    {
        if (PlayerPrefs.GetInt("CharacterIndex") == 0)
        {
            SandHands[0].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 1)
        {
            SandHands[0].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 2)
        {
            SandHandsFemale[0].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 3)
        {
            SandHandsFemale[0].SetActive(true);
        }
    }
}
