/*
 * Skill that sets the fines schedule's LongerSeason flag on unlock and clears it on reset, with
 * empty value text. Reset writes false outright, so it clears the flag even if something else had
 * set it.
 */
using Sellaro.DeadliestCatch.GameData;

using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
	[System.Serializable]
	public sealed class LongerSeason : Skill
	{
		#region Implementation of IEnhancementDefinition
		public override string EnhancementValue => string.Empty;
		#endregion Implementation of IEnhancementDefinition
		
		protected override void UnlockSkill()
		{
			_Fines.LongerSeason = true;
		}
		
		protected override void ResetSkill()
		{
			_Fines.LongerSeason = false;
		}
		
		[Inject]
		private ModifiedScheduleOfFines _Fines;
	}
}
