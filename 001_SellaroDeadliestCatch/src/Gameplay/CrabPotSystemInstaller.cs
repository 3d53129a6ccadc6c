using Sellaro.DeadliestCatch.Shared;
using Sellaro.DeadliestCatch.Structure;

namespace Sellaro.DeadliestCatch.GamePlay
{
    /// <summary>
    /// Binds CrabPotSystem through the shared preview installer.
    /// </summary>
    public sealed class CrabPotSystemInstaller : PreviewInstaller<CrabPotSystem> { }
}
