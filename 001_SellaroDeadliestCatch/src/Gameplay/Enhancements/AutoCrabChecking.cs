/*
 * Skill that turns on correct-crab highlights in the injected sorting table settings when unlocked
 * and turns them off on reset. Reset writes false outright, so it clears the flag even if
 * something else had set it.
 */
using Sellaro.DeadliestCatch.Gameplay.CrabsSorting;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
	[System.Serializable]
	public sealed class AutoCrabChecking : Skill
	{
		#region Implementation of IEnhancementDefinition
		public override string EnhancementValue => string.Empty;
		#endregion Implementation of IEnhancementDefinition
		
		protected override void UnlockSkill()
		{
			_SortingTableSettings.CrabCorrectHighlights = true;
		}

		protected override void ResetSkill()
		{
			_SortingTableSettings.CrabCorrectHighlights = false;
		}

		[Zenject.Inject]
		private SortingTableGameplaySettings _SortingTableSettings;
	}
}
