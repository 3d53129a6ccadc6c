/*
 * Asset holding the rebound and damping coefficients that WaterPhysics reads on every physics
 * step.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.WaterPhysics
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Water Physics Settings")]
    public sealed class WaterPhysicsSettings : ScriptableObject
    {
        [SerializeField]
        private float _Rebound;
        [SerializeField]
        private float _Damping;

        public float Rebound => _Rebound;
        public float Damping => _Damping;
    }
}
