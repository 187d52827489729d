using UnityEngine;

/// <summary>
/// Holds the shared particle effects, such as the level-completed burst shown by SelectionScene.
/// </summary>
public class ParticleManager : Singleton<ParticleManager>
{
    public GameObject LevelCompleted;
}
