/*
 * Asset that describes one enhancement: its id, demo flag, icon, localized name and description,
 * the effect object that applies it, prerequisite ids and unlock price. The attributes only shape
 * its inspector layout. The manager builds its lookup tables from these assets keyed by Id, so
 * each asset needs an Id no other definition uses, and each prerequisite must be the Id of another
 * definition the manager holds.
 */
using System.Collections.Generic;

using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Localization;

using Sirenix.OdinInspector;

using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Enhancements
{
	[HideMonoScript]
	[CreateAssetMenu(menuName = "Deadliest Catch/Gameplay/Enhancement/Create Enhancement")]
	public sealed class EnhancementDefinition : SerializedScriptableObject, IEnhancementDefinition
	{
		[SerializeField]
		[BoxGroup("Internal", false)]
		[VerticalGroup("Internal/Id", PaddingTop = -8f)]
		[HideLabel]
		[Title("Enhancement Id", TitleAlignment = TitleAlignments.Left, Bold = false)]
		private EnhancementId _Id;
	
		[SerializeField]
		[BoxGroup("Internal", false)]
		[VerticalGroup("Internal/Id", PaddingTop = -8f)]
		[Title("Demo Version", TitleAlignment = TitleAlignments.Left, Bold = false)]
		private bool _IncludeInDemo;
		
		[SerializeField]
		[HideLabel]
		[PreviewField(84f)]
		[HorizontalGroup("General Info/Split", 84f, LabelWidth = 67)]
		private Sprite _Icon;
		
		[SerializeField]
		[BoxGroup(_GeneralInfoGroup)]
		[VerticalGroup("General Info/Split/Right", PaddingTop = -8f)]
		[HideLabel]
		[Title("Enhancement Name", TitleAlignment = TitleAlignments.Left, Bold = false)]
		private localized_string _Name;
		
		[SerializeField]
		[BoxGroup(_GeneralInfoGroup)]
		[HideLabel]
		[Title("Enhancement Description", TitleAlignment = TitleAlignments.Left, Bold = false)]
		private localized_string _Description;

		[SerializeField]
		[BoxGroup(_GeneralInfoGroup)]
		[HideLabel]
		[Title("Enhancement Effect", TitleAlignment = TitleAlignments.Left, Bold = false)]
		private IEnhancement _Effect;

		/// <summary>
		/// The manager checks each of these ids for an unlocked effect in HasPrerequisitesUnlocked;
		/// an id with no matching definition makes that lookup throw.
		/// </summary>
		[SerializeField]
		[BoxGroup(_GeneralInfoGroup)]
		[LabelText("Enhancements")]
		[Title("Prerequisites", TitleAlignment = TitleAlignments.Left, Bold = false)]
		private System.Collections.Generic.List<EnhancementId> _Prerequisites;
		
		[SerializeField]
		[BoxGroup(_GeneralInfoGroup)]
		[HideLabel]
		[Title("Pricing", TitleAlignment = TitleAlignments.Left, Bold = false)]
		private Currency _UnlockPrice;
		
		#region Implementation of IEnhancementDefinition
		public EnhancementId Id => _Id;
		public bool IncludeInDemo => _IncludeInDemo;
		public Sprite Icon => _Icon;
		public string Name => _Name.Translation;
		/// <summary>
		/// Swaps the {SKILL_VALUE} placeholder for the effect's value text, so a description "Sell
		/// for {SKILL_VALUE} more" with value "15%" reads "Sell for 15% more".
		/// </summary>
		public string Description => _Description.Translation.Replace("{SKILL_VALUE}", Effect.EnhancementValue);
		public Currency UnlockPrice => _UnlockPrice;
		/// <summary>
		/// AsReadOnly wraps the list without copying, so the view follows later edits to the list.
		/// </summary>
		public System.Collections.Generic.IReadOnlyList<EnhancementId> Prerequisites => _Prerequisites.AsReadOnly();
		public IEnhancement Effect => _Effect;

	
		#endregion Implementation of IEnhancementDefinition
		
		#region Internal
		private const string _GeneralInfoGroup = "General Info";
		#endregion Internal
	}
}
