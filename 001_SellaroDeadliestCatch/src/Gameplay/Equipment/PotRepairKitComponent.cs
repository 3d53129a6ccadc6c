/*
 * Scene-side view of a PotRepairKit entity, linking its grab and drop events to the Rigidbody and
 * PickableComponent on this GameObject. Initialize must run before Update or OnDestroy, since both
 * use the entity it stores. It also places the object at the entity's saved pose and attaches the
 * pickable's drop check. Update copies the physical pose into the entity while idle and applies
 * the entity's pose to the transform while held.
 */
using Sellaro.DeadliestCatch.Systems.Entities;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public sealed class PotRepairKitComponent : MonoBehaviour, IEntityComponent<PotRepairKit>
    {
        [ShowInInspector]
        private PotRepairKit _Entity;
        private Rigidbody _Rigidbody;
        private Transform _Transform;
        private PickableComponent _Pickable;

        IEntity IEntityComponent.Entity => _Entity;
        public PotRepairKit Entity => _Entity;
        public IEntity Item => _Entity;

        void IEntityComponent.Initialize(IEntity entity)
        {
            _Entity = (PotRepairKit)entity;
            _Rigidbody = GetComponent<Rigidbody>();
            _Transform = GetComponent<Transform>();
            _Pickable = GetComponent<PickableComponent>();

            _Entity.Grabbed += EntityOnGrabbed;

            _Entity.Dropped += EntityOnDropped;

            _Entity._IsDropPossible += _Pickable.ValidateDropPosition;

            var transform = GetComponent<Transform>();

            transform.position = _Entity.Position;
            transform.rotation = _Entity.Rotation;
        }

        void IEntityComponent.Dispose()
        {
            // Destroying the GameObject triggers OnDestroy, which removes the handlers added in
            // Initialize.
            Destroy(gameObject);
        }

        private void OnDestroy()
        {
            _Entity.Grabbed -= EntityOnGrabbed;
            _Entity.Dropped -= EntityOnDropped;
            _Entity._IsDropPossible -= _Pickable.ValidateDropPosition;
        }

        private void Update()
        {
            switch (_Entity.WorldState)
            {
                case PotRepairKit.WorldStateEnum.Idle:
                    _Entity.Position = _Transform.position;
                    _Entity.Rotation = _Transform.rotation;
                    break;

                case PotRepairKit.WorldStateEnum.InPlayerHand:
                    _Transform.position = _Entity.Position;
                    _Transform.rotation = _Entity.Rotation;
                    break;
            }
        }

        private void EntityOnGrabbed(object sender, PotRepairKit.GrabbedArgs args)
        {
            // While held, the body is kinematic and ignores collisions so physics does not push
            // the entity-driven pose; dropping restores both and clears tracked overlaps.
            _Rigidbody.isKinematic = true;
            _Rigidbody.detectCollisions = false;
            _Pickable.Grab(_Entity);
        }

        private void EntityOnDropped(object sender, PotRepairKit.DroppedArgs args)
        {
            _Rigidbody.isKinematic = false;
            _Rigidbody.detectCollisions = true;

            _Pickable.Drop(_Entity);
        }
    }
}
