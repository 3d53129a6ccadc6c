/*
 * Aggregates trigger contacts across this object and its children into one locked state. Start
 * adds a ChildTriggerComponent to the object of every trigger collider in the hierarchy, including
 * inactive ones, and routes its enter and exit callbacks here. Each child keeps a list of the
 * colliders inside it whose layer is in the blocking mask. IsLocked is true while any list is
 * non-empty, and Locked or Unlocked fires only when that value flips.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sellaro.Core;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Shared
{
    public sealed class ParentTriggerComponent : MonoBehaviour 
    {
        #region Nested Types

        public sealed class LockedArgs : GameEventArgs
        {
        }

        public sealed class UnlockedArgs : GameEventArgs
        {
        }

        #endregion

        #region Unity Inspector

        [SerializeField, BoxGroup("Settings")]
        private LayerMask _BlockingMask;

        #endregion

        #region Events

        public event EventHandler<LockedArgs> Locked;
        public event EventHandler<UnlockedArgs> Unlocked;

        #endregion

        #region State Fields

        [ShowInInspector, BoxGroup("Preview"), HideInEditorMode]
        private Dictionary<ChildTriggerComponent, List<Collider>> _OngoingCollisions;

        private bool _IsLocked;

        #endregion

        #region Properties

        public bool IsLocked
        {
            get => _IsLocked;
            private set
            {
                // Value did not changed
                if (_IsLocked == value)
                {
                    return;
                }

                _IsLocked = value;

                if (_IsLocked)
                {
                    Locked?.Invoke(this, new LockedArgs());
                }
                else
                {
                    Unlocked?.Invoke(this, new UnlockedArgs());
                }
            }
        }

        #endregion

        #region Unity Events

        void Awake()
        {
            _OngoingCollisions = new Dictionary<ChildTriggerComponent, List<Collider>>();
        }


        void Start()
        {
            var childColliders = GetComponentsInChildren<Collider>(true);

            foreach (var childCollider in childColliders)
            {
                if (childCollider.isTrigger)
                {
                    AttachChildComponent(childCollider.gameObject);
                }
            }
        }

        private void OnDestroy()
        {
            // Removes the child components that this object added.
            foreach (var child in _OngoingCollisions.Keys)
            {
                Destroy(child);
            }
        }

        #endregion

        #region Private Implementation

        private void AttachChildComponent(GameObject targetObject)
        {
            var child = targetObject.AddComponent<ChildTriggerComponent>();
            // Assigned rather than subscribed, so each child forwards to exactly these two
            // handlers.
            child._TriggerEnter = OnTriggerEnterHandler;
            child._TriggerExit = OnTriggerExitHandler;
            _OngoingCollisions.Add(child, new List<Collider>());
        }


        private void OnTriggerEnterHandler(ChildTriggerComponent trigger, Collider other)
        {
            // Return if not contained in mask
            if (!_BlockingMask.Includes(other.gameObject.layer))
            {
                // Colliders outside the blocking mask are ignored on both enter and exit, so they
                // never affect the lock.
                return;
            }

            // Collider entered twice, should not happen
            if (_OngoingCollisions[trigger].Contains(other))
            {
                // A duplicate enter for the same collider on the same child throws rather than
                // being counted twice.
                throw new InvalidOperationException("Collision detected twice for the same collider!");
            }

            // Add Collider to collision list
            _OngoingCollisions[trigger].Add(other);

            NotifyOngoingCollisionsChanged();
        }

        private void OnTriggerExitHandler(ChildTriggerComponent trigger, Collider other)
        {
            // Return if not contained in mask
            if (!_BlockingMask.Includes(other.gameObject.layer))
            {
                return;
            }

            // Should contain collider
            if (!_OngoingCollisions[trigger].Contains(other))
            {
                // An exit for a collider that is not in this child's list throws
                // InvalidOperationException.
                throw new InvalidOperationException("Collision detected for not registered collider!");
            }

            // Remove collider from collision list
            _OngoingCollisions[trigger].Remove(other);

            NotifyOngoingCollisionsChanged();
        }

        private void NotifyOngoingCollisionsChanged()
        {
            // Example: A enters child 1, which locks and fires Locked; B enters child 2, with no
            // event; A leaves, still locked by B; B leaves, every list is empty and Unlocked
            // fires.
            IsLocked = _OngoingCollisions.Any(x => x.Value.Count > 0);
        }


        #endregion
    }
}
