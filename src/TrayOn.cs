using UnityEngine;

/// <summary>
/// Makes the tray visible when the scene starts.
/// </summary>
public class TrayOn : MonoBehaviour {

    public GameObject tray;
    // Use this for initialization
	void Start () {
        tray.SetActive(true);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
