/*
 * Exposes an event that fires when the pause button is pressed.
 */
using System;

namespace Sellaro.DeadliestCatch.Debug
{
    public interface IPauseButtonInput
    {
        event Action OnPauseButtonDown;
    }
}
