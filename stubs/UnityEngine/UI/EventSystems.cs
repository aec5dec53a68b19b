// Stand-in for Unity's UnityEngine.EventSystems (engine not available here): event data, the handler interfaces,
// ExecuteEvents (dispatch to the enabled components of an active object that implement a handler), EventSystem
// (selection; the pointer is the scripted one of UI/HostInput.cs), EventTrigger and the input module classes.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Handler lookup and dispatch keep Unity's rules and return values, but the event system,
    /// input modules and raycaster here read no input and raycast nothing, and EventTrigger answers
    /// fewer event types than Unity's.
    /// </summary>
    public interface IEventSystemHandler { }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IInitializePotentialDragHandler : IEventSystemHandler { void OnInitializePotentialDrag(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }
    public interface IScrollHandler : IEventSystemHandler { void OnScroll(PointerEventData eventData); }
    public interface ISelectHandler : IEventSystemHandler { void OnSelect(BaseEventData eventData); }
    public interface IDeselectHandler : IEventSystemHandler { void OnDeselect(BaseEventData eventData); }

    public class BaseEventData
    {
        readonly EventSystem es;
        public BaseEventData(EventSystem eventSystem) { es = eventSystem; }
        public GameObject selectedObject { get => es.currentSelectedGameObject; set => es.SetSelectedGameObject(value, this); }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public List<GameObject> hovered = new List<GameObject>();
        public GameObject pointerEnter { get; set; }
        public GameObject pointerPress { get; set; }
        public GameObject rawPointerPress { get; set; }
        public GameObject pointerDrag { get; set; }
        public RaycastResult pointerCurrentRaycast { get; set; }
        public RaycastResult pointerPressRaycast { get; set; }
        public bool eligibleForClick { get; set; }
        public bool dragging { get; set; }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
        public Vector2 scrollDelta { get; set; }
        public Camera pressEventCamera { get; internal set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
        public float distance;
        public Vector3 worldPosition, worldNormal;
        public Vector2 screenPosition;
    }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);
        public static T ValidateEventData<T>(BaseEventData data) where T : class
            => data as T ?? throw new ArgumentException("Invalid type: " + data?.GetType() + " passed to event expecting " + typeof(T));
        static EventFunction<T> WithPointerData<T>(Action<T, PointerEventData> a) => (h, d) => a(h, ValidateEventData<PointerEventData>(d));

        public static EventFunction<IPointerEnterHandler> pointerEnterHandler { get; } = WithPointerData<IPointerEnterHandler>((h, d) => h.OnPointerEnter(d));
        public static EventFunction<IPointerExitHandler> pointerExitHandler { get; } = WithPointerData<IPointerExitHandler>((h, d) => h.OnPointerExit(d));
        public static EventFunction<IPointerDownHandler> pointerDownHandler { get; } = WithPointerData<IPointerDownHandler>((h, d) => h.OnPointerDown(d));
        public static EventFunction<IPointerUpHandler> pointerUpHandler { get; } = WithPointerData<IPointerUpHandler>((h, d) => h.OnPointerUp(d));
        public static EventFunction<IPointerClickHandler> pointerClickHandler { get; } = WithPointerData<IPointerClickHandler>((h, d) => h.OnPointerClick(d));
        public static EventFunction<IInitializePotentialDragHandler> initializePotentialDrag { get; } = WithPointerData<IInitializePotentialDragHandler>((h, d) => h.OnInitializePotentialDrag(d));
        public static EventFunction<IBeginDragHandler> beginDragHandler { get; } = WithPointerData<IBeginDragHandler>((h, d) => h.OnBeginDrag(d));
        public static EventFunction<IDragHandler> dragHandler { get; } = WithPointerData<IDragHandler>((h, d) => h.OnDrag(d));
        public static EventFunction<IEndDragHandler> endDragHandler { get; } = WithPointerData<IEndDragHandler>((h, d) => h.OnEndDrag(d));
        public static EventFunction<IDropHandler> dropHandler { get; } = WithPointerData<IDropHandler>((h, d) => h.OnDrop(d));
        public static EventFunction<IScrollHandler> scrollHandler { get; } = WithPointerData<IScrollHandler>((h, d) => h.OnScroll(d));
        public static EventFunction<ISelectHandler> selectHandler { get; } = (h, d) => h.OnSelect(d);
        public static EventFunction<IDeselectHandler> deselectHandler { get; } = (h, d) => h.OnDeselect(d);

        static List<T> Handlers<T>(GameObject go)
        {
            var l = new List<T>();
            if (go == null || !go.activeInHierarchy) return l;
            foreach (var c in go.GetComponents<Component>())
                if (c is T h && (!(c is Behaviour b) || b.enabled)) l.Add(h);
            return l;
        }

        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            var l = Handlers<T>(target);
            foreach (var h in l)
                try { functor(h, eventData); } catch (Exception e) { Host.ReportException(e); }
            return l.Count > 0;
        }

        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
        {
            for (var t = root != null ? root.transform : null; t != null; t = t.parent)
                if (Execute(t.gameObject, eventData, callbackFunction)) return t.gameObject;
            return null;
        }

        public static bool CanHandleEvent<T>(GameObject go) where T : IEventSystemHandler => Handlers<T>(go).Count > 0;

        public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            for (var t = root != null ? root.transform : null; t != null; t = t.parent)
                if (CanHandleEvent<T>(t.gameObject)) return t.gameObject;
            return null;
        }
    }

    public class UIBehaviour : MonoBehaviour { }
    /// <summary>
    /// Process is empty here and StandaloneInputModule reads no mouse, touch or key input, unlike
    /// Unity's module, which does so each frame.
    /// </summary>
    public class BaseInputModule : UIBehaviour { public virtual void Process() { } }
    public class StandaloneInputModule : BaseInputModule { }
    public class BaseRaycaster : UIBehaviour { }

    public class EventSystem : UIBehaviour
    {
        static EventSystem cur;
        GameObject selected;
        bool guard;

        public static EventSystem current
        {
            // Unity makes the first enabled event system current and falls back to the next one
            // when that is disabled; here the getter searches with FindObjectOfType whenever none
            // is stored.
            get { if (cur == null) cur = FindObjectOfType<EventSystem>(); return cur; }
        }
        internal static void Reset() => cur = null;
        void OnEnable() { if (cur == null) cur = this; }
        void OnDisable() { if (cur == this) cur = null; }

        public GameObject currentSelectedGameObject => selected;
        public void SetSelectedGameObject(GameObject selected) => SetSelectedGameObject(selected, new BaseEventData(this));
        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            // A reentrant call made while a select or deselect handler runs is dropped silently
            // here; Unity logs an error for it before returning.
            if (guard || selected == this.selected) return;
            guard = true;
            try
            {
                ExecuteEvents.Execute(this.selected, pointer, ExecuteEvents.deselectHandler);
                this.selected = selected;
                ExecuteEvents.Execute(selected, pointer, ExecuteEvents.selectHandler);
            }
            finally { guard = false; }
        }

        /// <summary>
        /// Unity raycasts under the pointer for this; here only the scripted hover object counts,
        /// and only when it is set and active.
        /// </summary>
        public bool IsPointerOverGameObject() => Input.UiHover != null && Input.UiHover.activeInHierarchy;

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            // Gives at most one result, the hovered object at zero distance, where Unity collects
            // and sorts the hits of every raycaster.
            raycastResults.Clear();
            if (!IsPointerOverGameObject()) return;
            var go = Input.UiHover;
            raycastResults.Add(new RaycastResult { gameObject = go, worldPosition = go.transform.position, screenPosition = eventData.position });
        }
    }

    public enum EventTriggerType
    {
        PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick, Drag, Drop, Scroll, UpdateSelected,
        Select, Deselect, Move, InitializePotentialDrag, BeginDrag, EndDrag, Submit, Cancel
    }

    /// <summary>
    /// Unity's EventTrigger also handles UpdateSelected, Move, Submit and Cancel; this one
    /// implements no handler for them, so entries with those IDs never run.
    /// </summary>
    public class EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler,
        IPointerClickHandler, IInitializePotentialDragHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IDropHandler,
        IScrollHandler, ISelectHandler, IDeselectHandler
    {
        public class TriggerEvent : UnityEvent<BaseEventData> { }
        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> triggers { get; set; } = new List<Entry>();

        void Run(EventTriggerType id, BaseEventData data)
        {
            foreach (var e in triggers.ToArray()) if (e.eventID == id) e.callback?.Invoke(data);
        }
        public virtual void OnPointerEnter(PointerEventData eventData) => Run(EventTriggerType.PointerEnter, eventData);
        public virtual void OnPointerExit(PointerEventData eventData) => Run(EventTriggerType.PointerExit, eventData);
        public virtual void OnPointerDown(PointerEventData eventData) => Run(EventTriggerType.PointerDown, eventData);
        public virtual void OnPointerUp(PointerEventData eventData) => Run(EventTriggerType.PointerUp, eventData);
        public virtual void OnPointerClick(PointerEventData eventData) => Run(EventTriggerType.PointerClick, eventData);
        public virtual void OnInitializePotentialDrag(PointerEventData eventData) => Run(EventTriggerType.InitializePotentialDrag, eventData);
        public virtual void OnBeginDrag(PointerEventData eventData) => Run(EventTriggerType.BeginDrag, eventData);
        public virtual void OnDrag(PointerEventData eventData) => Run(EventTriggerType.Drag, eventData);
        public virtual void OnEndDrag(PointerEventData eventData) => Run(EventTriggerType.EndDrag, eventData);
        public virtual void OnDrop(PointerEventData eventData) => Run(EventTriggerType.Drop, eventData);
        public virtual void OnScroll(PointerEventData eventData) => Run(EventTriggerType.Scroll, eventData);
        public virtual void OnSelect(BaseEventData eventData) => Run(EventTriggerType.Select, eventData);
        public virtual void OnDeselect(BaseEventData eventData) => Run(EventTriggerType.Deselect, eventData);
    }
}
