/*
 * Handles player interaction with one crab pot: repairing it with a held tool, moving it from the
 * coiler to a held winch hook, story highlighting, crane pick-up prompts, and what happens when it
 * enters or leaves water. Between OnEnable and OnDisable it listens to the pot's world-state
 * changes. When the pot reaches the coiler, the visible crabs are rebuilt from the component's
 * crab data at the placement entries. Water contact arrives through OnSubmersionStateChanged,
 * which reads a lazily found water sampler. A thrown pot is filled or given generated crabs and
 * set to InWater, while a pot without a buoy is abandoned and destroyed. Prompt text is chosen in
 * a fixed priority: repair tool, then winch hook, then crane pick-up.
 */
using System;
using DG.Tweening;
using JetBrains.Annotations;
using Sellaro.Core;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Gameplay.Story;
using Sellaro.DeadliestCatch.GameData.Crab;
using Sellaro.DeadliestCatch.GameData.Notifications;
using Sellaro.DeadliestCatch.GameData.Shared;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Gameplay.Facade;
using Sellaro.DeadliestCatch.Gameplay.Player;
using Sellaro.DeadliestCatch.Structure;
using Sellaro.DeadliestCatch.Systems;
using Sellaro.DeadliestCatch.Systems.Transpose;
using Sellaro.Messages;
using Rewired;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Events;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters
{
    [RequireComponent(typeof(CrabPotComponent))]
    public sealed class CrabPotPresenter : PresenterBehaviour
    {
        /// <summary>
        /// May be left empty in the inspector; the WaterSampler property then finds one and caches
        /// it here.
        /// </summary>
        [SerializeField] private UltimateWater.WaterSampler _WaterSampler;
        [SerializeField] private CrabPlacement              _CrabPlacement;

        [SerializeField] private ActionText                              _RepairText;
        [SerializeField] private ActionText                              _PickCageWithCraneActionText;
        [SerializeField] private ActionText                              _InteractWithWinchHookActionText;
        
        [SerializeField, BoxGroup("Notifications")]
        private Notification _BadLauncherStateNotification;
        
        [SerializeField] private UnityEvent   OnWaterSplash;
        
        [SerializeField, BoxGroup("Crane pick up trigger")]
        private GameObject _CranePickUpTrigger;

        [Inject] private CrabPotSystem                 _CrabPotSystem;
        [Inject] private CrabPot                       _CrabPot;
        [Inject] private CrabSpawner                   _CrabSpawner;
        [Inject] private PlayerInteractionHand         _PlayerHand;
        [Inject] private GameData.Calendar.IGameDateTimeInfo _GameDateTime;
        [Inject] private GameFacade                    _GameFacade;
        [Inject] private Crane                         _Crane;
        [Inject] private Coiler                        _Coiler;
        [Inject] private RepairableToolEvents          _RepairableToolEvents;
        [Inject] private CrabPotsToFill                _CrabPotsToFill;
        [Inject] private CrabGenerator                 _CrabRuntimeDataGenerator;

        private CrabPotComponent _CrabPotComponent;
        private IRepairTool      _RepairTool;
        /// <summary>
        /// Set and cleared by the crane hover handlers; read only by EvaluateAvailableAction.
        /// </summary>
        private bool             _DisplayCranePickupActionText;

        private HighlightExtension      _HighlightExtension;
        private IStoryHighlightComponent _IStoryHighlightComponent;
        
        public override bool IsBlocking => false;

        private UltimateWater.WaterSampler WaterSampler
        {
            get
            {
                // Looks up the child named "WaterSampler" under the TransposeLink destination. The
                // result is stored in the serialized field, so the search repeats only while
                // nothing has been found.
                if (_WaterSampler == null)
                    _WaterSampler = GetComponent<TransposeLink>().Destination.Find("WaterSampler").GetComponent<UltimateWater.WaterSampler>();

                return _WaterSampler;
            }
        }

        [UsedInInspector]
        public void OnStoryStepTaskStart(StoryStepTask.TaskType type) {
            // Highlighting is enabled only when the pot is in the state the task points at: OnRamp
            // for the ramp task, Idle for the slot task. The ramp task also enables the crane
            // pick-up trigger.
            switch (type) {
                case StoryStepTask.TaskType.HighlightCrabPotOnRamp:
                    _HighlightExtension.enabled = _CrabPot.WorldState == CrabPot.WorldStateEnum.OnRamp;
                    _CranePickUpTrigger.SetActive(true);
                    break;
                case StoryStepTask.TaskType.HighlightCrabPotInSlot:
                    _HighlightExtension.enabled = _CrabPot.WorldState == CrabPot.WorldStateEnum.Idle;
                    break;
            }
        }
        
        [UsedInInspector]
        public void OnStoryStepTaskEnd(StoryStepTask.TaskType type)
        {
            // Ending any task turns highlighting back on regardless of state. The ramp task also
            // disables the trigger and hides the prompt it may have shown.
            _HighlightExtension.enabled = true;
            if (type == StoryStepTask.TaskType.HighlightCrabPotOnRamp)
            {
                _CranePickUpTrigger.SetActive(false);
                HideAvailableAction();
            }
        }
        
        public override void OnFocusIn()
        {
            foreach (var extension in _Extensions)
            {
                // Description extensions always activate. All other extensions activate only when
                // IsInteractable holds, meaning the story allows interaction and the hand holds a
                // usable repair tool or a winch hook.
                if (extension is DescriptionExtension)
                    extension.Activate();
                else if (IsInteractable())
                    extension.Activate();
            }
            
            ShowAvailableAction();
        }

        public override void OnLongUse(Player player)
        {
            if (RepairToolInHand())
            {
                // The tool is stored in a field before Validate, which reads it from there.
                // Validate refuses a pot whose durability is approximately 1, so a long press on
                // an intact pot does nothing.
                _RepairTool = (IRepairTool) _PlayerHand.CurrentItem;

                if (Validate())
                {
                    _RepairTool.Repair(_CrabPot);
                    // The repair event is raised only after the tool has repaired the pot.
                    _RepairableToolEvents.InvokeOnToolRepair(_CrabPot);
                }
            }
            else
            {
                // A long press without a usable repair tool only drops focus.
                OnFocusOut();
            }
        }

        public override void OnUse(Player player)
        {
            if (_PlayerHand.CurrentItem == null)
                return;

            // Only item types listed in CanBeAttachedBy go further. The pot must also be on the
            // coiler, and the coiler must be pulled; otherwise use does nothing.
            if (_CrabPotComponent.CanBeAttachedBy.Includes(_PlayerHand.CurrentItem.Type))
            {
                if (_CrabPot.WorldState != CrabPot.WorldStateEnum.OnCoiler)
                    return;

                if (_Coiler.WorldState != Coiler.WorldStateEnum.Pulled)
                    return;

                var winchAttacher = (IWinchAttacher) _PlayerHand.CurrentItem;
                if (winchAttacher != null && !winchAttacher.IsUsed)
                {
                    // The coiler releases the pot and the component is told about the detach
                    // before the hook attaches, so the hook receives a pot that has already been
                    // released from the coiler.
                    _Coiler.Detach();
                    ((ICoilerAttachableComponent) _CrabPotComponent).OnDetach();

                    winchAttacher.TryAttach(_CrabPot);
                    
                    // After attaching, a warning notification is sent if the launcher is up or
                    // still moving.
                    OnAttachToWinchHook();
                }
            }
        }

        [UsedImplicitly, UsedInInspector]
        public void OnSubmersionStateChanged()
        {
            // The default submersion state is the branch that handles the pot landing in water.
            // Any other state stops crab generation for this pot.
            if (WaterSampler.State == default(UltimateWater.WaterSampler.SubmersionState))
            {
                switch (_CrabPot.WorldState)
                {
                    case CrabPot.WorldStateEnum.ThrowingIntoWater:
                        OnWaterSplash?.Invoke();

                        // A pending fill request takes priority. Crabs are generated for the
                        // current game time only when TryFillCrabPot returns false.
                        if(!_CrabPotsToFill.TryFillCrabPot(_CrabPot))
                            _CrabRuntimeDataGenerator.GenerateCrab(_CrabPot, _GameDateTime.Current);

                        _CrabPotSystem.OnPotPutInWater?.Invoke();
                        // The state becomes InWater only after the splash, the filling and the
                        // pot-in-water callback.
                        _CrabPot.WorldState = CrabPot.WorldStateEnum.InWater;
                        break;
                    case CrabPot.WorldStateEnum.DroppedByCrane:
                        // A crane-dropped pot with no buoy is abandoned and destroyed at once; a
                        // pot with a buoy stays where it is.
                        if (_CrabPot.Buoy == null)
                        {
                            _CrabPotSystem.Abandon(_CrabPot);
                            Destroy(_CrabPotComponent.gameObject);
                        }

                        break;
                }
            }
            else
            {
                _CrabRuntimeDataGenerator.StopGeneratingCrab(_CrabPot);
            }
        }

        private void Awake()
        {
            // Components are cached once. CrabPotComponent is guaranteed by RequireComponent, but
            // the other two are not.
            _IStoryHighlightComponent = GetComponent<IStoryHighlightComponent>();
            _CrabPotComponent = GetComponent<CrabPotComponent>();
            _HighlightExtension = GetComponent<HighlightExtension>();
        }

        private void OnEnable()
        {
            _CrabPot.OnWorldStateChanged += OnWorldStateChanged;
            // The handler is called once with the current state, so a pot that is already on the
            // coiler or in water is handled on enable without waiting for a change.
            OnWorldStateChanged(this, new CrabPot.WorldStateChanged(_CrabPot.WorldState));
        }

        private void OnDisable()
        {
            // Unsubscribes to match OnEnable, so a disabled presenter no longer reacts to state
            // changes.
            _CrabPot.OnWorldStateChanged -= OnWorldStateChanged;
        }

        private void OnWorldStateChanged(object sender, CrabPot.WorldStateChanged args)
        {
            switch (args.WorldState)
            {
                case CrabPot.WorldStateEnum.OnCoiler:
                    SpawnCrabsInCage();
                    break;
                case CrabPot.WorldStateEnum.InWater:
                {
                    if (_CrabPot.Buoy == null)
                    {
                        _CrabPotSystem.Abandon(_CrabPot);
                        // Here the destroy is delayed by one second, unlike the immediate destroy
                        // in the crane-drop path.
                        Destroy(_CrabPotComponent.gameObject, 1F);
                    }

                    break;
                }
            }
        }

        protected override string EvaluateAvailableAction()
        {
            // The first match wins. With no repair tool, no winch hook and no crane hover, the
            // prompt is an empty string.
            if (RepairToolInHand())
            {
                return _GameFacade.ActionButtonString + _RepairText.StringVariable;
            }
            if (WinchHookInHand())
            {
                return _GameFacade.ActionButtonString + _InteractWithWinchHookActionText.StringVariable;
            }
            if (_DisplayCranePickupActionText)
            {
                return _GameFacade.CraneActionButtonString + _PickCageWithCraneActionText.StringVariable;
            }

            return string.Empty;
        }

        private void SpawnCrabsInCage()
        {
            // Nothing happens without crab data. Otherwise old instances are removed first, so
            // reaching the coiler again does not duplicate the visible crabs.
            if (_CrabPotComponent.Crabs.Count == 0)
                return;

            _CrabPotComponent.RemoveAllCrabInstances();

            var crabs = _CrabPotComponent.Crabs;

            for (var i = 0; i < crabs.Count; i++)
            {
                // Crab i uses placement entry i, so Entries must hold at least Crabs.Count items.
                // The entry's position is negated when placed.
                var entry           = _CrabPlacement.Entries[i];
                var crabComponent     = _CrabSpawner.CreateCrab(crabs[i]);

                _CrabPotComponent.AddCrabInstance(crabComponent, -entry.Position, entry.Rotation);
            }
        }

        private bool RepairToolInHand()
        {
            if (_PlayerHand.CurrentItem == null)
                return false;
            
            // True only for an item that implements IRepairTool and reports that it can repair
            // this pot.
            if (_PlayerHand.CurrentItem as IRepairTool is IRepairTool repairTool && repairTool.IsAbleToRepair(_CrabPot))
                return true;
            
            return false;
        }

        /// <summary>
        /// With an empty hand the null-conditional yields null, which is not equal to WinchHook, so
        /// the result is false.
        /// </summary>
        private bool WinchHookInHand() => _PlayerHand.CurrentItem?.Type == EntityType.WinchHook;

        private bool IsInteractable()
        {
            // The story gate is checked first; while story blocks it, no held item makes the pot
            // interactable.
            if (!_ActiveByStory)
                return false;

            return RepairToolInHand() || WinchHookInHand();
        }

        private void ShowHighlightAndActionDisplay(Transform transform)
        {
            // Ignored for a null transform, while the crane already carries something, or when the
            // pot cannot be attached. The flag is set for any other transform, but highlight and
            // prompt appear only for a transform inside this pot.
            if (transform == null)
                return;

            if (_Crane.IsObjectAttached)
                return;
            
            if(!((ICraneAttachableComponent) _CrabPotComponent).CaBeAttached)
                return;
            
            _DisplayCranePickupActionText = true;
            if (transform.IsChildOf(this.transform))
            {
                foreach (var extension in _Extensions)
                    if (extension is HighlightExtension)
                        extension.Activate();
                
                ShowAvailableAction();
            }
        }

        private void HideHighlightAndActionDisplay(Transform transform)
        {
            if (transform == null)
                return;

            // The flag is cleared for any non-null transform, but highlight and prompt are hidden
            // only when the transform belongs to this pot.
            _DisplayCranePickupActionText = false;
            
            if (transform.IsChildOf(this.transform))
            {
                foreach (var extension in _Extensions)
                    if (extension is HighlightExtension)
                        extension.Deactivate();
                
                HideAvailableAction();
            }
        }

        private bool Validate()
        {
            // A durability approximately equal to 1 counts as fully repaired, so the repair is
            // refused.
            if (Mathf.Approximately(((IDurableEquipment) _CrabPot).Durability, 1F))
                return false;

            if (_RepairTool == null)
                return false;

            return true;   
        }

        private void OnAttachToWinchHook()
        {
            // Warns when the launcher is in its Up state or is still moving; otherwise nothing is
            // sent.
            if(_GameFacade.CurrentLauncherState == Launcher.WorldState.Up || _GameFacade.IsLauncherMoving)
                SendNotification(_BadLauncherStateNotification);
        }
    }
}
