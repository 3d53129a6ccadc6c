/*
 * Asset holding the interaction and story highlight colors, each exposed through a read-only
 * property. Both start as default Color, which is transparent black, until set in the inspector.
 */
namespace Sellaro.DeadliestCatch.GameData.HighlightSettings
{
	using UnityEngine;
	using Sirenix.OdinInspector;
	using Sellaro.DeadliestCatch.GameData.Weather;

	[HideMonoScript]
	[CreateAssetMenu(menuName = "Deadliest Catch/Game Data/HighlightSettings")]
	public sealed class HighlightSettings : ScriptableObject
	{
		#region Editor Fields
		
		[SerializeField]
		private Color _InteractionHighlightColor = default;

		[SerializeField]
		private Color _StoryHighlightColor = default;

		#endregion

		#region Properties

		public Color InteractionHighlightColor => _InteractionHighlightColor;
		
		public Color StoryHighlightColor => _StoryHighlightColor;
		#endregion
	}
}
