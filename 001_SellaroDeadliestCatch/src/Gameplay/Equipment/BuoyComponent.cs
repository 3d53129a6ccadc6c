/*
 * Scene-side body of a Buoy entity. Initialize binds the entity, caches the rigidbody, transform
 * and pickable component, and places the object at the entity's saved pose. Enable and disable
 * then keep the five subscriptions balanced, including quality-level changes and the drop check.
 * Each frame an idle buoy reports its physics pose to the entity, while a mounted or held buoy
 * follows the entity's pose. Mounting destroys the object, and grab and drop toggle the rigidbody
 * between kinematic and simulated.
 */
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.Structure;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public sealed class BuoyComponent : MonoBehaviour, IEntityComponent<Buoy>
    {
        [ShowInInspector] private Buoy _Entity;

        private Transform _Transform;
        private Rigidbody _Rigidbody;
        private PickableComponent _Pickable;

        IEntity IEntityComponent.Entity => _Entity;

        public Buoy Entity => _Entity;

        public IEntity Item => _Entity;

        /// <summary>
        /// Subscribes directly here, because OnEnable returns early while the entity is still null.
        /// </summary>
        void IEntityComponent.Initialize(IEntity entity)
        {
            _Entity = (Buoy)entity;
            _Rigidbody = GetComponent<Rigidbody>();
            _Transform = GetComponent<Transform>();
            _Pickable = GetComponent<PickableComponent>();

            _Entity.Mounted += EntityOnMounted;
            _Entity.Grabbed += EntityOnGrabbed;
            _Entity.Dropped += EntityOnDropped;
            _Entity.QualityLevelChanged += OnQualityLevelChanged;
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
        /// Removes and then re-adds every handler, so a later enable after Initialize leaves
        /// exactly one of each.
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
            _Entity.QualityLevelChanged -= OnQualityLevelChanged;
            _Entity._IsDropPossible -= _Pickable.ValidateDropPosition;
            _Entity.Mounted += EntityOnMounted;
            _Entity.Grabbed += EntityOnGrabbed;
            _Entity.Dropped += EntityOnDropped;
            _Entity.QualityLevelChanged += OnQualityLevelChanged;
            _Entity._IsDropPossible += _Pickable.ValidateDropPosition;
        }

        private void OnDisable()
        {
            _Entity.Mounted -= EntityOnMounted;
            _Entity.Grabbed -= EntityOnGrabbed;
            _Entity.Dropped -= EntityOnDropped;
            _Entity.QualityLevelChanged -= OnQualityLevelChanged;

            _Entity._IsDropPossible -= _Pickable.ValidateDropPosition;
        }

        /// <summary>
        /// Idle: physics leads and the entity records the result for saving. Mounted or held: the
        /// entity's pose leads and overwrites the transform.
        /// </summary>
        private void Update()
        {
            switch (_Entity.WorldState)
            {
                case Buoy.WorldStateEnum.Idle:
                    _Entity.Position = _Transform.position;
                    _Entity.Rotation = _Transform.rotation;
                    break;
                case Buoy.WorldStateEnum.Mounted:
                case Buoy.WorldStateEnum.InPlayerHand:
                    _Transform.position = _Entity.Position;
                    _Transform.rotation = _Entity.Rotation;
                    break;
            }
        }

        /// <summary>
        /// No physics change here, unlike bait: the object is simply destroyed once the buoy is
        /// mounted.
        /// </summary>
        private void EntityOnMounted(object sender, Buoy.MountedArgs args)
        {
            Destroy(gameObject);
        }

        private void EntityOnGrabbed(object sender, Buoy.GrabbedArgs args)
        {
            _Rigidbody.isKinematic = true;
            _Rigidbody.detectCollisions = false;

            _Pickable.Grab(_Entity);
        }

        /// <summary>
        /// Restores simulation and collisions before handing the entity back to the pickable
        /// component.
        /// </summary>
        private void EntityOnDropped(object sender, Buoy.DroppedArgs args)
        {
            _Rigidbody.isKinematic = false;
            _Rigidbody.detectCollisions = true;
            _Pickable.Drop(_Entity);
        }

        private void OnQualityLevelChanged(object sender, Quality.LevelChangedArgs args)
        {
        }
    }
}
