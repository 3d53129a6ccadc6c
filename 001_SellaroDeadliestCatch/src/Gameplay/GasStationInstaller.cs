/*
 * Adds no members, so binding GasStation is left to the PreviewInstaller base.
 */
using Sellaro.DeadliestCatch.Shared;

namespace Sellaro.DeadliestCatch.Gameplay
{
	public class GasStationInstaller : PreviewInstaller<GasStation>
	{

	}
}
