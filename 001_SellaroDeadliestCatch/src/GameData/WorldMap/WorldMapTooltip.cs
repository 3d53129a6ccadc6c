/*
 * Writes a debug log on pointer press and release over this object; neither handler does anything
 * else.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Sellaro.DeadliestCatch.GameData.WorldMap
{
    public class WorldMapTooltip : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public void OnPointerDown(PointerEventData eventData)
        {
            Debug.Log("Show tooltip");
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            Debug.Log("Hide tooltip");
        }
    }
}
