/*
 * Keeps the logical state of a crane: a head position, a per-frame translation built up from
 * input, one attached object, and a saved world state plus durability. Wear, repair and quality
 * are forwarded to a lazily created HydraulicDevice. Input methods add to NextTranslation scaled
 * by Time.deltaTime and do nothing while input is locked. OrderMovement and AcceptMovement move
 * the head through a queue and raise events. Saving goes through SaveSystem: Serialize copies the
 * device's durability into State, and Deserialize or Initialize rebuild the device and reset the
 * crane to Up with nothing attached.
 */
using System;
using System.Collections.Generic;
using MessagePack;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using UnityEngine;
using UnityEngine.Events;
using Sirenix.OdinInspector;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    [System.Serializable]
    public class Crane : IHydraulicDevice, IRepairable, IDurableEquipment, IEntity, ISaveable, IDeteriorable, IInitializable, IDisposable, ITaskManageableCrane
    {
        [ShowInInspector]
        private State _State = new State();
        [ShowInInspector]
        private HydraulicDevice _HydraulicDevice;

        private Vector3 _HeadPosition;
        private Vector3 _LastGoodHeadPosition;
        
        internal readonly Settings _Settings;

        public event EventHandler<StateChangedArgs> StateChanged;
        /// <summary>
        /// Holds every subscriber to QualityLevelChanged, so Initialize can hook them onto the new
        /// HydraulicDevice it creates; without this they would stay on the old, discarded device.
        /// </summary>
        private EventHandler<Quality.LevelChangedArgs> _QualityLevelChangedHandlers;
        event EventHandler<Quality.LevelChangedArgs> IHydraulicDevice.QualityLevelChanged
        {
            // Each subscriber goes both into the stored list and onto the current device, so it
            // hears events now and after the device is replaced.
            add { _QualityLevelChangedHandlers += value; HydraulicDevice.QualityLevelChanged += value; }
            remove { _QualityLevelChangedHandlers -= value; HydraulicDevice.QualityLevelChanged -= value; }
        }

        float IDurableEquipment.Durability => HydraulicDevice.Durability;
        float IHydraulicDevice.Efficiency => HydraulicDevice.Efficiency;
        QualityLevel IHydraulicDevice.QualityLevel => HydraulicDevice.Quality;
        
        void IDeteriorable.Deteriorate(float value) => HydraulicDevice.Damage(value);
        void IRepairable.Repair(float value) => HydraulicDevice.Repair(value);

        private HydraulicDevice HydraulicDevice
        {
            // Creates a default device on first access, so the explicit interface members work
            // even before Initialize has run.
            get => _HydraulicDevice ?? (_HydraulicDevice = new HydraulicDevice());
            set => _HydraulicDevice = value;
        }
        
        #region Saving system
        IEntityState IEntity.State => _State;
        public EntityType Type => EntityType.Crane;
        
        public Type SerializationType => typeof(State);

        /// <summary>
        /// Clears the attachment fields, takes the loaded state, rebuilds the hydraulic device from
        /// the saved durability and then re-subscribes the stored quality handlers.
        /// </summary>
        public void Initialize(IEntityState state)
        {
            CurrentlyAttachedObject = null;
            IsObjectAttached = false;
            _State = (State)state;
            // A crane loaded in any other state starts raised. The field is written directly
            // rather than through CurrentState, so no StateChanged event fires here.
            if (_State.CraneState != WorldState.Up) _State.CraneState = WorldState.Up;
            HydraulicDevice = new HydraulicDevice(_State.Durability);
            HydraulicDevice.QualityLevelChanged += _QualityLevelChangedHandlers;
        }

        /// <summary>
        /// Registration with SaveSystem lasts from Zenject's Initialize to its Dispose.
        /// </summary>
        void IInitializable.Initialize() => SaveSystem.Register(this);
        void IDisposable.Dispose() => SaveSystem.Unregister(this);

        public byte[] Serialize()
        {
            // During play, durability lives only on the device, so it is copied into State just
            // before serializing to keep the saved value current.
            _State.Durability = HydraulicDevice.Durability;
            return SaveSystem.Serialize(_State);
        }

        public void Deserialize(byte[] data)
        {
            State state = SaveSystem.Deserialize<State>(data);
            Initialize(state);
        }
        #endregion

        [ShowInInspector]
        public WorldState CurrentState
        {
            get => _State.CraneState;
            private set
            {
                // Setting the same state again does nothing, so StateChanged only fires on a real
                // change.
                if (_State.CraneState == value) return;

                WorldState previous = _State.CraneState;
                _State.CraneState = value;
                OnStateChanged(previous, _State.CraneState);
            }
        }

        public InputStatus InputState { get; private set; } = InputStatus.Unlocked;

        public Vector3 HeadPosition => _HeadPosition;
        public Vector3 LastGoodHeadPosition => _LastGoodHeadPosition;

        public bool IsObjectAttached { get; private set; } = false;
        public ICraneAttachable CurrentlyAttachedObject { get; private set; }

        public event EventHandler<ICraneAttachable> OnObjectToAttachFound;
        public event EventHandler<ICraneAttachable> OnObjectAttached;
        public event EventHandler OnObjectDetached;
        public event EventHandler<Vector3> OnHeadPositionChanged;
        public event EventHandler OnMovementCompleted;
        public event EventHandler OnPick;
        public event EventHandler OnHeightLimitReached;
        public event EventHandler OnRadiusLimitReached;

        private Queue<Vector3> _MovementQueue = new Queue<Vector3>();

        /// <summary>
        /// Construction is private, and the settings cannot be swapped afterwards because the field
        /// is readonly.
        /// </summary>
        private Crane(Crane.Settings settings)
        {
            _Settings = settings;
        }
        
        private void OnStateChanged(WorldState previous, WorldState current)
        {
            Debug.Log($"State of crane was changed from [{previous}] to [{current}]!");
            StateChanged?.Invoke(this, new StateChangedArgs(previous, current));
        }

        public sealed class StateChangedArgs : GameEventArgs
        {
            public WorldState PreviousState { get; }
            public WorldState CurrentState { get; }

            public StateChangedArgs(WorldState previous, WorldState current)
            {
                PreviousState = previous;
                CurrentState = current;
            }
        }

        /// <summary>
        /// MessagePack writes the fields by their names; EntityType is excluded by IgnoreMember.
        /// </summary>
        [Serializable][MessagePackObject(keyAsPropertyName: true)]
        public class State : IEntityState
        {
            public WorldState CraneState;
            public float Durability;

            [IgnoreMember]
            public Type EntityType => typeof(Crane);
        }

        /// <summary>
        /// Tuning values with their defaults. In this class only MovementSpeed, RotationSpeed and
        /// LevelSpeed feed into movement; SafeHeightToPick and both constraint vectors are only
        /// exposed through properties.
        /// </summary>
        [Serializable]
        internal class Settings
        {
            public Vector2 DistanceConstraints = new Vector2(2.5f, 10.5f);
            public Vector2 HeightConstraints = new Vector2(3.5f, 10f);
            public float SafeHeightToPick = 7f;
            public float MovementSpeed = 3f;
            public float RotationSpeed = 15f;
            public float LevelSpeed = 5f;
        }
        
        public enum InputPerspective { Aerial, Ground }
        public enum InputStatus { Locked, Unlocked }
        public enum WorldState { Up, MovingDown, Picking, MovingUp }

        public InputPerspective Perspective { get; private set; }
        /// <summary>
        /// The input methods only add to this value, and DiscardNextTranslation resets it to zero;
        /// this class never applies it to the head position.
        /// </summary>
        public Vector3 NextTranslation { get; private set; }

        public bool IsControlledByPlayer { get; private set; }

        public float SafeHeightToPick => _Settings.SafeHeightToPick;

        public float MovementSpeed => _Settings.MovementSpeed;
        public float RotationSpeed => _Settings.RotationSpeed;
        public float LevelSpeed => _Settings.LevelSpeed;
        public Vector2 DistanceConstraints => _Settings.DistanceConstraints;
        public Vector2 HeightConstraints => _Settings.HeightConstraints;
        public event EventHandler OnForcedMovement;

        public void SetWorldState(WorldState newState)
        {
            CurrentState = newState;
        }
        
        public void PlayerControlStarted() => IsControlledByPlayer = true;
        public void PlayerControlEnded() => IsControlledByPlayer = false;

        public void SetPerspective(InputPerspective perspective)
        {
            Perspective = perspective;
        }

        /// <summary>
        /// The int is cast with no range check: 1 gives Ground. Any value other than 0 or 1 matches
        /// neither case in the Move methods, so they then leave NextTranslation unchanged.
        /// </summary>
        public void SetPerspective(int perspective)
        {
            Perspective = (InputPerspective)perspective;
        }

        public void Pick()
        {
            // A locked crane ignores pick requests, and no event is raised.
            if (InputState == InputStatus.Locked) return;

            OnPick?.Invoke(this, null);
        }

        public void SetHeadPosition(Vector3 position)
        {
            _HeadPosition = position;
        }

        /// <summary>
        /// The new step is enqueued and then one step is dequeued at once. With an empty queue the
        /// order is applied immediately: enqueue v, count 1, head += v, OnHeadPositionChanged(v).
        /// </summary>
        public void OrderMovement(Vector3 translation)
        {
            _MovementQueue.Enqueue(translation);
            AcceptMovement();
        }

        /// <summary>
        /// A call on an empty queue raises OnMovementCompleted instead of moving, so a caller that
        /// calls this again after a step gets the completion signal.
        /// </summary>
        public void AcceptMovement()
        {
            if (_MovementQueue.Count > 0)
            {
                Vector3 movement = _MovementQueue.Dequeue();
                _HeadPosition += movement;
                // Only queued steps update LastGoodHeadPosition; SetHeadPosition and
                // MoveTowardPosition leave it unchanged.
                _LastGoodHeadPosition = _HeadPosition;
                // The handler receives the step that was applied, not the new position.
                OnHeadPositionChanged?.Invoke(this, movement);
            }
            else OnMovementCompleted?.Invoke(this, null);
        }

        public void LockMovement()
        {
            InputState = InputStatus.Locked;
        }

        public void UnlockMovement()
        {
            InputState = InputStatus.Unlocked;
        }

        public void DiscardNextTranslation()
        {
            NextTranslation = Vector3.zero;
        }

        public void InformAboutObjectToAttachFound(ICraneAttachable foundObject)
        {
            OnObjectToAttachFound?.Invoke(this, foundObject);
        }

        /// <summary>
        /// Any exception thrown inside AttachObject is logged and turned into false, including the
        /// one thrown for a null object.
        /// </summary>
        public bool TryToAttachObject(ICraneAttachable objectToAttach)
        {
            try
            {
                AttachObject(objectToAttach);
            }
            catch (Exception ex)
            {
                Debug.Log(ex);
                return false;
            }
            return true;
        }

        public void AttachObject(ICraneAttachable objectToAttach)
        {
            // A null object throws before any field changes, so the previous attachment stays.
            CurrentlyAttachedObject = objectToAttach ?? throw new NullReferenceException();
            IsObjectAttached = true;
            OnObjectAttached?.Invoke(this, CurrentlyAttachedObject);
        }

        public void DetachObject()
        {
            // Needs an object to be attached: with none attached, this call on null throws before
            // the fields are reset.
            CurrentlyAttachedObject.DetachFromCrane();
            CurrentlyAttachedObject = null;
            IsObjectAttached = false;
            OnObjectDetached?.Invoke(this, null);
        }

        /// <summary>
        /// Which axis counts as forward depends on the perspective. In Aerial it is
        /// movementRoot.forward; in Ground it is -movementRoot.right. With MovementSpeed 3 and
        /// deltaTime 0.02, each call adds 0.06 units.
        /// </summary>
        public void MoveForward(Transform movementRoot)
        {
            if (InputState == InputStatus.Locked)
                return;
            
            switch (Perspective)
            {
                case InputPerspective.Aerial:
                    NextTranslation += Time.deltaTime * _Settings.MovementSpeed * movementRoot.forward;
                    break;
                case InputPerspective.Ground:
                    NextTranslation -= Time.deltaTime * _Settings.MovementSpeed * movementRoot.right;
                    break;
            }
        }

        public void MoveBackward(Transform movementRoot)
        {
            if (InputState == InputStatus.Locked)
                return;
            
            switch (Perspective)
            {
                case InputPerspective.Aerial:
                    NextTranslation -= Time.deltaTime * _Settings.MovementSpeed * movementRoot.forward;
                    break;
                case InputPerspective.Ground:
                    NextTranslation += Time.deltaTime * _Settings.MovementSpeed * movementRoot.right;
                    break;
            }
        }

        /// <summary>
        /// In Ground perspective, left means -forward; this matches MoveForward using -right.
        /// </summary>
        public void MoveLeft(Transform movementRoot)
        {
            if (InputState == InputStatus.Locked)
                return;
            
            switch (Perspective)
            {
                case InputPerspective.Aerial:
                    NextTranslation -= Time.deltaTime * _Settings.MovementSpeed * movementRoot.right;
                    break;
                case InputPerspective.Ground:
                    NextTranslation -= Time.deltaTime * _Settings.MovementSpeed * movementRoot.forward;
                    break;
            }
        }

        public void MoveRight(Transform movementRoot)
        {
            if (InputState == InputStatus.Locked)
                return;
            
            switch (Perspective)
            {
                case InputPerspective.Aerial:
                    NextTranslation += Time.deltaTime * _Settings.MovementSpeed * movementRoot.right;
                    break;
                case InputPerspective.Ground:
                    NextTranslation += Time.deltaTime * _Settings.MovementSpeed * movementRoot.forward;
                    break;
            }
        }

        /// <summary>
        /// Vertical moves ignore the perspective and use LevelSpeed: 5 × 0.02 adds 0.1 units per
        /// call.
        /// </summary>
        public void MoveUp(Transform movementRoot)
        {
            if (InputState == InputStatus.Locked)
                return;

            NextTranslation += Time.deltaTime * _Settings.LevelSpeed * movementRoot.up;
        }

        public void MoveDown(Transform movementRoot)
        {
            if (InputState == InputStatus.Locked)
                return;

            NextTranslation -= Time.deltaTime * _Settings.LevelSpeed * movementRoot.up;
        }

        /// <summary>
        /// A negative angle step turns clockwise, given the Atan2 angle that MoveAround measures in
        /// the XZ plane.
        /// </summary>
        public void MoveAroundClockwise(Transform movementRoot, Transform pointToFollow)
        {
            if (InputState == InputStatus.Locked)
                return;

            MoveAround(-_Settings.RotationSpeed * Time.deltaTime, movementRoot, pointToFollow);
        }

        public void MoveAroundCounterClockwise(Transform movementRoot, Transform pointToFollow)
        {
            if (InputState == InputStatus.Locked)
                return;

            MoveAround(_Settings.RotationSpeed * Time.deltaTime, movementRoot, pointToFollow);
        }

        /// <summary>
        /// Orbits pointToFollow around movementRoot in the horizontal plane and adds the resulting
        /// offset to NextTranslation; height is kept. The step is divided by the circumference:
        /// RotationSpeed 15 and deltaTime 0.02 give 0.3, and at radius 5 that becomes 0.3 / 31.42 ≈
        /// 0.0095 rad. It starts from pointToFollow's current position, without counting
        /// NextTranslation already built up this frame.
        /// </summary>
        private void MoveAround(float value, Transform movementRoot, Transform pointToFollow)
        {
            Vector3 mrPosition = movementRoot.position;
            Vector3 ptfPosition = pointToFollow.position;
            Vector2 centerPosition = new Vector2(mrPosition.x, mrPosition.z);

            // If pointToFollow is directly above movementRoot, the radius is 0, the division gives
            // an infinite angle, and the translation becomes NaN.
            float radius = (new Vector2(ptfPosition.x, ptfPosition.z) - centerPosition).magnitude;
            float angle = Mathf.Atan2(ptfPosition.z - mrPosition.z, ptfPosition.x - mrPosition.x);

            angle += value / (2f * Mathf.PI * radius);

            float x = mrPosition.x + Mathf.Cos(angle) * radius;
            float z = mrPosition.z + Mathf.Sin(angle) * radius;

            var translation = new Vector3(x, ptfPosition.y, z) - ptfPosition;
            NextTranslation += translation;
        }

        /// <summary>
        /// Moves _HeadPosition directly, bypassing the queue and NextTranslation, and returns the
        /// delta it applied; a locked crane returns zero. The head snaps to the target when less
        /// than one step remains. Example: head at 0, target at z 0.05, speed 3, deltaTime 0.02:
        /// the step is 0.06, which exceeds 0.05, so the head lands on the target and the method
        /// returns (0,0,0.05).
        /// </summary>
        public Vector3 MoveTowardPosition(Vector3 target)
        {
            if (InputState == InputStatus.Locked)
                return Vector3.zero;

            Vector3 difference = target - _HeadPosition;
            Vector3 movement = difference.normalized * _Settings.MovementSpeed * Time.deltaTime;

            // When the head is already on the target, both magnitudes are 0. The test fails, so
            // the else branch adds a zero step and still raises OnForcedMovement.
            if (difference.magnitude < movement.magnitude)
            {
                _HeadPosition = target;
                OnForcedMovement?.Invoke(this, null);
                return difference;
            }
            else
            {
                _HeadPosition += movement;
                OnForcedMovement?.Invoke(this, null);
                return movement;
            }
        }
    }
}
