/*
 * Models a hydraulic launch ramp that steps between three resting heights and holds one launchable
 * at a time. Rise and Lower each start a MEC coroutine that moves NormalizedHeight by frame time
 * times the hydraulic device's efficiency, then commits the target WorldState, whose setter raises
 * StateChanged. Reaching Up with a launchable takes it and throws it to the water. From Middle,
 * TriggerAction enters Action until ActionComplete returns the ramp to Middle. The saved State
 * holds only the ramp state and durability, and Initialize rebuilds the device and runtime fields
 * from it.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using MEC;
using MessagePack;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment {
    public sealed class Launcher :
        IInitializable, IDisposable,
        ITaskManageableLauncher, IHydraulicDevice
    {
        /// <summary>
        /// HeightChanged and StateChanged fire from property setters, and only when the value
        /// really changes; the other events fire from the actions that cause them, synchronously
        /// inside the call.
        /// </summary>
        public event EventHandler<HeightChangedArgs>           HeightChanged;
        public event EventHandler<StateChangedArgs>            StateChanged;
        public event EventHandler<LaunchablePlacedArgs>        LaunchablePlaced;
        public event EventHandler<LaunchableTakenArgs>         LaunchableTaken;
        public event EventHandler<LaunchableReleasedArgs>      LaunchableReleased;
        public event EventHandler<LaunchableThrowContentArgs>  LaunchableThrowContent;
        public event EventHandler<MoveStartedArgs>             MoveStarted;
        public event EventHandler<MoveStoppedArgs>             MoveStopped;
        /// <summary>
        /// These plain Action events carry no sender or arguments and are raised from the trigger
        /// notifications sent by the scene component.
        /// </summary>
        public event Action                                    OnLaunchableEnterTrigger;
        public event Action                                    OnLaunchableExitTrigger;
        
        /// <summary>
        /// Normalized height for each resting state: Down 0, Middle 0.5, Up 1. Action has no entry,
        /// so it must never be looked up here, and Initialize remaps it to Middle before doing so.
        /// </summary>
        private readonly Dictionary<WorldState, float> _Heights = new Dictionary<WorldState, float> {
            { WorldState.Down,   0 },
            { WorldState.Middle, 0.5F },
            { WorldState.Up,     1 }
        };

        /// <summary>
        /// Instances can only be created inside this assembly; the state stays default until
        /// Initialize or Deserialize replaces it.
        /// </summary>
        internal Launcher() {}
        
        [ShowInInspector]
        public WorldState CurrentState {
            get => _State.LauncherState;
            // Unchanged values are ignored, and StateChanged is raised only after the new value is
            // stored, so handlers already read the new state through CurrentState.
            private set
            {
                if (_State.LauncherState == value) {
                    return;
                }
                
                var previous = _State.LauncherState;
                _State.LauncherState = value;
                OnStateChanged(previous, _State.LauncherState);
            }
        }

        /// <summary>
        /// Initialize replaces this reference on every load, so nothing should hold on to an older
        /// instance.
        /// </summary>
        [ShowInInspector] private State _State = new State();

        /// <summary>
        /// Created on first access when no device exists, so calls before Initialize still get a
        /// default device; Initialize swaps in one built from the saved durability.
        /// </summary>
        [ShowInInspector]
        private HydraulicDevice HydraulicDevice {
            get => _HydraulicDevice ?? (_HydraulicDevice = new HydraulicDevice());
            set => _HydraulicDevice = value;
        }
        
        [ShowInInspector]
        public float NormalizedHeight {
            get => _NormalizedHeight;
            // A value approximately equal to the current one is dropped entirely: neither stored
            // nor announced.
            private set
            {
                if (Mathf.Approximately(_NormalizedHeight, value)) {
                    return;
                }
                
                _NormalizedHeight = value;
                OnHeightChanged(_NormalizedHeight);
            }
        }
        private float _NormalizedHeight;
        
        /// <summary>
        /// Handle of the running rise or lower routine, kept so Pause, Resume, IsPaused and
        /// Initialize can reach it.
        /// </summary>
        [UsedImplicitly(ImplicitUseKindFlags.Access)]
        private CoroutineHandle _CoroutineHandle;
        
        [ShowInInspector]
        private HydraulicDevice _HydraulicDevice;
        
        
        /// <summary>
        /// Reads true only while a routine is alive and paused; a finished or never-started handle
        /// reads false.
        /// </summary>
        [ShowInInspector]
        public bool IsPaused => _CoroutineHandle.IsAliveAndPaused;
        
        /// <summary>
        /// The routines keep this true for the whole move, paused time included, so Rise, Lower and
        /// TriggerAction are ignored while paused.
        /// </summary>
        [ShowInInspector]
        public bool IsMoving { get; private set; }
        
        [ShowInInspector]
        public ILaunchable CurrentLaunchable { get; private set; }
        
        [ShowInInspector]
        public bool HasLaunchable => CurrentLaunchable != null;

        /// <summary>
        /// Turns the InvalidOperationException from Rise into a false result.
        /// </summary>
        public bool TryRise() {
            try {
                Rise();
            }
            catch (InvalidOperationException) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Moves one step up per call: Down goes to Middle, and Middle goes to Up. Up and Action
        /// have nowhere to rise, so they throw, which TryRise reports as false.
        /// </summary>
        public void Rise() {
            if (IsMoving) {
                return;
            }
            
            switch (CurrentState) {
                case WorldState.Down:
                    _CoroutineHandle = Timing.RunCoroutine(RiseRoutine(WorldState.Middle));
                    return;
                case WorldState.Middle:
                    _CoroutineHandle = Timing.RunCoroutine(RiseRoutine(WorldState.Up));
                    return;
                case WorldState.Up:
                    throw new InvalidOperationException();
                case WorldState.Action:
                    throw new InvalidOperationException();
            }
        }

        public bool TryLower() {
            try {
                Lower();
            }
            catch (InvalidOperationException) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Mirror of Rise: Up goes to Middle, and Middle goes to Down. Down and Action throw, and a
        /// call during a move is ignored.
        /// </summary>
        public void Lower() {
            if (IsMoving) {
                return;
            }
            
            switch (CurrentState) {
                case WorldState.Down:
                    throw new InvalidOperationException();
                case WorldState.Middle:
                    _CoroutineHandle = Timing.RunCoroutine(LowerRoutine(WorldState.Down));
                    return;
                case WorldState.Up:
                    _CoroutineHandle = Timing.RunCoroutine(LowerRoutine(WorldState.Middle));
                    return;
                case WorldState.Action:
                    throw new InvalidOperationException();
            }
        }
        
        /// <summary>
        /// Freezes the routine through its handle but leaves IsMoving true, so Resume continues the
        /// same move; MoveStopped and MoveStarted let listeners react as if the move had stopped
        /// and restarted.
        /// </summary>
        public void Pause() {
            if (!IsMoving) {
                return;
            }
            
            _CoroutineHandle.IsAliveAndPaused = true;
            OnMoveStopped();
        }

        public void Resume() {
            if (!IsMoving) {
                return;
            }
            
            _CoroutineHandle.IsAliveAndPaused = false;
            OnMoveStarted();
        }

        /// <summary>
        /// Refuses when something is already placed. No state or height check is made here;
        /// CanPlaceLaunchable holds those rules.
        /// </summary>
        public bool TryPlace(ILaunchable launchable) {
            if (HasLaunchable) {
                return false;
            }

            CurrentLaunchable = launchable;
            OnLaunchablePlaced(CurrentLaunchable);
            return true;
        }
        
        /// <summary>
        /// Same as TryPlace without the result: an occupied ramp silently keeps its current
        /// launchable.
        /// </summary>
        public void Place(ILaunchable launchable) {
            if (HasLaunchable) {
                return;
            }
            
            CurrentLaunchable = launchable;
            OnLaunchablePlaced(CurrentLaunchable);
        }

        /// <summary>
        /// Skips the occupancy check and overwrites any current launchable, then raises
        /// LaunchablePlaced so the component parents it to the ramp.
        /// </summary>
        public void RestoreCrabPot(ILaunchable launchable) {
            CurrentLaunchable = launchable;
            OnLaunchablePlaced(CurrentLaunchable);
        }

        /// <summary>
        /// CurrentLaunchable is cleared before LaunchableTaken is raised, so handlers already see
        /// an empty ramp; at Up the taken launchable is also thrown to the water.
        /// </summary>
        public bool TryTake(out ILaunchable launchable) {
            if (!HasLaunchable) {
                launchable = null;
                return false;
            }
            
            launchable = CurrentLaunchable;
            CurrentLaunchable = null;
            OnLaunchableTaken(launchable);
            return true;
        }

        /// <summary>
        /// Throws on an empty ramp, so callers such as LaunchableExitTrigger depend on
        /// HasLaunchable being checked first.
        /// </summary>
        public ILaunchable Take() {
            if (!HasLaunchable) {
                throw new InvalidOperationException();
            }
            
            var launchable = CurrentLaunchable;
            CurrentLaunchable = null;
            OnLaunchableTaken(launchable);
            return launchable;
        }

        public bool TryAction() {
            TriggerAction();
            return true;
        }

        /// <summary>
        /// Enters Action only when the ramp rests at Middle and holds a launchable whose
        /// CanThrowOut is true. The resulting StateChanged is what makes the component start the
        /// throw animation.
        /// </summary>
        public void TriggerAction() {
            if (IsMoving) {
                return;
            }

            if (CurrentState != WorldState.Middle) {
                return;
            }

            // An empty ramp at Middle does nothing.
            if (HasLaunchable && CurrentLaunchable.CanThrowOut) {
                CurrentState = WorldState.Action;
            }
        }

        /// <summary>
        /// Registers with the save system for the launcher's lifetime; Dispose unregisters it.
        /// </summary>
        void IInitializable.Initialize() {
            SaveSystem.Register(this);
        }

        void IDisposable.Dispose() {
            SaveSystem.Unregister(this);
        }

        internal void LaunchableEnterTrigger() {
            OnLaunchableEnterTrigger?.Invoke();
        }

        /// <summary>
        /// The launchable is taken before listeners are told, so by the time
        /// OnLaunchableExitTrigger runs the ramp is empty.
        /// </summary>
        internal void LaunchableExitTrigger() {
            Take();
            OnLaunchableExitTrigger?.Invoke();
        }

        /// <summary>
        /// Reports the launchable that is still on the ramp while the Action animation plays.
        /// </summary>
        internal void ThrowContentOutComplete() {
            LaunchableThrowContent?.Invoke(this, new LaunchableThrowContentArgs(CurrentLaunchable));
        }

        /// <summary>
        /// Ends Action by returning to Middle, which raises StateChanged again.
        /// </summary>
        internal void ActionComplete() {
            CurrentState = WorldState.Middle;
        }
        
        /// <summary>
        /// Accepts a non-null launchable that allows ramp placement, only at Down or Middle, and
        /// only when the ramp is empty or already holds that same instance. A re-entering occupant
        /// therefore passes, and Place then keeps it without raising another event.
        /// </summary>
        internal bool CanPlaceLaunchable(ILaunchable launchable) {
            if (launchable == null) {
                return false;
            }
            
            if (CurrentLaunchable != null && !ReferenceEquals(CurrentLaunchable, launchable)) {
                return false;
            }

            if (!launchable.CanPlaceOnRamp) {
                return false;
            }
            
            return CurrentState == WorldState.Middle || CurrentState == WorldState.Down;
        }
        
        /// <summary>
        /// Listeners hear about the new state before the launchable is taken, so on reaching Up the
        /// events come in this order: StateChanged, LaunchableTaken, LaunchableReleased.
        /// </summary>
        private void OnStateChanged(WorldState previous, WorldState current) {
            StateChanged?.Invoke(this, new StateChangedArgs(previous, current));
            
            if (current == WorldState.Up && HasLaunchable) {
                Take();
            }
        }

        private void OnHeightChanged(float height) {
            HeightChanged?.Invoke(this, new HeightChangedArgs(height));
        }

        private void OnLaunchablePlaced(ILaunchable launchable) {
            LaunchablePlaced?.Invoke(this, new LaunchablePlacedArgs(launchable));
        }

        /// <summary>
        /// At Up the taken launchable goes over the side (ThrowToWater, then LaunchableReleased);
        /// at any other state taking only removes it from the ramp.
        /// </summary>
        private void OnLaunchableTaken(ILaunchable launchable) {
            LaunchableTaken?.Invoke(this, new LaunchableTakenArgs(launchable));

            if (CurrentState == WorldState.Up) {
                launchable.ThrowToWater();
                LaunchableReleased?.Invoke(this, new LaunchableReleasedArgs(launchable));
            }
        }

        private void OnMoveStarted() {
            MoveStarted?.Invoke(this, new MoveStartedArgs());
        }

        private void OnMoveStopped() {
            MoveStopped?.Invoke(this, new MoveStoppedArgs());
        }

        /// <summary>
        /// Each frame adds frame time times efficiency, clamped to at most 1, and snaps to the
        /// target on the frame that would overshoot. Example: at 0.48 heading for Middle with a
        /// delta of 0.03, 0.51 would pass 0.5, so the height is set to exactly 0.5 and the loop
        /// ends.
        /// </summary>
        private IEnumerator<float> RiseRoutine(WorldState targetHeight) {
            IsMoving = true;
            OnMoveStarted();
            
            while (NormalizedHeight < _Heights[targetHeight]) {
                var movementDelta = Time.deltaTime * HydraulicDevice.Efficiency;

                if (NormalizedHeight + movementDelta > _Heights[targetHeight]) {
                    NormalizedHeight = _Heights[targetHeight];
                }
                else {
                    NormalizedHeight += Mathf.Clamp01(movementDelta);
                }

                yield return Timing.WaitForOneFrame;
            }
            
            // IsMoving is cleared before the state is committed, so StateChanged handlers,
            // including the throw-out at Up, see a stopped launcher and may start the next move.
            IsMoving = false;
            OnMoveStopped();
            CurrentState = targetHeight;
        }
        
        /// <summary>
        /// Same stepping as RiseRoutine in the other direction, snapping to the target rather than
        /// passing below it.
        /// </summary>
        private IEnumerator<float> LowerRoutine(WorldState targetHeight) {
            IsMoving = true;
            OnMoveStarted();
            
            while (NormalizedHeight > _Heights[targetHeight]) {
                var movementDelta = Time.deltaTime * HydraulicDevice.Efficiency;
                if (NormalizedHeight - movementDelta < _Heights[targetHeight]) {
                    NormalizedHeight = _Heights[targetHeight];
                }
                else {
                    NormalizedHeight -= Mathf.Clamp01(movementDelta);
                }

                yield return Timing.WaitForOneFrame;
            }
            
            IsMoving = false;
            OnMoveStopped();
            CurrentState = targetHeight;
        }

        /// <summary>
        /// The save system serializes State rather than the launcher itself.
        /// </summary>
        public Type SerializationType => typeof(State);

        public EntityType Type => EntityType.Launcher;

        IEntityState IEntity.State => _State;
        
        /// <summary>
        /// Runtime state is reset before the loaded State is adopted: the launchable reference is
        /// cleared, and any running move is killed so it cannot keep writing the height.
        /// </summary>
        public void Initialize(IEntityState state) {
            CurrentLaunchable = null;
            IsMoving = false;
            Timing.KillCoroutines(_CoroutineHandle);
            _State = (State) state;
            
            // Action is a transient animation state with no entry in _Heights, so a save taken
            // mid-action resumes at Middle and the height lookup below still succeeds.
            if (_State.LauncherState == WorldState.Action) {
                _State.LauncherState = WorldState.Middle;
            }

            // The new device starts from the saved durability, and handlers recorded through the
            // explicit QualityLevelChanged event are attached to it, so existing subscribers keep
            // getting changes.
            HydraulicDevice = new HydraulicDevice(_State.Durability);
            HydraulicDevice.QualityLevelChanged += _QualityLevelChangedHandlers;
            // Snaps the height to the restored state's resting height, raising HeightChanged if it
            // differs. StateChanged is not raised, because _State was replaced directly.
            NormalizedHeight = _Heights[CurrentState];
        }

        public byte[] Serialize() {
            // During play durability lives in the device, so it is copied into State before each
            // save.
            _State.Durability = HydraulicDevice.Durability;
            return SaveSystem.Serialize(_State);
        }

        public void Deserialize(byte[] data) {
            var state = SaveSystem.Deserialize<State>(data);
            Initialize(state);
        }

        /// <summary>
        /// MessagePack keys these fields by name, and EntityType is kept out of the payload.
        /// </summary>
        [Serializable]
        [MessagePackObject(true)]
        public sealed class State : IEntityState {
            public WorldState LauncherState;
            public float Durability;

            [IgnoreMember] public Type EntityType => typeof(Launcher);
        }

        /// <summary>
        /// The event payload classes below are immutable and capture their values at the moment the
        /// event is raised.
        /// </summary>
        public sealed class StateChangedArgs : GameEventArgs {
            public StateChangedArgs(WorldState previous, WorldState current) {
                PreviousState = previous;
                CurrentState  = current;
            }
            
            public WorldState PreviousState { get; }
            public WorldState CurrentState { get; }
        }
        
        public sealed class LaunchablePlacedArgs : GameEventArgs {
            public LaunchablePlacedArgs(ILaunchable launchable) {
                Launchable = launchable;
            }
            
            public ILaunchable Launchable { get; }
        }
        
        public sealed class LaunchableTakenArgs : GameEventArgs {
            public LaunchableTakenArgs(ILaunchable launchable) {
                Launchable = launchable;
            }
            
            public ILaunchable Launchable { get; }
        }

        public sealed class HeightChangedArgs : GameEventArgs {
            public HeightChangedArgs(float height) {
                Height = height;
            }
            
            public float Height { get; }
        }
        
        public sealed class LaunchableReleasedArgs : GameEventArgs {
            public LaunchableReleasedArgs(ILaunchable launchable) {
                Launchable = launchable;
            }
            
            public ILaunchable Launchable { get; }
        }
        
        public sealed class LaunchableThrowContentArgs : GameEventArgs {
            public LaunchableThrowContentArgs(ILaunchable launchable) {
                Launchable = launchable;
            }

            public ILaunchable Launchable { get; }
        }
        
        public sealed class MoveStartedArgs : GameEventArgs {}

        public sealed class MoveStoppedArgs : GameEventArgs {}

        #region Hydraulic device
        
        /// <summary>
        /// Every handler added through the explicit event is kept here so Initialize can attach
        /// them all to a newly created device.
        /// </summary>
        private EventHandler<Quality.LevelChangedArgs> _QualityLevelChangedHandlers;

        /// <summary>
        /// Forwards subscriptions to the current device; Initialize moves them to the device it
        /// creates.
        /// </summary>
        event EventHandler<Quality.LevelChangedArgs> IHydraulicDevice.QualityLevelChanged {
            add { _QualityLevelChangedHandlers += value; HydraulicDevice.QualityLevelChanged += value; }
            remove { _QualityLevelChangedHandlers -= value; HydraulicDevice.QualityLevelChanged -= value; }
        }
        
        /// <summary>
        /// The interface members below forward to the current device, so they follow whichever
        /// device Initialize installed.
        /// </summary>
        float IDurableEquipment.Durability => HydraulicDevice.Durability;
        
        float IHydraulicDevice.Efficiency => HydraulicDevice.Efficiency;

        QualityLevel IHydraulicDevice.QualityLevel => HydraulicDevice.Quality;
        
        void IDeteriorable.Deteriorate(float value) {
            HydraulicDevice.Damage(value);
        }

        void IRepairable.Repair(float value) {
            HydraulicDevice.Repair(value);
        }

        #endregion
        
        /// <summary>
        /// Down, Middle and Up are resting heights; Action is entered only from Middle by
        /// TriggerAction and left by ActionComplete.
        /// </summary>
        public enum WorldState {
            Down,
            Middle,
            Up,
            Action
        }
    }
}
