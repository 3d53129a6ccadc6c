using System;
using Sellaro.DeadliestCatch.Gameplay.DutchHarbor;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Debug
{

    /// <summary>
    /// Debug input method IDutchHarborInput interface.
    /// </summary>
    public class DebugInput : ITickable, IDutchHarborInput
    {
        /// <summary>
        /// Gets the current pointer position.
        /// </summary>
        public Vector2 PointerPosition => Input.mousePosition;

        /// <summary>
        /// Event fired when the pointer key is released.
        /// </summary>
        public event Action OnPointerUp;

        /// <summary>
        /// Event fired when the pointer key is pressed.
        /// </summary>
        public event Action OnPointerDown;

        /// <summary>
        /// Check for key states.
        /// </summary>
        public void Tick()
        {
            // Down is checked first and returns, so a press and a release in the same frame fire
            // only OnPointerDown.
            if (Input.GetMouseButtonDown(0))
            {
                OnPointerDown?.Invoke();                
                return;
            }
            if(Input.GetMouseButtonUp(0))
            {
                OnPointerUp?.Invoke();
            }
        }
    }
}
