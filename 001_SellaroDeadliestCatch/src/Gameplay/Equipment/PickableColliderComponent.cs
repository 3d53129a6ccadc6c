/*
 * Trigger-side helper that keeps the parent PickableComponent's list of overlapping colliders
 * current; that component reads the list to refuse drops. Enter adds a collider and exit removes
 * it. A collider is skipped if its name contains an ignored substring, if it is this object, if it
 * lies under the pickable's hierarchy, or if its layer is outside the pickable's collision mask.
 */
using System.Collections.Generic;
using Sellaro.Core;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public sealed class PickableColliderComponent : MonoBehaviour
    {
        [SerializeField]
        private List<string> _IgnoredNames;

        private PickableComponent _PickableComponent;

        private void Awake()
        {
            // Searches this object first, then its parents, so it may sit on the pickable itself
            // or on a child.
            _PickableComponent = GetComponentInParent<PickableComponent>();
        }

        private void Update()
        {
            // Walks backwards so RemoveAt does not shift entries still to be checked; drops
            // destroyed, disabled or deactivated colliders still in the list.
            for (int i = _PickableComponent._ActiveColliders.Count - 1; i >= 0; i--)
            {
                var collider = _PickableComponent._ActiveColliders[i];

                if (collider == null || !collider.enabled || !collider.gameObject.activeInHierarchy)
                {
                    _PickableComponent._ActiveColliders.RemoveAt(i);
                }
            }
        }

        private void OnTriggerEnter(Collider other)
        {
            var collisionMask = _PickableComponent._CollisionMask;

            foreach (var ignoredName in _IgnoredNames)
            {
                if (other.gameObject.name.Contains(ignoredName))
                {
                    return;
                }
            }

            if (other.gameObject == gameObject
                || other.transform.IsChildOf(_PickableComponent.transform)
                || !collisionMask.Includes(other.gameObject.layer))
            {
                return;
            }

            _PickableComponent._ActiveColliders.Add(other);
        }

        private void OnTriggerExit(Collider other)
        {
            var collisionMask = _PickableComponent._CollisionMask;

            foreach (var ignoredName in _IgnoredNames)
            {
                if (other.gameObject.name.Contains(ignoredName))
                {
                    return;
                }
            }

            if (other.gameObject == gameObject
                || other.transform.IsChildOf(_PickableComponent.transform)
                || !collisionMask.Includes(other.gameObject.layer))
            {
                return;
            }

            _PickableComponent._ActiveColliders.Remove(other);
        }
    }
}
