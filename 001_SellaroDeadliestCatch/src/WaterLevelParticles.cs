/*
 * Drives a group of particle systems from two WaterLevelSampler points. Every frame it moves this
 * transform to the midpoint between the samplers and aims it along the line joining them. It then
 * scales each system's emission rate, start speed and start size from the values captured in
 * Awake. The scale comes from curves of the samplers' averaged Velocity. The shape radius is half
 * the sampler distance, so the emitter spans the segment. The editor Match button and the gizmos
 * use the same placement math outside play mode.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch
{
    public sealed class WaterLevelParticles : MonoBehaviour
    {
        [SerializeField, BoxGroup("References")] private WaterLevelSampler _First;
        [SerializeField, BoxGroup("References")] private WaterLevelSampler _Second;

        [SerializeField, BoxGroup("Settings")] private float _MaxVelocity = 5;
        [SerializeField, BoxGroup("Settings")] private AnimationCurve _EmissionOverVelocity = AnimationCurve.Linear(0, 0, 1, 1);
        [SerializeField, BoxGroup("Settings")] private AnimationCurve _SpeedOverVelocity = AnimationCurve.Linear(0, 0, 1, 1);
        [SerializeField, BoxGroup("Settings")] private AnimationCurve _SizeOverVelocity = AnimationCurve.Linear(0, 0, 1, 1);
        /// <summary>
        /// When set, the placement frame uses world up instead of the parent's up, in both
        /// UpdateEmitterPosition and the gizmos.
        /// </summary>
        [SerializeField, BoxGroup("Settings"), Tooltip("Try to point up at all times")] private bool _LockUp = false;

        private Transform _Transform;

        /// <summary>
        /// Index i in this list and in _ParticleSystemBaseParameters refers to the same system.
        /// Both are filled together in Awake and have to stay in step for UpdateParticles.
        /// </summary>
        private readonly List<ParticleSystem> _ParticleSystems = new();
        private readonly List<ParticleSystemBaseParameters> _ParticleSystemBaseParameters = new();

        [ShowInInspector, BoxGroup("Preview"), ReadOnly]
        private float _Velocity;

        private struct ParticleSystemBaseParameters
        {
            public float RateOverTimeMultiplier;
            public float Speed;
            public float Size;
        }

        private void Awake()
        {
            _Transform = GetComponent<Transform>();

            // Includes inactive children and any ParticleSystem on this object itself. The list is
            // filled only once, so systems added later are not driven.
            _Transform.GetComponentsInChildren(true, _ParticleSystems);

            foreach (var particle in _ParticleSystems)
            {
                var main = particle.main;

                // The authored multipliers are stored as base values, so each frame scales from
                // them instead of compounding on the previous frame's result.
                ParticleSystemBaseParameters parameters = new()
                {
                    RateOverTimeMultiplier = particle.emission.rateOverTimeMultiplier,
                    Speed = main.startSpeedMultiplier,
                    Size = main.startSizeMultiplier
                };
                _ParticleSystemBaseParameters.Add(parameters);
            }
        }

        private void Update()
        {
            UpdateEmitterPosition(_Transform);
            UpdateParticles(_ParticleSystems);
        }

        private void OnDrawGizmos()
        {
            // The sampler-dependent gizmos need both references; otherwise nothing is drawn.
            if (_First == null || _Second == null) return;

            Gizmos.color = new(0.7f, 1, 0.1f);
            Gizmos.DrawLine(_First.Position, _Second.Position);

            Vector3 firstPos = _First.Position;
            Vector3 secondPos = _Second.Position;
            Vector3 pos = (firstPos + secondPos) * 0.5f;
            Vector3 axis = (secondPos - firstPos).normalized;
            // Reads transform.parent.up, so the gizmo needs a parent transform, as
            // UpdateEmitterPosition does.
            Vector3 up = transform.parent.up;
            Vector3 right = Vector3.Cross(axis, up).normalized;
            Vector3 forward = Vector3.Cross(right, axis);
            if (_LockUp)
            {
                right = Vector3.Cross(axis, Vector3.up).normalized;
                forward = Vector3.Cross(right, axis).normalized;
            }

            Gizmos.color = Color.green;
            Gizmos.DrawLine(pos, pos + forward);
            Gizmos.color = Color.blue;
            Gizmos.DrawLine(pos, pos + axis);
            Gizmos.color = Color.red;
            Gizmos.DrawLine(pos, pos + right);
        }

        [Button, HideInPlayMode]
        private void Match()
        {
            // Editor-only snap to the samplers. Outside play mode their Position is set by their
            // own OnDrawGizmos.
            if (_First == null || _Second == null)
            {
                Debug.LogError("FloatingObjectParticles not assigned");
                return;
            }
            UpdateEmitterPosition(transform);
        }

        private void UpdateParticles(List<ParticleSystem> particles)
        {
            // Parameters
            Vector3 firstPos = _First.Position;
            // Positions are read once and reused, so the radius and velocity come from the same
            // sampler state.
            Vector3 secondPos = _Second.Position;
            float distance = Vector3.Distance(firstPos, secondPos);

            // Averaging the two sampler velocities means opposite motions cancel: +1 and -1 give
            // 0.
            float velocity = (_First.Velocity + _Second.Velocity) * 0.5f;
            // _Velocity is only stored for the inspector preview.
            _Velocity = velocity;

            // Local (clamped) velocity
            float localVelocity = velocity / _MaxVelocity;

            // Evaluations
            float emissionEvaluation = _EmissionOverVelocity.Evaluate(localVelocity);
            // With the default _MaxVelocity of 5, a velocity of 2.5 evaluates each curve at 0.5.
            // Velocities beyond ±5 give times outside 0 to 1, where the curve's wrap mode decides
            // the result.
            float speedEvaluation = _SpeedOverVelocity.Evaluate(localVelocity);
            float sizeEvaluation = _SizeOverVelocity.Evaluate(localVelocity);

            // Apply settings
            for (int i = 0; i < particles.Count; i++)
            {
                // For each particle
                // Emission
                var emission = particles[i].emission;
                // For example, a base rate of 20 with an emission evaluation of 0.5 becomes 10. An
                // evaluation of 0 stops emission.
                emission.rateOverTimeMultiplier = _ParticleSystemBaseParameters[i].RateOverTimeMultiplier * emissionEvaluation;

                // Main
                var main = particles[i].main;
                main.startSpeedMultiplier = _ParticleSystemBaseParameters[i].Speed * speedEvaluation;
                main.startSizeMultiplier = _ParticleSystemBaseParameters[i].Size * sizeEvaluation;

                var shape = particles[i].shape;
                // Half the sampler distance lets the shape reach both samplers from the midpoint:
                // samplers 4 units apart give radius 2.
                shape.radius = distance * 0.5f;
            }
        }

        private void UpdateEmitterPosition(Transform trans)
        {
            // Sampler Data
            Vector3 firstPos = _First.Position;
            Vector3 secondPos = _Second.Position;
            Vector3 pos = (firstPos + secondPos) * 0.5f;
            // If the two samplers coincide, axis is a zero vector and so are right and forward.
            Vector3 axis = (secondPos - firstPos).normalized;
            // The parent's up is the reference direction, so this transform needs a parent.
            Vector3 up = trans.parent.up;

            // Orientation
            Vector3 right = Vector3.Cross(axis, up).normalized;
            // right is perpendicular to both the sampler line and the reference up, and forward is
            // perpendicular to right and the line. The transform is then aimed along -right with
            // forward as its up hint.
            Vector3 forward = Vector3.Cross(right, axis).normalized;

            // Axis Lock
            if (_LockUp)
            {
                // Using world up keeps forward as close to world up as the sampler line allows,
                // however the parent tilts.
                right = Vector3.Cross(axis, Vector3.up).normalized;
                forward = Vector3.Cross(right, axis).normalized;
            }

            // Assignment
            trans.position = pos;

            // Assignment of the rotation
            trans.LookAt(pos - right, forward);
        }
    }
}
