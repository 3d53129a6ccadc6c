/*
 * Common base for the game's event payloads, adding nothing to EventArgs.
 */
using System;

namespace Sellaro.DeadliestCatch.Gameplay.GameEvents
{
    public class GameEventArgs : EventArgs
    {
        
    }
}
