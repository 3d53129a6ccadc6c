// Stand-in for Unity's UnityEngine.EventSystems (engine not available here).
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() => isActiveAndEnabled;
    }

    public class EventSystem : UIBehaviour
    {
        private static readonly List<EventSystem> _EventSystems = new List<EventSystem>();

        private GameObject _Selected;

        // The first enabled EventSystem, as in the engine.
        public static EventSystem current
        {
            get => _EventSystems.Count > 0 ? _EventSystems[0] : null;
            set
            {
                if (value == null || !_EventSystems.Remove(value))
                    return;
                _EventSystems.Insert(0, value);
            }
        }

        public GameObject currentSelectedGameObject => _Selected;

        /// <summary>
        /// Unity sends OnDeselect and OnSelect to each deselect or select handler on the two
        /// objects; this stub only tells the first Selectable on each.
        /// </summary>
        public void SetSelectedGameObject(GameObject selected)
        {
            if (_Selected == selected)
                return;
            var previous = _Selected;
            _Selected = selected;
            if (previous != null)
                previous.GetComponent<UnityEngine.UI.Selectable>()?.OnSelectionChanged(false);
            if (selected != null)
                selected.GetComponent<UnityEngine.UI.Selectable>()?.OnSelectionChanged(true);
        }

        // The host has no pointer hovering the UI.
        public bool IsPointerOverGameObject() => false;

        private void OnEnable() => _EventSystems.Add(this);

        private void OnDisable() => _EventSystems.Remove(this);
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) => this.eventSystem = eventSystem;

        public EventSystem eventSystem { get; }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left = 0, Right = 1, Middle = 2 }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

        public Vector2 position { get; set; }
        public InputButton button { get; set; }
        public bool dragging { get; set; }
    }

    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }
}
