/*
 * Skill that adds a crew size to the injected crew's AvailableCrewSizes on unlock and removes it
 * on reset; its value text is that size as a plain number.
 */
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;

using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
	[System.Serializable]
	public sealed class IncreasedCrewSize : Skill
	{
		#region Implementation of IEnhancementDefinition
		public override string EnhancementValue => _MaxCrewSize.ToString();
		#endregion Implementation of IEnhancementDefinition
		
		protected override void UnlockSkill()
		{
			_Crew.AvailableCrewSizes.Add(_MaxCrewSize);
		}
		
		protected override void ResetSkill()
		{
			_Crew.AvailableCrewSizes.Remove(_MaxCrewSize);
		}

		/// <summary>
		/// The size itself, not an increment, so 6 is added to the list as 6 and shows as "6".
		/// </summary>
		[SerializeField]
		private int _MaxCrewSize;
		
		[Zenject.Inject]
		private Crew _Crew;
	}
}
