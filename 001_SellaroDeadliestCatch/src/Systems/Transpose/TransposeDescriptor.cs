/*
 * Per-object settings for a transpose pass. They choose whether the object is copied, moved or
 * skipped, and for copies they choose which of position, parent and layer to update and whether
 * skinned meshes use the simple resolver. The update and resolver fields show in the inspector
 * only in Copy mode.
 */
using Sellaro;
using Sirenix.OdinInspector;
using System;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems.Transpose
{
	public sealed class TransposeDescriptor : MonoBehaviour
	{
		public enum TransposeMode
		{
			Copy, Move, Skip
		}

		public enum Parameters
		{
			Position, Parent, Layer
		}

		[Serializable]
		public sealed class Data
		{
			[BoxGroup("Main")]
			public TransposeMode TransposeMode;
			[BoxGroup("Update"), ShowIf("TransposeMode", TransposeMode.Copy)]
			public bool UpdatePosition;
			[BoxGroup("Update"), ShowIf("TransposeMode", TransposeMode.Copy)]
			public bool UpdateParent;
			[BoxGroup("Update"), ShowIf("TransposeMode", TransposeMode.Copy)]
			public bool UpdateLayer;
			[BoxGroup("Resolvers"), ShowIf("TransposeMode", TransposeMode.Copy)]
			public bool UseSimpleSkinnedMeshRendererResolver;
		}

		[SerializeField, HideLabel, InlineProperty]
		private Data _Settings;
		public Data Settings
		{
			get
			{
				return _Settings;
			}
		}

	}
}
