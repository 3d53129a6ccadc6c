/*
 * Drives the time of the UltimateWater Water component on the same object at Scale times game
 * time. FormerlySerializedAs keeps values saved under "_Scale".
 */
using Serialization = UnityEngine.Serialization.FormerlySerializedAsAttribute;
using UnityEngine;
using UltimateWater;

namespace Sellaro.DeadliestCatch.Gameplay.WaterPhysics
{
    public sealed class WaterTimeScale : MonoBehaviour
    {
        [Serialization("_Scale")]
        public float Scale = 1.0f;

        private Water _Water = null;
        
        private void Awake()
        {
            _Water = GetComponent<Water>();
        }

        private void Update()
        {
            _Water.Time = Time.time * Scale;
        }
    }
}
