/*
 * Lazily finds a T among the objects in the loaded scene, keeps the first, and logs an error if
 * there are several; with none it adds T to a new hidden, unsaved GameObject. A destroyed cached
 * instance compares equal to null in Unity, so the next call searches again.
 */
using UnityEngine;

public class MonoBehaviourSingleton<T> : MonoBehaviour where T : Component
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                T[] objects = FindObjectsOfType(typeof(T)) as T[];
                if (objects.Length > 0)
                    _instance = objects[0];

                if (objects.Length > 1)
                    Debug.LogError("There is more than one " + typeof(T).Name + " in the scene.");

                    
                if (_instance == null)
                {
                    GameObject obj = new GameObject();
                    obj.hideFlags = HideFlags.HideAndDontSave;
                    _instance = obj.AddComponent<T>();
                }
            }

            return _instance;
        }
    }
}
