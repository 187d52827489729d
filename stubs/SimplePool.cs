// Stand-in for the SimplePool helper: Despawn takes an object out of play and keeps it for reuse.
using System.Collections.Generic;
using UnityEngine;

public static class SimplePool
{
    public static List<GameObject> pooled = new List<GameObject>();

    public static void Despawn(GameObject obj)
    {
        obj.SetActive(false);
        if (!pooled.Contains(obj)) pooled.Add(obj);
    }
}
