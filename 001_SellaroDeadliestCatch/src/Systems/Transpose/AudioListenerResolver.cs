/*
 * Resolver for AudioListener. If the source object has a listener, it passes it with the
 * destination to TransposeSystem.CopyComponent and then to TryDestroy on the source. Objects
 * without a listener are left untouched.
 */
using Sellaro.Core;
using System;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems.Transpose
{
	[Serializable]
	public sealed class AudioListenerResolver : TransposeSystem.IResolver
	{
		public Type Type => typeof(AudioListener);

		public void Copy(
			TransposeSystem system,
			TransposeDescriptor.Data descriptor,
			GameObject source,
			GameObject destination)
		{
			if (source.Get<AudioListener>() is not { } audioListener)
				return;

			TransposeSystem.CopyComponent(audioListener, destination);
			source.TryDestroy(audioListener);
		}
	}
}
