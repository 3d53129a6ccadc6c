/*
 * Drives the launcher from a lever: the main use raises it and the alternative use lowers it, and
 * each is refused with a notification when the move is not allowed. Rising is blocked at Up, and
 * at Middle while the obstacle detector finds the crane in its trigger. Lowering is blocked at
 * Down, and at Middle while the sorting table is open or is busy in the Close or Idle state. The
 * lever's rotation follows the launcher's HeightChanged events. The prompt is refreshed on
 * StateChanged only while the lever is focused. Start replays both handlers once so the lever
 * matches the launcher before any event arrives.
 */
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.CrabsSorting;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Facade;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Gameplay.Story;
using Sellaro.DeadliestCatch.Systems;
using Sellaro.DeadliestCatch.GameData.Notifications;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Events;
using Zenject;

using Shared = Sellaro.DeadliestCatch.GameData.Shared;

namespace Sellaro.DeadliestCatch.Presenters
{
    public sealed class LauncherLeverPresenter : PresenterBehaviour
    {
        [SerializeField] [BoxGroup("Settings")]
        private Transform _LeverTransform;

        /// <summary>
        /// _MinAngle and _MaxAngle are lever angles in degrees for heights 0 and 1; see
        /// LauncherOnHeightChanged.
        /// </summary>
        [SerializeField] [BoxGroup("Settings")]
        private int _MinAngle;

        [SerializeField] [BoxGroup("Settings")]
        private int _MaxAngle;

        [SerializeField] [BoxGroup("Action texts")]
        private GameData.Shared.ActionText _ActionText;

        [SerializeField] [BoxGroup("Action texts")]
        private GameData.Shared.ActionText _LowerText;

        [SerializeField] [BoxGroup("Notifications")]
        private Notification _CannotRiseNotification;

        [SerializeField] [BoxGroup("Notifications")]
        private Notification _CannotLowerNotification;
        
        [SerializeField] [BoxGroup("Notifications")]
        private Notification _LauncherBlockedNotification;

        [SerializeField] [BoxGroup("Notifications")]
        private Notification _CloseSortingTableNotification;
        
        [SerializeField] [BoxGroup("Notifications")]
        private Notification _TableIsBeingOpenedNotification;
        
        [SerializeField] [BoxGroup("Notifications")]
        private Notification _RemoveCraneNotification;
        
        [SerializeField] [FoldoutGroup("Unity Events")]
        private UnityEvent _OnLeverUse;

        [SerializeField]
        private LauncherCraneObstacleDetector _LauncherCraneObstacleDetector;

        /// <summary>
        /// Set by the focus overrides; lets launcher state changes refresh the prompt only while
        /// the lever is focused.
        /// </summary>
        private bool _IsOnFocus;


        [Inject]
        [UsedImplicitlyAttribute]
        private GameFacade _GameFacade { get; set; }
        
        [Inject]
        [UsedImplicitlyAttribute]
        private Launcher _Launcher { get; set; }
        
        [Inject]
        [UsedImplicitlyAttribute]
        private SortingTable _SortingTable { get; set; }
        
        [Inject]
        [UsedImplicitlyAttribute]
        private StoryJournal _StoryJournal { get; set; }
        
        private bool _IsSortingTableOpen => _SortingTable.State == SortingTable.SortingTableState.Open;

        /// <summary>
        /// Busy counts only together with the Close or Idle state, so an open table is reported
        /// through _IsSortingTableOpen instead.
        /// </summary>
        private bool _IsSortingTableBusy =>
            _SortingTable.IsBusy && (_SortingTable.State == SortingTable.SortingTableState.Close ||
                                     _SortingTable.State == SortingTable.SortingTableState.Idle);

        public override void OnUse(Rewired.Player player)
        {
            // The lever event fires before any check, so its feedback plays even when the rise is
            // refused.
            _OnLeverUse?.Invoke();
            if (_Launcher.CurrentState == Launcher.WorldState.Up)
            {
                SendNotification(_CannotRiseNotification);
                return;
            }

            if (_Launcher.CurrentState == Launcher.WorldState.Middle 
                && _LauncherCraneObstacleDetector.CheckIsCraneInTrigger())
            {
                SendNotification(_RemoveCraneNotification);
                return;
            }
            
            _Launcher.Rise();
        }
        
        public override void OnAlternativeUse(Rewired.Player player)
        {
            _OnLeverUse?.Invoke();
            if (_Launcher.CurrentState == Launcher.WorldState.Down)
            {
                SendNotification(_CannotLowerNotification);
                return;
            }

            // From Middle, lowering additionally requires a sorting table that is neither open nor
            // busy; from any other state that is not Down, Lower is called directly.
            if (_Launcher.CurrentState == Launcher.WorldState.Middle)
            {
                if (_IsSortingTableOpen)
                {
                    SendNotification(_CloseSortingTableNotification);
                    return;
                }

                if (_IsSortingTableBusy)
                {
                    SendNotification(_TableIsBeingOpenedNotification);
                    return;
                }

                _Launcher.Lower();
                return;
            }

            _Launcher.Lower();
        }
        
        public override void OnFocusIn()
        {
            base.OnFocusIn();
            _IsOnFocus = true;
        }

        public override void OnFocusOut()
        {
            base.OnFocusOut();
            _IsOnFocus = false;
        }

        private void OnEnable()
        {
            // Each subscription here is removed in OnDisable, so a disabled lever stops reacting
            // to launcher and journal events.
            _Launcher.StateChanged += LauncherOnStateChanged;
            _Launcher.HeightChanged += LauncherOnHeightChanged;
            _StoryJournal.OnJournalUpdate += OnJournalUpdate;
        }

        private void Start()
        {
            // Passing the current state as both old and new values only triggers the focus-gated
            // prompt refresh; the height call sets the lever's initial angle.
            LauncherOnStateChanged(this, new Launcher.StateChangedArgs(_Launcher.CurrentState, _Launcher.CurrentState));
            LauncherOnHeightChanged(this, new Launcher.HeightChangedArgs(_Launcher.NormalizedHeight));
        }

        private void OnDisable()
        {
            _Launcher.StateChanged -= LauncherOnStateChanged;
            _Launcher.HeightChanged -= LauncherOnHeightChanged;
            _StoryJournal.OnJournalUpdate -= OnJournalUpdate;
        }

        protected override string EvaluateAvailableAction()
        {
            return GetActionString();
        }

        private void LauncherOnStateChanged(object sender, Launcher.StateChangedArgs args)
        {
            if (!_IsOnFocus)
            {
                return;
            }

            ShowAvailableAction();
        }

        private void LauncherOnHeightChanged(object sender, Launcher.HeightChangedArgs args)
        {
            // Mathf.Lerp clamps the height to 0..1. Example: _MinAngle 0, _MaxAngle 60 and height
            // 0.25 give 15 degrees, applied about the negative X axis through Vector3.left.
            float angle = Mathf.Lerp(_MinAngle, _MaxAngle, args.Height);
            _LeverTransform.localEulerAngles = Vector3.left * angle;
        }
        
        private void OnJournalUpdate(object sender, StoryJournal.JournalUpdateArgs args)
        {
            
            if (_StoryJournal.ActiveMission == null)
            {
                return;
            }
            
            if (_StoryJournal.ActiveMission.CurrentStep == null)
            {
                return;
            }
        }
        
        /// <summary>
        /// Example: in Middle the prompt reads the action button, _ActionText, " or ", the
        /// alternative button, then _LowerText. States other than Up, Down and Middle give an empty
        /// string.
        /// </summary>
        private string GetActionString()
        {
            switch (_Launcher.CurrentState)
            {
                case Launcher.WorldState.Up:
                    return _GameFacade.AltenativeActionButtonString + _LowerText.StringVariable;
                case Launcher.WorldState.Down:
                    return _GameFacade.ActionButtonString + _ActionText.StringVariable;
                case Launcher.WorldState.Middle:
                    return _GameFacade.ActionButtonString + _ActionText.StringVariable + " or " +
                           _GameFacade.AltenativeActionButtonString + _LowerText.StringVariable;
            }

            return string.Empty;
        }
    }
}
