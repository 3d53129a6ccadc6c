/*
 * Casts rays along the object's forward axis into a shared 32-slot hit buffer to find crane
 * targets below the head. One cast checks whether a held object may be dropped; another finds the
 * first pickable crab pot at rest and reports it through two events; two more track which object
 * is highlighted and which can be described. The pickable cast acts on the highlight and
 * description targets left by the most recent of those two casts.
 */
using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.ItemOrganization;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.Messages;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public class CraneRaycastComponent : MonoBehaviour
    {
        /// <summary>
        /// Compared with squared speed, so 0.2 allows about 0.45 units per second: a pot at 0.4
        /// (0.16) qualifies, one at 0.5 (0.25) does not.
        /// </summary>
        [Tooltip("Maximum squared magnitude to be considered as not moving.")] private float MaxSquaredMagnitude = 0.2f;

        public event EventHandler<CraneRaycastArgs.AttachableDetected>          OnAttachableDetected;
        public event EventHandler<CraneRaycastArgs.AttachableComponentDetected> OnAttachableComponentDetected;

        private float _DebugGizmoLastRaycastLength = 5.0f;

        // These are static structs, so no need to garbage problem here.
        private readonly RaycastHit[] _RaycastHits = new RaycastHit[32];

        /// <summary>
        /// Kept between frames so focus can be moved or dropped, and so a refused pick can notify
        /// the described pot.
        /// </summary>
        private CraneComponent.ICraneHighlightComponent   _LastHighlightedCrabPot;
        private CraneComponent.ICraneDescriptionComponent _LastDescribedCrabPot;

        /// <summary>
        /// Casts without a layer mask and looks only at colliders tagged CraneDropArea. A launcher
        /// accepts the drop only while empty and an organizer always accepts; a tagged object with
        /// neither is skipped and the next hit checked. With no accepting hit the result is false.
        /// </summary>
        public bool RaycastForCraneDropArea(float maxDistance)
        {
            int length = Physics.RaycastNonAlloc(transform.position, transform.forward, _RaycastHits, maxDistance);
            for (int i = 0; i < length; ++i)
            {
                RaycastHit hit = _RaycastHits[i];
                if (hit.collider.gameObject.CompareTag("CraneDropArea"))
                {
                    LauncherComponent launcher = hit.collider.gameObject.GetComponent<LauncherComponent>();

                    if (launcher != null)
                    {
                        if (((Launcher)launcher.Entity).HasLaunchable)
                        {
                            Debug.LogWarning( "There is already object on launcher!");
                            return false;
                        }

                        Debug.LogWarning("Launcher is empty. Proceed!");
                        return true;
                    }

                    if (hit.collider.gameObject.GetComponent<ObjectOrganizerComponent>() != null)
                    {
                        Debug.LogWarning( "Drop into organizer!");
                        return true;
                    }
                }
            }

            Debug.LogWarning("Cannot drop the pot here!");
            return false;
        }

        /// <summary>
        /// Scans hits until the first pickable one; a refused hit notifies the last described pot,
        /// drops the highlight and moves on. For the first pickable hit at rest, the
        /// transform-and-distance event fires before the attach event, so listeners hold both
        /// before attaching. The highlight is then dropped and scanning stops, even when the pot is
        /// moving or has no rigidbody.
        /// </summary>
        public void RaycastForPickable(float checkDistance, LayerMask layerMask, bool invokeAttach = true)
        {
            int length = Physics.RaycastNonAlloc(transform.position, transform.forward, _RaycastHits, checkDistance, layerMask);
            for (int i = 0; i < length; i++)
            {
                
                // Each hit on the mask must carry a crab pot entity component whose entity is
                // ICraneAttachable.
                ICraneAttachable attachable = (ICraneAttachable)_RaycastHits[i].transform.GetComponent<IEntityComponent<Gameplay.CrabPot.CrabPot>>().Entity;

                if (!attachable.CanPick)
                {
                    if (_LastDescribedCrabPot != null)
                    {
                        _LastDescribedCrabPot.OnCranePickupTry();
                    }

                    if (_LastHighlightedCrabPot != null)
                    {
                        _LastHighlightedCrabPot.OnCraneFocusOut();
                    }

                    continue;
                }

                Rigidbody rb = _RaycastHits[i].transform.GetComponent<Rigidbody>();
                if (rb != null)
                {
                    if (rb.velocity.sqrMagnitude <= MaxSquaredMagnitude)
                    {
                        OnAttachableComponentDetected?.Invoke(this, new CraneRaycastArgs.AttachableComponentDetected(_RaycastHits[i].transform, _RaycastHits[i].distance));
                        OnAttachableDetected?.Invoke(this, new CraneRaycastArgs.AttachableDetected(attachable, invokeAttach));
                    }
                }

                if (_LastHighlightedCrabPot != null)
                {
                    _LastHighlightedCrabPot.OnCraneFocusOut();
                }

                break;
            }

            // Only this cast sets the gizmo length.
            _DebugGizmoLastRaycastLength = checkDistance;
        }

        /// <summary>
        /// The first highlight component on the ray gains focus every frame, and a different
        /// previous one loses it first. Focus is cleared only when the ray hits nothing at all.
        /// </summary>
        public void RaycastForHighlighter(float checkDistance, LayerMask layerMask, bool invokeAttach = true)
        {
            int length = Physics.RaycastNonAlloc(transform.position, transform.forward, _RaycastHits, checkDistance, layerMask);
            for (int i = 0; i < length; i++)
            {
                CraneComponent.ICraneHighlightComponent craneHighlightComponent = _RaycastHits[i].transform.GetComponent<CraneComponent.ICraneHighlightComponent>();

                if (craneHighlightComponent != null)
                {
                    if (_LastHighlightedCrabPot != craneHighlightComponent)
                    {
                        if (_LastHighlightedCrabPot != null)
                        {
                            _LastHighlightedCrabPot.OnCraneFocusOut();
                        }
                    }

                    _LastHighlightedCrabPot = craneHighlightComponent;
                    _LastHighlightedCrabPot.OnCraneFocusIn();
                    break;
                }
            }

            if (_LastHighlightedCrabPot != null && length == 0)
            {
                _LastHighlightedCrabPot.OnCraneFocusOut();
                _LastHighlightedCrabPot = null;
            }
        }

        /// <summary>
        /// Keeps the first description component on the ray; the reference is cleared only when the
        /// ray hits nothing.
        /// </summary>
        public void RaycastForDescription(float checkDistance, LayerMask layerMask, bool invokeAttach = true)
        {
            int length = Physics.RaycastNonAlloc(transform.position, transform.forward, _RaycastHits, checkDistance, layerMask);
            for (int i = 0; i < length; i++)
            {
                CraneComponent.ICraneDescriptionComponent craneDescriptionComponent = _RaycastHits[i].transform.GetComponent<CraneComponent.ICraneDescriptionComponent>();

                if (craneDescriptionComponent != null)
                {
                    _LastDescribedCrabPot = craneDescriptionComponent;
                    break;
                }
            }

            if (_LastDescribedCrabPot != null && length == 0)
            {
                _LastDescribedCrabPot = null;
            }
        }

        private void OnDrawGizmos()
        {
            Color lastColor = Gizmos.color;
            Gizmos.color = Color.magenta;
            Gizmos.DrawRay(transform.position, transform.forward * _DebugGizmoLastRaycastLength);
            Gizmos.color = lastColor;
        }
    }
}
