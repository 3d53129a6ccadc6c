/*
 * Serializable resolver for DeferredDecalRenderer; every behaviour is inherited from
 * GenericResolver.
 */
namespace Sellaro.DeadliestCatch.Systems.Transpose
{
	[System.Serializable]
	public sealed class DeferedDecalResolver : GenericResolver<DeferredDecalRenderer>
	{
	}
}
