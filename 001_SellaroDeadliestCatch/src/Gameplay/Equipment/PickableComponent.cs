/*
 * Marks a carried item and checks where it may be put down. Grab moves the whole hierarchy to the
 * overlay layer only when the injected hand currently holds this item. Drop clears tracked
 * overlaps and restores the idle layer. ValidateDropPosition refuses a drop while
 * PickableColliderComponent reports overlaps. It then casts a ray from the proposed point toward
 * this object and accepts only if nothing in the mask is hit first, other than this object or its
 * children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Shared;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public sealed class PickableComponent : MonoBehaviour
    {
        private Transform _Transform;

        [Serializable]
        internal class Settings
        {
            public SingleUnityLayer IdleLayer;
            public SingleUnityLayer OverlayLayer;
            public LayerMask CollisionMask;
            public string IgnoreChangeLayerTag = "IgnoreChangeLayerTag";
            public string CharacterLayer = "Character";
        }

        private const int _HitCount = 8;

        [Inject, UsedImplicitly]
        private Settings _Settings;

        /// <summary>
        /// Optional, so without a hand binding Grab does nothing.
        /// </summary>
        [Inject(Optional = true), UsedImplicitly]
        private PlayerInteractionHand _PlayerInteractionHand;

        internal List<Collider> _ActiveColliders = new List<Collider>();
        private readonly RaycastHit[] _Hits = new RaycastHit[_HitCount];

        public void Grab(IPickableItem item)
        {
            if (_PlayerInteractionHand == null)
            {
                return;
            }

            if (_PlayerInteractionHand.CurrentItem == item)
            {
                SetUnityLayer(_Settings.OverlayLayer, gameObject);
            }
        }

        public void Drop(IPickableItem item)
        {
            // Clearing here discards overlaps recorded while the item was held.
            _ActiveColliders.Clear();
            SetUnityLayer(_Settings.IdleLayer, gameObject);
        }

        public bool ValidateDropPosition(Vector3 position)
        {
            if (_ActiveColliders.Count > 0)
            {
                return false;
            }

            var direction = _Transform.position - position;
            var distance = direction.magnitude;
            var normalizedDirection = direction / distance;
            var collisionMask = _Settings.CollisionMask;

            // At most eight hits fit in the buffer, so any further ones are dropped; the results
            // come back unordered.
            var hitCount = Physics.RaycastNonAlloc(position, normalizedDirection, _Hits, distance, collisionMask);

            if (hitCount <= 0)
            {
                return true;
            }

            var hits = _Hits
                .Take(hitCount)
                .Where(x => x.collider != null && x.collider.gameObject.activeInHierarchy)
                .OrderBy(x => x.distance)
                .ToList();

            // Example: with the drop point 2 m away and a masked collider 1 m along the ray, the
            // result is false; if only this object is hit, it is true.
            if (hits.Count == 0 || hits[0].transform.gameObject == gameObject)
            {
                return true;
            }

            return hits[0].transform.IsChildOf(_Transform);
        }

        private void Awake()
        {
            _Transform = GetComponent<Transform>();
        }

        internal LayerMask _CollisionMask => _Settings.CollisionMask;

        private void SetUnityLayer(SingleUnityLayer layer, GameObject gameObj)
        {
            // A tagged object keeps its layer, and its whole subtree is skipped too.
            if (gameObj == null || gameObj.CompareTag(_Settings.IgnoreChangeLayerTag))
            {
                return;
            }

            gameObj.layer = layer.LayerIndex;

            for (var i = 0; i < gameObj.transform.childCount; i++)
            {
                SetUnityLayer(layer, gameObj.transform.GetChild(i).gameObject);
            }
        }
    }
}
