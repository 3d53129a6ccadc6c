/*
 * Holds the world map settings: the zoom minimum, maximum and speed, the map width in real units,
 * a world-to-real scale, and the normalized map point where the world origin lies, all exposed
 * read-only.
 */
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.WorldMap
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/WorldMap Data")]
    public sealed class WorldMapData : ScriptableObject
    {
        [SerializeField]
        [BoxGroup("Zoom")]
        [LabelText("Minimum")]
        private float _ZoomMin;

        [SerializeField]
        [BoxGroup("Zoom")]
        [LabelText("Maximum")]
        private float _ZoomMax;

        [SerializeField]
        [BoxGroup("Zoom")]
        [LabelText("Speed")]
        private float _ZoomSpeed;

        [SerializeField]
        [BoxGroup("View")]
        [Tooltip("How many meters are across the whole width of the map")]
        private int _MapWidthToRealKilometers = 1000;
        
        [SerializeField]
        [BoxGroup("View")]
        private int _WorldToRealUnits = 1;
        
        [SerializeField]
        [BoxGroup("View")]
        [Tooltip("Where is the world <0, 0> point on the map")]
        private Vector2 _MapNormalizedCenterPoint = new Vector2(0.5f, 0.5f);

        public float ZoomMin => _ZoomMin;

        public float ZoomMax => _ZoomMax;

        public float ZoomSpeed => _ZoomSpeed;

        /// <summary>
        /// The backing fields are integers, so this property and WorldToRealUnits convert them to
        /// float on read.
        /// </summary>
        public float MapWithToRealKilometers => _MapWidthToRealKilometers;

        public float WorldToRealUnits => _WorldToRealUnits;

        public Vector2 MapNormalizedCenterPoint => _MapNormalizedCenterPoint;
    }
}
