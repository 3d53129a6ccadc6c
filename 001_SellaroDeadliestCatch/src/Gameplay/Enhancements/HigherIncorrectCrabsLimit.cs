/*
 * Skill that adds a whole-percent amount to the fines schedule's InappropriateCrabsLimit on unlock
 * and removes the same amount on reset.
 */
using Sellaro.DeadliestCatch.GameData;

using UnityEngine;

using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
	[System.Serializable]
	public sealed class HigherIncorrectCrabsLimit : Skill
	{
		#region Implementation of IEnhancementDefinition
		/// <summary>
		/// Shown as the raw whole number with a percent sign, so 10 gives "10%", with no scaling as
		/// in the float-based skills.
		/// </summary>
		public override string EnhancementValue => _IncorrectCrabsPercentageLimit + $"%";
		#endregion Implementation of IEnhancementDefinition
		
		protected override void UnlockSkill()
		{
			_Fines.InappropriateCrabsLimit.Add(_IncorrectCrabsPercentageLimit);
		}
		
		protected override void ResetSkill()
		{
			_Fines.InappropriateCrabsLimit.Remove(_IncorrectCrabsPercentageLimit);
		}
		
		/// <summary>
		/// The range limits only the inspector field.
		/// </summary>
		[SerializeField, Range(0,100)]
		private int _IncorrectCrabsPercentageLimit;
		
		[Inject]
		private ModifiedScheduleOfFines _Fines;
	}
}
