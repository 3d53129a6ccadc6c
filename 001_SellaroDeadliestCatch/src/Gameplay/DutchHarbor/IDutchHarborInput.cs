/*
 * Pointer input for Dutch Harbor: press and release events plus the current pointer position as a
 * Vector2.
 */
using UnityEngine;
using System;

namespace Sellaro.DeadliestCatch.Gameplay.DutchHarbor
{
    public interface IDutchHarborInput
    {
        event Action OnPointerDown;
        event Action OnPointerUp;
        Vector2 PointerPosition { get; }
    }
}
