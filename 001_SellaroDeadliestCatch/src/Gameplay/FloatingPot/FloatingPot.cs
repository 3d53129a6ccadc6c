/*
 * Simulates a round and an oblong buoy joined by a rope to a rigidbody control point that belongs
 * to a crab pot. Every FixedUpdate syncs the element's position with the injected CrabPot and
 * applies rope spring forces. While free-floating, it also pushes the buoys toward a target gap
 * and centres and sizes a trigger sphere between them. When an object with interaction components
 * enters the trigger, those components receive the control point and the state becomes Catched.
 * That state hides the trigger until a release callback restores FreeFloat. Awake caches the
 * rigidbodies that the other methods use.
 */
using System;
using System.Collections.Generic;
using Sellaro.Core;
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.FloatingPot
{
    public class FloatingPot : MonoBehaviour
    {
        /// <summary>
        /// Implemented by objects that can grab the buoy. OnCatch gets the control point, the
        /// connected cage and a callback that returns the pot to FreeFloat.
        /// </summary>
        public interface IInteractionComponent
        {
            /// <summary>
            /// FloatingPot adds a handler here that restores FreeFloat and then calls OnReleased,
            /// so invoking Release ends a catch.
            /// </summary>
            Action Release { get; set; }
            
            void OnCatch(Transform controlPoint, ICoilerAttachableComponent cage, Action onReleasedAction);
            void OnReleased();
        }

        /// <summary>
        /// FreeFloat runs buoy separation and trigger updates; Catched runs only the rope forces.
        /// </summary>
        private enum State
        {
            FreeFloat,
            Catched
        }
        
        [SerializeField]
        [BoxGroup("References")]
        private FloatingPotSettings _Settings;

        [SerializeField]
        [BoxGroup("Buoys")]
        private Transform _RoundBuoy;
        [SerializeField]
        [BoxGroup("Buoys")]
        private Transform _RoundBuoyConnectionPoint;
        
        [SerializeField]
        [BoxGroup("Buoys")]
        private Transform _OblongBuoy;

        [SerializeField]
        [BoxGroup("Buoys")]
        private Transform _OblongBuoyConnectionPoint;

        [SerializeField]
        [BoxGroup("References")]
        private Transform _ControlPoint;
        [SerializeField]
        [BoxGroup("References")]
        private SphereCollider _Trigger;

        [SerializeField]
        [BoxGroup("References")]
        private HermiteRenderer _BuoyRenderer;
        
        private Rigidbody _RoundBuoyRigidbody;
        
        
        private Rigidbody _OblongBuoyRigidbody;
        
        private Rigidbody _ControlPointRigidbody;
        
        private InfiniteWorldElement _InfiniteWorldElement;
        
        /// <summary>
        /// Original parent of the control points, captured in Awake so UnsetParent can put them
        /// back.
        /// </summary>
        private Transform _Parent;
        
        
        private State _State = State.FreeFloat;

        /// <summary>
        /// Supplied by the BindInstance call in FloatingFactory when this prefab is instantiated.
        /// </summary>
        [Inject]
        private CrabPot.CrabPot _CrabPot;
    
        /// <summary>
        /// Upper limit on the size of each buoy's rope force per physics step.
        /// </summary>
        [SerializeField]
        [BoxGroup("Settings")]
        private float _MaxForce = 100;
        /// <summary>
        /// Speed limit applied to both buoy rigidbodies after the rope forces.
        /// </summary>
        [SerializeField]
        [BoxGroup("Settings")]
        private float _MaxVelocity = 10;

        [SerializeField]
        private List<Transform> _CrabPotControlPoints = new List<Transform>();

        /// <summary>
        /// The trigger's transform, whose position follows the buoy midpoint while free-floating.
        /// </summary>
        public Transform BuoyancyPoint => _Trigger.transform;

        public ICoilerAttachableComponent ConnectedCage { get; set; }

        
        /// <summary>
        /// Turning isKinematic off hands the control point back to physics; Disable makes it
        /// kinematic so forces no longer move it.
        /// </summary>
        public void Enable()
        {
            _RoundBuoy.gameObject.SetActive(true);
            _OblongBuoy.gameObject.SetActive(true);

            _ControlPointRigidbody.isKinematic = false;
        }
        
        public void Disable()
        {
            _RoundBuoy.gameObject.SetActive(false);
            _OblongBuoy.gameObject.SetActive(false);

            _ControlPointRigidbody.isKinematic = true;
        }

        /// <summary>
        /// SetParent with worldPositionStays true keeps each control point at the same place in
        /// world space.
        /// </summary>
        public void SetParentOfCrabPotControlPoints(Transform parent)
        {
            for (int i = 0; i < _CrabPotControlPoints.Count; i++) {
                _CrabPotControlPoints[i].SetParent(parent, true);
            }
        }

        public void UnsetParent()
        {
            SetParentOfCrabPotControlPoints(_Parent);
            Submerge();
        }

        /// <summary>
        /// Moves each control point 20 world units straight down.
        /// </summary>
        public void Submerge()
        {
            for (int i = 0; i < _CrabPotControlPoints.Count; i++) {
                _CrabPotControlPoints[i].position += Vector3.down * 20;
            }
        }

        /// <summary>
        /// Control points are destroyed one by one because reparenting may have moved them out of
        /// this hierarchy, where destroying this object would not reach them.
        /// </summary>
        public void Destroy()
        {
            for (int i = 0; i < _CrabPotControlPoints.Count; i++) {
                Destroy(_CrabPotControlPoints[i].gameObject);
            }
            
            Destroy(gameObject);
        }
        
        private void Awake()
        {
            _RoundBuoyRigidbody = _RoundBuoy.GetComponent<Rigidbody>();
            _OblongBuoyRigidbody = _OblongBuoy.GetComponent<Rigidbody>();
            _ControlPointRigidbody = _ControlPoint.GetComponent<Rigidbody>();
            _InfiniteWorldElement = GetComponent<InfiniteWorldElement>();

            // The list needs at least one control point, because index 0 throws on an empty list.
            _Parent = _CrabPotControlPoints[0].parent;
        }

        private void FixedUpdate()
        {
            // Takes X and Z from the crab pot and Y from this object; pot (100, -50, 20) with own
            // y 0.3 gives (100, 0.3, 20).
            Vector3 floatingPotPosition = _CrabPot.Position;
            floatingPotPosition.y = transform.position.y;
            // Passes the trigger's current position to the crab pot on every physics step.
            _CrabPot.PositionCollider = _Trigger.transform.position;

            _InfiniteWorldElement.Set(floatingPotPosition);
            // Rope forces act in both states; only FreeFloat adds separation and trigger sizing.
            UpdateRope();

            switch (_State) {
                case State.FreeFloat:
                    SeparateBuoys();
                    UpdateCollider();
                    break;
            }
        }

        private void OnTriggerEnter(Collider collider)
        {
            // ConnectedCage must be assigned before any trigger contact, and contacts are ignored
            // while the cage is not attachable.
            if (!ConnectedCage.Object.Attachable) {
                return;
            }
            
            bool isSet = false;
            
            // Every interaction component on the entering object is wired up; if there is none,
            // the state stays as it is.
            IInteractionComponent[] interactionComponents = collider.gameObject.GetComponents<IInteractionComponent>();

            for (int i = 0; i < interactionComponents.Length; i++) {
                IInteractionComponent component = interactionComponents[i];
                component.OnCatch(_ControlPoint, ConnectedCage, () =>
                {
                    SwitchState(State.FreeFloat);
                });
                
                component.Release += () =>
                {
                    SwitchState(State.FreeFloat);
                    component.OnReleased();
                };
                
                isSet = true;
            }

            if (isSet) {
                // Catched disables the trigger object, so further contacts are not handled until
                // FreeFloat returns.
                SwitchState(State.Catched);
            }
        }

        /// <summary>
        /// A call with the current state returns early, and the trigger object is active exactly
        /// while in FreeFloat.
        /// </summary>
        private void SwitchState(State state)
        {
            if (_State == state) {
                return;
            }

            _State = state;

            switch (_State) {
                case State.FreeFloat:
                    _Trigger.gameObject.SetActive(true);
                    break;
                case State.Catched:
                    _Trigger.gameObject.SetActive(false);
                    break;
            }
        }

        private void UpdateRope()
        {
            Vector3 oblongBuoyPoint = _OblongBuoyConnectionPoint.position;
            Vector3 roundBuoyPoint = _RoundBuoyConnectionPoint.position;
            Vector3 controlPoint = _ControlPoint.position;
            float force = _Settings.RopeBuoyForce;
            
            float ropeLength = _BuoyRenderer.Length;
            

            // Positive when the rendered rope is shorter than the configured length and negative
            // when it is longer; RopeLength 10 and a rendered length of 12 give -2.
            float restLength = _Settings.RopeLength - ropeLength;


            // Unit direction from the control point to the midpoint of the two buoy connection
            // points.
            Vector3 floatingPotOut = ((oblongBuoyPoint + roundBuoyPoint) * 0.5f - controlPoint).normalized;

            // With restLength -2 and RopeBuoyForce 10, the control point gets a force of 20 toward
            // the midpoint; a slack rope pushes it away instead.
            _ControlPointRigidbody.AddForce(restLength * force * -floatingPotOut);

            Vector3 oblongBuoyPointDirection = (controlPoint - oblongBuoyPoint).normalized;
            Vector3 roundBuoyPointDirection = (controlPoint - roundBuoyPoint).normalized;
            Vector3 velocityDirection = _ControlPointRigidbody.velocity.normalized;

            // Each coefficient is 0 when the control point moves away from or sideways to that
            // buoy and rises to 1 when it heads straight at it. Zero velocity normalizes to zero
            // and also gives 0.
            float oblongBuoyPointCoefficient = Mathf.Clamp01(-Vector3.Dot(velocityDirection, oblongBuoyPointDirection));
            float roundBuoyPointCoefficient = Mathf.Clamp01(-Vector3.Dot(velocityDirection, roundBuoyPointDirection));

            // The offset is not normalized, so the force grows with distance. restLength -2, force
            // 10, coefficient 0.5 and a 4-unit gap give 40 toward the control point.
            Vector3 oblongBuoyForce = -restLength * force * oblongBuoyPointCoefficient * (controlPoint - oblongBuoyPoint);
            Vector3 roundBuoyForce = -restLength * force * roundBuoyPointCoefficient * (controlPoint - roundBuoyPoint);

            // Limits the size to _MaxForce while keeping the direction; a zero force stays zero.
            oblongBuoyForce = oblongBuoyForce.normalized * Mathf.Min(oblongBuoyForce.magnitude, _MaxForce);
            roundBuoyForce = roundBuoyForce.normalized * Mathf.Min(roundBuoyForce.magnitude, _MaxForce);

            _OblongBuoyRigidbody.AddForceAtPosition(oblongBuoyForce, oblongBuoyPoint);
            _RoundBuoyRigidbody.AddForceAtPosition(roundBuoyForce, roundBuoyPoint);


            // Speeds above _MaxVelocity are scaled down to it without changing direction.
            Vector3 oblongBuoyRigidbodyVelocity = _OblongBuoyRigidbody.velocity;
            if (oblongBuoyRigidbodyVelocity.magnitude > _MaxVelocity) {
                _OblongBuoyRigidbody.velocity = oblongBuoyRigidbodyVelocity.normalized * _MaxVelocity;
            }
            
            Vector3 roundBuoyRigidbodyVelocity = _RoundBuoyRigidbody.velocity;
            if (roundBuoyRigidbodyVelocity.magnitude > _MaxVelocity) {
                _RoundBuoyRigidbody.velocity = roundBuoyRigidbodyVelocity.normalized * _MaxVelocity;
            }
        }

        private void UpdateCollider()
        {
            Vector3 oblongPosition = _OblongBuoy.position;
            Vector3 roundPosition = _RoundBuoy.position;

            // The trigger sits at the buoy midpoint. With TriggerScale 1 its radius is half the
            // gap, so buoys 6 apart give a radius of 3 that reaches both buoy centres.
            Vector3 colliderPosition = (oblongPosition + roundPosition) * 0.5f;
            float colliderRadius = (oblongPosition - roundPosition).magnitude;

            _Trigger.radius = _Settings.TriggerScale * colliderRadius * 0.5f;
            _Trigger.transform.position = colliderPosition;
        }


        private void SeparateBuoys()
        {
            Vector3 oblongBuoyPosition = _OblongBuoy.position;
            Vector3 roundBuoyPosition = _RoundBuoy.position;

            Vector3 floatingPotOut = (oblongBuoyPosition - roundBuoyPosition);
            Vector3 floatingPotOutDirection = floatingPotOut.normalized;
            float distance = floatingPotOut.magnitude;

            // Grows as the gap approaches RopeLength: with RopeLength 10, a gap of 7 gives 1/9 ≈
            // 0.11 and a gap of 9 gives 1.
            float magneticForce = 1 / Mathf.Pow((_Settings.RopeLength - distance), 2);
            
            // Points from the round buoy to the oblong one, scaled by how far the gap is from
            // SeparationDistance. A gap of 7 with SeparationDistance 5 and SeparationForce 5 gives
            // 10.
            Vector3 separationForce = (distance - _Settings.SeparationDistance) * _Settings.SeparationForce * floatingPotOutDirection;
            Vector3 attractionForce = magneticForce * floatingPotOutDirection;

            Vector3 force = separationForce + attractionForce;

            // The buoys get opposite forces. A positive total draws them together, and a negative
            // total, from a gap under SeparationDistance, pushes them apart. The attraction term
            // always draws them together.
            _OblongBuoyRigidbody.AddForce(-force);
            _RoundBuoyRigidbody.AddForce(force);
        }

        /// <summary>
        /// Sums the distances between consecutive points; fewer than two points give 0.
        /// </summary>
        private float CalculateRopeLength(IReadOnlyList<Vector3> points)
        {
            float distance = 0;
            for (int i = 0; i < points.Count - 1; i++) {
                distance += Vector3.Distance(points[i], points[i + 1]);
            }
            
            return distance;
        }
    }
}
