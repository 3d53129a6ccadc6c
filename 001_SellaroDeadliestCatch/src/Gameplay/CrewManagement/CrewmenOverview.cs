/*
 * Lists the crewman presets that can be picked, plus a per-season crewman count that defaults to
 * 4.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    public sealed class CrewmenOverview : ScriptableObject
    {
        [ListDrawerSettings(Expanded = true)]
        [ReadOnly]
        public List<CrewmanPreset> AvailableCrewmen;

        public int CrewmenPerSeason = 4;
    }
}
