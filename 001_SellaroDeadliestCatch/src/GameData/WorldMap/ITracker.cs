/*
 * Contract for any object that exposes a WorldMapMarker through a read-only property.
 */
using UnityEngine.Events;

namespace Sellaro.DeadliestCatch.GameData.WorldMap
{
    public interface ITracker
    {
        public WorldMapMarker Marker { get; }
    }
}
