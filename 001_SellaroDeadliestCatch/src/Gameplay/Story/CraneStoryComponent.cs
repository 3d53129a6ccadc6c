/*
 * Switches the crane's story component on and off while the current story step needs the launcher
 * or organizer loaded. Journal updates set a check flag when the active step has a
 * PlaceLaunchableOnLauncher or PutCrabPotIntoSlot task. The launcher and organizer trigger events
 * record whether an item is in the trigger, and Update combines the two every frame. When all
 * story missions complete, checking stops and the component is left activated.
 */
using System.Linq;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using UnityEngine;
using Zenject;
using Sellaro.DeadliestCatch.ItemOrganization;

namespace  Sellaro.DeadliestCatch.Gameplay.Story
{
    public sealed class CraneStoryComponent : MonoBehaviour
    {
        [Inject] private StoryJournal _StoryJournal;
        [Inject] private Launcher _Launcher;
        [Inject] private ObjectOrganizer _ObjectOrganizer;

        /// <summary>
        /// Looked up on the same GameObject in Awake; if there is none, every Activate and
        /// Deactivate call is skipped by the null-conditional.
        /// </summary>
        private ICraneStoryComponent _CraneStoryComponent;
        private bool _Check;
        /// <summary>
        /// Shared by the launcher and organizer triggers, so the most recent enter or exit from
        /// either source decides its value.
        /// </summary>
        private bool _ItemIsInTrigger;

        private void Awake()
        {
            _CraneStoryComponent = GetComponent<ICraneStoryComponent>();
            _StoryJournal.OnJournalUpdate += OnJournalUpdate;
            _StoryJournal.OnStoryMissionsComplete += StoryJournalOnOnStoryMissionsComplete;
            _Launcher.OnLaunchableEnterTrigger += LaunchableEnterTrigger;
            _Launcher.OnLaunchableExitTrigger += LaunchableExitTrigger;
            _ObjectOrganizer.OnEnter += OnOrganizableTriggerEnter;
            _ObjectOrganizer.OnExit += OnOrganizableTriggerExit;
        }

        /// <summary>
        /// Unsubscribes the same six handlers so the injected services stop calling into a
        /// destroyed component.
        /// </summary>
        private void OnDestroy()
        {
            _StoryJournal.OnJournalUpdate -= OnJournalUpdate;
            _StoryJournal.OnStoryMissionsComplete -= StoryJournalOnOnStoryMissionsComplete;
            _Launcher.OnLaunchableEnterTrigger -= LaunchableEnterTrigger;
            _Launcher.OnLaunchableExitTrigger -= LaunchableExitTrigger;
            _ObjectOrganizer.OnEnter -= OnOrganizableTriggerEnter;
            _ObjectOrganizer.OnExit -= OnOrganizableTriggerExit;
        }

        private void Update()
        {
            // Without an active loading task, the component keeps whatever state it last had.
            if(!_Check)
                return;
            
            if(_ItemIsInTrigger)
                _CraneStoryComponent?.Activate();
            else
                _CraneStoryComponent?.Deactivate();
        }
        
        private void StoryJournalOnOnStoryMissionsComplete(object sender, StoryJournal.StoryMissionsComplete e)
        {
            _Check = false;
            _CraneStoryComponent?.Activate();
        }

        private void OnJournalUpdate(object sender, StoryJournal.JournalUpdateArgs args)
        {
            // With no active mission or current step, the check flag keeps its previous value.
            if(_StoryJournal.ActiveMission == null || _StoryJournal.ActiveMission.CurrentStep == null)
                return;
            
            ActiveEntities();
        }

        private void ActiveEntities()
        {
            if(_StoryJournal.ActiveMission.CurrentStep.Tasks.Any(x =>
                x.StoryEventIdentifier == StoryEventIdentifier.PlaceLaunchableOnLauncher ||
                x.StoryEventIdentifier == StoryEventIdentifier.PutCrabPotIntoSlot))
                _Check = true;
            else
                _Check = false;
        }
        
        private void LaunchableEnterTrigger()
        {
            _ItemIsInTrigger = true;
        }

        private void LaunchableExitTrigger()
        {
            _ItemIsInTrigger = false;
        }

        private void OnOrganizableTriggerExit(object sender, ObjectOrganizerArgs.Exit e)
        {
            _ItemIsInTrigger = false;
        }

        private void OnOrganizableTriggerEnter(object sender, ObjectOrganizerArgs.Enter e)
        {
            _ItemIsInTrigger = true;
        }
    }
}
