using UnityEngine;

/// <summary>
/// Holds scene references and exposes the last created instance.
/// </summary>
public class MiniGameHandler : MonoBehaviour {

    public static MiniGameHandler _instance;

    public GameObject football;
    public GameObject player;


	// Use this for initialization
	void Awake() {
        _instance = this;
    }

    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
        
    }
}
