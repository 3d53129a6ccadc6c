/*
 * Resolver keyed on MeshRenderer. It copies the MeshFilter first and the MeshRenderer second to
 * the destination, then passes both source components to TryDestroy in the same order.
 */
using Sellaro.Core;
using System;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems.Transpose
{
	[Serializable]
	public sealed class RendererResolver : TransposeSystem.IResolver
	{
		public Type Type => typeof(MeshRenderer);

		public void Copy(
			TransposeSystem system,
			TransposeDescriptor.Data descriptor,
			GameObject source,
			GameObject destination)
		{
			if (source.Get<MeshRenderer>() is not { } meshRenderer)
				return;
			
			// The filter is read without a check, so a source with a MeshRenderer must also carry
			// a MeshFilter.
			MeshFilter meshFilter = source.Get<MeshFilter>();
			
			TransposeSystem.CopyMeshFilter(meshFilter, destination);
			TransposeSystem.CopyMeshRenderer(meshRenderer, destination);
			
			source.TryDestroy(meshFilter);
			source.TryDestroy(meshRenderer);
		}
	}
}
