/*
 * Keeps the scene's ControlsPanel in step with GameInput. Category and controller-type changes
 * repopulate the panel with the action/button pairs of the current category. The controls-panel
 * button refreshes the list and then flips the panel between collapsed and expanded. The panel is
 * found lazily through a cached scene lookup, not injected.
 */
using Sellaro.DeadliestCatch.Systems.Input;
using Sellaro.DeadliestCatch.UserInterface.Panels;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Presenters
{
    public sealed class InputCategoryPresenter : MonoBehaviour
    {
        [Inject]
        GameInput _GameInput;
        
        ControlsPanel _ControlsPanel_Cache;

        #region UnityMethods

        void OnEnable()
        {
            _GameInput.OnCategoryChange += RefreshActionButtonList;
            _GameInput.OnControllerTypeChanged += OnControllerTypeChanged;
        }

        void OnDisable()
        {
            _GameInput.OnCategoryChange -= RefreshActionButtonList;
            _GameInput.OnControllerTypeChanged -= OnControllerTypeChanged;
        }

        void Update()
        {
            if (_GameInput.ControlsPanelButtonDown)
            {
                // The refresh runs before the toggle, so a panel that is about to expand already
                // lists the current category's pairs.
                RefreshActionButtonList();

                if (_ControlsPanel.IsCollapsed)
                {
                    _ControlsPanel.Expand();
                }
                else
                {
                    _ControlsPanel.Collapse();
                }
            }
        }

        #endregion

        /// <summary>
        /// The first access searches the scene for a ControlsPanel and caches it. Unity's null
        /// comparison treats a destroyed panel as null, so a destroyed panel or a failed search
        /// causes the lookup to run again on the next access.
        /// </summary>
        ControlsPanel _ControlsPanel {
            get {
                if (_ControlsPanel_Cache == null) {
                    _ControlsPanel_Cache = FindObjectOfType<ControlsPanel>();
                }
                return _ControlsPanel_Cache;
            }
        }

        void RefreshActionButtonList()
        {
            // Category or controller changes in a scene without a ControlsPanel are ignored.
            if (_ControlsPanel == null) {
                return;
            }
            _ControlsPanel.Populate(_GameInput.GetCurrentCategoryActionButtonPairsList());
        }
        
        /// <summary>
        /// The controller-type arguments are not read; any change simply rebuilds the list, since
        /// the button pairs shown depend on the current controller.
        /// </summary>
        void OnControllerTypeChanged(object sender, GameInput.ControllerTypeArgs args)
        {
            RefreshActionButtonList();
        }
    }
}
