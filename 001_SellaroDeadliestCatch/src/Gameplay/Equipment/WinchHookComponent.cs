/*
 * Scene-side body of the winch hook, which, unlike the other item components, binds itself in
 * Awake to an entity supplied by Zenject. It registers itself as the entity's Component and
 * subscribes to grab and drop to toggle physics. OnDestroy undoes all of this. Each frame an idle
 * hook reports its physics pose to the entity, while a held hook follows the entity's pose.
 */
using System;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

// ReSharper disable InconsistentNaming

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    [Serializable]
    public class WinchHookComponent :MonoBehaviour, IEntityComponent<WinchHook>
    {
        /// <summary>
        /// Per-item offsets for things hung on the winch, set in the inspector and exposed
        /// read-only below.
        /// </summary>
        [SerializeField] private ItemsOnWinchOffsetsDictionary _ItemsOnWinchOffsets;
        [SerializeField] private Transform _CageHolder;

        [Inject, ShowInInspector] private WinchHook _Entity;

        private Transform _Transform;
        
        private Rigidbody _Rigidbody;
        private PickableComponent _Pickable;

        IEntity IEntityComponent.Entity => _Entity;

        public WinchHook Entity => _Entity;

        public ItemsOnWinchOffsetsDictionary ItemsOnWinchOffsets => _ItemsOnWinchOffsets;
        
        public Action OnItemAttached;
        public Action OnItemDetached;
        
        /// <summary>
        /// Relies on _Entity having been injected already; Initialize dereferences it straight
        /// away.
        /// </summary>
        private void Awake()
        {
            ((IEntityComponent)this).Initialize(_Entity);
        }

        /// <summary>
        /// States other than Idle and InPlayerHand leave both poses as they are.
        /// </summary>
        private void Update()
        {
            switch (_Entity.WorldState)
            {
                case WinchHook.WorldStateEnum.Idle:
                    _Entity.Position = _Transform.position;
                    _Entity.Rotation = _Transform.rotation;
                    break;
                case WinchHook.WorldStateEnum.InPlayerHand:
                    _Transform.position = _Entity.Position;
                    _Transform.rotation = _Entity.Rotation;
                    break;
            }
        }

        /// <summary>
        /// Returns early when no entity was bound. Clearing Component stops the entity from
        /// pointing at a destroyed object.
        /// </summary>
        private void OnDestroy()
        {
            if (_Entity == null)
                return;

            _Entity.Grabbed -= OnGrabbed;
            _Entity.Dropped -= OnDropped;
            _Entity._IsDropPossible -= _Pickable.ValidateDropPosition;
            _Entity.Component = null;
        }

        void IEntityComponent.Initialize(IEntity entity)
        {
            _Entity = (WinchHook)entity;
            _Rigidbody = GetComponent<Rigidbody>();
            _Transform = GetComponent<Transform>();
            _Pickable = GetComponent<PickableComponent>();

            _Entity.Grabbed += OnGrabbed;
            _Entity.Dropped += OnDropped;
            _Entity._IsDropPossible += _Pickable.ValidateDropPosition;
            _Entity.Component = this;
        }

        void IEntityComponent.Dispose()
        {
            Destroy(gameObject);
        }

        private void OnGrabbed(object sender, WinchHook.GrabbedArgs args)
        {
            _Rigidbody.isKinematic = true;
            _Rigidbody.detectCollisions = false;

            _Pickable.Grab(_Entity);
        }

        private void OnDropped(object sender, WinchHook.DroppedArgs args)
        {
            _Rigidbody.isKinematic = false;
            _Rigidbody.detectCollisions = true;
            _Pickable.Drop(_Entity);
        }
    }
}
