/*
 * Tutorial-only component that manages a list of world-map trackers. Activating the first story
 * tracker turns all trackers off, re-enables the first one and arms a fast-travel step. The next
 * fast travel on the world map then removes and destroys that first tracker and disarms the step.
 */
using System.Collections.Generic;
    
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.GameData.WorldMap;

using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class StoryWorldMapMarkers : MonoBehaviour
    {
        [Inject] private InitialValues _InitialValues;
        [Inject] private WorldMap _WorldMap;
        
        [SerializeField] private List<StoryWorldMapTracker> _Trackers = new();
        
        /// <summary>
        /// This is true only between activating the first tracker and the fast travel that consumes
        /// it.
        /// </summary>
        private bool _FastTravelToMarkerStepActive;

        public void SetFirstStoryWorldMapTracker()
        {
            DeactivateAllTrackers();
            
            // With no trackers the step is never armed, so fast travel does nothing.
            if (_Trackers.Count == 0)
                return;
            
            _FastTravelToMarkerStepActive = true;
            _Trackers[0].Active = true;
        }

        public void DeactivateAllTrackers()
        {
            foreach (var storyTracker in _Trackers)
                storyTracker.Active = false;
        }
        
        private void Awake()
        {
            // Unity defers Destroy, so the subscription below still executes.
            if (!_InitialValues.IsTutorial)
                Destroy(gameObject);

            _WorldMap.Events.OnFastTravelUsed += EventsOnFastTravelUsed;
        }
        
        private void EventsOnFastTravelUsed(object sender, WorldMapArgs.FastTravelUsed e)
        {
            if (!_FastTravelToMarkerStepActive)
                return;

            var storyTracker = _Trackers[0];
            _Trackers.Remove(storyTracker);
            
            Destroy(storyTracker.gameObject);
            
            _FastTravelToMarkerStepActive = false;
        }
    }
}
