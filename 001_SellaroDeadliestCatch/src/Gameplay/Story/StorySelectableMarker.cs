/*
 * Marks a UI Selectable for the story. Under the current step, it allows interaction only while
 * its entity type is active, and shows a marker image only while that type is highlighted.
 */
#region

using System.Collections.ObjectModel;
using Zenject;
using UnityEngine;
using UnityEngine.UI;

#endregion

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
	public sealed class StorySelectableMarker : MonoBehaviour, IStoryUIMarkComponent
	{
		public enum MarkerType
		{
			Rectangle,
			Circle,
			Custom
		}

		[SerializeField]
		private EntityType _EntityType;

		[SerializeField]
		private MarkerType _MarkerType;

		[SerializeField]
		private Image _Marker;

		[Inject]
		private StoryMarkerSettings _StoryMarkerSettings;

		private Selectable _Selectable;

		#region Unity Methods

		/// <summary>
		/// The two checks are independent, so an entity can be highlighted yet not clickable, or
		/// clickable without a marker.
		/// </summary>
		void IStoryUIMarkComponent.Activate(ReadOnlyCollection<EntityType> activeEntityTypes,
			ReadOnlyCollection<EntityType> highlightedEntityTypes)
		{
			_Selectable.interactable = activeEntityTypes.Contains(_EntityType);
			_Marker.gameObject.SetActive(highlightedEntityTypes.Contains(_EntityType));
		}

		/// <summary>
		/// Restores normal behaviour: the control can be clicked again and the marker is hidden.
		/// </summary>
		void IStoryUIMarkComponent.Deactivate()
		{
			_Selectable.interactable = true;
			_Marker.gameObject.SetActive(false);
		}

		/// <summary>
		/// Without a Selectable the component removes itself and logs a warning rather than failing
		/// later.
		/// </summary>
		private void Awake()
		{
			_Selectable = GetComponent<Selectable>();

			if (_Selectable == null)
			{
				Debug.LogWarning($"Selectable on object {gameObject.name} not found, destroying StorySelectableMarker");
				Destroy(this);
			}
		}

		/// <summary>
		/// Custom markers keep the sprite assigned in the inspector, but they still take the shared
		/// colour.
		/// </summary>
		private void Start()
		{
			if (_MarkerType != MarkerType.Custom)
			{
				_Marker.sprite = _StoryMarkerSettings.GetMarkerSprite(_MarkerType);
			}

			_Marker.color = _StoryMarkerSettings.Color;
		}

		#endregion
	}
}
