/*
 * Pointer input on the world map: an Enabled switch plus events for enter, exit, press, release,
 * click and drag.
 */
using UnityEngine.EventSystems;
using System;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.WorldMap
{
    public interface IWorldMapInteraction
    {
        bool Enabled { get; set; }
        event Action OnPointerEnter;
        event Action OnPointerExit;
        event Action<PointerEventData.InputButton> OnPointerDown;
        event Action<PointerEventData.InputButton> OnPointerUp;
        /// <summary>
        /// Click passes the whole PointerEventData, while down and up pass only the InputButton and
        /// drag adds a Vector2.
        /// </summary>
        event Action<PointerEventData> OnPointerClick;
        event Action<PointerEventData.InputButton,Vector2> OnPointerDrag;
    }
}
