/*
 * Runs the thron-plucking tool. Touching a Thron replays all four face expressions, loads the
 * plucker sprite, hides that thron, disables every thron collider, and sends the tray forward.
 * Touching the TrayCollector reverses the tray, restores the empty sprite, and adds one to a
 * static count that fills the first status bar. The fifth thron raises GameHandler.toolCounter.
 * When that reaches 6, the danger and oxygen-mask objects and hint hand 6 appear, and every status
 * bar parent and guide hides.
 */
using UnityEngine;
using UnityEngine.UI;

public class plucker : MonoBehaviour {

    public Sprite pluckerWithThron;
    public Sprite pluckerNormal;
    GameHandler gh;
    public GameObject[] throns;
    public GameObject trayCollector;
    /// <summary>
    /// Static, so it is shared by every plucker and keeps its count across scene loads; this class
    /// never resets it.
    /// </summary>
    public static float thronCalculator =0 ;

	// Use this for initialization
	void Start () {
        gh = GameHandler._instance;
    }
	
	// Update is called once per frame
	void Update () {

    }

    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.gameObject.tag == "Thron")
        
        {
            // Each expression is switched off, rewound and switched back on so it replays from its
            // first frame on every thron.
            gh.faceExpression.SetActive(false);
            gh.faceExpression.GetComponent<SpriteAnimation>().ResetToBeginning();
            gh.faceExpression.GetComponent<SpriteAnimation>().enabled = true;
            gh.faceExpression.SetActive(true);

            gh.faceExpression2.SetActive(false);
            gh.faceExpression2.GetComponent<SpriteAnimation>().ResetToBeginning();
            gh.faceExpression2.GetComponent<SpriteAnimation>().enabled = true;
            gh.faceExpression2.SetActive(true);

            gh.faceExpression3.SetActive(false);
            gh.faceExpression3.GetComponent<SpriteAnimation>().ResetToBeginning();
            gh.faceExpression3.GetComponent<SpriteAnimation>().enabled = true;
            gh.faceExpression3.SetActive(true);

            gh.faceExpression4.SetActive(false);
            gh.faceExpression4.GetComponent<SpriteAnimation>().ResetToBeginning();
            gh.faceExpression4.GetComponent<SpriteAnimation>().enabled = true;
            gh.faceExpression4.SetActive(true);

            gameObject.GetComponent<Image>().sprite = pluckerWithThron;
     
                other.gameObject.SetActive(false);

            // While a thron is carried all thron colliders are off, so only one can be picked up
            // at a time.
            for (int i = 0; i < throns.Length; i++)
            {
                throns[i].GetComponent<BoxCollider2D>().enabled = false;
            }

            // The tray's first child stays hidden while a thron is carried and is shown again when
            // the thron is dropped on the tray.
            trayCollector.transform.GetChild(0).gameObject.SetActive(false);

            trayCollector.GetComponent<TweenPosition>().PlayForward();

        }
        else if (other.gameObject.tag == "TrayCollector")
        {

            other.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            gameObject.GetComponent<Image>().sprite = pluckerNormal;
            other.GetComponent<TweenPosition>().PlayReverse();
            for (int i = 0; i < throns.Length; i++)
            {
                
            }

            thronCalculator++;
            // Float division gives the fill, e.g. 3 throns give 3 / 5 = 0.6.
            gh.statusBars[0].GetComponent<Image>().fillAmount = thronCalculator / 5;
            HandsHolder._instance.PluckerHand();

            // Counting by whole steps from 0 keeps the float exact, so this matches on the fifth
            // drop.
            if (thronCalculator == 5)
            {
      
                GameHandler.toolCounter++;
                // The plucker's tween is rewound before playing, so it runs from its start even if
                // it has played before.
                gameObject.GetComponent<TweenPosition>().ResetToBeginning();
                gameObject.GetComponent<TweenPosition>().PlayForward();

                // toolCounter is static on GameHandler; this class raises it once, when its fifth
                // thron is dropped.
                if (GameHandler.toolCounter == 6)
                {
                    gh.danger.SetActive(true);
                    gh.oxygenMask.SetActive(true);

                    gh.handHolder[6].SetActive(true);

                    // The loop runs to statusBars.Length but indexes statusBarsParents and
                    // guideHolder, so both need at least that many entries.
                    for (int i = 0; i < gh.statusBars.Length; i++)
                    {
                       
                        gh.statusBarsParents[i].SetActive(false);
                        gh.guideHolder[i].SetActive(false);
                    }

                }
            }

        }

    }

    

    
}
