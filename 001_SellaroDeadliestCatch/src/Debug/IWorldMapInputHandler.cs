/*
 * Exposes events for the show-world-map and hide-world-map button presses.
 */
using System;

namespace Sellaro.DeadliestCatch.Debug
{
    public interface IWorldMapInputHandler
    {
        event Action OnShowWorldMapButtonDown;
        event Action OnHideWorldMapButtonDown;
    }
}
