/*
 * Installs SteamStatsAndAchievementsTracker through PreviewInstaller and adds nothing of its own.
 */
using Sellaro.DeadliestCatch.Shared;

namespace Sellaro.DeadliestCatch.Systems.Steam
{
    public sealed class SteamworksGameplayInstaller : PreviewInstaller<SteamStatsAndAchievementsTracker>
    {
    }
}
