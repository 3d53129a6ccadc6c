/*
 * An asset that holds the resolver list; Odin's serialized base type lets the list store entries
 * typed by the interface.
 */
using Sirenix.OdinInspector;
using System.Collections.Generic;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems.Transpose
{
	[CreateAssetMenu(menuName = "TormeVex/Systems/Transpose System Settings")]
	public sealed class TransposeSystemSettings : SerializedScriptableObject
	{
		[SerializeField, BoxGroup("Settings")]
		private List<TransposeSystem.IResolver> _Resolvers;
		public List<TransposeSystem.IResolver> Resolvers
		{
			get
			{
				return _Resolvers;
			}
		}
	}
}
