/*
 * Serializable resolver for AudioSource; every behaviour is inherited from GenericResolver.
 */
namespace Sellaro.DeadliestCatch.Systems.Transpose
{
	[System.Serializable]
	public sealed class AudioSourceResolver : GenericResolver<UnityEngine.AudioSource>
	{
	}
}
