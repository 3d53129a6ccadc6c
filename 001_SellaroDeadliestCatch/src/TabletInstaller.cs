/*
 * Installs Tablet through the generic PreviewInstaller base, adding nothing of its own.
 */
using Sellaro.DeadliestCatch.Shared; namespace Sellaro.DeadliestCatch.Gameplay
{
	public sealed class TabletInstaller : PreviewInstaller<Tablet>
	{
	}
}
