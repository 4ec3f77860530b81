/*
 * Stand-in for Unity's UI and event system: images, texts, buttons, canvas scalers, UnityEvent, the
 * pointer handler interfaces, EventTrigger, and a small pointer driver that clicks, enters and
 * drags onto objects as the engine's event system would. Nothing is drawn.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public abstract class UnityEventBase { }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { calls.Add(call); }
        public void RemoveListener(UnityAction call) { calls.Remove(call); }
        public void Invoke() { foreach (var c in calls.ToList()) c(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { calls.Add(call); }
        public void Invoke(T0 arg0) { foreach (var c in calls.ToList()) c(arg0); }
    }

    public class UnityEvent<T0, T1> : UnityEventBase
    {
        readonly List<UnityAction<T0, T1>> calls = new List<UnityAction<T0, T1>>();
        public void AddListener(UnityAction<T0, T1> call) { calls.Add(call); }
        public void Invoke(T0 arg0, T1 arg1) { foreach (var c in calls.ToList()) c(arg0, arg1); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        /// <summary>
        /// Does nothing here; Unity resizes the image to its sprite.
        /// </summary>
        public void SetNativeSize() { }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Button : Behaviour, EventSystems.IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public bool interactable = true;

        public void OnPointerClick(EventSystems.PointerEventData eventData)
        {
            // Unlike Unity, neither a canvas group that turns interaction off nor an inactive
            // object stops the click here.
            if (enabled && interactable) onClick.Invoke();
        }
    }

    public class CanvasScaler : Behaviour
    {
        public float matchWidthOrHeight;
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public class BaseEventData { }

    public class PointerEventData : BaseEventData
    {
        public GameObject pointerEnter;
    }

    public enum EventTriggerType { PointerEnter, PointerExit }

    public class EventTrigger : MonoBehaviour, IPointerEnterHandler
    {
        public class TriggerEvent : UnityEvent<BaseEventData> { }
        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerEnter;
            public TriggerEvent callback = new TriggerEvent();
        }
        public List<Entry> triggers = new List<Entry>();

        public void OnPointerEnter(PointerEventData eventData)
        {
            // Only pointer-enter entries ever fire; PointerExit entries are never invoked, since
            // this stub handles no exit.
            foreach (var entry in triggers.Where(e => e.eventID == EventTriggerType.PointerEnter))
                entry.callback.Invoke(eventData);
        }
    }

    // The pointer as the host and tests move it. An object takes the pointer only while it is active,
    // has a graphic that is a raycast target and enabled, and no canvas group above it blocks it.
    public static class Pointer
    {
        public static bool Hit(GameObject go)
        {
            if (go == null || !go.activeInHierarchy) return false;
            var graphic = go.GetComponent<Graphic>();
            if (graphic == null || !graphic.enabled || !graphic.raycastTarget) return false;
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                var group = t.gameObject.GetComponent<CanvasGroup>();
                if (group != null && !group.blocksRaycasts) return false;
            }
            return true;
        }

        // A click on go: the first object from go upwards that handles clicks gets it, and the
        // mouse release is seen by the scripts in the next frame.
        public static bool Click(GameObject go)
        {
            if (!Hit(go)) return false;
            var data = new PointerEventData { pointerEnter = go };
            Input.ReleaseMouse(go.transform.position);
            bool handled = Execute<IPointerClickHandler>(go, h => h.OnPointerClick(data));
            Engine.Frame();
            return handled;
        }

        // Pointer-enter on go and each object above it that listens for it.
        public static void Enter(GameObject go)
        {
            var data = new PointerEventData { pointerEnter = go };
            for (Transform t = go.transform; t != null; t = t.parent)
                foreach (var h in t.gameObject.GetComponents<IPointerEnterHandler>())
                    Engine.Safe(() => h.OnPointerEnter(data));
        }

        // Presses on from, moves onto to (entering it) and releases there.
        public static bool Drag(GameObject from, GameObject to)
        {
            if (!Hit(from)) return false;
            GameObject dragged = Handler<IDragHandler>(from);
            if (dragged == null) return false;
            var data = new PointerEventData { pointerEnter = from };
            foreach (var h in dragged.GetComponents<IBeginDragHandler>()) Engine.Safe(() => h.OnBeginDrag(data));
            Input.mousePosition = to.transform.position;
            foreach (var h in dragged.GetComponents<IDragHandler>()) Engine.Safe(() => h.OnDrag(data));
            if (Hit(to)) Enter(to);
            Engine.Frame();
            data.pointerEnter = Hit(to) ? to : null;
            Input.ReleaseMouse(to.transform.position);
            foreach (var h in dragged.GetComponents<IEndDragHandler>()) Engine.Safe(() => h.OnEndDrag(data));
            Engine.Frame();
            return true;
        }

        static GameObject Handler<T>(GameObject go)
        {
            for (Transform t = go.transform; t != null; t = t.parent)
                if (t.gameObject.GetComponent<T>() != null) return t.gameObject;
            return null;
        }

        static bool Execute<T>(GameObject go, System.Action<T> call)
        {
            GameObject target = Handler<T>(go);
            if (target == null) return false;
            foreach (var h in target.GetComponents<T>())
                if (!(h is Behaviour b) || b.enabled) Engine.Safe(() => call(h));
            return true;
        }
    }
}
