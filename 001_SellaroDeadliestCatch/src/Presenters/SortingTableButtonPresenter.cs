/*
 * A sorting-table button that opens or closes the assigned table depending on the _Open inspector
 * flag. A use raises PressedTableOpen or PressedTableClose and then the click event, and the
 * component handles its own events while enabled. Opening is allowed only with the launcher in
 * Middle or Up; otherwise a notification is sent. Closing is skipped without notice while the
 * launcher is in its Action state.
 */
using I2.Loc;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.CrabsSorting;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Facade;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Events;
using Zenject;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.GameData.Notifications;
using Sellaro.DeadliestCatch.Systems.Entities;

using Shared = Sellaro.DeadliestCatch.GameData.Shared;

namespace Sellaro.DeadliestCatch.Presenters
{
    public sealed class SortingTableButtonPresenter : PresenterBehaviour
    {
        [SerializeField]
        private SortingTableComponent _SortingTableComponent;

        /// <summary>
        /// Fixes the button's role: true makes every use an open request, false a close request.
        /// </summary>
        [SerializeField]
        private bool _Open;

        [SerializeField]
        private GameData.Shared.ActionText _ActionText;

        [SerializeField] [BoxGroup("Notifications")]
        private Notification _BadLauncherStateNotification;

        [SerializeField]
        private UnityEvent _OnClick;

        [Inject]
        private GameFacade _GameFacade;

        /// <summary>
        /// Public so other code can observe presses; the component's own handlers are attached in
        /// OnEnable and removed in OnDisable.
        /// </summary>
        public event System.Action PressedTableOpen;
        public event System.Action PressedTableClose;

        public override void OnUse(Rewired.Player player)
        {
            if (_Open)
            {
                PressedTableOpen?.Invoke();
            }
            else
            {
                PressedTableClose?.Invoke();
            }
            _OnClick?.Invoke();
        }
        
        private void OnEnable()
        {
            PressedTableOpen += OnOpenSortingTable;
            PressedTableClose += OnCloseSortingTable;
        }

        private void OnDisable()
        {
            PressedTableOpen -= OnOpenSortingTable;
            PressedTableClose -= OnCloseSortingTable;
        }

        protected override string EvaluateAvailableAction()
        {
            return _GameFacade.ActionButtonString +
                   (_ActionText == null ? LocalizationManager.GetTranslation("TOOLTIPS/TO_USE") : _ActionText.StringVariable);
        }

        private void OnOpenSortingTable()
        {
            var launcherState = _GameFacade.CurrentLauncherState;

            // Example: a launcher in Down gives the bad-launcher-state notification, and the table
            // is left as it is.
            if (launcherState != Launcher.WorldState.Middle &&
                launcherState != Launcher.WorldState.Up)
            {
                SendNotification(_BadLauncherStateNotification);
                return;
            }

            _SortingTableComponent.Open();
        }

        private void OnCloseSortingTable()
        {
            // Unlike opening, no notification is sent here; the press just does nothing.
            if (_GameFacade.CurrentLauncherState == Launcher.WorldState.Action)
            {
                return;
            }
            
            _SortingTableComponent.Close();
        }
    }
}
