/*
 * Serializable resolver for CameraFitter; every behaviour is inherited from GenericResolver.
 */
namespace Sellaro.DeadliestCatch.Systems.Transpose
{
	[System.Serializable]
	public sealed class CameraFitterResolver : GenericResolver<Camera.CameraFitter>
	{
	}
}
