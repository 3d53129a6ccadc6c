/*
 * Skill that adds an examination-time multiplier to the injected crab sorting settings on unlock
 * and removes the same value on reset.
 */
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;

using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
	[System.Serializable]
	public sealed class FasterSorting : Skill
	{
		#region Implementation of IEnhancementDefinition
		/// <summary>
		/// A time multiplier below 1 shows as the saved share: 0.8 gives (1 - 0.8) * 100 = "20%".
		/// </summary>
		public override string EnhancementValue => Mathf.RoundToInt((1.0f - _SortingTimeMultiplier) * 100.0f) + "%";
		#endregion Implementation of IEnhancementDefinition
		
		protected override void UnlockSkill()
		{
			_CrabsSortingSettings.ExaminationTimeModifier.Add(_SortingTimeMultiplier);
		}
		
		protected override void ResetSkill()
		{
			_CrabsSortingSettings.ExaminationTimeModifier.Remove(_SortingTimeMultiplier);
		}

		/// <summary>
		/// Defaults to 1.0, which leaves examination time unchanged and shows as "0%".
		/// </summary>
		[SerializeField]
		private float _SortingTimeMultiplier = 1.0f;
		
		[Zenject.Inject]
		private CrabsSortingSettings _CrabsSortingSettings;
	}
}
