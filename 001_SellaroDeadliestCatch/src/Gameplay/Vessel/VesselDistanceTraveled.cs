/*
 * Measures how far the vessel moves between frames and reports each step through DistanceTraveled,
 * including zero-length steps. It keeps only the last seen position. Saving writes a one-byte
 * array, and loading just resets that position to the vessel's current one.
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Vessel
{
    public sealed class VesselDistanceTraveled : IInitializable, ITickable, IDisposable, ISaveable
    {
        [Inject, UsedImplicitly] private Vessel _Vessel;

        private Vector3 _LastPosition;

        public event EventHandler<DistanceDeltaArgs> DistanceTraveled;

        Type ISaveable.SerializationType => typeof(VesselDistanceTraveled);

        byte[] ISaveable.Serialize()
        {
            return new byte[1];
        }

        void ISaveable.Deserialize(byte[] data)
        {
            // Resetting here means the next Tick measures from the position at load time.
            _LastPosition = _Vessel.Position;
        }

        void IInitializable.Initialize()
        {
            _LastPosition = _Vessel.Position;

            SaveSystem.Register(this);
        }

        void ITickable.Tick()
        {
            // The straight-line distance between two frames, in meters: moving from (0,0,0) to
            // (3,0,4) reports 5 m.
            var delta = Mathf.Abs((_Vessel.Position - _LastPosition).magnitude);
            
            DistanceTraveled?.Invoke(this, new DistanceDeltaArgs(Length.FromMeters(delta)));
            _LastPosition = _Vessel.Position;
        }

        void IDisposable.Dispose()
        {
            SaveSystem.Unregister(this);
        }
        
        public sealed class DistanceDeltaArgs
        {
            public Length Distance { get; }

            public DistanceDeltaArgs(Length distance)
            {
                Distance = distance;
            }
        }
    }
}
