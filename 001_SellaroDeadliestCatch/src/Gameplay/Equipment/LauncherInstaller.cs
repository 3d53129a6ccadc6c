/*
 * Installer for Launcher; all of its behavior comes from the PreviewInstaller base.
 */
using Sellaro.DeadliestCatch.Shared;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment {
    public sealed class LauncherInstaller :
        PreviewInstaller<Launcher> {}
}
