/*
 * Resolver for any component type T, whose Type reports typeof(T). If the source has a T, it hands
 * it to TransposeSystem.CopyComponent with the destination and then to TryDestroy on the source.
 */
using Sellaro.Core;
using System;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems.Transpose
{
	[Serializable]
	public class GenericResolver<T> : TransposeSystem.IResolver where T : Component
	{
		public Type Type => typeof(T);

		public void Copy(
			TransposeSystem system,
			TransposeDescriptor.Data descriptor,
			GameObject source,
			GameObject destination)
		{
			if (source.Get<T>() is not { } component)
				return;

			TransposeSystem.CopyComponent(component, destination);
			source.TryDestroy(component);
		}
	}
}
