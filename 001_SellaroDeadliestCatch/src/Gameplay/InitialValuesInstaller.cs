/*
 * Adds no members, so binding InitialValues is left to the PreviewInstaller base.
 */
using Sellaro.DeadliestCatch.Shared;

namespace Sellaro.DeadliestCatch.Gameplay
{
	public sealed class InitialValuesInstaller : PreviewInstaller<InitialValues>
	{

	}
}
