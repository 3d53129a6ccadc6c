/*
 * Relays the EventSystem's pointer enter and exit callbacks on this UI object to two
 * inspector-assigned UnityEvents. The handlers are explicit interface implementations, so they are
 * reached only through the EventSystem or an interface cast.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.Serialization;

namespace Sellaro.DeadliestCatch.UserInterface.CoreElements
{
    public sealed class PointerHoverComponent : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        /// <summary>
        /// FormerlySerializedAs lets listeners saved under the earlier public field names load into
        /// these private fields.
        /// </summary>
        [SerializeField, FormerlySerializedAs("OnPointerOver")] 
        private UnityEvent _OnPointerOver;
        [SerializeField, FormerlySerializedAs("OnPointerExit")] 
        private UnityEvent _OnPointerExit;

        void IPointerEnterHandler.OnPointerEnter(PointerEventData eventData)
        {
            _OnPointerOver?.Invoke();
        }

        void IPointerExitHandler.OnPointerExit(PointerEventData eventData)
        {
            _OnPointerExit?.Invoke();
        }
    }
}
