/*
 * Installs SteamFacade through the base installer, then binds SteamFriendsInfo and
 * SteamStatsAndAchievements, the type the tracker and SteamStatsDebug inject.
 */
using Sellaro.DeadliestCatch.Shared;

namespace Sellaro.DeadliestCatch.Systems.Steam
{
    public sealed class SteamworksInstaller : PreviewInstaller<SteamFacade>
    {
        public override void Install()
        {
            base.Install();

            // AsSingle shares one instance across its interfaces and its own type, and NonLazy
            // creates it when the container starts instead of on first injection.
            Container.BindInterfacesAndSelfTo<SteamFriendsInfo>().AsSingle().NonLazy();
            Container.BindInterfacesAndSelfTo<SteamStatsAndAchievements>().AsSingle().NonLazy();
        }
    }
}
