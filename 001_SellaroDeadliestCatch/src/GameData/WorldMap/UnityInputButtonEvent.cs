/*
 * A serializable Unity event carrying pointer event data, so handlers can be wired up in the
 * inspector.
 */
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Sellaro.DeadliestCatch.GameData.WorldMap
{
    [System.Serializable] public class UnityInputButtonEvent : UnityEvent<PointerEventData> { }
}
