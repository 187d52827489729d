/*
 * When the dragged mask enters the OxygenMaskCollider trigger, it locks in place, restarts its
 * animation, shows the oxygen effect, and hides the danger sign and hint hand 6. Five seconds
 * later it stops animating, tweens back to its start and hides the oxygen; three seconds after
 * that the X-ray machine appears.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class OxygenMask : MonoBehaviour {

    public GameObject operationTheatre;
    public GameObject otBgExtra;
    public static OxygenMask _instance;

    // Use this for initialization
    void Awake()
    {
        _instance = this;
    }
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "OxygenMaskCollider")
        {
            // Drag and collider go off first so the mask can neither be moved nor fire this
            // trigger again while the sequence runs.
            GetComponent<UIDragObject>().enabled = false;
            GetComponent<BoxCollider2D>().enabled = false;
            // Rebind resets the Animator to its default state, so enabling it plays the animation
            // from the start.
            GetComponent<Animator>().Rebind();
            GetComponent<Animator>().enabled = true;
            GameHandler._instance.oxygen.SetActive(true);
            GameHandler._instance.danger.SetActive(false);
            GameHandler._instance.handHolder[6].SetActive(false);

            StartCoroutine(oxygen());


        } 
    }

     IEnumerator oxygen()
    {
        yield return new WaitForSeconds(5f);
        gameObject.GetComponent<Animator>().enabled = false;
        gameObject.GetComponent<TweenPosition>().enabled = true;
        gameObject.GetComponent<TweenPosition>().PlayReverse();
        GameHandler._instance.oxygen.SetActive(false);

        yield return new WaitForSeconds(3f);
        GameHandler._instance.XrayMachine.SetActive(true);

        Debug.Log("EMERGENCY COMPLETE");
    
    }
}
