/*
 * Holds the winch's world state and raises OnStateChanged when it changes, and takes part in
 * saving and in the entity system. MoveUp and MoveDown only put the winch into a moving state; the
 * internal WorldState setter is the way to reach the other states. Initialize registers with
 * SaveSystem and Dispose unregisters, so the two calls must be paired. On load, Deserialize
 * replaces the state and settles moving and hook states to Up or Down.
 */
using System;
using MessagePack;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sirenix.OdinInspector;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay
{
    public class Winch : IInitializable, IDisposable, ITaskManageableWinch, IEntity, ISaveable
    {
        public enum WorldStateEnum
        {
            Up,
            Down,
            MovingUp,
            MovingDown,
            HookPicked,
            HookDropped,
        }

        public sealed class StateChanged : GameEventArgs
        {
            public WorldStateEnum WorldState { get; }

            public StateChanged(WorldStateEnum worldState)
            {
                WorldState = worldState;
            }
        }

        /// <summary>
        /// MessagePack serializes this with member names as keys; EntityType is excluded through
        /// IgnoreMember.
        /// </summary>
        [Serializable]
        [MessagePackObject(true)]
        private class State : IEntityState
        {
            #region IEntityState

            [IgnoreMember]
            public Type EntityType => typeof(Winch);

            #endregion

            public WorldStateEnum WorldState;
        }

        [ShowInInspector]
        private State _State = new State();

        internal readonly WinchData _Settings;

        public event EventHandler<StateChanged> OnStateChanged;

        private Winch(WinchData settings)
        {
            _Settings = settings;
        }

        public void Initialize()
        {
            SaveSystem.Register(this);
        }

        public void Dispose()
        {
            SaveSystem.Unregister(this);
        }

        public WorldStateEnum WorldState
        {
            get => _State.WorldState;

            internal set
            {
                // Setting the same value does nothing and raises no event.
                if (_State.WorldState == value)
                {
                    return;
                }

                _State.WorldState = value;
                OnStateChanged?.Invoke(this, new StateChanged(_State.WorldState));
            }
        }

        public void MoveUp()
        {
            if (_State.WorldState == WorldStateEnum.Up)
            {
                return;
            }

            // This writes the field directly and bypasses the setter's equality check, so calling
            // MoveUp while already MovingUp raises the event again.
            _State.WorldState = WorldStateEnum.MovingUp;
            OnStateChanged?.Invoke(this, new StateChanged(_State.WorldState));
        }

        public void MoveDown()
        {
            if (_State.WorldState == WorldStateEnum.Down)
            {
                return;
            }

            // As in MoveUp, a repeated call while MovingDown raises the event again.
            _State.WorldState = WorldStateEnum.MovingDown;
            OnStateChanged?.Invoke(this, new StateChanged(_State.WorldState));
        }

        /// <summary>
        /// Forwards to OnStateChanged, so subscribers through ITaskManageableWinch and direct
        /// subscribers share one invocation list.
        /// </summary>
        event EventHandler<StateChanged> ITaskManageableWinch.StateChanged
        {
            add => OnStateChanged += value;
            remove => OnStateChanged -= value;
        }

        WorldStateEnum ITaskManageableWinch.CurrentState => WorldState;

        /// <summary>
        /// Reports success even when MoveUp returns early because the winch is already Up.
        /// </summary>
        bool ITaskManageableWinch.TryRise()
        {
            MoveUp();
            return true;
        }

        bool ITaskManageableWinch.TryLower()
        {
            MoveDown();
            return true;
        }

        #region ISaveable

        #region ISaveable
        
        Type ISaveable.SerializationType => typeof(State);
        
        #endregion

        #region IEntity
        
        IEntityState IEntity.State => _State;
        
        EntityType IEntity.Type => EntityType.Winch;
        
        #endregion
        
        public void Initialize(IEntityState state)
        {
            // The loaded state is assigned before the switch, so the setter compares against the
            // loaded value. A saved Up stays Up with no event, while a saved MovingUp becomes Up
            // and raises OnStateChanged.
            _State = (State) state;
            switch (_State.WorldState)
            {
                case WorldStateEnum.Up:
                case WorldStateEnum.MovingUp:
                    WorldState = WorldStateEnum.Up;
                    break;
                case WorldStateEnum.Down:
                case WorldStateEnum.MovingDown:
                case WorldStateEnum.HookPicked:
                case WorldStateEnum.HookDropped:
                    WorldState = WorldStateEnum.Down;
                    break;
            }
        }

        public byte[] Serialize()
        {
            return SaveSystem.Serialize(_State);
        }

        public void Deserialize(byte[] data)
        {
            var state = SaveSystem.Deserialize<State>(data);
            // Goes through Initialize so that restored moving or hook states are settled to Up or
            // Down.
            Initialize(state);
        }
        #endregion
    }
}
