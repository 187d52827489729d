using UnityEngine;

/// <summary>
/// Logs each Unity event call, so its Update writes a log line every frame while active.
/// </summary>
public class FunctionsTest : MonoBehaviour
{
    Vector3 pos;
    void Awake()
    {
        pos = transform.position;
        Debug.Log("Awake Function");
    }

    // Use this for initialization
    void Start()
    {
        Debug.Log("Start Function");
    }


    // Update is called once per frame
    void Update()
    {
        Debug.Log("Update Function");
    }

    void OnEnable()
    {
        Debug.Log("OnEnable Function");
    }

    void OnDisable()
    {
        Debug.Log("OnDisable Function");
    }
}
