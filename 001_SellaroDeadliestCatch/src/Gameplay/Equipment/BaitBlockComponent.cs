/*
 * Scene-side body of a BaitBlock: it binds to the entity on Initialize, moves itself to the
 * entity's saved pose, and keeps the transform and the entity pose in step each frame. Which side
 * leads depends on world state: physics leads while the block is idle, and the entity leads while
 * it is held or being ground. Grab and drop events switch the rigidbody between kinematic and
 * simulated. Enable and disable keep the subscriptions balanced.
 */
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public sealed class BaitBlockComponent : MonoBehaviour, IEntityComponent<BaitBlock>, IGrindableItemComponent
    {
        [ShowInInspector] private BaitBlock _Entity;

        private Rigidbody _Rigidbody;
        private Transform _Transform;
        private PickableComponent _Pickable;

        IEntity IEntityComponent.Entity => _Entity;

        public BaitBlock Entity => _Entity;

        Transform IGrindableItemComponent.Transform => transform;

        /// <summary>
        /// Caches the sibling components that Update and the event handlers then use without null
        /// checks, so it must run before those are reached.
        /// </summary>
        void IEntityComponent.Initialize(IEntity entity)
        {
            _Entity = (BaitBlock)entity;
            _Rigidbody = GetComponent<Rigidbody>();
            _Transform = GetComponent<Transform>();
            _Pickable = GetComponent<PickableComponent>();

            _Entity.Grabbed += EntityOnGrabbed;
            _Entity.Dropped += EntityOnDropped;
            _Entity._IsDropPossible += _Pickable.ValidateDropPosition;

            Transform t = GetComponent<Transform>();
            t.position = _Entity.Position;
            t.rotation = _Entity.Rotation;
        }

        void IEntityComponent.Dispose()
        {
            Destroy(gameObject);
        }

        void IGrindableItemComponent.Destroy()
        {
            Destroy(gameObject);
        }

        /// <summary>
        /// Returns until Initialize has set the entity; removing each handler before adding it
        /// keeps it attached once even when OnEnable follows Initialize.
        /// </summary>
        private void OnEnable()
        {
            if (_Entity == null)
            {
                return;
            }

            _Entity.Grabbed -= EntityOnGrabbed;
            _Entity.Dropped -= EntityOnDropped;
            _Entity._IsDropPossible -= _Pickable.ValidateDropPosition;
            _Entity.Grabbed += EntityOnGrabbed;
            _Entity.Dropped += EntityOnDropped;
            _Entity._IsDropPossible += _Pickable.ValidateDropPosition;
        }

        private void OnDisable()
        {
            _Entity.Grabbed -= EntityOnGrabbed;
            _Entity.Dropped -= EntityOnDropped;
            _Entity._IsDropPossible -= _Pickable.ValidateDropPosition;
        }

        /// <summary>
        /// Idle: the physics-driven transform is copied into the entity so it can be saved. Held or
        /// grinding: the entity's pose, set from outside this class, is pushed onto the transform.
        /// </summary>
        private void Update()
        {
            switch (_Entity.WorldState)
            {
                case BaitBlock.WorldStateEnum.Idle:
                    _Entity.Position = _Transform.position;
                    _Entity.Rotation = _Transform.rotation;
                    break;
                case BaitBlock.WorldStateEnum.InPlayerHand:
                case BaitBlock.WorldStateEnum.Grinding:
                    _Transform.position = _Entity.Position;
                    _Transform.rotation = _Entity.Rotation;
                    break;
            }
        }

        /// <summary>
        /// Kinematic with collisions off, so the held block neither falls nor pushes things while
        /// it follows the entity's pose.
        /// </summary>
        private void EntityOnGrabbed(object sender, BaitBlock.GrabbedArgs args)
        {
            _Rigidbody.isKinematic = true;
            _Rigidbody.detectCollisions = false;

            _Pickable.Grab(_Entity);
        }

        private void EntityOnDropped(object sender, BaitBlock.DroppedArgs args)
        {
            _Rigidbody.isKinematic = false;
            _Rigidbody.detectCollisions = true;
            _Pickable.Drop(_Entity);
        }
    }
}
