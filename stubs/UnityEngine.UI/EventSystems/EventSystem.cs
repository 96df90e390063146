// Stand-in for Unity UI (UnityEngine.EventSystems): EventSystem, raycasters, the pointer input module and EventTrigger.
// Nothing is drawn: input the host gives through UnityEngine.Input (mouse button 0 and mousePosition) is raycast
// against the UI graphics' rectangles, and the handlers found receive enter/exit, down/up/click and drag events.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        static readonly List<EventSystem> s_Systems = new List<EventSystem>();
        public static EventSystem current
        {
            get => s_Systems.Count > 0 ? s_Systems[0] : null;
            // Puts the value first, adding a system not yet listed; Unity only moves a listed
            // system to the front and logs an error for any other value.
            set { s_Systems.Remove(value); if (value != null) s_Systems.Insert(0, value); }
        }

        /// <summary>The object a tap by the host lands on: while set, raycasts hit it alone, or nothing when it is no UI,
        /// wherever the views lie.</summary>
        public static GameObject tapTarget { get; set; }

        public int pixelDragThreshold { get; set; } = 10;
        public GameObject currentSelectedGameObject { get; private set; }
        public BaseInputModule currentInputModule => GetComponent<BaseInputModule>();

        protected override void OnEnable() { s_Systems.Add(this); }
        protected override void OnDisable() { s_Systems.Remove(this); }

        protected virtual void Update()
        {
            if (current != this) return;
            var module = currentInputModule;
            if (module != null && module.isActiveAndEnabled) module.Process();
        }

        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            // Nothing stops a select or deselect handler from calling this again mid-swap; Unity
            // refuses such a nested call and logs an error.
            if (selected == currentSelectedGameObject) return;
            var data = pointer ?? new BaseEventData(this);
            ExecuteEvents.Execute(currentSelectedGameObject, data, ExecuteEvents.deselectHandler);
            currentSelectedGameObject = selected;
            ExecuteEvents.Execute(selected, data, ExecuteEvents.selectHandler);
        }
        public void SetSelectedGameObject(GameObject selected) => SetSelectedGameObject(selected, null);

        /// <summary>Hits of every active raycaster, front-most first.</summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            foreach (var r in BaseRaycaster.s_Raycasters.ToArray())
                if (r != null && r.IsActive()) r.Raycast(eventData, raycastResults);
            // Only sortingOrder, then depth, rank the hits; Unity's comparer also weighs camera
            // depth, raycaster priorities, sorting layer and distance.
            raycastResults.Sort((a, b) => a.sortingOrder != b.sortingOrder ? b.sortingOrder.CompareTo(a.sortingOrder) : b.depth.CompareTo(a.depth));
        }

        public bool IsPointerOverGameObject() => IsPointerOverGameObject(-1);
        /// <summary>
        /// pointerId is ignored, so every id answers for the one mouse pointer.
        /// </summary>
        public bool IsPointerOverGameObject(int pointerId) => currentInputModule is StandaloneInputModule m && m.m_Pointer?.pointerEnter != null;
    }

    public abstract class BaseRaycaster : UIBehaviour
    {
        internal static readonly List<BaseRaycaster> s_Raycasters = new List<BaseRaycaster>();
        public abstract void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList);
        public virtual Camera eventCamera => null;
        protected override void OnEnable() { s_Raycasters.Add(this); }
        protected override void OnDisable() { s_Raycasters.Remove(this); }
    }

    public abstract class BaseInputModule : UIBehaviour
    {
        protected EventSystem eventSystem => GetComponent<EventSystem>();
        public abstract void Process();
    }

    public class StandaloneInputModule : BaseInputModule
    {
        internal PointerEventData m_Pointer;
        readonly List<RaycastResult> m_Hits = new List<RaycastResult>();

        public override void Process()
        {
            var es = eventSystem;
            var data = m_Pointer ??= new PointerEventData(es);
            Vector2 pos = Input.mousePosition;
            data.delta = pos - data.position;
            data.position = pos;
            es.RaycastAll(data, m_Hits);
            data.pointerCurrentRaycast = m_Hits.Count > 0 ? m_Hits[0] : default;
            var over = data.pointerCurrentRaycast.gameObject;

            // Exit and enter reach only the nearest handler above each object; Unity sends them to
            // each object of the old and new chains below their common ancestor.
            if (data.pointerEnter != over)
            {
                ExecuteEvents.ExecuteHierarchy(data.pointerEnter, data, ExecuteEvents.pointerExitHandler);
                data.pointerEnter = over;
                ExecuteEvents.ExecuteHierarchy(over, data, ExecuteEvents.pointerEnterHandler);
            }

            if (Input.GetMouseButtonDown(0))
            {
                data.eligibleForClick = true;
                data.dragging = false;
                data.delta = Vector2.zero;
                data.pressPosition = pos;
                data.pointerPressRaycast = data.pointerCurrentRaycast;
                es.SetSelectedGameObject(ExecuteEvents.GetEventHandler<ISelectHandler>(over), data);
                data.pointerPress = ExecuteEvents.ExecuteHierarchy(over, data, ExecuteEvents.pointerDownHandler)
                                    ?? ExecuteEvents.GetEventHandler<IPointerClickHandler>(over);
                data.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(over);
                ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.initializePotentialDrag);
            }

            if (Input.GetMouseButton(0) && data.pointerDrag != null)
            {
                float threshold = es.pixelDragThreshold;
                if (!data.dragging && (!data.useDragThreshold || (pos - data.pressPosition).sqrMagnitude >= threshold * threshold))
                {
                    ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.beginDragHandler);
                    data.dragging = true;
                    if (data.pointerPress != data.pointerDrag)
                    {
                        ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerUpHandler);
                        data.eligibleForClick = false;
                        data.pointerPress = null;
                    }
                }
                if (data.dragging && data.delta.sqrMagnitude > 0) ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.dragHandler);
            }

            if (Input.GetMouseButtonUp(0))
            {
                ExecuteEvents.Execute(data.pointerPress, data, ExecuteEvents.pointerUpHandler);
                var click = ExecuteEvents.GetEventHandler<IPointerClickHandler>(over);
                if (data.eligibleForClick && data.pointerPress != null && data.pointerPress == click)
                    ExecuteEvents.Execute(click, data, ExecuteEvents.pointerClickHandler);
                // No drop event is sent on release; Unity's module sends it to the object under
                // the pointer before EndDrag.
                if (data.dragging) ExecuteEvents.Execute(data.pointerDrag, data, ExecuteEvents.endDragHandler);
                data.eligibleForClick = data.dragging = false;
                data.pointerPress = data.pointerDrag = null;
            }
        }
    }

    public enum EventTriggerType
    {
        PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick, Drag, Drop, Scroll, UpdateSelected, Select,
        Deselect, Move, InitializePotentialDrag, BeginDrag, EndDrag, Submit, Cancel
    }

    /// <summary>Runs the callbacks of its entries for the events it receives.</summary>
    public class EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler,
        IPointerClickHandler, IInitializePotentialDragHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, ISelectHandler,
        IDeselectHandler
    {
        [Serializable] public class TriggerEvent : UnityEvent<BaseEventData> { }
        [Serializable]
        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        [SerializeField] List<Entry> m_Delegates;
        public List<Entry> triggers { get => m_Delegates ??= new List<Entry>(); set => m_Delegates = value; }

        /// <summary>
        /// Drop, Scroll, UpdateSelected, Move, Submit and Cancel entries never run, as this class
        /// takes no such events; Unity's EventTrigger handles them.
        /// </summary>
        void Run(EventTriggerType id, BaseEventData eventData)
        {
            foreach (var e in triggers.ToArray())
                if (e.eventID == id) e.callback?.Invoke(eventData);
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
        public virtual void OnSelect(BaseEventData eventData) => Run(EventTriggerType.Select, eventData);
        public virtual void OnDeselect(BaseEventData eventData) => Run(EventTriggerType.Deselect, eventData);
    }
}
