/*
 * Skill that adds a pulling-speed multiplier to the injected pull sub-mini-game data on unlock and
 * removes the same value on reset.
 */
using System;

using Sellaro.DeadliestCatch.GameData;
using Sellaro.DeadliestCatch.GameData.MiniGames.CrabPotPulling;

using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
	[System.Serializable]
	public sealed class FasterHookPulling : Skill
	{
		#region Implementation of IEnhancementDefinition
		/// <summary>
		/// 1.25 shows as "25%" because (1.25 - 1) * 100 rounds to 25.
		/// </summary>
		public override string EnhancementValue => Mathf.RoundToInt((_SpeedModifier - 1.0f) * 100.0f) + "%";
		#endregion Implementation of IEnhancementDefinition
		
		protected override void UnlockSkill()
		{
			_SubMiniGamePull.PullingSpeedModifier.Add(_SpeedModifier);
		}
		
		protected override void ResetSkill()
		{
			_SubMiniGamePull.PullingSpeedModifier.Remove(_SpeedModifier);
		}
		
		/// <summary>
		/// Has no initializer, so it starts at 0 and would show as "-100%".
		/// </summary>
		[SerializeField]
		private float _SpeedModifier;
		
		[Zenject.Inject]
		private SubMiniGamePullData _SubMiniGamePull;
	}
}
