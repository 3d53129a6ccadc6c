/*
 * TryGetCrabCount returns the requested crab count unchanged; neither the location nor the stored
 * count affects the result.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Crab
{

    public sealed class CrabPopulationSystem
    {

        private int _CrabCount = 1000;
        
        public int TryGetCrabCount(int crabCount, Vector3 location)
        {
            return crabCount;
        }

    }
}
