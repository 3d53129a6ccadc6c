/*
 * Tracks whether the ship's hatch is open and raises OnStateChanged only when that flag actually
 * flips. The flag lives in a State object so the save system can serialize it directly. The hatch
 * registers with the save system on Initialize and leaves it on Dispose.
 */
using System;
using MessagePack;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sirenix.OdinInspector;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Ship
{
    public sealed class Hatch : IInitializable, IDisposable, ISaveable
    {
        [Serializable]
        [MessagePackObject(true)]
        private sealed class State
        {
            public bool IsOpen;
        }

        public sealed class StateChanged : GameEventArgs
        {
            public bool IsOpen { get; }

            public StateChanged(bool isOpen)
            {
                IsOpen = isOpen;
            }
        }

        public event EventHandler<StateChanged> OnStateChanged;

        [ShowInInspector]
        private State _State = new State();

        public bool IsOpen
        {
            get => _State.IsOpen;
            set
            {
                // Repeated Open or Close calls are ignored, so listeners get one event per real
                // change.
                if (_State.IsOpen == value) return;

                _State.IsOpen = value;
                OnStateChanged?.Invoke(this, new StateChanged(_State.IsOpen));
            }
        }

        public void Open()
        {
            IsOpen = true;
        }

        public void Close()
        {
            IsOpen = false;
        }

        void IInitializable.Initialize()
        {
            SaveSystem.Register(this);
        }

        void IDisposable.Dispose()
        {
            SaveSystem.Unregister(this);
        }

        Type ISaveable.SerializationType => typeof(State);
        byte[] ISaveable.Serialize()
        {
            return SaveSystem.Serialize(_State);
        }

        void ISaveable.Deserialize(byte[] data)
        {
            // Loading swaps the state in without raising OnStateChanged, so listeners are not told
            // of the loaded value.
            _State = SaveSystem.Deserialize<State>(data);
        }
    }
}
