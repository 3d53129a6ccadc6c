// Stand-in for UltimateWater's WaterSampler and WaterSample; the water surface is the flat plane y = 0.
using System;
using UnityEngine;
using UnityEngine.Events;

namespace UltimateWater
{
    /// <summary>Reports whether its transform is under (y &lt; 0) or above the surface, checked every frame.</summary>
    public class WaterSampler : MonoBehaviour
    {
        public enum SubmersionState { Under, Above }

        [Serializable]
        public class WaterSubmersionEvent : UnityEvent<SubmersionState>
        {
        }

        public WaterSubmersionEvent OnSubmersionStateChanged = new WaterSubmersionEvent();

        /// <summary>Objects start above the water; the event fires on each change.</summary>
        public SubmersionState State { get; private set; } = SubmersionState.Above;

        private void Update()
        {
            SubmersionState state = transform.position.y < 0f ? SubmersionState.Under : SubmersionState.Above;
            if (state == State) return;
            State = state;
            OnSubmersionStateChanged.Invoke(state);
        }
    }

    /// <summary>Samples the water surface at a point; the surface is flat at height 0 with no displacement or forces.</summary>
    public class WaterSample
    {
        public enum DisplacementMode { Height, HeightAndForces }

        public WaterSample(Water water, DisplacementMode displacementMode, float precision) { }

        public void Start(float x, float z) { }

        public void GetAndResetFast(float x, float z, float time, ref Vector3 result, ref Vector3 forces)
        {
            result = new Vector3(x, 0f, z);
            forces = Vector3.zero;
        }
    }
}
