/*
 * Tracks the fuel in a vessel tank and keeps it between zero and the current maximum on each Burn
 * and Refuel. The maximum is the base volume times the largest MaxVolumeModifier value. Weight is
 * derived from the volume and the database fuel density. CurrentVolumeChanged is raised only when
 * the volume actually changes. Save and load store the current volume alone.
 */
using System;
using MessagePack;
using Sellaro.Core;
using Sellaro.DeadliestCatch.GameData.Database;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.Gameplay.Vessel
{
    [Serializable]
    public sealed class FuelTank : ISaveable
    {
        private Volume _BaseVolume;
        /// <summary>
        /// This is computed on every read, so a modifier change moves the maximum at once.
        /// CurrentVolume is not re-clamped, so it can stay above a lowered maximum until the next
        /// Refuel.
        /// </summary>
        public Volume MaximumVolume => _BaseVolume * MaxVolumeModifier.GetMax();
        public Mass CurrentWeight => CurrentVolume * ScriptableObjectSingleton<GameDatabase>.Instance.Constants.FuelDensity;
        
        public Volume CurrentVolume { get; private set; }= Volume.FromLiters(0);
        public ModifiedValue<float> MaxVolumeModifier = new ModifiedValue<float>(1);   
     
        
        [Serializable, MessagePackObject(true)]
        internal sealed class State
        {
            public Volume Current;
        }
        

        public sealed class CurrentVolumeChangedArgs : GameEventArgs {}
        
        
        [ShowInInspector]
        private State _State = new State();

        internal FuelTank(Volume startingVolume, Volume maximumVolume)
        {
            _BaseVolume = maximumVolume;
            OnCurrentVolumeChanged(startingVolume);
        }

        public void Burn(Volume volume)
        {
            var result = CurrentVolume - volume;
            var zero = Volume.FromLiters(0);
            // For example, with 30 L in the tank, burning 50 L gives -20 L, which is clamped to 0
            // L.
            OnCurrentVolumeChanged(result.CompareTo(zero) <= 0 ? zero : result);
        }

        public void Refuel(Volume volume)
        {
            var result = CurrentVolume + volume;
            // For example, with a 100 L maximum and 90 L in the tank, refuelling 20 L gives 110 L,
            // which is clamped to 100 L.
            OnCurrentVolumeChanged(result.CompareTo(MaximumVolume) >= 0 ? MaximumVolume : result);
        }

        private void OnCurrentVolumeChanged(Volume value)
        {
            // An unchanged value raises no event, so a Burn on an empty tank stays silent.
            if (CurrentVolume.CompareTo(value) == 0)
            {
                return;
            }

            CurrentVolume = value;
            CurrentVolumeChanged?.Invoke(this, new CurrentVolumeChangedArgs());
        }

        public event EventHandler<CurrentVolumeChangedArgs> CurrentVolumeChanged;

        Type ISaveable.SerializationType { get; } = typeof(State);

        byte[] ISaveable.Serialize()
        {
            _State.Current = CurrentVolume;
            return SaveSystem.Serialize(_State);
        }

        void ISaveable.Deserialize(byte[] data)
        {
            _State = SaveSystem.Deserialize<State>(data);
            // Load sets the volume directly, with no clamp and no CurrentVolumeChanged event.
            CurrentVolume = _State.Current;
        }
    }
}
