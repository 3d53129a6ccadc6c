/*
 * Scene-side body of a Bait entity, built like the bait block component but with two more
 * lifecycle events. Initialize caches the rigidbody, transform and pickable component, subscribes
 * to the entity and moves the object to the entity's pose. Update copies the physics pose into the
 * entity while the bait is idle or consumed, and pushes the entity's pose onto the transform while
 * it is mounted or held. Mounting or consumption destroys the game object; grab and drop switch
 * physics off and on.
 */
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    using Bait = Sellaro.DeadliestCatch.Gameplay.Bait.Bait;

    public sealed class BaitComponent : MonoBehaviour, IEntityComponent<Bait>
    {
        [ShowInInspector] private Bait _Entity;

        private Rigidbody _Rigidbody;
        private Transform _Transform;
        private PickableComponent _Pickable;

        IEntity IEntityComponent.Entity => _Entity;

        public Bait Entity => _Entity;

        /// <summary>
        /// Same entity as Entity, typed as IEntity for callers that only need the base interface.
        /// </summary>
        public IEntity Item => _Entity;

        void IEntityComponent.Initialize(IEntity entity)
        {
            _Entity = (Bait)entity;
            _Rigidbody = GetComponent<Rigidbody>();
            _Transform = GetComponent<Transform>();
            _Pickable = GetComponent<PickableComponent>();

            _Entity.Mounted += EntityOnMounted;
            _Entity.Grabbed += EntityOnGrabbed;
            _Entity.Dropped += EntityOnDropped;
            _Entity.Consumed += EntityOnConsumed;
            _Entity._IsDropPossible += _Pickable.ValidateDropPosition;

            Transform t = GetComponent<Transform>();
            t.position = _Entity.Position;
            t.rotation = _Entity.Rotation;
        }

        void IEntityComponent.Dispose()
        {
            Destroy(gameObject);
        }

        /// <summary>
        /// Returns until Initialize has run; each handler is removed before it is added, so
        /// re-enabling never attaches it twice.
        /// </summary>
        private void OnEnable()
        {
            if (_Entity == null)
            {
                return;
            }

            _Entity.Mounted -= EntityOnMounted;
            _Entity.Grabbed -= EntityOnGrabbed;
            _Entity.Dropped -= EntityOnDropped;
            _Entity.Consumed -= EntityOnConsumed;
            _Entity._IsDropPossible -= _Pickable.ValidateDropPosition;
            _Entity.Mounted += EntityOnMounted;
            _Entity.Grabbed += EntityOnGrabbed;
            _Entity.Dropped += EntityOnDropped;
            _Entity.Consumed += EntityOnConsumed;
            _Entity._IsDropPossible += _Pickable.ValidateDropPosition;
        }

        private void OnDisable()
        {
            _Entity.Mounted -= EntityOnMounted;
            _Entity.Grabbed -= EntityOnGrabbed;
            _Entity.Dropped -= EntityOnDropped;
            _Entity.Consumed -= EntityOnConsumed;
            _Entity._IsDropPossible -= _Pickable.ValidateDropPosition;
        }

        /// <summary>
        /// Consumed is grouped with Idle, so the transform's pose keeps being written into the
        /// entity after consumption.
        /// </summary>
        private void Update()
        {
            switch (_Entity.WorldState)
            {
                case Bait.WorldStateEnum.Mounted:
                case Bait.WorldStateEnum.InPlayerHand:
                    _Transform.position = _Entity.Position;
                    _Transform.rotation = _Entity.Rotation;
                    break;
                case Bait.WorldStateEnum.Idle:
                case Bait.WorldStateEnum.Consumed:
                    _Entity.Position = _Transform.position;
                    _Entity.Rotation = _Transform.rotation;
                    break;
            }
        }

        /// <summary>
        /// The kinematic flag is set before Destroy, which in Unity only takes effect at the end of
        /// the frame, so the body stops simulating for the rest of that frame.
        /// </summary>
        private void EntityOnMounted(object sender, Bait.MountedArgs args)
        {
            _Rigidbody.isKinematic = true;
            Destroy(gameObject);
        }

        private void EntityOnGrabbed(object sender, Bait.GrabbedArgs args)
        {
            _Rigidbody.isKinematic = true;
            _Rigidbody.detectCollisions = false;

            _Pickable.Grab(_Entity);
        }

        private void EntityOnDropped(object sender, Bait.DroppedArgs args)
        {
            _Rigidbody.isKinematic = false;
            _Rigidbody.detectCollisions = true;
            _Pickable.Drop(_Entity);
        }

        private void EntityOnConsumed(object sender, Bait.ConsumedArgs args)
        {
            Destroy(gameObject);
        }
    }
}
