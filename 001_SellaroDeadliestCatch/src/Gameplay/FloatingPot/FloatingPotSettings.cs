/*
 * Designer asset holding the rope, buoy-spacing and trigger-size values that FloatingPot reads for
 * its physics.
 */
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.FloatingPot
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Scheduled Pot Settings")]
    public sealed class FloatingPotSettings : ScriptableObject
    {
        /// <summary>
        /// Target rope length. FloatingPot compares it with the rendered length for the rope forces
        /// and uses it as the limit of the buoy attraction term.
        /// </summary>
        [SerializeField]
        [BoxGroup("Rope")]
        private float _RopeLength = 10;
        public float RopeLength => _RopeLength;

        [SerializeField]
        [BoxGroup("Rope")]
        private int _RopeDivisions = 64;
        public int RopeDivisions => _RopeDivisions;

        [SerializeField]
        [BoxGroup("Buoys")]
        [Tooltip("How far apart buoys want to be")]
        private float _SeparationDistance = 5f;
        public float SeparationDistance => _SeparationDistance;
        
        /// <summary>
        /// Stiffness per unit: the force grows by this amount for each unit the gap differs from
        /// SeparationDistance.
        /// </summary>
        [SerializeField]
        [BoxGroup("Buoys")]
        [Tooltip("How much force is used to get buoys to separation distance")]
        private float _SeparationForce = 5f;
        public float SeparationForce => _SeparationForce;
        
        /// <summary>
        /// Multiplier on the rope-length difference, used for both the control-point force and the
        /// buoy forces.
        /// </summary>
        [SerializeField]
        [BoxGroup("Buoys")]
        private float _RopeBuoyForce = 10;
        public float RopeBuoyForce => _RopeBuoyForce;

        /// <summary>
        /// FloatingPot multiplies this by half the buoy gap to get the trigger radius.
        /// </summary>
        [SerializeField]
        [BoxGroup("Trigger")]
        [Tooltip("Scale of one represents distance between two buoys")]
        private float _TriggerScale = 1;
        public float TriggerScale => _TriggerScale;
    }
}
