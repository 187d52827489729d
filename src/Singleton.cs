using UnityEngine;

/// <summary>
/// The name the menu scripts reach their managers by; the lazy find-or-create behaviour is
/// MonoBehaviourSingleton's.
/// </summary>
public class Singleton<T> : MonoBehaviourSingleton<T> where T : Component
{
}
