/*
 * Skill that adds its PriceModifier to the pricing modifier of the game database singleton on
 * unlock and removes the same value on reset.
 */
using Sellaro.Core;
using Sellaro.DeadliestCatch.GameData.Database;

using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
	[System.Serializable]
	public sealed class BetterCrabsPrices : Skill
	{
		#region Implementation of IEnhancementDefinition
		/// <summary>
		/// A multiplier of 1.15 shows as "15%" because (1.15 - 1) * 100 rounds to 15.
		/// </summary>
		public override string EnhancementValue => Mathf.RoundToInt((PriceModifier - 1.0f) * 100.0f) + "%";
		#endregion Implementation of IEnhancementDefinition
		
		protected override void UnlockSkill()
		{
			ScriptableObjectSingleton<GameDatabase>.Instance.Pricing.Modifier.Add(PriceModifier);
		}
		
		protected override void ResetSkill()
		{
			ScriptableObjectSingleton<GameDatabase>.Instance.Pricing.Modifier.Remove(PriceModifier);
		}
		
		/// <summary>
		/// Has no initializer, so it starts at 0 and would show as "-100%".
		/// </summary>
		[SerializeField]
		private float PriceModifier;
	}
}
