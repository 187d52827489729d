using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stack of menu states (held as their int values). A push shows that state's menu over the
/// current one, a pop hides the top menu and uncovers the one below.
/// </summary>
public class MenuManager : Singleton<MenuManager>
{
    public Stack<int> navigationStack = new Stack<int>();

    void Start()
    {
        if (navigationStack.Count == 0 && Game_Manager.Instance != null)
        {
            PushMenu(Game_Manager.Instance.initialState);
        }
    }

    BaseMenu FindMenu(Game_Manager.GameState state)
    {
        foreach (BaseMenu menu in FindObjectsOfType(typeof(BaseMenu), true))
        {
            if (menu.state == state)
                return menu;
        }
        Debug.LogError("No menu for state " + state);
        return null;
    }

    void SetShown(int state, bool shown)
    {
        BaseMenu menu = FindMenu((Game_Manager.GameState)state);
        if (menu != null)
            menu.gameObject.SetActive(shown);
    }

    void Changed()
    {
        if (navigationStack.Count > 0 && Game_Manager.Instance != null && Game_Manager.Instance.GameStateChanged != null)
            Game_Manager.Instance.GameStateChanged();
    }

    public void PushMenu(Game_Manager.GameState state)
    {
        navigationStack.Push((int)state);
        SetShown((int)state, true);
        Changed();
    }

    public void PopMenu()
    {
        if (navigationStack.Count == 0)
            return;
        SetShown(navigationStack.Pop(), false);
        if (navigationStack.Count > 0)
            SetShown(navigationStack.Peek(), true);
        Changed();
    }

    /// <summary>
    /// Pops until that state is on top.
    /// </summary>
    public void PopMenuToState(Game_Manager.GameState state)
    {
        while (navigationStack.Count > 0 && navigationStack.Peek() != (int)state)
            PopMenu();
    }
}
