/*
 * Resolver for ReflectionProbe. It copies the probe to the destination, renders the copy once if
 * its refresh mode is OnAwake, and passes the source probe to TryDestroy.
 */
using Sellaro.Core;
using System;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems.Transpose
{
	public sealed class ReflectionProbeResolver : TransposeSystem.IResolver
	{
		public Type Type => typeof(ReflectionProbe);

		public void Copy(
			TransposeSystem system,
			TransposeDescriptor.Data descriptor,
			GameObject source,
			GameObject destination)
		{
			if (source.Get<ReflectionProbe>() is not { } reflectionProbe)
				return;

			ReflectionProbe destinationReflectionProbe =
				TransposeSystem.CopyComponent(reflectionProbe, destination);
			
			// Other refresh modes, such as Realtime or ViaScripting, are left to their own
			// schedule.
			if(destinationReflectionProbe.refreshMode == UnityEngine.Rendering.ReflectionProbeRefreshMode.OnAwake)
				destinationReflectionProbe.RenderProbe();

			source.TryDestroy(reflectionProbe);
		}
	}
}
