/*
 * Triggers the launcher's action for a loaded crab pot once a fixed chain of checks passes. A use
 * first raises the click event. It then refuses with a notification if any of these fail: a
 * launchable is loaded, the table is Open, the launcher is in Middle, the pot's door is Open, and
 * the table can take as many crabs as the pot holds. TriggerAction is called only when all of
 * these pass.
 */
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Gameplay.CrabsSorting;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Facade;
using Sellaro.DeadliestCatch.GameData.Notifications;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Events;
using Zenject;

using Shared = Sellaro.DeadliestCatch.GameData.Shared;

namespace Sellaro.DeadliestCatch.Presenters
{
    public sealed class LauncherThrowCrabsButtonPresenter : PresenterBehaviour
    {
        [SerializeField] [BoxGroup("Settings")]
        private GameData.Shared.ActionText _ActionText;

        [SerializeField] [BoxGroup("Notifications")]
        private Notification _PutCrabPotFirstNotification;

        [SerializeField] [BoxGroup("Notifications")]
        private Notification _LiftLauncherNotification;
        
        [SerializeField] [BoxGroup("Notifications")]
        private Notification _OpenCrabPotFirstNotification;
        
        [SerializeField] [BoxGroup("Notifications")]
        private Notification _MoveTableForwardNotification;
        
        [SerializeField] [BoxGroup("Notifications")]
        private Notification _SortingTableIsOverload;
        
        [SerializeField] [FoldoutGroup("Unity Events")]
        private UnityEvent _OnClick;

        [Inject]
        [UsedImplicitly]
        private GameFacade _GameFacade { get; set; }
        
        [Inject]
        [UsedImplicitly]
        private Launcher _Launcher { get; set; }
        
        [Inject]
        [UsedImplicitly]
        private SortingTable _SortingTable { get; set; }

        public override void OnUse(Rewired.Player player)
        {
            _OnClick?.Invoke();
            // The order decides which notification the player sees when several conditions fail.
            // For example, with no pot loaded and the table closed, only the put-pot-first
            // notification is sent.
            if (!_Launcher.HasLaunchable)
            {
                SendNotification(_PutCrabPotFirstNotification);
                Debug.Log("Put crab pot first");
                return;
            }
            

            if (_SortingTable.State != SortingTable.SortingTableState.Open)
            {
                SendNotification(_MoveTableForwardNotification);
                Debug.Log("Open table first");
                return;
            }
            
            if (_Launcher.CurrentState != Launcher.WorldState.Middle)
            {
                SendNotification(_LiftLauncherNotification);
                Debug.Log($"Set launcher state to: HORIZONTAL first");
                return;
            }

            // Only reached with a launchable present, which is cast to CrabPot to read its door
            // state and, below, its crab count.
            if (((Gameplay.CrabPot.CrabPot) _Launcher.CurrentLaunchable).DoorState != Gameplay.CrabPot.CrabPot.DoorStateEnum.Open)
            {
                SendNotification(_OpenCrabPotFirstNotification);
                Debug.Log("Open crab pot first");
                return;
            }

            // The pot's current Crabs.Count is passed to the table, which decides whether that
            // many more crabs fit.
            if (!_SortingTable.CanAddMoreCrabs(((Gameplay.CrabPot.CrabPot) _Launcher.CurrentLaunchable).Crabs.Count))
            {
                SendNotification(_SortingTableIsOverload);
                return;
            }
            _Launcher.TriggerAction();
        }
        
        protected override string EvaluateAvailableAction()
        {
            // Falls back to the localized TOOLTIPS/TO_USE text when no action text is assigned.
            return _GameFacade.ActionButtonString +
                   (_ActionText == null ? I2.Loc.LocalizationManager.GetTranslation("TOOLTIPS/TO_USE") : _ActionText.StringVariable);
        }
    }
}
