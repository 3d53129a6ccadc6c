/*
 * Skill that adds a scale multiplier to the injected radar settings' ScaleModifier on unlock and
 * removes the same value on reset.
 */
using Sellaro.DeadliestCatch.GameData.Settings;

using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
	[System.Serializable]
	public sealed class IncreasedMinimapRange : Skill
	{
		#region Implementation of IEnhancementDefinition
		/// <summary>
		/// 1.3 shows as "30%" because (1.3 - 1) * 100 rounds to 30.
		/// </summary>
		public override string EnhancementValue => Mathf.RoundToInt((_RadarScale - 1.0f) * 100.0f) + "%";
		#endregion Implementation of IEnhancementDefinition
		
		protected override void UnlockSkill()
		{
			_Radar.ScaleModifier.Add(_RadarScale);
		}
		
		protected override void ResetSkill()
		{
			_Radar.ScaleModifier.Remove(_RadarScale);
		}
		
		/// <summary>
		/// Defaults to 1.0, a neutral scale that shows as "0%".
		/// </summary>
		[SerializeField]
		private float _RadarScale = 1.0f;
		
		[Zenject.Inject]
		private RadarSettings _Radar;
	}
}
