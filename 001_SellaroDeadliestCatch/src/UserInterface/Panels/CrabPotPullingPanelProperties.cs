/*
 * Carries the rope length source and the hit flag that CrabPotPullingPanel reads; a pot counts as
 * hit unless the constructor is told otherwise.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling;

namespace Sellaro.DeadliestCatch.UserInterface.Panels
{
    [Serializable]
    public class CrabPotPullingPanelProperties : PanelProperties
    {
        public RopeLengthData RopeLengthData;
        public bool CrabPotHit;

        public CrabPotPullingPanelProperties(RopeLengthData data, bool crabPotHit = true)
        {
            this.RopeLengthData = data;
            this.CrabPotHit = crabPotHit;
        }
    }
}
