/*
 * Asset holding a list of enhancement definitions, shown expanded and read-only in the inspector
 * so it cannot be edited there.
 */
using Sirenix.OdinInspector;

using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
	[CreateAssetMenu(menuName = "Deadliest Catch/Gameplay/Enhancement/Create Enhancement Overview")]
	public sealed class EnhancementsOverview : ScriptableObject
	{
		[ListDrawerSettings(Expanded = true)]
		[ReadOnly]
		public System.Collections.Generic.List<EnhancementDefinition> AvailableEnhancements;
	}
}
