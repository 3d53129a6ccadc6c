/*
 * Serializable resolver for LineRenderer; every behaviour is inherited from GenericResolver.
 */
namespace Sellaro.DeadliestCatch.Systems.Transpose
{
	[System.Serializable]
	public sealed class LineRendererResolver : GenericResolver<UnityEngine.LineRenderer>
	{
	}
}
