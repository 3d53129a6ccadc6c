/*
 * Asset holding values for crab spawning: a scale-per-mass factor and three prefabs (a main one
 * and separate male and female ones), all exposed read-only.
 */
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Crab
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Crab/CrabSpawnerSettings")]
    public sealed class CrabSpawnerSettings : ScriptableObject
    {
        /// <summary>
        /// Ratio of scale units to mass units. Nothing in this asset applies it.
        /// </summary>
        [SerializeField]
        private float _ScaleUnitPerMassUnit;
        
        [SerializeField, BoxGroup("Crab Prefabs")]
        private GameObject _CrabMainPrefab;

        [SerializeField, BoxGroup("Crab Prefabs")]
        private GameObject _MaleCrabPrefab;

        [SerializeField, BoxGroup("Crab Prefabs")]
        private GameObject _FemaleCrabPrefab;
        
        public float ScaleUnitPerMassUnit => _ScaleUnitPerMassUnit;

        public GameObject CrabMainPrefab => _CrabMainPrefab;

        public GameObject MaleCrabPrefab => _MaleCrabPrefab;

        public GameObject FemaleCrabPrefab => _FemaleCrabPrefab;
    }
}
