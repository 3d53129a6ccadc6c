
/*
 * Skill that adds a repair-speed multiplier to the injected items system on unlock and removes the
 * same value on reset.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
	[System.Serializable]
	public sealed class ImprovedPenetratingOil : Skill
	{
		#region Implementation of IEnhancementDefinition
		/// <summary>
		/// 1.5 shows as "50%" because (1.5 - 1) * 100 rounds to 50.
		/// </summary>
		public override string EnhancementValue => Mathf.RoundToInt((_RepairSpeedModifier - 1.0f) * 100.0f) + "%";
		#endregion Implementation of IEnhancementDefinition
		
		protected override void UnlockSkill()
		{
			_ItemsSystem.RepairSpeedModifier.Add(_RepairSpeedModifier);
		}
		
		protected override void ResetSkill()
		{
			_ItemsSystem.RepairSpeedModifier.Remove(_RepairSpeedModifier);
		}
		
		/// <summary>
		/// Has no initializer, so it starts at 0 and would show as "-100%".
		/// </summary>
		[SerializeField]
		private float _RepairSpeedModifier;
		
		[Zenject.Inject]
		private ItemsSystem _ItemsSystem;
	}
}
