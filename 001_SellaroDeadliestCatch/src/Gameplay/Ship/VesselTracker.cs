/*
 * Keeps a world-map marker on the vessel's position. The constructor makes the marker from the
 * prefab in the settings through the world map's tracking. Initialize subscribes to scene changes
 * and applies the current scene at once. The harbour scene hides the marker and the vessel scene
 * shows it. Every physics step copies the vessel's position and rotation onto the marker.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.Vessel;
using Sellaro.DeadliestCatch.GameData.WorldMap;
using Sellaro.DeadliestCatch.Systems.SceneLoading;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Ship
{
    public sealed class VesselTracker : ITracker, IInitializable, IDisposable, IFixedTickable
    {
        [Serializable]
        internal sealed class Settings
        {
            public WorldMapMarker Prefab;
        }

        public WorldMapMarker Marker { get; }

        private readonly Vessel.Vessel _Vessel;
        private readonly WorldMap _WorldMap;
        private readonly Settings _Settings;

        void IInitializable.Initialize()
        {
            DeadliestCatchSceneManager.OnSceneChanged += OnSceneChanged;
            // Applies the current scene at once, so the marker starts out right without waiting
            // for the next scene change.
            OnSceneChanged(DeadliestCatchSceneManager.CurrentScene);
        }

        void IDisposable.Dispose()
        {
            // The scene event is static, so without this unsubscribe it would keep this tracker
            // alive and keep calling it.
            DeadliestCatchSceneManager.OnSceneChanged -= OnSceneChanged;
        }

        void IFixedTickable.FixedTick()
        {
            // Refreshes even while the marker is hidden, so it is already in place when it is
            // shown again.
            Marker.Refresh(_Vessel.Position, _Vessel.Rotation);
        }

        internal VesselTracker(Vessel.Vessel vessel, WorldMap worldMap, Settings settings)
        {
            _Vessel = vessel;
            _WorldMap = worldMap;
            _Settings = settings;

            Marker = _WorldMap.Tracking.Create(_Settings.Prefab);
        }

        private void OnSceneChanged(DeadliestCatchSceneManager.Scenes state)
        {
            // Scenes not listed leave the marker as it is.
            switch (state)
            {
                case DeadliestCatchSceneManager.Scenes.DutchHarbour:
                    Marker.Hide();
                    break;
                case DeadliestCatchSceneManager.Scenes.CrabVessel:
                    Marker.Show();
                    break;
            }
        }
    }
}
