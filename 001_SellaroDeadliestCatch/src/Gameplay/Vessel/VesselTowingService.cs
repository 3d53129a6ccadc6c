/*
 * Watches the vessel's fuel tank and raises Towed whenever a volume change leaves the tank at
 * exactly zero liters. The event carries the boat's horizontal distance from the world origin,
 * measured from the vessel's stored position.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Vessel
{
    public sealed class VesselTowingService : IInitializable, IDisposable
    {
        private readonly Vessel _Vessel;

        public event EventHandler<TowedArgs> Towed;

        void IInitializable.Initialize()
        {
            // Subscribed in Initialize and removed in Dispose, so the service reacts only between
            // those two calls.
            _Vessel.FuelTank.CurrentVolumeChanged += FuelTankOnCurrentVolumeChanged;
        }

        void IDisposable.Dispose()
        {
            _Vessel.FuelTank.CurrentVolumeChanged -= FuelTankOnCurrentVolumeChanged;
        }

        internal VesselTowingService(Vessel vessel)
        {
            _Vessel = vessel;
        }

        private void FuelTankOnCurrentVolumeChanged(object sender, FuelTank.CurrentVolumeChangedArgs args)
        {
            if (_Vessel.FuelTank.CurrentVolume != Volume.FromLiters(0))
                return;

            // Height is dropped: a position of (30, 5, 40) gives 50 m.
            var distanceFromOrigin = Vector3.Magnitude(new Vector3(_Vessel.Position.x, 0, _Vessel.Position.z));

            Towed?.Invoke(this, new TowedArgs(Length.FromMeters(distanceFromOrigin)));
        }

        public sealed class TowedArgs : GameEventArgs
        {
            public Length Distance { get; }

            public TowedArgs(Length distance)
            {
                Distance = distance;
            }
        }
    }
}
