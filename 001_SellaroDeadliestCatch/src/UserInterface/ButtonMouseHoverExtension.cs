/*
 * Relays pointer enter and exit on this UI object to two inspector-set UnityEvents; the
 * EventSystem calls these handlers only when the object can receive raycasts.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Sellaro.DeadliestCatch.UserInterface
{
    public sealed class ButtonMouseHoverExtension : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        public UnityEvent ActionsOnPointerEnter;
        public UnityEvent ActionsOnPointerExit;


        void IPointerEnterHandler.OnPointerEnter(PointerEventData eventData)
        {
            ActionsOnPointerEnter?.Invoke();
        }

        void IPointerExitHandler.OnPointerExit(PointerEventData eventData)
        {
            ActionsOnPointerExit?.Invoke();
        }
    }
}
