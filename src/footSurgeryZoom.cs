using UnityEngine;

/// <summary>
/// Hides the tool tray until the foot surgery needs it.
/// </summary>
public class footSurgeryZoom : MonoBehaviour
{
    public GameObject tray, bonePlate;
    public static footSurgeryZoom _instance;

    void Awake()
    {
        _instance = this;
    }

    // Use this for initialization
    void Start()
    {
        tray.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
