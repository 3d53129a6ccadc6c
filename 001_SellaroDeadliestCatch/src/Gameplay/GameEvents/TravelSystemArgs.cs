/*
 * Holds the payloads for travel events: OpenedRoutPlanner carries no data, and MarkerUsed carries
 * the marker action taken. The enum type is fully qualified because TravelSystem names both the
 * namespace and the class.
 */
using Sellaro.DeadliestCatch.Gameplay.TravelSystem;

namespace Sellaro.DeadliestCatch.Gameplay.GameEvents
{
    public sealed class TravelSystemArgs
    {
        public sealed class OpenedRoutPlanner : GameEventArgs
        {
        }

        public sealed class MarkerUsed : GameEventArgs
        {
            public TravelSystem.TravelSystem.MarkerActionTypes Action { get; }

            public MarkerUsed(TravelSystem.TravelSystem.MarkerActionTypes action)
            {
                Action = action;
            }
        }
    }
}
