/*
 * Serializable resolver for Projector; every behaviour is inherited from GenericResolver.
 */
namespace Sellaro.DeadliestCatch.Systems.Transpose
{
	[System.Serializable]
	public sealed class ProjectorResolver : GenericResolver<UnityEngine.Projector>
	{
	}
}
