/*
 * Base for upgrades: it routes the Enhancement hooks for unlock and reset to UnlockUpgrade and
 * ResetUpgrade and marks the type as IUpgrade, which is the test the manager uses to sort it into
 * its upgrade tables.
 */
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
	[System.Serializable]
	public abstract class Upgrade : Enhancement, IUpgrade
	{
		#region Implementation of IUpgrade
		protected override void UnlockEnhancement()
		{
			UnlockUpgrade();
		}

		protected override void ResetEnhancement()
		{
			ResetUpgrade();
		}

		protected abstract void UnlockUpgrade();

		protected abstract void ResetUpgrade();
		
		#endregion Implementation of IUpgrade
	}
}
