/*
 * Upgrade that sets the items system's bad-condition notification flag on unlock and clears it on
 * reset. Its value text is a fixed "20%" string that is not derived from any field.
 */
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Gameplay.Player;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{ 
	[System.Serializable]
	public sealed class BaitsQualityNotifications : Upgrade
	{
		#region Implementation of IEnhancementDefinition

		public override string EnhancementValue => "20%";
		#endregion Implementation of IEnhancementDefinition
		
		protected override void UnlockUpgrade()
		{
			_ItemsSystem.NotifyBadCondition = true;
		}
		
		protected override void ResetUpgrade()
		{
			_ItemsSystem.NotifyBadCondition = false;
		}
		
		[Zenject.Inject]
		private ItemsSystem _ItemsSystem;
	}
}
