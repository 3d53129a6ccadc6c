/*
 * Casts a physics ray on each call and keeps a single focused interaction handler, calling
 * OnFocusOut on the old one and OnFocusIn on the new one only when the focus changes. Hits are
 * taken nearest first: a hit on a BlockRayMask layer ends the search, hits with no active handler
 * are skipped, and a handler that IsBlocking ends it after being chosen. Focus is dropped when the
 * pointer is over UI, nothing is hit or no handler qualifies. A scene load also clears it, without
 * calling OnFocusOut.
 */
using System;
using System.Linq;
using JetBrains.Annotations;
using Sellaro.Core;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace Sellaro.DeadliestCatch.Systems.Interaction
{
    [UsedImplicitly]
    public sealed class InteractionRay
    {
        #region Settings

        [Serializable]
        public sealed class Settings
        {
            #region API

            public LayerMask IgnoreLayerMask;
            public LayerMask BlockRayMask;

            #endregion
        }

        #endregion
        #region Dependencies & Fields

        /// <summary>
        /// Size of the hit buffer; RaycastNonAlloc fills at most this many hits, so any further
        /// hits along the ray are not seen.
        /// </summary>
        private const int _RaycastsCount = 32;
        
        private readonly RaycastHit[] _ResultsHits = new RaycastHit[_RaycastsCount];
        private readonly Settings _Settings;
        private IInteractionEventHandler _CurrentTarget;

        #endregion
        #region Constructors

        [UsedImplicitly]
        public InteractionRay(Settings settings)
        {
            _Settings = settings;
            
            // Subscribes to the static sceneLoaded event for the lifetime of the process; the old
            // target is forgotten without an OnFocusOut call.
            SceneManager.sceneLoaded += (_, __) => _CurrentTarget = null;
        }

        #endregion

        public void UseInteractionRay(Vector3 rayOrigin, Vector3 rayDirection, float rayDistance)
        {
            if (EventSystem.current.IsPointerOverGameObject())
            {
                _CurrentTarget?.OnFocusOut();
                _CurrentTarget = null;
                return;
            }
            
            // The inverted mask casts against every layer except those in IgnoreLayerMask.
            var hitsCount = Physics.RaycastNonAlloc(
                rayOrigin,
                rayDirection,
                _ResultsHits,
                rayDistance,
                ~_Settings.IgnoreLayerMask.value);

            if (hitsCount <= 0)
            {
                _CurrentTarget?.OnFocusOut();
                _CurrentTarget = null;
                return;
            }
            
            IInteractionEventHandler result = null;
            // RaycastNonAlloc does not order its results, so hits are sorted by distance before
            // the nearest-first scan below.
            var hits = _ResultsHits.Take(hitsCount).OrderBy(x => x.distance).ToArray();
            
            for (var i = 0; i < hitsCount; i++)
            {
                var hit = hits[i];
                
                var needBlock = IsLayerEqual(_Settings.BlockRayMask, hit.transform.gameObject.layer);

                if (needBlock)
                {
                    break;
                }

                var interactionEventHandler = hit.collider.Get<IInteractionEventHandler>();

                if (interactionEventHandler == null || !interactionEventHandler.IsActive)
                {
                    continue;
                }
                
                // A non-blocking handler is only remembered; the loop goes on and a farther active
                // handler replaces it. The result is therefore the last active handler before the
                // first blocking handler or block-layer hit.
                result = interactionEventHandler;

                if (interactionEventHandler.IsBlocking)
                {
                    break;
                }
            }

            if (result == null)
            {
                _CurrentTarget?.OnFocusOut();
                _CurrentTarget = null;
                return;
            }

            // Same handler as last call: no events are raised again, so OnFocusIn fires once per
            // focus change.
            if (result == _CurrentTarget)
            {
                return;
            }
            
            _CurrentTarget?.OnFocusOut();
            _CurrentTarget = result;
            _CurrentTarget.OnFocusIn();
        }

        /// <summary>
        /// Returns the target as updated by this call, or null when nothing is focused.
        /// </summary>
        public IInteractionEventHandler UseInteractionRayAndGetResult(Vector3 rayOrigin, Vector3 rayDirection, float rayDistance)
        {
            UseInteractionRay(rayOrigin, rayDirection, rayDistance);
            return _CurrentTarget;
        }
        
        private bool IsLayerEqual(LayerMask layerMask, int layerValue)
        {
            // OR-ing the layer's bit into the mask leaves it unchanged only if that bit was
            // already set. Example: mask 8 and layer 3 gives 8|8 = 8, true; layer 2 gives 8|4 =
            // 12, false.
            return (((((int)layerMask) | (1 << layerValue)))) == ((int)layerMask);
        }
    }
}
