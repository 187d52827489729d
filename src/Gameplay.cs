/*
 * BaseMenu screen whose test callback logs its string, number and object name.
 */
using UnityEngine;
using ConsoliDLL;

public class Gameplay : BaseMenu
{
    public void Play()
    {
       
    }

    public void OnFinishedTest(string abc, int a, GameObject hello)
    {
        Debug.Log(abc + " and " + a);
        Debug.Log(hello.name);
    }
}
