/*
 * Binds a CrabItem entity to its scene object. Initialize casts the entity, caches the Rigidbody,
 * Transform and PickableComponent, and subscribes handlers to the entity's crab, grab, drop and
 * state events and its drop-position check. OnEnable re-subscribes them and OnDisable removes
 * them. While Idle, Update copies the pose from the transform into the entity, and while
 * InPlayerHand it copies the entity's pose onto the transform. Grab and drop toggle physics and
 * forward to the pickable, and reaching InCargoHold destroys the object.
 */
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Systems.Entities;
using MEC;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Events;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public sealed class CrabItemComponent : MonoBehaviour, IEntityComponent<CrabItem>
    {
        /// <summary>
        /// Impulse strength used by Throw, applied along the object's negative up axis.
        /// </summary>
        [SerializeField]
        private float _ThrowPower;
        [SerializeField]
        private UnityEvent _OnThrow;

        [ShowInInspector]
        private CrabItem _Entity;
        private Transform _Transform;
        private Rigidbody _Rigidbody;
        private PickableComponent _Pickable;

        IEntity IEntityComponent.Entity => _Entity;

        public IEntity Item => _Entity;

        public CrabItem Entity => _Entity;

        void IEntityComponent.Initialize(IEntity entity)
        {
            _Entity = (CrabItem) entity;
            _Rigidbody = GetComponent<Rigidbody>();
            _Transform = GetComponent<Transform>();
            _Pickable = GetComponent<PickableComponent>();

            _Entity.OnCrabConnected += OnCrabConnected;
            _Entity.OnCrabDisconnected += OnCrabDisconnected;

            _Entity.Grabbed += EntityOnGrabbed;
            _Entity.Dropped += EntityOnDropped;
            _Entity.StateChanged += EntityOnStateChanged;

            // Lets the entity ask the pickable whether a drop position is valid.
            _Entity._IsDropPossible += _Pickable.ValidateDropPosition;
        }

        void IEntityComponent.Dispose()
        {
            Destroy(gameObject);
        }

        public void Throw()
        {
            _Rigidbody.AddForce(-_Transform.up * _ThrowPower, ForceMode.Impulse);
            _OnThrow?.Invoke();
        }

        public void DestroyInWater()
        {
            Timing.RunCoroutine(PerformDestroyInWater());
        }

        private void OnEnable()
        {
            // Skips subscription when enabled before Initialize has assigned an entity.
            if (_Entity == null)
            {
                return;
            }

            // Removing before adding leaves exactly one subscription per handler, since removing
            // an absent handler does nothing in C#.
            _Entity.OnCrabConnected -= OnCrabConnected;
            _Entity.OnCrabDisconnected -= OnCrabDisconnected;
            _Entity.Grabbed -= EntityOnGrabbed;
            _Entity.Dropped -= EntityOnDropped;
            _Entity.StateChanged -= EntityOnStateChanged;
            _Entity._IsDropPossible -= _Pickable.ValidateDropPosition;
            _Entity.OnCrabConnected += OnCrabConnected;
            _Entity.OnCrabDisconnected += OnCrabDisconnected;
            _Entity.Grabbed += EntityOnGrabbed;
            _Entity.Dropped += EntityOnDropped;
            _Entity.StateChanged += EntityOnStateChanged;
            _Entity._IsDropPossible += _Pickable.ValidateDropPosition;
        }

        private void OnDisable()
        {
            _Entity.OnCrabConnected -= OnCrabConnected;
            _Entity.OnCrabDisconnected -= OnCrabDisconnected;

            _Entity.Grabbed -= EntityOnGrabbed;
            _Entity.Dropped -= EntityOnDropped;
            _Entity.StateChanged -= EntityOnStateChanged;

            _Entity._IsDropPossible -= _Pickable.ValidateDropPosition;
        }

        private void Update()
        {
            // Other states, such as InCargoHold, leave both the transform and the entity
            // untouched.
            switch (_Entity.WorldState)
            {
            case CrabItem.WorldStateEnum.Idle:
                _Entity.Position = _Transform.position;
                _Entity.Rotation = _Transform.rotation;
                break;

            case CrabItem.WorldStateEnum.InPlayerHand:
                _Transform.position = _Entity.Position;
                _Transform.rotation = _Entity.Rotation;
                break;
            }
        }

        /// <summary>
        /// Throws if the connected crab has no scene component.
        /// </summary>
        private void OnCrabConnected(object sender, CrabItem.Connected args)
        {
            var crabComponent = args.Crab.Component;
            if (crabComponent == null)
            {
                throw new System.InvalidOperationException();
            }

            var trans = crabComponent.transform;
            // Passing false ignores the crab's world pose, so the local zero position, identity
            // rotation and unit scale below place it exactly on this item.
            trans.SetParent(transform, false);
            trans.localPosition = Vector3.zero;
            trans.localRotation = Quaternion.identity;
            trans.localScale = Vector3.one;

            var rigidbody = crabComponent.GetComponent<Rigidbody>();
            // A kinematic rigidbody with gravity off and a disabled collider keeps the crab from
            // simulating separately from its parent.
            rigidbody.isKinematic = true;
            rigidbody.useGravity = false;

            var collider = crabComponent.GetComponent<BoxCollider>();
            collider.enabled = false;
        }

        private void OnCrabDisconnected(object sender, CrabItem.Disconnected args)
        {
        }

        /// <summary>
        /// Waits 5 seconds on the MEC scheduler and then schedules destruction 1 second later, so
        /// the object disappears about 6 seconds after DestroyInWater.
        /// </summary>
        private IEnumerator<float> PerformDestroyInWater()
        {
            yield return Timing.WaitForSeconds(5);
            Destroy(gameObject, 1);
        }

        private void EntityOnGrabbed(object sender, CrabItem.GrabbedArgs args)
        {
            // Turns off simulation and collisions so physics does not fight the hand-driven pose
            // that Update writes.
            _Rigidbody.isKinematic = true;
            _Rigidbody.detectCollisions = false;

            _Pickable.Grab(_Entity);
        }

        private void EntityOnDropped(object sender, CrabItem.DroppedArgs args)
        {
            // Restores simulation and collisions so the dropped item falls and collides again.
            _Rigidbody.isKinematic = false;
            _Rigidbody.detectCollisions = true;

            _Pickable.Drop(_Entity);
        }

        private void EntityOnStateChanged(object sender, CrabItem.StateChangedArgs args)
        {
            // Entering the cargo hold removes the scene object.
            if (args.WorldState == CrabItem.WorldStateEnum.InCargoHold)
            {
                Destroy(gameObject);
            }
        }
    }
}
