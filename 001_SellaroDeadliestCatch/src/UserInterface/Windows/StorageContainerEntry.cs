/*
 * One row in the storage list, showing an item stack's localized name and description, count, icon
 * and durability, and reporting clicks through a callback. SetData stops any running highlight
 * fade, resets the hover highlight to transparent, and fills every field from a Properties object.
 * Pointer enter and exit fade the highlight with DOTween, killing the previous tween first so that
 * only one fade drives the alpha. The story-mark interface can block clicks for items whose entity
 * type is not active and can show a marker on highlighted types. Awake styles that marker from the
 * injected StoryMarkerSettings, so the field must be filled by then.
 */
#region Using Directives

using System;
using DG.Tweening;
using JetBrains.Annotations;
using Sellaro.Core;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Story;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.UserInterface.External;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Zenject;
using System.Linq;
using System.Collections.ObjectModel;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.GameData.Database;
using I2.Loc;

#endregion

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    public sealed class StorageContainerEntry : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler, IStoryUIMarkComponent
    {
        [Serializable]
        public sealed class Settings
        {
            public Gradient DurabilityGradient;

            /// <summary>
            /// Target alpha of the hover highlight. AlphaTweenTime is the duration of both the fade
            /// in and the fade out.
            /// </summary>
            [PropertyRange(0, 1)]
            public float MouseOverAlpha;

            [SuffixLabel("in seconds")]
            public float AlphaTweenTime;
        }

        /// <summary>
        /// Data for one row. Durability is treated as a 0 to 1 fraction by the slider and
        /// percentage math in SetData.
        /// </summary>
        [Serializable]
        public sealed class Properties
        {
            public int Count;
            public float Durability;
            public ItemPreset Preset;
            public Action OnSelected;
        }

        [SerializeField, HideLabel, TitleGroup("Settings"), FoldoutGroup("Settings/General")]
        private Settings _Settings;

        [SerializeField]
        [TitleGroup("References")]
        [FoldoutGroup("References/Description")]
        private TextMeshProUGUI _NameText;

        [SerializeField]
        [TitleGroup("References")]
        [FoldoutGroup("References/Description")]
        private Localize _NameLocalizeComponent;

        [SerializeField]
        [FoldoutGroup("References/Description")]
        private TextMeshProUGUI _CountText;

        [SerializeField]
        [FoldoutGroup("References/Description")]
        private TextMeshProUGUI _DescriptionText;

        [SerializeField]
        [TitleGroup("References")]
        [FoldoutGroup("References/Description")]
        private Localize _DescriptionLocalizeComponent;

        [SerializeField]
        [FoldoutGroup("References/Description")]
        private Image _Icon;

        [SerializeField]
        [FoldoutGroup("References/Selection")]
        private Image _MouseOverImage;

        [SerializeField]
        [FoldoutGroup("References/Durability")]
        private Slider _DurabilitySlider;

        [SerializeField]
        [FoldoutGroup("References/Durability")]
        private TextMeshProUGUI _DurabilityText;

        [SerializeField]
        [FoldoutGroup("References/Durability")]
        private Image _DurabilityImage;

        [SerializeField]
        [FoldoutGroup("References/StoryMarker")]
        private Image _Marker;
        
        [Inject] private StoryMarkerSettings _StoryMarkerSettings;

        private Tweener _CurrentTweener;
        private Action _OnSelected;
        private EntityType _EntityType;
        /// <summary>
        /// True while the story state excludes this row's entity type. It is checked only on click,
        /// so the hover highlight still animates on a blocked row.
        /// </summary>
        private bool _BlockedByStory;

        #region Public Methods

        public void SetData(Properties properties)
        {
            // The tween is killed before the alpha is zeroed, or a running fade would overwrite
            // the reset and leave a reused row showing a stale highlight.
            _CurrentTweener?.Kill();

            var mouseOverColor = _MouseOverImage.color;
            mouseOverColor.a = 0f;
            _MouseOverImage.color = mouseOverColor;

            // Stored for the story checks, so SetData must run before Activate for the active and
            // highlighted tests to use the right type.
            _EntityType = properties.Preset.EntityType;
            _NameLocalizeComponent.SetTerm(properties.Preset.NameLocalizedString.TranslationKey);
            _DescriptionLocalizeComponent.SetTerm(properties.Preset.DescriptionLocalizedString.TranslationKey);
            // Invariant culture keeps the count free of locale-specific formatting.
            _CountText.text = properties.Count.ToString(System.Globalization.CultureInfo.InvariantCulture);
            _Icon.sprite = properties.Preset.Icon;
            _OnSelected = properties.OnSelected;
            // Maps durability onto a slider range starting at 0.1, so a broken item still shows a
            // sliver: 0 gives 0.1, 0.5 gives 0.55, and 1 gives 1.0.
            _DurabilitySlider.value = (properties.Durability * 0.9f) + 0.1f;
            // Rounds up, so any durability above zero shows at least 1%. For example, 0.421
            // becomes 42.1, which becomes 43, shown as "43%".
            _DurabilityText.text = Mathf.CeilToInt(properties.Durability*100).ToString() + "%";
            _DurabilityText.gameObject.SetActive(true);
        }

        #endregion

        #region IStoryUIMarkComponent

        /// <summary>
        /// The two checks are independent, so a row can be highlighted by a marker and still be
        /// blocked from clicks.
        /// </summary>
        void IStoryUIMarkComponent.Activate(ReadOnlyCollection<EntityType> activeEntityTypes,
                                            ReadOnlyCollection<EntityType> highlightedEntityTypes)
        {
            _BlockedByStory = !activeEntityTypes.Contains(_EntityType);
            _Marker.gameObject.SetActive(highlightedEntityTypes.Contains(_EntityType));
        }

        /// <summary>
        /// Clears both effects, which unblocks clicks and hides the marker.
        /// </summary>
        void IStoryUIMarkComponent.Deactivate()
        {
            _BlockedByStory = false;
            _Marker.gameObject.SetActive(false);
        }
        
        #endregion
        
        #region Private Implementation
        
        private void Awake()
        {
            _Marker.sprite = _StoryMarkerSettings.Rectangle;
            _Marker.color = _StoryMarkerSettings.Color;
        }

        void IPointerEnterHandler.OnPointerEnter(PointerEventData eventData)
        {
            _CurrentTweener?.Kill();
            // SetUpdate(true) runs the fade independently of Time.timeScale, so the highlight
            // still animates while the game is paused.
            _CurrentTweener = _MouseOverImage.DOFade(_Settings.MouseOverAlpha, _Settings.AlphaTweenTime)
                                             .SetUpdate(true);
        }

        void IPointerExitHandler.OnPointerExit(PointerEventData eventData)
        {
            _CurrentTweener?.Kill();
            _CurrentTweener = _MouseOverImage.DOFade(0f, _Settings.AlphaTweenTime)
                                             .SetUpdate(true);
        }

        void IPointerClickHandler.OnPointerClick(PointerEventData eventData)
        {
            // Blocked clicks are dropped silently, with no feedback to the player.
            if (_BlockedByStory) return;

            _OnSelected?.Invoke();
        }

        #endregion
    }
}
