/*
 * A ScriptableObject asset holding a dictionary that maps localization parameter names to input
 * ids, edited through Odin serialization.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Serialization;

namespace Sellaro.DeadliestCatch.Localization
{
	[CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Localization/Codes")]
	public sealed class LocalizationCodes : SerializedScriptableObject
	{
		[SerializeField, FormerlySerializedAs("Codes")]
		private Dictionary<string, int> _Codes;
		
		public Dictionary<string, int> Codes => _Codes;
	}
}
