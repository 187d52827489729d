/*
 * The first instance to run Awake becomes Instance and survives scene loads; later copies destroy
 * their whole GameObject, so subclass overrides of Awake must call base.Awake.
 */
using UnityEngine;

public class MonoBehaviourSingletonPersistent<T> : MonoBehaviour where T : Component
{

    public static T Instance { get; private set; }

    public virtual void Awake()
    {
        if (Instance == null)
        {
            Instance = this as T;
            DontDestroyOnLoad(this);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
