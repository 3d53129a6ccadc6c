/*
 * Keeps a world-map marker for one crab pot. The marker exists only while the pot's WorldState is
 * InWater and follows the pot's position changes. It is destroyed on any other state, on Dispose,
 * or when the pot is destroyed. Each tracker adds itself to the static _Trackers list in
 * Initialize and removes itself in Dispose, and Find relies on that list. Clicking a marker sends
 * a fast-travel message to the pot's position; hovering over it shows how long the pot has been in
 * the water.
 */
using System;
using System.Collections.Generic;
using Sellaro.Messages;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.GameData.WorldMap;
using Sellaro.DeadliestCatch.UserInterface.Indicators;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrabPot
{
    public sealed class CrabPotTracker : ITracker, IMessageSender, IInitializable, IDisposable
    {
        [Serializable]
        public sealed class Settings
        {
            public WorldMapMarker MarkerPrefab;
        }
        
        public WorldMapMarker Marker { get; private set; }
        public CrabPot CrabPot { get; }

        /// <summary>
        /// Shared by all trackers and kept in the order they were initialised, which the tutorial
        /// click rule depends on.
        /// </summary>
        public static readonly List<CrabPotTracker> _Trackers = new List<CrabPotTracker>();

        private readonly Settings _Settings;
        private readonly WorldMap _WorldMap;
        private readonly IGameDateTimeInfo _GameDateTime;
        private Vector3 _TravelDestination;

        [Inject]
        private InitialValues _InitialValues;

        public CrabPotTracker(CrabPot crabPot,
                              Settings settings,
                              WorldMap worldMap,
                              IGameDateTimeInfo gameDateTime)
        {
            CrabPot = crabPot;
            _Settings = settings;
            _WorldMap = worldMap;
            _GameDateTime = gameDateTime;
        }
        
        public void Initialize()
        {
            _Trackers.Add(this);
            CrabPot.OnPositionChanged += OnCrabPotPositionChanged;
            CrabPot.OnWorldStateChanged += OnCrabPotStateChanged;
            CrabPot.OnDestroyed += OnCrabPotDestroyed;
            // Applies the current state once, so a pot already in the water gets its marker
            // without waiting for a change event.
            OnCrabPotStateChanged(CrabPot, new CrabPot.WorldStateChanged(CrabPot.WorldState));
        }

        public void Dispose()
        {
            _Trackers.Remove(this);
            CrabPot.OnPositionChanged -= OnCrabPotPositionChanged;
            CrabPot.OnWorldStateChanged -= OnCrabPotStateChanged;
            CrabPot.OnDestroyed -= OnCrabPotDestroyed;

            if (Marker != null)
            {
                _WorldMap.Tracking.Destroy(Marker);
                Marker = null;
            }
        }
        
        public static CrabPotTracker Find(CrabPot crabPot)
        {
            // Returns the first tracker registered for the pot, or null when none is.
            return _Trackers.Find(x => x.CrabPot == crabPot);
        }
        
        private void OnCrabPotPositionChanged(object sender, CrabPot.PositionChanged e)
        {
            // Position events are ignored while the pot is out of the water and so has no marker.
            if (Marker == null)
            {
                return;
            }

            Marker.Refresh(e.Position, Quaternion.identity);
        }

        private void OnCrabPotStateChanged(object sender, CrabPot.WorldStateChanged e)
        {
            switch (e.WorldState)
            {
                case CrabPot.WorldStateEnum.InWater:
                {
                    // Repeated InWater events reuse the existing marker instead of creating a
                    // second one.
                    if (Marker == null)
                    {
                        Marker = _WorldMap.Tracking.Create(_Settings.MarkerPrefab);
                        Marker.Refresh(CrabPot.Position, Quaternion.identity);
                        Marker.Interaction.OnPointerClick += OnMarkerClicked;
                        Marker.Interaction.OnPointerEnter += OnMarkerEnter;
                        Marker.Interaction.OnPointerExit += OnMarkerExit;
                    }
                    break;
                }
                default:
                {
                    if (Marker != null)
                    {
                        _WorldMap.Tracking.Destroy(Marker);
                        Marker = null;
                    }
                    break;
                }
            }
        }

        private void OnCrabPotDestroyed(object sender, CrabPot.Destroyed e)
        {
            Dispose();
        }

        private void OnMarkerClicked(UnityEngine.EventSystems.PointerEventData eventData)
        {
            if(_InitialValues.IsTutorial)
            {
                // In the tutorial, only the first registered tracker whose marker's first child is
                // active in the hierarchy reacts. With trackers A and B both showing, a click on
                // B's marker is ignored.
                var firstMarker = _Trackers.Find(x => (x.Marker != null && x.Marker.transform.GetChild(0).gameObject.activeInHierarchy));
                if(firstMarker != this)
                {
                    return;
                }
            }
            
            _TravelDestination = CrabPot.Position;
            OnTravelConfirmed();
        }

        private void OnMarkerEnter()
        {
            var hydrationTime = _GameDateTime.Current - CrabPot.DroppedIntoWaterDate;
            // Hours are the whole total, not wrapped at 24, and minutes are the remainder, so 1
            // day 2 h 5 min in the water shows as 26:05.
            string pattern = $"{(int) hydrationTime.TotalHours:D2}:{(int) hydrationTime.Minutes:D2}";
            Marker.GetComponentInChildren<CrabPotMarkerView>(true).Show(pattern);
        }

        private void OnMarkerExit()
        {
            Marker.GetComponentInChildren<CrabPotMarkerView>(true).Hide();
        }
        
        private void OnTravelConfirmed()
        {
            {
                // The message takes the stored destination and the Pot marker type before it is
                // signalled.
                var message = this.Allocate<FastTravelMessage>();
                message.TravelPosition = _TravelDestination;
                message.Marker = FastTravelMessage.MarkerType.Pot;
                this.Signal(message);
            }
        }
    }
}
