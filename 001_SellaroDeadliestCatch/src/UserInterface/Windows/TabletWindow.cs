/*
 * A window that shows the tablet's screens while the gameplay Tablet owns the screen state.
 * Requests from screens are forwarded to the Tablet, and its ScreenChanged event hides the
 * previous screen component and shows the current one. Every screen starts hidden in Awake and is
 * hidden again in OnDisable. A lookup from screen type to component is built on first use.
 */
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.UserInterface.Windows.Tablet;

using System;
using System.Collections.Generic;

using Sirenix.OdinInspector;

using JetBrains.Annotations;

using UnityEngine;

using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    public sealed class TabletWindow: Window<TabletWindowProperties>
    {
        #region Fields.

        [SerializeField]
        [ReadOnly]
        [ListDrawerSettings(IsReadOnly = true, Expanded = true)]
        private List<TabletScreenComponent> _TabletScreenComponents;

        [Inject]
        [UsedImplicitly]
        private Gameplay.Tablet _Tablet;

        /// <summary>
        /// Built lazily by the indexer from _TabletScreenComponents; it is never rebuilt, so later
        /// edits to the list are not seen.
        /// </summary>
        private Dictionary<Gameplay.Tablet.Screens, TabletScreenComponent> _LookUpTable;

        #endregion

        #region Properties and events.

        public DateTime CurrentDateTime => _Tablet.CurrentDateTime;

        /// <summary>
        /// Resolves through the indexer, which throws if no component has the tablet's current
        /// screen type.
        /// </summary>
        public TabletScreenComponent CurrentScreenComponent => this[CurrentScreen];

        public Gameplay.Tablet.Screens DefaultScreen => _Tablet.DefaultScreen;

        public Gameplay.Tablet.Screens CurrentScreen => _Tablet.CurrentScreen;

        /// <summary>
        /// Subscriptions go straight to the Tablet's event; the window keeps no handlers of its own
        /// here.
        /// </summary>
        public event EventHandler<Gameplay.Tablet.ScreenChangedArgs> ScreenChanged
        {
            add => _Tablet.ScreenChanged += value;
            remove => _Tablet.ScreenChanged -= value;
        }

        #endregion
        
        #region Callbacks.

        protected override void Awake()
        {
            base.Awake();
            
            foreach (TabletScreenComponent screen in _TabletScreenComponents)
                screen.gameObject.SetActive(false);
        }

        private void OnDisable()
        {
            foreach (TabletScreenComponent screen in _TabletScreenComponents)
                screen.gameObject.SetActive(false);
        }

        #endregion

        #region Indexers.

        private TabletScreenComponent this[Gameplay.Tablet.Screens screenType]
        {
            get
            {
                // After the first access, lookups go straight to the cached table.
                if (_LookUpTable is not null)
                    return _LookUpTable[screenType];

                _LookUpTable = new Dictionary<Gameplay.Tablet.Screens, TabletScreenComponent>();

                // Dictionary.Add throws if two components share a ScreenType, so each screen type
                // may appear only once in the list.
                foreach (var screen in _TabletScreenComponents)
                    _LookUpTable.Add(screen.ScreenType, screen);

                return _LookUpTable[screenType];
            }
        }

        #endregion

        #region Methods.

        internal void RequestClose()
        {
            OnCloseRequest(this);
        }

        internal void RequestBack()
        {
            // Back always goes to the default screen, not to the previous one.
            _Tablet.RequestScreen(_Tablet.DefaultScreen);
        }

        internal void RequestScreen(TabletScreenComponent screen)
        {
            _Tablet.RequestScreen(screen.ScreenType);
        }

        protected override void OnPropertiesSet()
        {
            // Opening the window moves the tablet straight to the starting screen given in the
            // properties.
            _Tablet.ForceScreen(Properties.StartingScreen);
        }

        protected override void AddListeners()
        {
            _Tablet.ScreenChanged += OnScreenChanged;
        }

        protected override void RemoveListeners()
        {
            _Tablet.ScreenChanged -= OnScreenChanged;
        }

        private void OnScreenChanged(object sender, Gameplay.Tablet.ScreenChangedArgs args)
        {
            // The previous screen is hidden before the current one is shown, so if both are the
            // same screen it ends up visible.
            this[args.PreviousScreen].gameObject.SetActive(false);
            this[args.CurrentScreen].gameObject.SetActive(true);
        }
        
        #endregion
    }
}
