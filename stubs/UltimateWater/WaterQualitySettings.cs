// Stand-in for UltimateWater's WaterQualitySettings asset: the quality levels and the chosen one.
using UnityEngine;

namespace UltimateWater
{
    public class WaterQualitySettings : ScriptableObject
    {
        private static WaterQualitySettings _Instance;

        /// <summary>The asset's shipped quality levels, best first.</summary>
        [SerializeField] private string[] _Names = { "Ultra", "Very High", "High", "Medium", "Low", "Very Low" };

        [SerializeField] private int _QualityLevel;

        public static WaterQualitySettings Instance => _Instance != null ? _Instance : _Instance = CreateInstance<WaterQualitySettings>();

        public string[] Names => _Names;

        public void SetQualityLevel(int index) => _QualityLevel = Mathf.Clamp(index, 0, _Names.Length - 1);
    }
}
