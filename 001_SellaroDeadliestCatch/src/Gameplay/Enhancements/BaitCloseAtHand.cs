/*
 * Skill whose value text is empty and whose unlock and reset hooks leave game state unchanged.
 */
namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
	[System.Serializable]
	public sealed class BaitCloseAtHand : Skill
	{
		#region Implementation of IEnhancementDefinition
		public override string EnhancementValue => string.Empty;
		#endregion Implementation of IEnhancementDefinition

		protected override void UnlockSkill()
		{
			
		}
		
		protected override void ResetSkill()
		{
			
		}
	}
}
