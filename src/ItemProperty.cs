using UnityEngine;

/// <summary>
/// Holds a name and two hit flags for an item; only ishit is reset here, on Start.
/// </summary>
public class ItemProperty : MonoBehaviour
{

    public string itemName;
    public bool ishit;

    public bool iWasHit;
    // Start is called before the first frame update
    void Start()
    {
        ishit = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
