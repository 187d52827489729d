// Stand-in for the engine's pointer events (UnityEngine.EventSystems): a host calls the handlers.
namespace UnityEngine.EventSystems
{
    public class PointerEventData { public Vector2 position; }

    public class EventTrigger : MonoBehaviour
    {
        public virtual void OnPointerDown(PointerEventData eventData) { }
        public virtual void OnPointerExit(PointerEventData eventData) { }
    }
}
