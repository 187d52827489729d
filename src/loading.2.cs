/*
 * Runs a three-stage vehicle animation and then loads scene 4. In the first stage the initial
 * vehicles and the loading bar are shown. sceneLoad stops the child rotations and movement of
 * those vehicles, turns on the fade object, and switches to bg2 with a second set of vehicles.
 * ambulance2TweenEnd then switches to bg3 with only ambulance3, and ambulance3TweenEnd loads the
 * next scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class loading : MonoBehaviour
{
    public GameObject yellowCar;
    public GameObject yellowCar2;
    public GameObject redCar;
    public GameObject redCar2;
    public GameObject blackCar;
    public GameObject yellowBus;
    public GameObject yellowBus2;
    public GameObject ambulance;
    public GameObject ambulance2;
    public GameObject ambulance3;
    public GameObject bg;
    public GameObject bg2;
    public GameObject bg3;
    public GameObject loadingBar;
    public GameObject fadeInFadeOut;
    public Sprite ambulance2TurnImage;

    public GameObject patient;
    public GameObject doorLeft;
    public GameObject doorRight;

    public static loading _instance;

    void Awake()
    {
        _instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
      

    }


    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Stops the tweens before the objects are hidden. The yellow bus has three rotating children
    /// rather than two.
    /// </summary>
    public void sceneLoad()
    {
        yellowCar.transform.GetChild(0).GetComponent<TweenRotation>().enabled = false;
        yellowCar.transform.GetChild(1).GetComponent<TweenRotation>().enabled = false;
        yellowCar.GetComponent<TweenPosition>().enabled = false;

        redCar.transform.GetChild(0).GetComponent<TweenRotation>().enabled = false;
        redCar.transform.GetChild(1).GetComponent<TweenRotation>().enabled = false;
        redCar.GetComponent<TweenPosition>().enabled = false;

        blackCar.transform.GetChild(0).GetComponent<TweenRotation>().enabled = false;
        blackCar.transform.GetChild(1).GetComponent<TweenRotation>().enabled = false;
        blackCar.GetComponent<TweenPosition>().enabled = false;

        yellowBus.transform.GetChild(0).GetComponent<TweenRotation>().enabled = false;
        yellowBus.transform.GetChild(1).GetComponent<TweenRotation>().enabled = false;
        yellowBus.transform.GetChild(2).GetComponent<TweenRotation>().enabled = false;
        yellowBus.GetComponent<TweenPosition>().enabled = false;

        // Only the ambulance's child rotations are stopped here. Its TweenPosition stays enabled,
        // but the object itself is hidden a few lines below.
        ambulance.transform.GetChild(0).GetComponent<TweenRotation>().enabled = false;
        ambulance.transform.GetChild(1).GetComponent<TweenRotation>().enabled = false;

        // Also activated at the next stage change; this class does not deactivate it.
        fadeInFadeOut.SetActive(true);
        bg.SetActive(false);
        bg2.SetActive(true);
        yellowCar.SetActive(false);
        blackCar.SetActive(false);
        redCar.SetActive(false);
        yellowBus.SetActive(false);
        ambulance.SetActive(false);
        ambulance2.SetActive(true);
        yellowBus2.SetActive(true);
        yellowCar2.SetActive(true);
        redCar2.SetActive(true);
        loadingBar.SetActive(false);


    }

    /// <summary>
    /// Swaps ambulance2's image to the turn sprite and leaves the object and its tweens as they
    /// are.
    /// </summary>
    public void changeAmbulanceSprite()
    {
        ambulance2.GetComponent<Image>().sprite = ambulance2TurnImage;
    }

    public void ambulance2TweenEnd()
    {
        // The second-stage vehicles other than ambulance2 are hidden first; then the fade is
        // activated and bg3 with ambulance3 replaces bg2.
        yellowBus2.SetActive(false);
        yellowCar2.SetActive(false);
        redCar2.SetActive(false);
        fadeInFadeOut.SetActive(true);
        bg2.SetActive(false);
        bg3.SetActive(true);
        ambulance3.SetActive(true);
        ambulance2.SetActive(false);
    }

    public void ambulance3TweenEnd()
    {
        // The final stage stops only the child rotations (ambulance3's own movement is not
        // touched), then hands on to the reception scene.
        ambulance3.transform.GetChild(0).GetComponent<TweenRotation>().enabled = false;
        ambulance3.transform.GetChild(1).GetComponent<TweenRotation>().enabled = false;
        SceneManager.LoadScene(4);
    }




}
