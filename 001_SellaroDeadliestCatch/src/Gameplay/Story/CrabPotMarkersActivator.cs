/*
 * Keeps the world-map interactions of crab pot markers in step with the story. On each journal
 * update, only the marker of the first pot to collect is enabled, and only while the current step
 * lists the crab pot map tracker as active; otherwise every marker is disabled.
 */
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.GameData.WorldMap;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class CrabPotMarkersActivator : MonoBehaviour
    {
        [Inject] private StoryJournal _StoryJournal;
        [Inject] private CrabPotsToCollect _CrabPotsToCollect;

        /// <summary>
        /// The subscription is paired with the removal in OnDestroy, so the journal does not call
        /// back into a destroyed component.
        /// </summary>
        private void Awake()
        {
            _StoryJournal.OnJournalUpdate += OnJournalUpdate;
        }

        private void OnDestroy()
        {
            _StoryJournal.OnJournalUpdate -= OnJournalUpdate;
        }

        private void OnJournalUpdate(object sender, StoryJournal.JournalUpdateArgs args)
        {
            if (_StoryJournal.ActiveMission == null || _StoryJournal.ActiveMission.CurrentStep == null)
                return;
            ActiveEntities();
        }

        private void ActiveEntities()
        {
            // The scan disables markers until it reaches the tracker of the first pot to collect,
            // enables that one and stops, so trackers after it keep their earlier state. With no
            // pot to collect, nothing changes.
            if (_StoryJournal.ActiveMission.CurrentStep.ActiveEntities.Contains(EntityType.CrabPotMapTracker))
            {
                if (_CrabPotsToCollect.FirstCrabPotToCollect != null)
                {
                    foreach (CrabPotTracker item in CrabPotTracker._Trackers)
                    {
                        if (_CrabPotsToCollect.FirstCrabPotToCollect == item.CrabPot)
                        {
                            SetActiveInteraction(item.Marker, enable: true);
                            return;
                        }

                        SetActiveInteraction(item.Marker, enable: false);
                    }
                }

                return;
            }

            foreach (CrabPotTracker item2 in CrabPotTracker._Trackers)
            {
                SetActiveInteraction(item2.Marker, enable: false);
            }
        }

        private void SetActiveInteraction(WorldMapMarker marker, bool enable)
        {
            if (marker != null)
            {
                marker.Interaction.Enabled = enable;
            }
        }
    }
}
