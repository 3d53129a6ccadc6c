/*
 * Skill that adds its throw-velocity multiplier to the injected throw sub-mini-game data on unlock
 * and removes the same value on reset.
 */
using System;

using Sellaro.DeadliestCatch.GameData.MiniGames.CrabPotPulling;

using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
	[System.Serializable]
	public sealed class FartherHookThrowing : Skill
	{
		#region Implementation of IEnhancementDefinition
		/// <summary>
		/// 1.2 shows as "20%"; a value below 1 gives a negative percent, so 0.9 shows as "-10%".
		/// </summary>
		public override string EnhancementValue => Mathf.RoundToInt((_MaxThrowVelocityModifier - 1.0f) * 100.0f) + "%";
		#endregion Implementation of IEnhancementDefinition
		
		protected override void UnlockSkill()
		{
			_SubMiniGameThrowData.MaxThrowVelocityModifier.Add(_MaxThrowVelocityModifier);
		}
		
		protected override void ResetSkill()
		{
			_SubMiniGameThrowData.MaxThrowVelocityModifier.Remove(_MaxThrowVelocityModifier);
		}
		
		/// <summary>
		/// Has no initializer, so it starts at 0 and would show as "-100%".
		/// </summary>
		[SerializeField]
		private float _MaxThrowVelocityModifier;
		
		[Zenject.Inject]
		private SubMiniGameThrowData _SubMiniGameThrowData;
	}
}
