/*
 * Serializable resolver for WaterSampler; every behaviour is inherited from GenericResolver.
 */
namespace Sellaro.DeadliestCatch.Systems.Transpose
{
	[System.Serializable]
	public sealed class WaterSamplerResolver : GenericResolver<UltimateWater.WaterSampler>
	{
	}
}
