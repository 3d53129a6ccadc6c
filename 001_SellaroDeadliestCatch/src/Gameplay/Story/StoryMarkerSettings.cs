/*
 * Holds the shared look of story markers: the built-in rectangle and circle sprites and one tint
 * colour used by every marker.
 */
using Sirenix.OdinInspector;

#region

using UnityEngine;

#endregion

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
	[HideMonoScript]
	[CreateAssetMenu(menuName = "Deadliest Catch/Game Data/StoryMarkerSettings")]
	public sealed class StoryMarkerSettings : ScriptableObject
	{
		[SerializeField]
		[BoxGroup("Sprites")]
		private Sprite _Rectangle;

		[SerializeField]
		[BoxGroup("Sprites")]
		private Sprite _Circle;

		[SerializeField]
		[BoxGroup("Color")]
		private Color _Color;

		public Sprite Rectangle => _Rectangle;
		public Sprite Circle => _Circle;
		public Color Color => _Color;

		/// <summary>
		/// Returns null for Custom or any other value, which is why markers of type Custom keep
		/// their own sprite.
		/// </summary>
		public Sprite GetMarkerSprite(StorySelectableMarker.MarkerType type)
		{
			switch (type)
			{
				case StorySelectableMarker.MarkerType.Rectangle:
					return Rectangle;
				case StorySelectableMarker.MarkerType.Circle:
					return Circle;
			}

			return null;
		}
	}
}
