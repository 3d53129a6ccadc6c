
/*
 * Skill that adds a discount fraction to the injected shop's Discount on unlock and removes the
 * same fraction on reset.
 */
using UnityEngine;

using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
	[System.Serializable]
	public sealed class ShopsDiscount : Skill
	{
		#region Implementation of IEnhancementDefinition
		/// <summary>
		/// Shown as a whole percent, so 0.15 becomes "15%".
		/// </summary>
		public override string EnhancementValue => Mathf.RoundToInt(_Discount * 100.0f) + "%";
		#endregion Implementation of IEnhancementDefinition
		
		protected override void UnlockSkill()
		{
			_Shop.Discount.Add(_Discount);
		}
		
		protected override void ResetSkill()
		{
			_Shop.Discount.Remove(_Discount);
		}
		
		[SerializeField, Range(0.0f, 1.0f)]
		private float _Discount;
		
		[Inject]
		private Shop _Shop;
	}
}
