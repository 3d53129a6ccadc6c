/*
 * Resolver for PostProcessLayer. It copies the layer onto the destination while the source is
 * briefly disabled. Both the copy and the source then get back the source's original enabled
 * state, and the source layer goes to TryDestroy.
 */
using Sellaro.Core;
using System;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

namespace Sellaro.DeadliestCatch.Systems.Transpose
{
	public sealed class PostProcessLayerResolver : TransposeSystem.IResolver
	{
		public Type Type => typeof(PostProcessLayer);

		public void Copy(
			TransposeSystem system,
			TransposeDescriptor.Data descriptor,
			GameObject source,
			GameObject destination)
		{
			if (source.Get<PostProcessLayer>() is not { } postProcessingLayer)
				return;

			// The state is saved first, so a layer that was enabled on entry ends enabled on the
			// copy even though it was off during the copy.
			bool enabled = postProcessingLayer.enabled;
			postProcessingLayer.enabled = false;

			TransposeSystem.CopyComponent(postProcessingLayer, destination).enabled = enabled;
			
			postProcessingLayer.enabled = enabled;
			
			source.TryDestroy(postProcessingLayer);
		}
	}
}
