/*
 * Keeps the list of markers shown on the world map: Add wires an existing marker to the map,
 * Create instantiates a prefab under the container and wires it, and Destroy takes a marker off
 * the list and destroys its game object.
 */
using System;
using Sirenix.OdinInspector;
using System.Collections.Generic;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.WorldMap
{
    [Serializable]
    public class WorldMapTracking
    {
        [Serializable]
        public class Settings
        {
            [SceneObjectsOnly]
            public Transform Container;
        }

        private readonly WorldMap _WorldMap;
        private readonly Settings _Settings;
        private readonly List<WorldMapMarker> _Markers = new List<WorldMapMarker>();

        public WorldMapTracking(Settings settings, WorldMap worldMap)
        {
            _Settings = settings;
            _WorldMap = worldMap;
        }

        public void Add(WorldMapMarker marker)
        {
            marker.Construct(_WorldMap);
            _Markers.Add(marker);
        }

        public WorldMapMarker Create(WorldMapMarker prefab)
        {
            WorldMapMarker marker = GameObject.Instantiate(prefab, _Settings.Container);
            marker.Construct(_WorldMap);
            _Markers.Add(marker);
            return marker;
        }

        public void Destroy(WorldMapMarker marker)
        {
            // Unity's overloaded null check also treats an already destroyed marker as null, so
            // such a marker returns here.
            if (marker == null)
            {
                return;
            }
            
            _Markers.Remove(marker);

            if (marker.gameObject == null)
            {
                return;
            }

            // Destruction takes effect at the end of the frame; by then the marker is already off
            // the list.
            GameObject.Destroy(marker.gameObject);
        }
    }
}
