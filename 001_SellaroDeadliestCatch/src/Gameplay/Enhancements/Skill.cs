/*
 * Base for skills: it routes the Enhancement hooks for unlock and reset to UnlockSkill and
 * ResetSkill and marks the type as ISkill, which is the test the manager uses to sort it into its
 * skill tables.
 */
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
	[System.Serializable]
	public abstract class Skill : Enhancement, ISkill
	{
		#region Implementation of ISkill
		protected override void UnlockEnhancement()
		{
			UnlockSkill();
		}
		
		protected override void ResetEnhancement()
		{
			ResetSkill();
		}

		protected abstract void UnlockSkill();

		protected abstract void ResetSkill();
		#endregion Implementation of ISkill
	}
}
