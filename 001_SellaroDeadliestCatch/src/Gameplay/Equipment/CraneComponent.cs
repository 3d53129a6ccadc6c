/*
 * Makes the crane entity interactive by joining the injected Crane model to the scene's IK point,
 * head hierarchy and downward ray. Start seeds the head position and subscribes to Crane and
 * raycast events. Each Update aims the ray down, refreshes highlight and description targets,
 * applies any pending translation after radius and height checks, and pins a held object to the
 * attachment transform. A pick request either drops the held object over a valid drop area or
 * raycasts for a pickable, storing its transform and distance before asking the Crane to attach
 * it. Once the Crane reports the attachment, a coroutine lowers the IK point, parents the object
 * to the head and raises it again.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using JetBrains.Annotations;
using MEC;
using Sellaro.Core;
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Gameplay.Story;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.Messages;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    // Component of "turret entity" (non-movable crane base) which makes it interactive.
    public class CraneComponent : MonoBehaviour, ICraneStoryComponent, IEntityComponent<Crane>, IEntityComponent
    {
        /// <summary>
        /// Snapshot made when an object is attached to the head: the held transform, its parent
        /// before that (or _RootParent if it already sat under the head), and whether its rigidbody
        /// was kinematic.
        /// </summary>
        [Serializable]
        public class CraneAttachableComponent
        {
            [SerializeField] public Transform Transform;
            [SerializeField] public Transform PreviousParent;
            [SerializeField] public bool      WasKinematic;
        }

        /// <summary>
        /// Implemented by objects the ray can describe; CraneRaycastComponent calls
        /// OnCranePickupTry on the last described one when a pick hits something that cannot be
        /// picked.
        /// </summary>
        public interface ICraneDescriptionComponent
        {
            void OnCranePickupTry();
        }

        /// <summary>
        /// Implemented by objects that react to the downward ray: focus-in is sent every frame the
        /// ray rests on them, and focus-out when another target takes over, a pick is refused or
        /// the ray hits nothing.
        /// </summary>
        public interface ICraneHighlightComponent
        {
            void OnCraneFocusIn();
            void OnCraneFocusOut();
        }


        // Required interface.
        public IEntity Entity => _Crane;
        /// <summary>
        /// Crane base: the centre of the allowed circle, the reference for the height limits, and
        /// the frame the controller's move calls are given.
        /// </summary>
        public Transform MovementRoot
        {
            get { return _MovementRoot; }
        }

        /// <summary>
        /// Target the crane head follows; it is tweened during a pickup and otherwise kept equal to
        /// the Crane's head position.
        /// </summary>
        public Transform IKPointToFollow
        {
            get { return _IKPointToFollow; }
            set { _IKPointToFollow = value; }
        }


        /// <summary>
        /// The head position is seeded before any handler is attached; the five Crane subscriptions
        /// are removed again in OnDestroy.
        /// </summary>
        private void Start()
        {
            // This component MUST follow the ik point.
            _Crane.SetHeadPosition(IKPointToFollow.position);

            _Crane.OnObjectAttached += OnObjectAttached;
            _Crane.OnObjectDetached += OnObjectDetached;
            _Crane.OnHeadPositionChanged += OnHeadPositionChanged;
            _Crane.OnPick += OnPick;
            _Crane.OnForcedMovement += CraneOnOnForcedMovement;

            _RaycastComponent.OnAttachableDetected += OnAttachableDetected;
            _RaycastComponent.OnAttachableComponentDetected += OnAttachableComponentDetected;
        }

        // Force the head position to be the same as crane component is, because silly tweening pushes it away.
        private void CraneOnOnForcedMovement(object sender, EventArgs e)
        {
            IKPointToFollow.position = _Crane.HeadPosition;
        }

        /// <summary>
        /// Holding something: detach only if the ray finds an empty launcher or an organizer, else
        /// the pick is ignored. Empty-handed: a pickable raycast with attach requests on, which
        /// leads into OnAttachableComponentDetected and OnAttachableDetected.
        /// </summary>
        private void OnPick(object sender, EventArgs e)
        {
            if (_Crane.IsObjectAttached)
            {
                if (_RaycastComponent != null && _RaycastComponent.RaycastForCraneDropArea(_CollisionCheckDistance))
                {
                    _Crane.DetachObject();
                }
            }
            else
            {
                if (_RaycastComponent != null)
                {
                    _RaycastComponent.RaycastForPickable(_CollisionCheckDistance, _RaycastCheckLayers);
                }
            }
        }

        private void Update()
        {
            if (_RaycastComponent != null)
            {
                // The ray component casts along its forward axis, so turning it to face straight
                // down makes all three raycasts probe below the head.
                _RaycastComponent.transform.LookAt(_RaycastComponent.transform.position + Vector3.down);
                _RaycastComponent.RaycastForHighlighter(_CollisionCheckDistance, _RaycastCheckLayers);
                _RaycastComponent.RaycastForDescription(_CollisionCheckDistance, _RaycastCheckLayers);
            }
            else
            {
                Debug.LogError("[CRANE]: Raycast Component is null in Update, that should not happen.");
            }

            // The pending translation is cleared after use so it is not applied again next frame.
            if (_Crane.NextTranslation != Vector3.zero && _Crane.InputState == Crane.InputStatus.Unlocked)
            {
                Move();
                _Crane.DiscardNextTranslation();
            }

            // Copying the attachment transform's pose every frame keeps the held object fixed to
            // wherever that transform moves.
            if (_CurrentlyAttachedComponent?.Transform != null)
            {
                _CurrentlyAttachedComponent.Transform.position = _AttachementTransform.position;
                _CurrentlyAttachedComponent.Transform.rotation = _AttachementTransform.rotation;
            }
        }

        /// <summary>
        /// Draws the head position, the ray origin, the min and max radius circles
        /// (DistanceConstraints x and y) around the base, and a cross at the minimum height
        /// (HeightConstraints.x).
        /// </summary>
        private void OnDrawGizmos()
        {
            if (_Crane == null || _Crane._Settings == null)
            {
                return;
            }

            Color lastColor = Gizmos.color;

            //FOLLOW POINT
            if (_Crane != null)
            {
                Gizmos.color = Color.magenta;
                Gizmos.DrawWireSphere(_Crane.HeadPosition, 0.5f);
            }


            //RAYCAST POINT
            if (_RaycastComponent != null)
            {
                Gizmos.color = Color.green;
                Gizmos.DrawWireSphere(_RaycastComponent.transform.position, 0.15f);
            }


            //CHECKING RADIUS
            if (_Crane != null && _MovementRoot != null)
            {
                Gizmos.color = Color.red;
                Gizmos.DrawWireSphere(_MovementRoot.position, _Crane.DistanceConstraints.x);
                Gizmos.DrawWireSphere(_MovementRoot.position, _Crane.DistanceConstraints.y);

                Gizmos.color = Color.grey;
                Vector3 checkpoint = _MovementRoot.position + _Crane.HeightConstraints.x * _MovementRoot.up;
                Gizmos.DrawLine(checkpoint, checkpoint + _MovementRoot.right * _Crane.DistanceConstraints.y);
                Gizmos.DrawLine(checkpoint, checkpoint - _MovementRoot.right * _Crane.DistanceConstraints.y);
                Gizmos.DrawLine(checkpoint, checkpoint + _MovementRoot.forward * _Crane.DistanceConstraints.y);
                Gizmos.DrawLine(checkpoint, checkpoint - _MovementRoot.forward * _Crane.DistanceConstraints.y);
            }

            Gizmos.color = lastColor;
        }

        private void OnDestroy()
        {
            _Crane.OnObjectAttached -= OnObjectAttached;
            _Crane.OnObjectDetached -= OnObjectDetached;
            _Crane.OnHeadPositionChanged -= OnHeadPositionChanged;
            _Crane.OnPick -= OnPick;
            _Crane.OnForcedMovement -= CraneOnOnForcedMovement;

            // The pickup coroutine is cancelled with this component, so its own UnlockMovement
            // would not run; unlocking here keeps the Crane from staying locked.
            _Crane.UnlockMovement();
        }

        void IEntityComponent.Initialize(IEntity entity)
        {
            // The cast throws if the entity is not a Crane.
            _Crane = (Crane)entity;
        }

        void IEntityComponent.Dispose()
        {
            // Destroying the GameObject runs OnDestroy, which removes the event handlers.
            Destroy(gameObject);
        }

        private void OnObjectDetached(object sender, EventArgs e)
        {
            // Physics is released first, then references are cleared so Update stops pinning the
            // object and the next pickup starts from empty.
            DetachObjectFromHead();
            ClearReferences();
        }

        private void OnObjectAttached(object sender, ICraneAttachable e)
        {
            if (_RaycastComponent != null)
            {
                // Casting again with invokeAttach false refreshes _TransformToAttach and
                // _DistanceToCurrentPickable without asking the Crane to attach a second time.
                _RaycastComponent.RaycastForPickable(_CollisionCheckDistance, _RaycastCheckLayers, false);
            }

            // Each leg takes half the duration: distance 4 at speed 2 gives 4 seconds, 2 down and
            // 2 up. CancelWith stops the coroutine if this component is destroyed.
            Timing.RunCoroutine(PickupCoroutine(_DistanceToCurrentPickable, _DistanceToCurrentPickable * 2f / _Crane.MovementSpeed).CancelWith(this));
        }

        private void OnAttachableDetected(object sender, CraneRaycastArgs.AttachableDetected e)
        {
            if (e.InvokeAttach)
            {
                _Crane.TryToAttachObject(e.Attachable);
            }
        }

        private void OnAttachableComponentDetected(object sender, CraneRaycastArgs.AttachableComponentDetected e)
        {
            _TransformToAttach = e.Attachable;
            _DistanceToCurrentPickable = e.Distance;
        }

        /// <summary>
        /// Parents the target under the head and makes its rigidbody kinematic so physics does not
        /// pull it away while carried; without a target or rigidbody it logs and changes nothing.
        /// </summary>
        private void AttachObjectToHead()
        {
            if (_TransformToAttach == null)
            {
                Debug.LogError("[URGENT Debug] Transform to attach is null!");
                return;
            }

            Rigidbody rb = _TransformToAttach.GetComponent<Rigidbody>();

            if (rb == null)
            {
                Debug.LogError("[URGENT Debug] Rigidbody is null!");
                return;
            }

            // The previous parent falls back to _RootParent when the object is already a child of
            // the head, so the head is never recorded as the parent to return to.
            CraneAttachableComponent craneAttachableComponent = new CraneAttachableComponent()
            {
                Transform = _TransformToAttach,
                PreviousParent = _TransformToAttach.parent != _HeadRoot ? _TransformToAttach.parent : _RootParent,
                WasKinematic = rb.isKinematic
            };

            _TransformToAttach.SetParent(_HeadRoot);
            rb.isKinematic = true;

            _CurrentlyAttachedComponent = craneAttachableComponent;

            if (_AttachementTransform == null)
            {
                Debug.LogError("[URGENT Debug] Attachment transform is null!");
                return;
            }

            // The attachment transform takes the object's current pose, so Update's first copy
            // does not snap the object.
            _AttachementTransform.position = _CurrentlyAttachedComponent.Transform.position;
            _AttachementTransform.rotation = _CurrentlyAttachedComponent.Transform.rotation;
        }

        /// <summary>
        /// Hands parenting to the object's TransposeLink, zeroes its velocity so it falls from
        /// rest, and turns kinematic off so physics takes over again.
        /// </summary>
        private void DetachObjectFromHead()
        {
            if (_CurrentlyAttachedComponent == null)
            {
                Debug.LogError("[URGENT Debug]: Trying to dettach object that is null.");
                return;
            }

            _CurrentlyAttachedComponent.Transform.Get<Systems.Transpose.TransposeLink>().SetParentAsStatic();
            Rigidbody rb = _CurrentlyAttachedComponent.Transform.GetComponent<Rigidbody>();
            rb.velocity = Vector3.zero;
            rb.isKinematic = false;
        }

        private void ClearReferences()
        {
            _CurrentlyAttachedComponent = null;
            _TransformToAttach          = null;
        }

        /// <summary>
        /// Runs the pickup in two equal timed legs: the IK point is tweened down by distance, the
        /// object is attached, then it is tweened back up. Movement and head swing stay locked
        /// throughout, and the world state steps through MovingDown, Picking, MovingUp and Up.
        /// </summary>
        private IEnumerator<float> PickupCoroutine(float distance, float duration)
        {
            Vector3 lastFollowPointPosition = IKPointToFollow.position;
            float   halfDuration            = duration * 0.5f;

            // Slow down, go down & fix head.
            _Crane.LockMovement();
            _HeadAlignComponent.Lock();
            _HeadAlignComponent.Align();

            _Crane.SetWorldState(Crane.WorldState.MovingDown);
            IKPointToFollow.DOMove(IKPointToFollow.position + Vector3.down * distance, halfDuration);
            yield return Timing.WaitForSeconds(halfDuration);

            // Pick the attachable and attach it to the head (animations, rigidbody...)
            _Crane.SetWorldState(Crane.WorldState.Picking);
            _Crane.CurrentlyAttachedObject.AttachToCrane();
            // Uses the _TransformToAttach set by the refresh raycast in OnObjectAttached.
            AttachObjectToHead();

            // Go up.
            _Crane.SetWorldState(Crane.WorldState.MovingUp);
            IKPointToFollow.DOMove(IKPointToFollow.position + Vector3.up * distance, halfDuration);
            yield return Timing.WaitForSeconds(halfDuration);

            _Crane.SetWorldState(Crane.WorldState.Up);

            _Crane.UnlockMovement();
            _HeadAlignComponent.Unlock();
            // Snapping to the recorded start position puts the IK point back where the pickup
            // began once both legs are done.
            IKPointToFollow.position = lastFollowPointPosition;
        }

        private void OnHeadPositionChanged(object sender, Vector3 e)
        {
            IKPointToFollow.position = _Crane.HeadPosition;
        }

        private void Move()
        {
            if (_Crane.InputState == Crane.InputStatus.Locked)
            {
                return;
            }

            // Either check may discard the pending translation before OrderMovement reads
            // NextTranslation.
            CheckRadius();
            CheckHeight();
            _Crane.OrderMovement(_Crane.NextTranslation);
        }

        // Handle the "no trespassing" rule of the cranes circular area -> Move slightly around if needed...
        private void CheckRadius()
        {
            // Works in the XZ plane on the IK point's next position, which counts as inside when
            // its flat distance from the base is above DistanceConstraints.x and below
            // DistanceConstraints.y; otherwise the translation is discarded. Only past the far
            // edge, with the edge point in the move's direction more than DistanceConstraints.y
            // away, is the crane turned around the base, by the sign of a 2D cross product.
            // Example: centre (0,0), limit 8, next point (9,1), move (0,1): edge point (0,8) is
            // about 11.4 away, cross = 9*7 - 1*(-9) = 72, so counter-clockwise.
            Vector3 circleCenter = _MovementRoot.position;
            Vector3 p            = IKPointToFollow.position + _Crane.NextTranslation;
            Vector2 circleCenterFlat = new Vector2(circleCenter.x, circleCenter.z);
            Vector2 pFlat            = new Vector2(p.x, p.z);

            bool markerOnInnerCircle  = Vector2.Distance(circleCenterFlat, pFlat) < _Crane.DistanceConstraints.y;
            bool markerOnOuterCircle  = Vector2.Distance(circleCenterFlat, pFlat) > _Crane.DistanceConstraints.x;
            bool markerWithinCircleXZ = markerOnInnerCircle && markerOnOuterCircle;

            if (markerWithinCircleXZ)
            {
                return;
            }

            // If point is located outside of circle: this calculates a new pos on circles edge.
            Vector2 markerCirclePoint =
                new Vector2(_Crane.NextTranslation.x, _Crane.NextTranslation.z).normalized *
                _Crane.DistanceConstraints.y + circleCenterFlat;

            // Determines which side of this point you are on.
            float outOfAreaSide = (pFlat.x - circleCenterFlat.x) * (markerCirclePoint.y - pFlat.y)
                                  - (pFlat.y       - circleCenterFlat.y) * (markerCirclePoint.x - pFlat.x);

            _Crane.DiscardNextTranslation();

            // Possible rule - the next position should not be outside of circles edge (from inner circle second condition).
            if (!markerOnInnerCircle && Vector2.Distance(markerCirclePoint, pFlat) > _Crane.DistanceConstraints.y)
            {
                if (outOfAreaSide < 0)
                {
                    // Make sth move.
                    _Crane.MoveAroundClockwise(_MovementRoot, IKPointToFollow);
                }
                else
                {
                    // Make sth move.
                    _Crane.MoveAroundCounterClockwise(_MovementRoot, IKPointToFollow);
                }
            }
        }

        /// <summary>
        /// The allowed band is the base height plus HeightConstraints x to y. Any overshoot
        /// discards the whole translation, horizontal part included: base y 0, limits 1 to 5, IK y
        /// 4.8 plus 0.5 gives 5.3, clamped to 5, so nothing moves.
        /// </summary>
        private void CheckHeight()
        {
            float minYheight = _MovementRoot.position.y;
            float nextY      = IKPointToFollow.position.y + _Crane.NextTranslation.y;

            float safeHeight = Mathf.Clamp(nextY, _Crane.HeightConstraints.x + minYheight, _Crane.HeightConstraints.y + minYheight);

            if (!Mathf.Approximately(nextY, safeHeight))
            {
                _Crane.DiscardNextTranslation();
            }
        }
        
        void ICraneStoryComponent.Activate()
        {
            
        }

        void ICraneStoryComponent.Deactivate()
        {
        }

        [SerializeField]                  private Transform      _IKPointToFollow;
        [SerializeField]                  private Transform      _HeadRoot;
        /// <summary>
        /// Fallback parent recorded when the target already sits under _HeadRoot.
        /// </summary>
        [SerializeField]                  private Transform      _RootParent;
        [SerializeField]                  private HeadAlignComponent _HeadAlignComponent;
        /// <summary>
        /// Set by OnAttachableComponentDetected and cleared on detach.
        /// </summary>
        [SerializeField]                  private Transform      _TransformToAttach;
        [SerializeField]                  private Transform      _AttachementTransform;
        [SerializeField]                  private Transform      _MovementRoot;
        /// <summary>
        /// Set on attach and cleared on detach; Update pins the object only while it is set.
        /// </summary>
        [SerializeField]                  private CraneComponent.CraneAttachableComponent _CurrentlyAttachedComponent;
        /// <summary>
        /// Injected, and also assigned in IEntityComponent.Initialize.
        /// </summary>
        [ShowInInspector, NotNull, Inject] private Crane   _Crane;
        [SerializeField]                   private float            _CollisionCheckDistance = 10;
        /// <summary>
        /// Ray distance to the current target; the pickup lowers the head by this much.
        /// </summary>
        [SerializeField]                   private float            _DistanceToCurrentPickable;
        [SerializeField]                   private UnityEngine.Projector _RaycastPositionProjector;

        [SerializeField] private CraneRaycastComponent _RaycastComponent;
        /// <summary>
        /// Mask for the pickable, highlight and description rays; the drop-area ray is cast without
        /// it.
        /// </summary>
        [SerializeField] private LayerMask             _RaycastCheckLayers;
    }
}
