using UnityEngine;

/// <summary>
/// Marks a surgery tool as usable: the scripts enable it when a tool's turn comes and disable it
/// when the tool goes back to the tray.
/// </summary>
public class ToolController : MonoBehaviour
{
}
