/*
 * Specializes the shared PreviewInstaller for CrabContainer and adds no bindings of its own.
 */
using Sellaro.DeadliestCatch.Shared;
#pragma warning disable 618

namespace Sellaro.DeadliestCatch.Gameplay.CrabContainer
{
    public sealed class CrabContainerInstaller : PreviewInstaller<Sellaro.DeadliestCatch.Gameplay.CrabContainer.CrabContainer>
    {
    }
}
