// Stand-in for UltimateWater's Water, WaterCamera, WaterCameraIME, WaterProfileBlend and WaterSimulationArea; they store values, nothing renders.
using System.Collections.Generic;
using UnityEngine;

namespace UltimateWater
{
    public class Water : MonoBehaviour
    {
        /// <summary>Time the wave simulation is evaluated at.</summary>
        public float Time { get; set; }
    }

    public class WaterCamera : MonoBehaviour
    {
        public enum GeometryTypeEnum { Auto }

        public enum WaterRenderMode { DefaultQueue }

        public GeometryTypeEnum GeometryType { get; set; }
        public WaterRenderMode RenderMode { get; set; }
        public float BaseEffectsQuality { get; set; } = 1f;
        public int ForcedVertexCount { get; set; }
        public bool RenderVolumes { get; set; } = true;

        /// <summary>Rebuilds the camera's water rendering data; nothing to rebuild here.</summary>
        public void Refresh() { }
    }

    public class WaterCameraIME : MonoBehaviour
    {
    }

    public class WaterProfileBlend : MonoBehaviour
    {
        [SerializeField] private List<float> _Weights = new List<float>();

        /// <summary>Blend weight of each water profile.</summary>
        public List<float> Weights
        {
            get => _Weights;
            set => _Weights = value;
        }
    }

    public class WaterSimulationArea : MonoBehaviour
    {
        public Vector3 Position => transform.position;

        /// <summary>Moves the simulated area without disturbing the simulation.</summary>
        public void Teleport(Vector3 position) => transform.position = position;
    }

    public static class Utilities
    {
        public static void Destroy(this Object obj) => Object.Destroy(obj);
    }
}
