/*
 * Keeps one persistent holder of upgraded-tool sprites: the first instance to run Start survives
 * scene loads as _instance, and any later copy destroys itself.
 */
using UnityEngine;

public class UpgradedTools : MonoBehaviour
{
    public Sprite iodine;
    public Sprite iodineSlanted;
    public Sprite cutter;
    public Sprite scissor;
    public Sprite clipper1;
    public Sprite clipper2;
    public Sprite clip;
    public Sprite needle;
    public Sprite boneCutter1;
    public Sprite boneCutter2;
    public Sprite lazer;
    public Sprite glueGun;
    public Sprite trimmer;

    public static UpgradedTools _instance;

    void Awake()
    {
        
    }

    void Start()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            // A copy that arrives with a reloaded scene is removed, and the original stays.
            Destroy(gameObject);
        }
    }
}
