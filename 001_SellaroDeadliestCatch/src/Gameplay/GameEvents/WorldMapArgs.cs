/*
 * Holds the payloads for world map events. Shown and Hidden carry no data, FilterUsed names the
 * filter type applied, and FastTravelUsed carries a location as a Vector3. Each payload is
 * read-only after construction.
 */
using Sellaro.DeadliestCatch.GameData.WorldMap;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.GameEvents
{
    public sealed class WorldMapArgs
    {
        public sealed class Shown : GameEventArgs
        {
        }

        public sealed class Hidden : GameEventArgs
        {
        }

        public sealed class FilterUsed : GameEventArgs
        {
            public WorldMapFilters.FilterTypes FilterType { get; }

            public FilterUsed(WorldMapFilters.FilterTypes filterType)
            {
                FilterType = filterType;
            }
        }

        public sealed class FastTravelUsed : GameEventArgs
        {
            public Vector3 Location { get; }

            public FastTravelUsed(Vector3 location)
            {
                Location = location;
            }
        }
    }
}
