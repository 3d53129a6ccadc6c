/*
 * Settings window with four tabs, each made of a content panel, a toggle, a background image and a
 * label tinted with on/off colours. The tab buttons and OnPropertiesSet go through SetActiveTab,
 * which walks every tab and activates only the one whose type matches. That tab is stored in
 * _CurrentTab, reapplied whenever properties are set, and reset to Game on hide. Settings are
 * saved each time the component is disabled, and Reset calls Load on them. A released UI cancel
 * closes the window only while it is visible, focused and the control mapper is not rebinding.
 */
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.GameData.Settings;
using Sellaro.DeadliestCatch.Systems.Input;
using Rewired;
using Sirenix.OdinInspector;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    public sealed class GameSettingsWindow : Window
    {
        /// <summary>
        /// One entry per tab, set up in the inspector; Type is what SetActiveTab matches against.
        /// </summary>
        [Serializable]
        private sealed class Tab
        {
            public TabType Type;
            public RectTransform Content;
            public Toggle Toggle;
            public Image Background;
            public TextMeshProUGUI Text;
        }

        [Serializable]
        public sealed class ShowMessage
        {

        }

        public enum TabType
        {
            Game,
            Controls,
            Graphics,
            Audio,
        }

        [TitleGroup("References")]
        [FoldoutGroup("References/Tabs")]
        [SerializeField]
        [InlineProperty]
        private List<Tab> _Tabs = default;

        [FoldoutGroup("References/Settings")]
        [SerializeField]
        private Color _OnBackgroundColor = default;
        [FoldoutGroup("References/Settings")]
        [SerializeField]
        private Color _OffBackgroundColor = default;
        [FoldoutGroup("References/Settings")]
        [SerializeField]
        private Color _OnTextColor = default;
        [FoldoutGroup("References/Settings")]
        [SerializeField]
        private Color _OffTextColor = default;
        
        [Inject]
        [UsedImplicitlyAttribute]
        private GameSettings _GameSettings = default;

        [Inject]
        [UsedImplicitlyAttribute]
        private GameInput _GameInput = default;

        [Inject]
        private ControlMapper _ControlMapper = default;

        /// <summary>
        /// Written by SetTab whenever a tab turns on, so it always names the last activated tab.
        /// </summary>
        [ShowInInspector]
        private TabType _CurrentTab = TabType.Game;

        [UsedImplicitlyAttribute]
        public void Inspector_SetGameTab()
        {
            SetActiveTab(TabType.Game);
        }

        [UsedImplicitlyAttribute]
        public void Inspector_SetControlsTab()
        {
            SetActiveTab(TabType.Controls);
        }

        [UsedImplicitlyAttribute]
        public void Inspector_SetGraphicsTab()
        {
            SetActiveTab(TabType.Graphics);
        }

        [UsedImplicitlyAttribute]
        public void Inspector_SetAudioTab()
        {
            SetActiveTab(TabType.Audio);
        }


        [UsedImplicitlyAttribute]
        public override void Inspector_Close()
        {
            base.Inspector_Close();
        }

        [UsedImplicitlyAttribute]
        public void Inspector_Reset()
        {
            // Reset does not apply defaults here; it calls Load on GameSettings, so the result is
            // whatever Load restores.
            _GameSettings.Load();
        }

        /// <summary>
        /// Any disable, not just a close through this window, saves the current settings.
        /// </summary>
        private void OnDisable()
        {
            _GameSettings.Save();
        }

        protected override void AddListeners()
        {
            // The window reacts to the cancel action only on button release, not on press.
            _GameInput.AddListener(OnCancel, InputActionEventType.ButtonJustReleased,
                InputConstants.Action.UICancel);
        }

        protected override void RemoveListeners()
        {
            _GameInput.RemoveListener(OnCancel, InputActionEventType.ButtonJustReleased,
                InputConstants.Action.UICancel);
        }

        protected override void OnPropertiesSet()
        {
            // Reopening the window shows the tab stored in _CurrentTab, which OnHide has reset to
            // Game.
            SetActiveTab(_CurrentTab);
        }

        protected override void OnHide()
        {
            _CurrentTab = TabType.Game;
        }

        public void SetActiveTab(TabType tabType)
        {
            // If no tab has the requested type, all tabs turn off and _CurrentTab keeps its old
            // value. If two tabs share a type, both turn on.
            foreach (var tab in _Tabs)
            {
                SetTab(tab, tab.Type == tabType);
            }
        }

        private void SetTab(Tab tab, bool status)
        {
            if (status)
            {
                _CurrentTab = tab.Type;
            }

            // SetActive is called only when the state actually changes, so enable and disable
            // callbacks on the content do not fire again for a tab already in that state.
            if (tab.Content.gameObject.activeSelf != status)
            {
                tab.Content.gameObject.SetActive(status);
            }

            tab.Background.color = status ? _OnBackgroundColor : _OffBackgroundColor;
            tab.Text.color = status ? _OnTextColor : _OffTextColor;
        }

        private void OnCancel(InputActionEventData eventData)
        {
            if (!IsVisible || !HasFocus) { return; }

            // While a control is being rebound, cancel is ignored so pressing it cannot close the
            // window mid-rebind.
            if (_ControlMapper.State == ControlMapper.MappingState.Rebinding) { return; };
            OnCloseRequest(this);
        }
    }
}
