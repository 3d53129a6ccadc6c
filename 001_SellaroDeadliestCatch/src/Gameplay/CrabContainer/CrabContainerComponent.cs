/*
 * Drives the scene object of a CrabContainer. It listens to the entity's events, places each added
 * crab into one of the slot transforms from _PositionsHolder, and handles the container's physics
 * and pose when it is grabbed or dropped. Initialize must run first: it wires the events, sets the
 * entity's capacity to the slot count, moves the object to the saved pose and replays Added for
 * crabs restored from a save. Update syncs the pose in the direction WorldState sets. A drop runs
 * a short coroutine that levels the container before handing it back to physics.
 */
using System.Collections.Generic;
using DG.Tweening;
using MEC;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.Transpose;
using JetBrains.Annotations;
using Sirenix.OdinInspector;
using SRF;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrabContainer
{
    public sealed class CrabContainerComponent : MonoBehaviour, IEntityComponent<CrabContainer>, IEntityComponent
    {
        [SerializeField]
        private Transform _MainPosition;
        
        [SerializeField]
        private Systems.TransformsHolder _PositionsHolder;
        
        [SerializeField]
        internal float _CrabsThrowForce;
        
        [SerializeField] 
        private float _DropRotationTIme = 0.2f;

        [Inject]
        [ShowInInspector]
        private CrabContainer _Entity;

        private Rigidbody _Rigidbody;
        private Transform _Transform;
        private Equipment.PickableComponent _Pickable;
        private int _CurrentIndex;
        private List<Systems.TransformsHolder.TransformData> _Positions;
        private CoroutineHandle _DropHandle;
        
        [Inject]
        [UsedImplicitly]
        private CrabSpawner _CrabSpawner;

        IEntity IEntityComponent.Entity => _Entity;
        public CrabContainer Entity => _Entity;
        public Transform Transform => transform;
        public IEntity Item => _Entity;

        void IEntityComponent.Initialize(IEntity entity)
        {
            _Entity = (CrabContainer) entity;
            _Rigidbody = GetComponent<Rigidbody>();
            _Transform = GetComponent<Transform>();
            _Pickable = GetComponent<Equipment.PickableComponent>();
            _Entity.OnCrabAdded += OnCrabAdded;
            _Entity.OnCrabRemoved += OnCrabRemoved;
            _Entity.Grabbed += EntityOnGrabbed;
            _Entity.Dropped += EntityOnDropped;
            _Entity._IsDropPossible += _Pickable.ValidateDropPosition;
            
            _Positions = _PositionsHolder.TransformsData;
            // Slots are filled from the last index down: with 4 slots the first crab goes to slot
            // 3 and the fourth to slot 0.
            _CurrentIndex = _Positions.Count - 1;
            // Capacity equals the slot count, so the entity refuses adds before _CurrentIndex
            // could drop below 0.
            _Entity._MaxCrabs = _PositionsHolder.TransformsData.Count;
            
            var myTransform = GetComponent<Transform>();
            myTransform.position = _Entity.Position;
            myTransform.rotation = _Entity.Rotation;

            // Crabs restored by CrabContainer.Initialize raise no event, so their placement is
            // replayed here.
            foreach (var crab in _Entity.Crabs)
            {
                OnCrabAdded(_Entity, new CrabContainer.Added(crab));
            }
        }

        void IEntityComponent.Dispose()
        {
            Destroy(gameObject);
        }

        private void OnEnable()
        {
            if (_Entity == null)
            {
                return;
            }

            // Removing before adding keeps each handler subscribed only once when enable follows
            // Initialize; removing a handler that is not subscribed does nothing.
            _Entity.OnCrabAdded -= OnCrabAdded;
            _Entity.OnCrabRemoved -= OnCrabRemoved;
            _Entity.Grabbed -= EntityOnGrabbed;
            _Entity.Dropped -= EntityOnDropped;
            _Entity._IsDropPossible -= _Pickable.ValidateDropPosition;
            _Entity.OnCrabAdded += OnCrabAdded;
            _Entity.OnCrabRemoved += OnCrabRemoved;
            _Entity.Grabbed += EntityOnGrabbed;
            _Entity.Dropped += EntityOnDropped;
            _Entity._IsDropPossible += _Pickable.ValidateDropPosition;
        }

        private void OnDisable()
        {
            _Entity.OnCrabAdded -= OnCrabAdded;
            _Entity.OnCrabRemoved -= OnCrabRemoved;
            _Entity.Grabbed -= EntityOnGrabbed;
            _Entity.Dropped -= EntityOnDropped;
            _Entity._IsDropPossible -= _Pickable.ValidateDropPosition;
        }

        private void Update()
        {
            // While idle, the physics-driven transform is the source and is copied to the entity.
            // While held, the entity's pose, set from outside, drives the transform.
            switch (_Entity.WorldState)
            {
                case CrabContainer.WorldStateEnum.Idle:
                {
                    _Entity.Position = _Transform.position;
                    _Entity.Rotation = _Transform.rotation;
                    break;
                }
                case CrabContainer.WorldStateEnum.InPlayerHand:
                {
                    _Transform.position = _Entity.Position;
                    _Transform.rotation = _Entity.Rotation;
                    break;
                }
            }
        }


        private void OnCrabAdded(object sender, CrabContainer.Added args)
        {
            var entityCrab = args.Crab;
            var crab = entityCrab.Component;
            
            // Unity's bool check treats a missing or destroyed component as false; a new crab
            // object is then spawned for the entity.
            if (!crab)
            {
                crab = _CrabSpawner.CreateCrab(entityCrab);
            }
            
            // The collider is turned off and the body made kinematic without gravity, so the crab
            // moves with the container as a child and neither collides nor falls.
            crab.GetComponent<BoxCollider>().enabled = false;
            
            var crabRigidbody = crab.GetComponent<Rigidbody>();
            crabRigidbody.isKinematic = true;
            crabRigidbody.useGravity = false;

            var crabTransform = crab.transform;
            crabTransform.SetParent(_MainPosition, false);
            crabTransform.localPosition = _Positions[_CurrentIndex].Position;
            crabTransform.localRotation = _Positions[_CurrentIndex].Rotation;
            crabTransform.localScale = _Positions[_CurrentIndex].Scale;
            crab.gameObject.SetLayerRecursive(Layers.Overlay);
            // The transpose link's destination object moves to the Overlay layer together with the
            // crab.
            crab.GetComponent<TransposeLink>().Destination.gameObject.SetLayerRecursive(Layers.Overlay);

            _CurrentIndex--;
        }

        private void OnCrabRemoved(object sender, CrabContainer.Removed args)
        {
            var crab = args.Crab.Component;
            
            if (crab != null)
            {
                crab.gameObject.SetLayerRecursive(Layers.Pickable);
                crab.GetComponent<TransposeLink>().Destination.gameObject.SetLayerRecursive(Layers.Pickable);
            }

            // The index follows the held count: after 2 crabs are added to 4 slots it is 1, and
            // one removal brings it back to 2.
            _CurrentIndex++;
        }

        private void EntityOnGrabbed(object sender, CrabContainer.GrabbedArgs args)
        {
            _Rigidbody.isKinematic = true;
            _Rigidbody.detectCollisions = false;
            _Pickable.Grab(_Entity);
        }
        
        private void EntityOnDropped(object sender, CrabContainer.DroppedArgs args)
        {
            // With MEC's Abort behaviour a drop routine that is still running is kept and the new
            // one is skipped, so repeated drops do not stack rotations.
            _DropHandle = Timing.RunCoroutineSingleton(DropRoutine(_DropRotationTIme), _DropHandle, SingletonBehavior.Abort);
        }

        private IEnumerator<float> DropRoutine(float duration)
        {
            var localRotation = _Transform.rotation;
            var rotationY = localRotation.eulerAngles.y;
            // Brings the yaw into 0 to 360. For 90 degrees, CeilToInt(0.25) is 1, giving 90 − 360
            // = −270, which the next step raises back to 90; 0 stays 0.
            var localRotationYAngle = rotationY - Mathf.CeilToInt(rotationY / 360) * 360;

            if(localRotationYAngle < 0)
            {
                localRotationYAngle += 360;
            }

            // Tweens to a rotation that keeps only the yaw, levelling any pitch or roll.
            _Transform.DOLocalRotate(Vector3.up * localRotationYAngle, duration).SetOptions(true);
            
            yield return Timing.WaitForSeconds(duration);
            
            // Physics and the pickable drop come back only after the tween's duration has passed.
            _Rigidbody.isKinematic = false;
            _Rigidbody.detectCollisions = true;
            _Pickable.Drop(_Entity);
        }
    }
}
