/*
 * Drives player interaction with the launcher: a long use with a held repair tool repairs it, and
 * the prompt shows either a repair action or a crane action. The launcher's trigger events set a
 * flag that tells whether a launchable item is inside, and placing an item clears that flag.
 * Subscriptions are made in Awake and removed in OnDestroy, so the flag keeps tracking the
 * launcher even while this component is disabled.
 */
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters
{
    [RequireComponent(typeof(LauncherComponent))]
    public sealed class LauncherPresenter : PresenterBehaviour
    {
        [SerializeField]
        private GameData.Shared.ActionText _ActionText;

        [SerializeField]
        private GameData.Shared.ActionText _PutItemOnLauncherWithCrane;

        [Inject, UsedImplicitly]
        private Gameplay.Interaction.PlayerInteractionHand _PlayerHand;

        [Inject]
        private Gameplay.Facade.GameFacade _GameFacade;

        [Inject]
        private Launcher _Launcher;

        [Inject]
        private RepairableToolEvents _RepairableToolEvents;

        private bool _LaunchableItemIsInTrigger;

        public override bool IsBlocking => false;

        public override void OnFocusIn()
        {
            // Description extensions are activated on every focus; the other extensions only when
            // the held item can repair the launcher.
            foreach (var extension in _Extensions)
            {
                if (extension is DescriptionExtension)
                {
                    extension.Activate();
                }
                else if (IsInteractable())
                {
                    extension.Activate();
                }
            }

            ShowAvailableAction();
        }

        public override void OnLongUse(Rewired.Player player)
        {
            if (IsInteractable())
            {
                // IsInteractable has already confirmed that the held item is an IRepairTool able
                // to repair this launcher, so this cast succeeds.
                var tool = (IRepairTool)_PlayerHand.CurrentItem;
                if (Validate(tool))
                {
                    tool.Repair(_Launcher);
                    _RepairableToolEvents.InvokeOnToolRepair(_Launcher);
                }
            }
            else
            {
                OnFocusOut();
            }
        }

        private void Awake()
        {
            _Launcher.OnLaunchableEnterTrigger += EnableActionDescriptions;
            _Launcher.OnLaunchableExitTrigger += DisableActionDescriptions;
            _Launcher.LaunchablePlaced += DisableActionDescriptions;
        }

        private void OnDestroy()
        {
            _Launcher.OnLaunchableEnterTrigger -= EnableActionDescriptions;
            _Launcher.OnLaunchableExitTrigger -= DisableActionDescriptions;
            _Launcher.LaunchablePlaced -= DisableActionDescriptions;
        }

        protected override string EvaluateAvailableAction()
        {
            // Prompt priority: the repair prompt comes first, then the crane prompt when a
            // launchable item is in the trigger and the crane is in use; otherwise an empty
            // string.
            if (IsInteractable())
            {
                return _GameFacade.ActionButtonString + _ActionText.StringVariable;
            }

            if (_LaunchableItemIsInTrigger && _GameFacade.IsCraneUsed)
            {
                return _GameFacade.CraneActionButtonString + _PutItemOnLauncherWithCrane.StringVariable;
            }

            return string.Empty;
        }

        private void EnableActionDescriptions()
        {
            _LaunchableItemIsInTrigger = true;
            ShowAvailableAction();
        }

        private void DisableActionDescriptions()
        {
            _LaunchableItemIsInTrigger = false;
            HideAvailableAction();
        }

        /// <summary>
        /// Adapts the LaunchablePlaced signature, so a placed item hides the prompt the same way as
        /// an item leaving the trigger.
        /// </summary>
        private void DisableActionDescriptions(object sender, Launcher.LaunchablePlacedArgs args)
        {
            DisableActionDescriptions();
        }

        private bool Validate(IRepairTool repairTool)
        {
            // A durability of about 1.0 counts as full, so no repair happens. For example, 0.4
            // passes this check and the tool repairs, while 1.0 does nothing.
            if (Mathf.Approximately(((IDurableEquipment)_Launcher).Durability, 1.0f))
            {
                return false;
            }

            if (repairTool == null)
            {
                return false;
            }

            return true;
        }

        private bool IsInteractable()
        {
            // A launcher that is inactive in the story, or an empty hand, is never interactable.
            if (!_ActiveByStory || _GameFacade.IsHandEmpty())
            {
                return false;
            }

            var handItem = _PlayerHand.CurrentItem as IRepairTool;
            var repairTool = handItem;
            if (handItem != null && repairTool.IsAbleToRepair(_Launcher))
            {
                return true;
            }

            return false;
        }
    }
}
