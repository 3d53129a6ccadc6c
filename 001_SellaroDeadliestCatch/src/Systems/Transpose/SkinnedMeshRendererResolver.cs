/*
 * Carries a skinned mesh renderer from a source object to its destination within a transpose
 * system. In simple mode, the root bone is added as a move, and the renderer and any Animator
 * above the source are copied across before TryDestroy is called on them. Otherwise, the bones and
 * root bone are remapped through the system's mapping, and blend shape weights are copied.
 */
using Sellaro.Core;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems.Transpose
{
	public sealed class SkinnedMeshRendererResolver : TransposeSystem.IResolver
	{
		public System.Type Type
		{
			get
			{
				return typeof(SkinnedMeshRenderer);
			}
		}

		public void Copy(TransposeSystem system, TransposeDescriptor.Data descriptor, GameObject source, GameObject destination)
		{
			SkinnedMeshRenderer smr = source.Get<SkinnedMeshRenderer>();
			if (smr == null)
			{
				return;
			}
			if (descriptor != null && descriptor.UseSimpleSkinnedMeshRendererResolver)
			{
				var bone = smr.rootBone;
				if (bone != null)
				{
					system.Add(bone.gameObject, TransposeSystem.HierarchyMode.Single, new TransposeDescriptor.Data()
					{
						TransposeMode = TransposeDescriptor.TransposeMode.Move
					}, TransposeSystem.AddMode.Force);
				}
				var animator = source.GetComponentInParent<Animator>();
				if (animator != null)
				{
					// The Animator's object is added only when it is not already mapped, so the
					// indexer on the next line always finds an entry.
					if (!system._Mapping.ContainsKey(animator.gameObject))
					{
						system.Add(animator.gameObject, TransposeSystem.HierarchyMode.Single, TransposeSystem.AddMode.Force);
					}
					TransposeSystem.CopyComponent(animator, system._Mapping[animator.gameObject]);
					animator.TryDestroy(true);
				}
				TransposeSystem.CopyComponent(smr, destination);
				smr.TryDestroy(true);
			}
			else
			{
				var copy = TransposeSystem.CopyComponent(smr, destination);
				foreach (Transform bone in smr.bones)
				{
					if (bone == null)
					{
						continue;
					}
					// Unmapped bones are added once on their own and then with their children, so
					// the remap loop below finds every non-null bone.
					if (!system._Mapping.ContainsKey(bone.gameObject))
					{
						system.Add(bone.gameObject, TransposeSystem.HierarchyMode.Single, TransposeSystem.AddMode.Force);
						system.Add(bone.gameObject, TransposeSystem.HierarchyMode.Recursive, TransposeSystem.AddMode.Matching);
					}
				}
				int length = smr.bones.Length;
				var transforms = new Transform[length];
				for (int i = 0; i < length; i++)
				{
					// A null bone stays null in the new array, which keeps each index matching the
					// mesh's bone weights.
					if (smr.bones[i] == null)
					{
						continue;
					}
					transforms[i] = system._Mapping[smr.bones[i].gameObject].transform;
				}
				if (smr.rootBone != null)
				{
					copy.rootBone = system._Mapping[smr.rootBone.gameObject].transform;
				}
				copy.bones = transforms;
				for (int i = 0; i < smr.sharedMesh.blendShapeCount; i++)
				{
					copy.SetBlendShapeWeight(i, smr.GetBlendShapeWeight(i));
				}
				source.TryDestroy(smr, true);
			}
		}
	}
}
