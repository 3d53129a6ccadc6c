/*
 * Skill that adds a towing discount fraction to the fines schedule's TowingDiscount on unlock and
 * removes the same fraction on reset.
 */
using System;

using Sellaro.DeadliestCatch.GameData;

using UnityEngine;

using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
	[System.Serializable]
	public sealed class CheaperTowing : Skill
	{
		#region Implementation of IEnhancementDefinition
		/// <summary>
		/// Shown as a whole percent, so 0.25 becomes "25%".
		/// </summary>
		public override string EnhancementValue => Mathf.RoundToInt(_TowingDiscount * 100.0f) + "%";
		#endregion Implementation of IEnhancementDefinition
		
		protected override void UnlockSkill()
		{
			_Fines.TowingDiscount.Add(_TowingDiscount);
		}
		
		protected override void ResetSkill()
		{
			_Fines.TowingDiscount.Remove(_TowingDiscount);
		}
		
		/// <summary>
		/// The range limits only the inspector field; the value is passed to the fines schedule
		/// unchanged.
		/// </summary>
		[SerializeField, Range(0.0f, 1.0f)]
		private float _TowingDiscount;
		
		[Inject]
		private ModifiedScheduleOfFines _Fines;
	}
}
