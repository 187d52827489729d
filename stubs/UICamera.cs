// Stand-in for the UI kit's input camera (UICamera): the host presses, drags and releases an
// object through it, which sends the OnPress(bool) and OnDrag(Vector2) messages to that object.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public enum ClickNotification { None, Always, BasedOnDelta }

    public class MouseOrTouch
    {
        public Vector2 pos;
        public ClickNotification clickNotification = ClickNotification.Always;
    }

    public static Vector2 lastEventPosition;
    public static MouseOrTouch currentTouch = new MouseOrTouch();

    /// <summary>The camera that sees that layer: the main camera here.</summary>
    public static Camera FindCameraForLayer(int layer) { return Camera.main; }

    public static void Press(GameObject go, Vector2 screen)
    {
        lastEventPosition = screen;
        currentTouch = new MouseOrTouch { pos = screen };
        Engine.Do(() => Engine.SendAll(go, "OnPress", true));
    }

    public static void Drag(GameObject go, Vector2 screen)
    {
        Vector2 delta = screen - currentTouch.pos;
        lastEventPosition = currentTouch.pos = screen;
        Engine.Do(() => Engine.SendAll(go, "OnDrag", delta));
    }

    public static void Release(GameObject go)
    {
        Engine.Do(() => Engine.SendAll(go, "OnPress", false));
    }
}
