/*
 * Adds no members, so binding LightSystem is left to the PreviewInstaller base.
 */
using Sellaro.DeadliestCatch.Shared;

namespace Sellaro.DeadliestCatch.Gameplay
{
	public sealed class LightSystemInstaller : PreviewInstaller<LightSystem>
	{

	}
}
