/*
 * Recreates a WaterCamera on the destination and carries over its geometry type, render mode,
 * effects quality, forced vertex count and render volumes. It then immediately destroys the
 * source's WaterCamera and WaterCameraIME and refreshes the new camera. It returns untouched when
 * the source has no WaterCamera.
 */
using Sellaro.Core;
using UltimateWater;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems.Transpose
{
	public sealed class WaterResolver : TransposeSystem.IResolver
	{
		public System.Type Type
		{
			get
			{
				return typeof(WaterCamera);
			}
		}

		public void Copy(TransposeSystem system, TransposeDescriptor.Data descriptor, GameObject source, GameObject destination)
		{
			var waterCam = source.Get<WaterCamera>();
			if (waterCam == null)
			{
				return;
			}
			var comp = destination.AddComponent<WaterCamera>();
			comp.GeometryType = waterCam.GeometryType;
			comp.RenderMode = waterCam.RenderMode;
			comp.BaseEffectsQuality = waterCam.BaseEffectsQuality;
			comp.ForcedVertexCount = waterCam.ForcedVertexCount;
			comp.RenderVolumes = waterCam.RenderVolumes;
			var waterCamIme = source.Get<WaterCameraIME>();
			UnityEngine.Object.DestroyImmediate(waterCam);
			UnityEngine.Object.DestroyImmediate(waterCamIme);
			comp.Refresh();
		}
	}
}
