using UnityEngine;
using UnityEngine.EventSystems;

namespace Sellaro.DeadliestCatch.UserInterface
{
    /// <summary>
    /// Holds one item of content that can be dragged onto a DragAndDropSlot of the same kind.
    /// A DragOnly object hands over its content and keeps it (a source, never a target); any
    /// other object gives its content up when dropped on a slot, or when dragged off onto nothing.
    /// </summary>
    public abstract class DragAndDropObject<T> : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public enum ObjectType
        {
            DragOnly,
            DragAndDrop
        }

        [SerializeField]
        protected ObjectType _ObjectType = ObjectType.DragAndDrop;

        private bool _IsDragging;
        private bool _WasDropped;

        /// <summary>
        /// The object being dragged, if any.
        /// </summary>
        internal static DragAndDropObject<T> Dragged { get; private set; }

        public T Content { get; private set; }

        /// <summary>
        /// A non-interactable object can neither be dragged nor dropped on.
        /// </summary>
        public bool Interactable { get; set; } = true;

        protected bool _HasContent { get; private set; }

        public virtual void AddContent(T content)
        {
            Content = content;
            _HasContent = true;
        }

        public virtual void RemoveContent()
        {
            Content = default;
            _HasContent = false;
        }

        public virtual void OnDragStarted()
        {
        }

        public virtual void OnDragEnded()
        {
        }

        /// <param name="position">Pointer position on the screen.</param>
        public virtual void OnDrag(Vector2 position)
        {
        }

        /// <summary>
        /// Takes the dragged object's content; false if this object does not accept it.
        /// </summary>
        internal bool AcceptDrop(DragAndDropObject<T> source)
        {
            if (source == null || source == this || !source._HasContent || !Interactable || _ObjectType == ObjectType.DragOnly)
            {
                return false;
            }

            T content = source.Content;
            source._WasDropped = true;

            if (source._ObjectType != ObjectType.DragOnly)
            {
                source.RemoveContent();
            }

            AddContent(content);
            return true;
        }

        void IBeginDragHandler.OnBeginDrag(PointerEventData eventData)
        {
            if (!Interactable || !_HasContent)
            {
                return;
            }

            _IsDragging = true;
            _WasDropped = false;
            Dragged = this;

            OnDragStarted();
        }

        void IDragHandler.OnDrag(PointerEventData eventData)
        {
            if (_IsDragging)
            {
                OnDrag(eventData.position);
            }
        }

        /// <summary>
        /// Runs after the drop (if any) on the target.
        /// </summary>
        void IEndDragHandler.OnEndDrag(PointerEventData eventData)
        {
            if (!_IsDragging)
            {
                return;
            }

            _IsDragging = false;

            if (Dragged == this)
            {
                Dragged = null;
            }

            if (!_WasDropped && _ObjectType != ObjectType.DragOnly && _HasContent)
            {
                RemoveContent();
            }

            OnDragEnded();
        }
    }
}
