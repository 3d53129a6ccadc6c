/*
 * Resolver for ParticleSystem. It copies the particle system with
 * TransposeSystem.CopyParticleSystem and then copies the ParticleSystemRenderer that Unity
 * attaches to every particle system. Afterwards it passes the particle system to TryDestroy on the
 * source.
 */
using Sellaro.Core;
using System;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems.Transpose
{
	[Serializable]
	public sealed class ParticleResolver : TransposeSystem.IResolver
	{
		public Type Type => typeof(ParticleSystem);

		public void Copy(
			TransposeSystem system,
			TransposeDescriptor.Data descriptor,
			GameObject source,
			GameObject destination)
		{
			if (source.Get<ParticleSystem>() is not { } particle)
				return;

			TransposeSystem.CopyParticleSystem(particle, destination);

			ParticleSystemRenderer renderer = particle.GetComponent<ParticleSystemRenderer>();

			TransposeSystem.CopyComponent(renderer, destination);
			
			source.TryDestroy(particle);
		}
	}
}
