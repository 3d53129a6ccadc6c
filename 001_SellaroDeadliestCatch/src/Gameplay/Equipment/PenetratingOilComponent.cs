/*
 * Scene-side view of a PenetratingOil entity. Initialize caches the body, transform and
 * PickableComponent, subscribes to the entity's grab, drop and repair events, attaches the
 * pickable's drop check to the entity and moves the object to the entity's stored pose. Each
 * Update syncs pose in one direction, depending on world state. A flag set in LateUpdate and
 * cleared by Repairing decides whether the spray particles keep running. Dispose destroys the
 * GameObject, and its OnDestroy removes the same handlers.
 */
using Sellaro.DeadliestCatch.Systems.Entities;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public class PenetratingOilComponent : MonoBehaviour, IEntityComponent<PenetratingOil>
    {
        [SerializeField]
        private ParticleSystem _Particle;

        [ShowInInspector]
        private PenetratingOil _Entity;
        private Rigidbody _Rigidbody;
        private Transform _Transform;
        private PickableComponent _Pickable;
        private bool _StopParticles;

        IEntity IEntityComponent.Entity => _Entity;
        public PenetratingOil Entity => _Entity;
        public IEntity Item => _Entity;

        void IEntityComponent.Initialize(IEntity entity)
        {
            _Entity = (PenetratingOil)entity;
            _Rigidbody = GetComponent<Rigidbody>();
            _Transform = GetComponent<Transform>();
            _Pickable = GetComponent<PickableComponent>();

            _Entity.Grabbed += EntityOnGrabbed;

            _Entity.Dropped += EntityOnDropped;

            _Entity.Repairing += EntityOnRepairing;

            _Entity._IsDropPossible += _Pickable.ValidateDropPosition;

            var transform = GetComponent<Transform>();

            transform.position = _Entity.Position;
            transform.rotation = _Entity.Rotation;
        }

        void IEntityComponent.Dispose()
        {
            Destroy(gameObject);
        }

        private void OnDestroy()
        {
            _Entity.Grabbed -= EntityOnGrabbed;
            _Entity.Dropped -= EntityOnDropped;
            _Entity.Repairing -= EntityOnRepairing;
            _Entity._IsDropPossible -= _Pickable.ValidateDropPosition;
        }

        private void Update()
        {
            // The flag is reset every LateUpdate, so particles keep playing only if a Repairing
            // event arrives between this object's LateUpdate and its next Update; otherwise this
            // Update stops them.
            if (_StopParticles && _Particle.isPlaying)
            {
                _Particle.Stop();
            }

            switch (_Entity.WorldState)
            {
                // While idle, physics moves the object and the entity copies its pose; while held,
                // the entity's pose drives the transform.
                case PenetratingOil.WorldStateEnum.Idle:
                    _Entity.Position = _Transform.position;
                    _Entity.Rotation = _Transform.rotation;
                    break;

                case PenetratingOil.WorldStateEnum.InPlayerHand:
                    _Transform.position = _Entity.Position;
                    _Transform.rotation = _Entity.Rotation;
                    break;
            }
        }

        private void LateUpdate()
        {
            _StopParticles = true;
        }

        private void EntityOnGrabbed(object sender, PenetratingOil.GrabbedArgs args)
        {
            // Kinematic with no collisions so physics does not fight the hand-driven pose; the
            // pickable then switches layers if the hand holds this item.
            _Rigidbody.isKinematic = true;
            _Rigidbody.detectCollisions = false;
            _Pickable.Grab(_Entity);
        }

        private void EntityOnDropped(object sender, PenetratingOil.DroppedArgs args)
        {
            _Rigidbody.isKinematic = false;
            _Rigidbody.detectCollisions = true;

            _Pickable.Drop(_Entity);
        }

        private void EntityOnRepairing(object sender, PenetratingOil.RepairingArgs args)
        {
            _StopParticles = false;

            if (!_Particle.isPlaying)
            {
                _Particle.Play();
            }
        }
    }
}
