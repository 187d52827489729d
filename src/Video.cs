using UnityEngine;

public class Video : MonoBehaviour
{
    public GameObject watchVideo;

    /// <summary>
    /// Overwritten by each new Awake and not kept across scenes.
    /// </summary>
    public static Video _instance;
    // Use this for initialization
    void Awake()
    {
        _instance = this;
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
