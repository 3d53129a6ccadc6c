/*
 * Skill that adds a movement-speed multiplier to Crewman.MovementSpeedMultiplier on unlock and
 * removes it on reset, reaching it through the Crewman type rather than an injected object.
 */
using System;

using Sellaro.DeadliestCatch.Gameplay.CrewManagement;

using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
	[System.Serializable]
	public sealed class FasterCrew : Skill
	{
		#region Implementation of IEnhancementDefinition
		public override string EnhancementValue => Mathf.RoundToInt((_MovementSpeedMultiplier - 1.0f) * 100.0f) + "%";
		#endregion Implementation of IEnhancementDefinition
		
		protected override void UnlockSkill()
		{
			Crewman.MovementSpeedMultiplier.Add(_MovementSpeedMultiplier);
		}
		
		protected override void ResetSkill()
		{
			Crewman.MovementSpeedMultiplier.Remove(_MovementSpeedMultiplier);
		}

		/// <summary>
		/// Defaults to 1.0, a neutral multiplier that shows as "0%".
		/// </summary>
		[SerializeField]
		private float _MovementSpeedMultiplier = 1.0f;
	}
}
