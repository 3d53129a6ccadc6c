/*
 * Serializable resolver for Light; every behaviour is inherited from GenericResolver.
 */
namespace Sellaro.DeadliestCatch.Systems.Transpose
{
	[System.Serializable]
	public sealed class LightResolver : GenericResolver<UnityEngine.Light>
	{
	}
}
