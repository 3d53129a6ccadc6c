/*
 * Points the trigger module of each particle system under this object, including inactive ones, at
 * the colliders from the injected ParticleKillerData, then enables the module. It returns early
 * without changes when the data is missing, there are no particle systems, or the collider list is
 * empty.
 */
using System.Linq;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Systems.Effects
{
    public sealed class ParticleTriggerColliderSetter : MonoBehaviour
    {
        [Inject] private ParticleKillerData _Data;

        private void Start()
        {
            if (_Data == null)
            {
                Debug.LogWarning("Particle killer data is null");
                return;
            }
            
            var particleSystems = GetComponentsInChildren<ParticleSystem>(true);
            if (particleSystems == null || particleSystems.Length == 0)
                return;

            var triggerModules = particleSystems.Select(x => x.trigger).ToArray();

            var colliders = _Data.Colliders;
            
            if (colliders.Count == 0)
            {
                Debug.LogWarning("Particle killer data has 0 colliders");
                return;
            }
            
            for (int i = 0; i < triggerModules.Length; i++)
            {
                for (int j = 0; j < colliders.Count; j++)
                {
                    // Each collider goes into the slot matching its list index, so slots 0 to
                    // Count - 1 are filled in list order.
                    triggerModules[i].SetCollider(j, colliders[j]);
                }

                triggerModules[i].enabled = true;
            }
        }
    }
}
