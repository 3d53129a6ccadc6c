/*
 * Asset that stores the starting money as a Currency value set in the inspector. The Currency
 * fields are drawn inline without labels, and the demo amount sits in a Demo title group nested
 * inside the "Starting money" box. Only the regular amount has a read-only property.
 */
namespace Sellaro.DeadliestCatch.GameData.Game
{
	using MessagePack;
	using UnityEngine;
	using Sirenix.OdinInspector;
	using SystemsOfMeasurement;

	[CreateAssetMenu(menuName = "Deadliest Catch/Game Data/GameplaySettings")]
	public sealed class GameplaySettings : ScriptableObject
	{
		#region Editor Fields

		[InlinePropertyAttribute, HideLabel]
		[BoxGroup("Starting money")]
		[UnityEngine.SerializeField]
		private Currency _Money;

		[InlinePropertyAttribute, HideLabel]
		[TitleGroup("Starting money/Demo")]
		[UnityEngine.SerializeField]
		private Currency _DemoMoney;
		#endregion

		#region Properties

		/// <summary> Return the starting money </summary>
		public Currency Money => _Money;

		#endregion

	}
}
