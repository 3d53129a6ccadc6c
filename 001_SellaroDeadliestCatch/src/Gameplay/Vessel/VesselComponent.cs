/*
 * Binds the Vessel model to the ship's physics controller in the scene. On each physics step it
 * copies the world position, rotation, speed and first rudder's angle into the Vessel. In the
 * other direction, Vessel events for steering, gear, rotation and teleport are pushed back to the
 * controller, transform and InfiniteWorld. Awake initializes with the injected vessel before
 * starting the controller, and OnDestroy unsubscribes.
 */
using DWP2.ShipController;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Systems.Entities;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Vessel
{
    public sealed class VesselComponent : MonoBehaviour, IEntityComponent<Vessel>
    {
        [SerializeField] private AdvancedShipController _Controller;
        [Inject] private Vessel _Vessel;
        [Inject] private InfiniteWorld _InfiniteWorld;

        private Transform _Transform;

        public IEntity Entity => _Vessel;

        void IEntityComponent.Initialize(IEntity entity)
        {
            _Vessel = (Vessel)entity;
            _Vessel.OnSteeringChanged += OnSteeringChange;
            _Vessel.OnRotationChanged += OnRotationChanged;
            _Vessel.OnGearChanged += OnGearChanged;
            _Vessel.OnTeleportEnd += OnTeleportEnd;

            _Transform = _Controller.GetComponent<Transform>();

            // Assigning the vessel's own position fires OnTeleportEnd, which moves the
            // InfiniteWorld point of interest to the saved position; the transform then takes the
            // saved rotation.
            _Vessel.Teleport = _Vessel.Position;
            _Transform.rotation = _Vessel.Rotation;
        }

        void IEntityComponent.Dispose()
        {
            // Destroying the object triggers OnDestroy, which detaches the event handlers.
            Destroy(gameObject);
        }

        private void Awake()
        {
            ((IEntityComponent)this).Initialize(_Vessel);
            _Controller.InitController();
        }

        private void OnDestroy()
        {
            _Vessel.OnRotationChanged -= OnRotationChanged;
            _Vessel.OnGearChanged -= OnGearChanged;
            _Vessel.OnTeleportEnd -= OnTeleportEnd;
            _Vessel.OnSteeringChanged -= OnSteeringChange;
        }

        private void FixedUpdate()
        {
            // Position comes from InfiniteWorld's global point-of-interest position, not from the
            // local transform.
            _Vessel.Position = _InfiniteWorld.GlobalPOIPosition;
            _Vessel.Rotation = _Transform.rotation;
            _Vessel.Speed = Speed.FromMetersPerSecond(_Controller.Speed);
            // Only the first rudder's angle percent is mirrored into the vessel.
            _Vessel.RudderAngle = _Controller.rudders[0].AnglePercent;
        }

        private void OnSteeringChange(object obj, Vessel.SteeringChanged args)
        {
            if (_Controller.IsActive == args.IsActive) return;
            _Controller.IsActive = args.IsActive;
        }

        private void OnGearChanged(object obj, Vessel.GearChanged args)
        {
            _Controller.Gear = args.Gear;
        }

        private void OnTeleportEnd(Vector3 position)
        {
            _InfiniteWorld.TeleportPOI(position);
        }

        private void OnRotationChanged(object obj, Vessel.RotationChanged args)
        {
            // Skips the write when the rotation already matches, which is the case when
            // FixedUpdate copied it from this transform.
            if (_Transform.rotation == args.Rotation) return;

            _Transform.rotation = args.Rotation;

        }
    }
}
