/*
 * Skill that adds a discount fraction to the fines schedule's FinesDiscount on unlock and removes
 * the same fraction on reset.
 */
using System;

using Sellaro.DeadliestCatch.GameData;

using UnityEngine;

using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
	[System.Serializable]
	public sealed class LowerFines : Skill
	{
		#region Implementation of IEnhancementDefinition
		/// <summary>
		/// Shown as a whole percent, so 0.1 becomes "10%".
		/// </summary>
		public override string EnhancementValue => Mathf.RoundToInt(_FinesDiscount * 100.0f) + "%";
		#endregion Implementation of IEnhancementDefinition
		
		protected override void UnlockSkill()
		{
			_Fines.FinesDiscount.Add(_FinesDiscount);
		}
		
		protected override void ResetSkill()
		{
			_Fines.FinesDiscount.Remove(_FinesDiscount);
		}
		
		/// <summary>
		/// The range limits only the inspector field.
		/// </summary>
		[SerializeField, Range(0.0f, 1.0f)]
		private float _FinesDiscount;
		
		[Inject]
		private ModifiedScheduleOfFines _Fines;
	}
}
