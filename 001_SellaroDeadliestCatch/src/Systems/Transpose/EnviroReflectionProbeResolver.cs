/*
 * Serializable resolver for EnviroReflectionProbe; every behaviour is inherited from
 * GenericResolver.
 */
namespace Sellaro.DeadliestCatch.Systems.Transpose
{
	[System.Serializable]
	public sealed class EnviroReflectionProbeResolver : GenericResolver<EnviroReflectionProbe>
	{
	}
}
