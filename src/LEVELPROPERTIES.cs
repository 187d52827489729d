using UnityEngine;

///<summary>
///This component is responsible for communicating level mechnanism with any stars.
///it is attached on the Level button and it contains stars. In inspector you first need to identify 
///the stars.
///</summary>

public class LEVELPROPERTIES : MonoBehaviour
{
    public GameObject star1;
    public GameObject star2;
    public GameObject star3;
    public GameObject Lock;
	// Use this for initialization
	void Start ()
    {

        // PlayerPrefs.GetInt returns 0 for a missing key, so a level with no saved entry stays
        // locked.
        if(PlayerPrefs.GetInt("Level"+this.gameObject.name)==1)
        {
            Lock.SetActive(false);
            this.gameObject.GetComponent<UnityEngine.UI.Button>().interactable=true;
            
        }

        // Keys are built from the button's object name, so renaming a button loses its saved stars
        // and unlock.
        if(PlayerPrefs.GetInt("stars"+this.gameObject.name)==1)
        {
            // Stars are only switched on here, so they must start inactive; values outside 1 to 3
            // show none.
            star1.SetActive(true);
        }
        if (PlayerPrefs.GetInt("stars" + this.gameObject.name) == 2)
        {
            star1.SetActive(true);
            star2.SetActive(true);
        }
        if (PlayerPrefs.GetInt("stars" +this.gameObject.name) == 3)
        {
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(true);
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
