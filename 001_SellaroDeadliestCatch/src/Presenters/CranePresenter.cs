/*
 * Presents the crane for repair and mirrors crane events into inspector UnityEvents. While enabled
 * it listens to the injected crane's head-position, movement-completed, attach and detach events.
 * A _ContinuousMovement flag turns the stream of head-position changes into one start-work call
 * per movement, and the flag is reset when the movement completes. Interaction is limited to
 * repairs: the crane is interactive only when the story flag is set, the hand holds something and
 * that item is a repair tool able to repair this crane. A long use then repairs the crane unless
 * its durability is already at 1.
 */
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Facade;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using UnityEngine;
using UnityEngine.Events;
using Zenject;
using Sellaro.DeadliestCatch.Systems.Entities;
using Shared = Sellaro.DeadliestCatch.GameData.Shared;

#pragma warning disable 0649

namespace Sellaro.DeadliestCatch.Presenters
{
    [RequireComponent(typeof(CraneComponent))]
    public sealed class CranePresenter : PresenterBehaviour
    {
        [SerializeField]
        private UnityEvent _OnStartWork;

        [SerializeField]
        private UnityEvent _OnStopWork;

        [SerializeField]
        private UnityEvent _OnPickup;

        [SerializeField]
        private UnityEvent _OnDrop;

        [SerializeField]
        private GameData.Shared.ActionText _ActionText;

        [Inject]
        [UsedImplicitly]
        private PlayerInteractionHand _PlayerHand;

        [Inject]
        [UsedImplicitly]
        private GameFacade _GameFacade;

        [Inject]
        [UsedImplicitly]
        private Crane _Crane;
        
        private CraneComponent _CraneComponent;
        
        /// <summary>
        /// True from the first head move of a movement until OnMovementCompleted; it keeps
        /// _OnStartWork from firing on every position change.
        /// </summary>
        private bool _ContinuousMovement;

        public override void OnFocusIn()
        {
            // Description extensions are activated regardless of interactivity, so the crane can
            // still be described. Every other extension is activated only when IsInteractive
            // holds, and IsInteractive is evaluated anew for each of them.
            for (int i = 0, presentersLength = _Extensions.Count; i < presentersLength; i++)
            {
                PresenterExtension presenter = _Extensions[i];
                if (presenter is DescriptionExtension)
                {
                    presenter.Activate();
                    continue;
                }

                if (!IsInteractive())
                {
                    continue;
                }

                presenter.Activate();
            }

            ShowAvailableAction();
        }

        public override void OnLongUse(Rewired.Player player)
        {
            // If repairing is not possible, focus-out runs instead of a repair attempt.
            if (IsInteractive())
            {
                IRepairTool repairTool = _PlayerHand.CurrentItem as IRepairTool;
                if (!Validate(repairTool))
                {
                    return;
                }

                repairTool.Repair(_Crane);
            }
            else
            {
                OnFocusOut();
            }

        }
        
        private void Awake()
        {
            _CraneComponent = GetComponent<CraneComponent>();
        }

        private void OnEnable()
        {
            _Crane.OnHeadPositionChanged += OnOnHeadPositionChanged;
            _Crane.OnMovementCompleted += OnMovementStopped;
            _Crane.OnObjectAttached += OnItemPicked;
            _Crane.OnObjectDetached += OnItemDropped;
        }

        private void OnDisable()
        {
            _Crane.OnHeadPositionChanged -= OnOnHeadPositionChanged;
            _Crane.OnMovementCompleted -= OnMovementStopped;
            _Crane.OnObjectAttached -= OnItemPicked;
            _Crane.OnObjectDetached -= OnItemDropped;
        }

        protected override string EvaluateAvailableAction()
        {
            if (!IsInteractive())
            {
                return string.Empty;
            }

            return _GameFacade.ActionButtonString + _ActionText.StringVariable;
        }

        private bool Validate(IRepairTool repairTool)
        {
            // A durability approximately equal to 1 is treated as needing no repair;
            // Mathf.Approximately lets values that differ from 1 only by float rounding stop the
            // repair too.
            if (Mathf.Approximately(((IDurableEquipment)_Crane).Durability, 1f))
            {
                return false;
            }

            if (repairTool == null)
            {
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Checks the story flag first, then that the hand is not empty, then that the held item is
        /// an IRepairTool whose IsAbleToRepair accepts this crane; any other held item returns
        /// false.
        /// </summary>
        private bool IsInteractive()
        {
            if (!_ActiveByStory)
            {
                return false;
            }

            if (_GameFacade.IsHandEmpty())
            {
                return false;
            }

            if (_PlayerHand.CurrentItem is IRepairTool repairTool && repairTool.IsAbleToRepair(_Crane))
            {
                return true;
            }

            return false;
        }
        
        
        /// <summary>
        /// Example: head moves at frames 1, 2 and 3 give one _OnStartWork call at frame 1. After
        /// OnMovementCompleted, the next move starts work again.
        /// </summary>
        private void OnOnHeadPositionChanged(object sender, Vector3 e)
        {
            if (_ContinuousMovement)
            {
                return;
            }

            OnMovementStarted(sender, e);
        }

        private void OnMovementStarted(object sender, Vector3 e)
        {
            _ContinuousMovement = true;
            _OnStartWork?.Invoke();
        }

        private void OnMovementStopped(object sender, System.EventArgs e)
        {
            _ContinuousMovement = false;
            _OnStopWork?.Invoke();
        }

        private void OnItemPicked(object sender, ICraneAttachable e)
        {
            _OnPickup?.Invoke();
        }

        private void OnItemDropped(object sender, System.EventArgs e)
        {
            _OnDrop?.Invoke();
        }
    }
}
