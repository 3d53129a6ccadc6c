/*
 * Property bag that carries one StoryJournal to a story mission panel, fixed at construction and
 * exposed read-only. Data saved under "StoryJournal" still loads into _StoryJournal.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.Story;
using UnityEngine;
using UnityEngine.Serialization;

namespace Sellaro.DeadliestCatch.UserInterface.Panels
{
    [Serializable]
    public sealed class StoryMissionPanelProperties : PanelProperties
    {
        [SerializeField]
        [FormerlySerializedAs("StoryJournal")]
        private StoryJournal _StoryJournal;
        
        public StoryJournal StoryJournal => _StoryJournal;

        public StoryMissionPanelProperties(StoryJournal storyJournal)
        {
            _StoryJournal = storyJournal;
        }
    }
}
