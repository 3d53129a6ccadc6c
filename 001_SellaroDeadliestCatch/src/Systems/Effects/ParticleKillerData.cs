/*
 * Holds the list of colliders used by particle triggers and adds, at Awake, the colliders on this
 * object and its children. An installer binds one instance into the Zenject container for
 * injection.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Systems.Effects
{
    [System.Serializable]
    public sealed class ParticleKillerData : MonoBehaviour
    {
        public List<Collider> Colliders;

        private void Awake()
        {
            foreach (var collider in GetComponentsInChildren<Collider>())
            {
                // The Contains check keeps colliders already set in the inspector from being added
                // twice.
                if (!Colliders.Contains(collider))
                    Colliders.Add(collider);
            }
        }
    }
    
    public sealed class ParticleKillerDataInstaller : MonoInstaller
    {
        [SerializeField] private ParticleKillerData _Data;
        
        public override void InstallBindings()
        {
            Container.BindInstance(_Data);
        }
    }
}
