using UnityEngine;

/// <summary>
/// This only holds the bandage object. Awake sets _instance, so the last copy to wake wins.
/// </summary>
public class HandWrapping : MonoBehaviour
{
    public GameObject handBandage;
    public static HandWrapping _instance;
   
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
}
