/*
 * Resolver for Camera. It makes a destination camera through TransposeSystem.CopyCamera, sets that
 * camera's depth two above the source's, and disables the source camera without removing it. A
 * CameraLink added to the source then keeps the destination's field of view and culling mask in
 * step with the source camera.
 */
using Sellaro.Core;
using System;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems.Transpose
{
	[Serializable]
	public sealed class CameraResolver : TransposeSystem.IResolver
	{
		public Type Type => typeof(UnityEngine.Camera);

		public void Copy(
			TransposeSystem system,
			TransposeDescriptor.Data descriptor,
			GameObject source,
			GameObject destination)
		{
			if (source.Get<UnityEngine.Camera>() is not { } camera)
				return;

			UnityEngine.Camera destinationCamera = TransposeSystem.CopyCamera(camera, destination);
			destinationCamera.depth = camera.depth + 2;

			var cameraLink = source.AddComponent<CameraLink>();
			cameraLink._Source = camera;
			cameraLink._Destination = destinationCamera;

			camera.enabled = false;
		}
	}
}
