using UnityEngine;
using UnityEngine.EventSystems;

namespace Sellaro.DeadliestCatch.UserInterface
{
    /// <summary>
    /// Drop target: hands what is dropped on it to the DragAndDropObject on the same object.
    /// </summary>
    public class DragAndDropSlot<T> : MonoBehaviour, IDropHandler
    {
        private DragAndDropObject<T> _Object;

        public void OnDrop(PointerEventData eventData)
        {
            if (_Object == null)
            {
                _Object = GetComponent<DragAndDropObject<T>>();
            }

            if (_Object != null)
            {
                _Object.AcceptDrop(DragAndDropObject<T>.Dragged);
            }
        }
    }
}
