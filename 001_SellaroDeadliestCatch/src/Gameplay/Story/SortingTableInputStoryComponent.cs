/*
 * Keeps the sorting table's good and bad pail inputs in step with the active story step. On each
 * journal update it turns both off and then turns each back on only if the current step lists that
 * pail among its active entities.
 */
using System.Linq;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class SortingTableInputStoryComponent : MonoBehaviour
    {
        [Inject] private StoryJournal _StoryJournal;
        private ISortingTableInputStoryComponent _SortingTableInputStoryComponent;

        private void Awake()
        {
            _SortingTableInputStoryComponent = GetComponent<ISortingTableInputStoryComponent>();
            // The subscription is removed in OnDestroy, so the journal holds no handler after this
            // object is gone.
            _StoryJournal.OnJournalUpdate += OnJournalUpdate;
        }

        private void OnDestroy()
        {
            _StoryJournal.OnJournalUpdate -= OnJournalUpdate;
        }

        private void OnJournalUpdate(object sender, StoryJournal.JournalUpdateArgs e)
        {
            // With no active mission or step, both pails keep whatever state they had before.
            if (_StoryJournal.ActiveMission == null || _StoryJournal.ActiveMission.CurrentStep == null) 
                return;
            
            _SortingTableInputStoryComponent?.DeactivateGood();
            _SortingTableInputStoryComponent?.DeactivateBad();
            
            if (_StoryJournal.ActiveMission.CurrentStep.ActiveEntities.Any(x => x == EntityType.SortingTableGoodPail))
                _SortingTableInputStoryComponent?.ActivateGood();            
            
            if (_StoryJournal.ActiveMission.CurrentStep.ActiveEntities.Any(x => x == EntityType.SortingTableBadPail))
                _SortingTableInputStoryComponent?.ActivateBad();
        }
    }
}
