/*
 * Pointer handler on the map graphic that turns EventSystem callbacks into plain C# events for the
 * world map through IWorldMapInteraction. The story activator toggles Enabled, which gates down,
 * up and click but not enter, exit or drag, so hover and panning continue while disabled. Drag
 * deltas are tracked here from one drag callback to the next.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.Story;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Sellaro.DeadliestCatch.GameData.WorldMap
{
    public class WorldMapInteraction : SerializedMonoBehaviour, IStoryComponentActivator, IWorldMapInteraction, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// Pointer position at the last drag callback, seeded by OnBeginDrag.
        /// </summary>
        private Vector2 _Position;

        public event Action OnPointerEnter;
        public event Action OnPointerExit;
        public event Action<PointerEventData.InputButton> OnPointerDown;
        public event Action<PointerEventData.InputButton> OnPointerUp;
        public event Action<PointerEventData> OnPointerClick;
        public event Action<PointerEventData.InputButton, Vector2> OnPointerDrag;

        /// <summary>
        /// Handlers are implemented explicitly because the public events use the same names.
        /// </summary>
        void IPointerEnterHandler.OnPointerEnter(PointerEventData eventData)
        {
            OnPointerEnter?.Invoke();
        }
        
        void IPointerExitHandler.OnPointerExit(PointerEventData eventData)
        {
            OnPointerExit?.Invoke();
        }

        void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
        {
            if (!Enabled)
                return;
            
            OnPointerDown?.Invoke(eventData.button);
        }

        void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
        {
            if (!Enabled)
                return;
            
            OnPointerUp?.Invoke(eventData.button);
        }

        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            if (!Enabled)
                return;

            // A click that ends a drag is dropped so panning does not also click.
            if (eventData.dragging)
                return;
            
            OnPointerClick?.Invoke(eventData);
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            _Position = eventData.position;
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (eventData == null)
                return;
            
            // Delta from the previous callback: begin at (100,100), drag to (110,95) gives
            // (10,-5); zero-length deltas raise nothing.
            var dragDelta = eventData.position - _Position;
            _Position = eventData.position;
            
            if (!Mathf.Approximately(dragDelta.sqrMagnitude, 0f))
                OnPointerDrag?.Invoke(eventData.button, dragDelta);
        }

        public void OnEndDrag(PointerEventData eventData)
        {
        }

        void IStoryComponentActivator.Activate()
        {
            Enabled = true;
        }

        void IStoryComponentActivator.Deactivate()
        {
            Enabled = false;
        }
    }
}
