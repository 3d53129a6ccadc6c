/*
 * Models a crane winch hook that the player can pick up and that carries at most one attached
 * object. Attaching starts a MEC coroutine that copies the hook's pose, plus a fixed offset, onto
 * the attached item every frame; detaching or attaching again stops that coroutine. Grab and Drop
 * switch the saved world state and raise events. Saving stores the pose and world state but not
 * the attachment.
 */
using System;
using System.Collections.Generic;
using MEC;
using MessagePack;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Shared;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment {
    [Serializable]
    public class WinchHook :
        ITaskManageableWinchHook,
        IPickableItem,
        ISaveable,
        IWinchAttacher
    {
        public event EventHandler<AttachedArgs> Attached;
        public event EventHandler<DetachedArgs> Detached;
        public event EventHandler<GrabbedArgs> Grabbed;
        public event EventHandler<DroppedArgs> Dropped;

        /// <summary>
        /// Attachment is tracked only by the reference; the hook keeps no separate flag.
        /// </summary>
        bool ITaskManageableWinchHook.IsAttached => _CurrentlyAttachedObject != null;

        #region IPickableItem

        public SingleUnityLayer LayerToSetAfterDeattachingObject;
        
        public WinchHookComponent Component { get; internal set; }
        
        /// <summary>
        /// Reads and writes the saved State directly, so Serialize needs no copy step for it.
        /// </summary>
        public WorldStateEnum WorldState { get => _State.WorldState; internal set => _State.WorldState = value; }
        
        /// <summary>
        /// During play the pose lives in these properties and is copied into State only in
        /// Serialize.
        /// </summary>
        public Vector3 Position { get; set; }
        public Quaternion Rotation { get; set; }
        
        bool IPickableItem.IsInHand => WorldState == WorldStateEnum.InPlayerHand;

        #endregion
        
        #region IWinchAttacher

        bool IWinchAttacher.IsUsed => _CurrentlyAttachedObject != null;
        
        #endregion

        /// <summary>
        /// Succeeds only when the hook is free and the attachable accepts. Attached is raised
        /// before the follow coroutine starts, and any earlier coroutine is stopped first so two
        /// never write the same item.
        /// </summary>
        public bool TryAttach(IWinchAttachable attachable) {
            if (_CurrentlyAttachedObject != null) {
                return false;
            }

            if (!attachable.TryAttach()) {
                return false;
            }

            _CurrentlyAttachedObject = attachable;
            
            Attached?.Invoke(this, new AttachedArgs(_CurrentlyAttachedObject));
            if (_UpdateAttachedObjectHandle.IsRunning) {
                _UpdateAttachedObjectHandle.IsRunning = false;
            }
            _UpdateAttachedObjectHandle = Timing.RunCoroutine(UpdateAttachedObject(_CurrentlyAttachedObject));
            return true;
        }

        /// <summary>
        /// Needs the attached object's consent; if it refuses, it stays attached. Detached carries
        /// the object before the reference is cleared, and following stops afterwards.
        /// </summary>
        public bool TryDetach() {
            if (_CurrentlyAttachedObject == null) {
                return false;
            }

            if (!_CurrentlyAttachedObject.TryDetach()) {
                return false;
            }

            Detached?.Invoke(this, new DetachedArgs(_CurrentlyAttachedObject));
            _CurrentlyAttachedObject = null;
            if (_UpdateAttachedObjectHandle.IsRunning) {
                _UpdateAttachedObjectHandle.IsRunning = false;
            }
            return true;
        }

        /// <summary>
        /// Uses TryRestore instead of TryAttach and skips the free-hook check, replacing any
        /// current reference; otherwise it takes the same path as TryAttach.
        /// </summary>
        public void Restore(IWinchAttachable attachable) {
            if (!attachable.TryRestore()) {
                return;
            }

            _CurrentlyAttachedObject = attachable;
            
            Attached?.Invoke(this, new AttachedArgs(_CurrentlyAttachedObject));
            if (_UpdateAttachedObjectHandle.IsRunning) {
                _UpdateAttachedObjectHandle.IsRunning = false;
            }
            _UpdateAttachedObjectHandle = Timing.RunCoroutine(UpdateAttachedObject(_CurrentlyAttachedObject));
        }

        void IPickableItem.Grab() {
            WorldState = WorldStateEnum.InPlayerHand;
            Grabbed?.Invoke(this, new GrabbedArgs());
        }

        void IPickableItem.Drop() {
            WorldState = WorldStateEnum.Idle;
            Dropped?.Invoke(this, new DroppedArgs());
        }

        void IItem.Use() {
        }
        
        /// <summary>
        /// A null predicate means a drop is possible from any origin.
        /// </summary>
        internal Func<Vector3, bool> _IsDropPossible;
        public bool IsDropPossibleFromOrigin(Vector3 origin) {
            return _IsDropPossible == null || _IsDropPossible(origin);
        }

        /// <summary>
        /// The position offset is added along world axes, while the rotation offset is applied
        /// after the hook's rotation, in its local frame.
        /// </summary>
        private readonly Vector3 _AttachedObjectOffsetPosition = new Vector3(-0.13f, -1.05f, 0.03f);
        private readonly Quaternion _AttachedObjectOffsetRotation = Quaternion.Euler(0, 180f, -90f);

        private IWinchAttachable _CurrentlyAttachedObject;
        private CoroutineHandle _UpdateAttachedObjectHandle;
        
        /// <summary>
        /// Loops until its handle is stopped, writing the pose every frame.
        /// </summary>
        private IEnumerator<float> UpdateAttachedObject(IItem item) {
            while (true) {
                item.Position = Position + _AttachedObjectOffsetPosition;
                item.Rotation = Rotation * _AttachedObjectOffsetRotation;

                yield return Timing.WaitForOneFrame;
            }   
        }

        Type ISaveable.SerializationType => typeof(State);

        [ShowInInspector] private State _State = new State();

        IEntityState IEntity.State => _State;
        EntityType IEntity.Type => EntityType.WinchHook;

        /// <summary>
        /// Restores the pose and forgets any attached object without calling TryDetach or raising
        /// Detached.
        /// </summary>
        public void Initialize(IEntityState entity) {
            _State = (State) entity;
            Position = _State.Position;
            Rotation = _State.Rotation;
            _CurrentlyAttachedObject = null;
        }

        /// <summary>
        /// Copies the current pose into State first, because only State is serialized.
        /// </summary>
        public byte[] Serialize() {
            _State.Position = Position;
            _State.Rotation = Rotation;
            return SaveSystem.Serialize(_State);
        }

        public void Deserialize(byte[] data) {
            Initialize(SaveSystem.Deserialize<State>(data));
        }

        [Serializable]
        public class State :
            IEntityState
        {
            public Vector3 Position;
            public Quaternion Rotation;
            public WorldStateEnum WorldState;

            /// <summary>
            /// IgnoreMember keeps both type properties out of the serialized data.
            /// </summary>
            [IgnoreMember] public Type SerializationType => typeof(State);
            [IgnoreMember] public Type EntityType => typeof(WinchHook);
        }

        /// <summary>
        /// Grab sets InPlayerHand and Drop sets Idle.
        /// </summary>
        public enum WorldStateEnum {
            Idle,
            InPlayerHand
        }

        public sealed class AttachedArgs : GameEventArgs {
            public AttachedArgs(IWinchAttachable attachable) {
                Attachable = attachable;
            }

            public IWinchAttachable Attachable { get; }
        }

        public sealed class DetachedArgs : GameEventArgs {
            public DetachedArgs(IWinchAttachable attachable) {
                Attachable = attachable;
            }

            public IWinchAttachable Attachable { get; }
        }

        public sealed class GrabbedArgs : GameEventArgs {}

        public sealed class DroppedArgs : GameEventArgs {}
    }
}
