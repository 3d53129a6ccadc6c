/*
 * Drives a Highlighter from two sources: presenter focus through Activate and Deactivate, and
 * story highlighting through the IStoryHighlightComponent members. Focus turns the constant
 * highlight on with the interaction color. Story activation turns it and overlay on with the story
 * color. When both apply the interaction color wins, and the highlight turns off only when neither
 * applies. With _ChangeColors false, colors are never touched and only constant and overlay
 * change.
 */
using HighlightingSystem;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.Story;
using Sellaro.DeadliestCatch.GameData;
using Sellaro.DeadliestCatch.GameData.HighlightSettings;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Zenject;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Presenters
{
    public sealed class HighlightExtension : PresenterExtension, IStoryHighlightComponent
    {
        [SerializeField] private Highlighter _Highlighter;
        [SerializeField] private bool _ChangeColors = true;

        internal bool _ActiveByStory = false;

        private bool _IsInInteraction;
        /// <summary>
        /// Overlay setting captured in Start and restored when story highlighting ends.
        /// </summary>
        private bool _Overlay;

        [Inject] HighlightSettings _HighlightSettings;

        #region Overrides of PresenterExtension

        public override void Activate()
        {
            _IsInInteraction = true;
            RefreshColor();
            _Highlighter.constant = true;
        }

        public override void Deactivate()
        {
            _IsInInteraction = false;
            // Story highlighting outlives focus: the highlight stays on and reverts to the story
            // color.
            if (_ActiveByStory)
            {
                if (_ChangeColors)
                {
                    _Highlighter.constantColor = _HighlightSettings.StoryHighlightColor;
                }
            }
            else
            {
                _Highlighter.constant = false;
            }
        }

        #endregion

        #region Implementation of IStoryHighlightComponent

        void IStoryHighlightComponent.ForceActive()
        {
            //since our highlight controller gets enabled/disabled by the moder system,
            // there's no reason to manage its state
            if (!enabled)
            {
                return;
            }

            _ActiveByStory = true;
            _Highlighter.overlay = true;

            if (_ChangeColors)
            {
                _Highlighter.constantColor = _HighlightSettings.StoryHighlightColor;
            }

            _Highlighter.constant = true;
            // Restores the interaction color if the object is focused, so story activation during
            // focus does not override it.
            RefreshColor();
        }

        void IStoryHighlightComponent.Deactivate()
        {
            _ActiveByStory = false;
            _Highlighter.overlay = _Overlay;
            if (_IsInInteraction)
            {
                RefreshColor();
            }
            else
            {
                // Binds to the public PresenterExtension override, not to this explicit interface
                // member; with _ActiveByStory now false, it turns the constant highlight off.
                Deactivate();
            }
        }

        #endregion

        #region Unity Events

        private void Start()
        {
            _Overlay = _Highlighter.overlay;
            if (_ChangeColors)
            {
                _Highlighter.constantColor = _ActiveByStory ?
                    _HighlightSettings.StoryHighlightColor :
                    _HighlightSettings.InteractionHighlightColor;
            }
        }

        #endregion

        private void RefreshColor()
        {
            if (!_ChangeColors)
            {
                return;
            }

            if (_IsInInteraction && _Highlighter.constantColor != _HighlightSettings.InteractionHighlightColor)
            {
                _Highlighter.constantColor = _HighlightSettings.InteractionHighlightColor;
            }
        }
    }
}
