/*
 * Serializable resolver for HighlightingRenderer; every behaviour is inherited from
 * GenericResolver.
 */
namespace Sellaro.DeadliestCatch.Systems.Transpose
{
	[System.Serializable]
	public sealed class HighlightingSystemResolver : GenericResolver<HighlightingSystem.HighlightingRenderer>
	{
	}
}
