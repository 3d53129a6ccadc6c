/*
 * Applies buoyancy to a rigidbody on every physics step. Each sampler below the water line pushes
 * up at its own position with a rebound term scaled by its submersion and a damping term scaled by
 * its velocity. Both terms use the settings coefficients and the sampler's own multipliers.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;
using Serialization = UnityEngine.Serialization.FormerlySerializedAsAttribute;

namespace Sellaro.DeadliestCatch.Gameplay.WaterPhysics
{
    public sealed class WaterPhysics : MonoBehaviour
    {
        [SerializeField, BoxGroup("References")]
        private WaterPhysicsSettings _Settings;

        [SerializeField, BoxGroup("References")]
        private Rigidbody _Rigidbody;

        [SerializeField, BoxGroup("References")]
        private List<WaterLevelSampler> _Samplers;

        private void FixedUpdate( )
        {
            var rebound = _Settings.Rebound;
            var damping = _Settings.Damping;
            var upRebound = Vector3.up * rebound;
            var upDamping = Vector3.up * damping;
            // With no samplers the loop never runs, so the mass division below is never reached.
            var samplersCount = _Samplers.Count;

            foreach (var sampler in _Samplers )
            {
                var position = sampler.transform.position;
                var submersion = sampler.Submersion;
                var velosity = sampler.Velocity;

                if ( submersion < 0f || sampler.State == WaterLevelSampler.SubmersionState.AboveWater )
                {
                    continue;
                }

                // The mass share uses every sampler, including skipped ones. For example, 1000 kg
                // over 4 samplers gives 250 per sampler even when only two are submerged.
                var mass = _Rigidbody.mass / samplersCount;
                var force = ( submersion * sampler.ReboundMultiplier * upRebound + velosity * sampler.DampingMultiplier * upDamping ) * mass;
                _Rigidbody.AddForceAtPosition( force, position );
            }
        }
    }
}
