using UnityEngine;

/// <summary>
/// Base of every menu screen. Each screen names its own state, which is how MenuManager finds it
/// when that state is pushed.
/// </summary>
public class BaseMenu : MonoBehaviour
{
    public Game_Manager.GameState state;

    /// <summary>
    /// The back key is handled by the menu on top of the stack only.
    /// </summary>
    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && Singleton<MenuManager>.Instance.navigationStack.Count > 0
            && Singleton<MenuManager>.Instance.navigationStack.Peek() == (int)state)
        {
            OnBackBtnPress();
        }
    }

    public virtual void OnBackBtnPress()
    {
        Singleton<MenuManager>.Instance.PopMenu();
    }
}
