/*
 * Asset holding the map textures, curves, Perlin material, seed and gradient for fishing
 * conditions, exposed as read-only properties. FishingConditions samples the land, depth and
 * seabed textures through the three curves and writes the seed into the material.
 */
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GamePlay.FishingConditions
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Gameplay/FishingConditions Data")]
    public sealed class FishingConditionsData : ScriptableObject
    {
        [SerializeField, BoxGroup("References")]
        private Texture2D _TemperatureData;
        /// <summary>
        /// Grayscale above 0.5 marks land; at or below it, water.
        /// </summary>
        [SerializeField, BoxGroup("References")]
        private Texture2D _LandMask;
        [SerializeField, BoxGroup("References")]
        private Texture2D _DepthData;
        [SerializeField, BoxGroup("References")]
        private Texture2D _SeabedData;
        [SerializeField, BoxGroup("Settings")]
        private float _TextureScale = 0.25f;
        [SerializeField, BoxGroup("Settings")]
        private AnimationCurve _TemperatureCurve;
        /// <summary>
        /// Its output is shown as meters by the view's depth display.
        /// </summary>
        [SerializeField, BoxGroup("Settings")]
        private AnimationCurve _DepthCurve;
        /// <summary>
        /// Takes the red channel of the seabed texture; the view buckets the output at 0.33 and
        /// 0.66.
        /// </summary>
        [SerializeField, BoxGroup("Settings")]
        private AnimationCurve _SeabedCurve;
        [SerializeField, BoxGroup("Temperature")]
        private Material _Perlin3D;
        /// <summary>
        /// Written into the Perlin material when FishingConditions is constructed.
        /// </summary>
        [SerializeField, BoxGroup("Temperature")]
        private int _Seed;
        [SerializeField, BoxGroup("Temperature")]
        private Gradient _TemperatureGradient;



        public Texture2D TemperatureData => _TemperatureData;

        public Texture2D LandMask => _LandMask;

        public Texture2D DepthData => _DepthData;

        public Texture2D SeabedData => _SeabedData;

        public float TextureScale => _TextureScale;

        public AnimationCurve TemperatureCurve => _TemperatureCurve;

        public AnimationCurve DepthCurve => _DepthCurve;

        public AnimationCurve SeabedCurve => _SeabedCurve;

        public Material Perlin => _Perlin3D;

        public int Seed => _Seed;

        public Gradient TemperatureGradient => _TemperatureGradient;
    }
}
