/*
 * Debug component that, on every Unity GUI event, asks the injected SteamStatsAndAchievements to
 * draw itself.
 */
using JetBrains.Annotations;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Systems.Steam
{
    public sealed class SteamStatsDebug : MonoBehaviour
    {
        [Inject] [UsedImplicitly] private SteamStatsAndAchievements _SteamStats;

        private void OnGUI()
        {
            _SteamStats.Render();
        }
    }
}
