/*
 * Keeps a water simulation area in step with the world: whenever the injected infinite world
 * reports a translation, the area is teleported by the same horizontal offset.
 */
using UltimateWater;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch
{
    public sealed class InfiniteWaterSimulationArea : MonoBehaviour
    {
        [SerializeField] private WaterSimulationArea _WaterSimulationArea;
        
        [Inject] private InfiniteWorld _InfiniteWorld;

        private void OnEnable()
        {
            _InfiniteWorld.OnTranslate += OnTranslate;
        }

        private void OnDisable()
        {
            _InfiniteWorld.OnTranslate -= OnTranslate;
        }

        /// <summary>
        /// Only x and z are shifted, so the area keeps its height while following the world's
        /// horizontal move.
        /// </summary>
        private void OnTranslate(object sender, InfiniteWorld.TranslateEvent e)
        {
            var position = _WaterSimulationArea.Position;
            position.x += e.Offset.x;
            position.z += e.Offset.z;
            _WaterSimulationArea.Teleport(position);
        }
    }
}
