/*
 * Keeps a dictionary of named Stack objects and loads scenes by name through
 * Application.LoadLevel.
 */
using System.Collections;
using System.Collections.Generic;

public class NavigationManager 
{
	public Dictionary<string, Stack> navigationStacks = new Dictionary<string, Stack>();

	public void SwitchSceneAndState(string sceneName,Game_Manager.GameState g)
	{
		UnityEngine.Application.LoadLevel(sceneName);
	}
}
