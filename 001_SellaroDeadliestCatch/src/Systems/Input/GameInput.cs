/*
 * Wraps the first Rewired player as a Zenject-managed input service. Gameplay and UI code read
 * actions through the named properties, which all forward to the private Get* helpers, and SetMaps
 * switches which map categories are enabled. CurrentCategories records the categories turned on
 * through SetMaps. The button-label getters consult it, and so does the handler that re-enables
 * those categories after RestoreControllerMaps has loaded new maps. Tick watches for pressed keys
 * to detect switches between keyboard and joystick. The static store and restore pair turns every
 * player's input behaviors and controller maps into JSON strings in a State object, and reloads
 * behaviors and keyboard and mouse maps from one, announcing each step through static events.
 */
using JetBrains.Annotations;

using System;
using System.Collections.Generic;
using System.Linq;

using MessagePack;

using Sellaro.DeadliestCatch.Gameplay.GameEvents;

using Rewired;

using UnityEngine;

using Zenject;

namespace Sellaro.DeadliestCatch.Systems.Input
{
    /// <summary>
    /// Created once by the installer's AsSingle binding; through the implemented interfaces the
    /// container calls Initialize at startup, Tick every frame and Dispose at teardown.
    /// </summary>
    public sealed class GameInput : IInitializable, IDisposable, ITickable
    {
        // Events
        public event Action OnCategoryChange;
        /// <summary>
        /// Raised from Tick only when the derived controller type flips between Keyboard and
        /// Joystick; the argument carries the new type.
        /// </summary>
        public event EventHandler<ControllerTypeArgs> OnControllerTypeChanged;

        // Events - Static
        public static event EventHandler<MappingChanged> OnMappingSaved;
        /// <summary>
        /// Raised with a null sender at the end of RestoreControllerMaps; each live instance
        /// subscribes in Initialize so it can re-enable its recorded categories.
        /// </summary>
        public static event EventHandler<MappingChanged> OnMappingLoaded;

        // Players
        private readonly Player _Player;

        // Categories
        public List<int> CurrentCategories = new List<int>();

        // Controller type
        private ControllerType _LastControllerType;

        [UsedImplicitly]
        public GameInput()
        {
            // Binds to Rewired player 0 at construction, so ReInput must already be initialized
            // when the container creates this service; every instance query and map change goes to
            // this one player.
            _Player = ReInput.players.GetPlayer(0);
            // Starting as Keyboard means the first joystick press raises OnControllerTypeChanged
            // while a first keyboard press does not.
            _LastControllerType = ControllerType.Keyboard;
        }

        void IInitializable.Initialize()
        {
            // OnMappingLoaded is static, so this subscription keeps the instance reachable until
            // Dispose removes it.
            OnMappingLoaded += OnMappingChanged;
        }

        void IDisposable.Dispose()
        {
            OnMappingLoaded -= OnMappingChanged;
        }

        public void AddListener(Action<InputActionEventData> action, InputActionEventType eventType, int actionId)
        {
            // Registers the delegate with Rewired for the Update loop; RemoveListener has to pass
            // the same action, event type and action id to undo the registration.
            _Player.AddInputEventDelegate(action, UpdateLoopType.Update, eventType, actionId);
        }

        public void RemoveListener(Action<InputActionEventData> action, InputActionEventType eventType, int actionId)
        {
            _Player.RemoveInputEventDelegate(action, UpdateLoopType.Update, eventType, actionId);
        }

        public void Tick()
        {
            // Controller detection runs only on frames where a key or button is held, per Unity's
            // Input.anyKey, so moving a stick alone does not switch the type.
            if (UnityEngine.Input.anyKey)
            {
                UpdateCurrentControllerType();
            }
        }

        /// <summary>
        /// Switches to exactly one category plus Always: all maps are disabled, Always is
        /// re-enabled, then this id is enabled and recorded. The direct Add cannot create a
        /// duplicate because DisableAllCategories has just cleared the list.
        /// </summary>
        public void SetMaps(int id)
        {
            // Disable all other categories
            DisableAllCategories();

            // Enable specific
            _Player.controllers.maps.SetMapsEnabled(true, id);
            CurrentCategories.Add(id);

            // Invoke cagegory change
            OnCategoryChange?.Invoke();
        }

        /// <summary>
        /// Same reset as the single-id overload, then enables each listed id, and EnableCategory
        /// records repeats only once. Example: [2, 5, 2] enables 2 and 5 and records [2, 5]. An
        /// empty list leaves only Always enabled and CurrentCategories empty.
        /// </summary>
        public void SetMaps(List<int> categoriesIDs)
        {
            // Disable all other categories
            DisableAllCategories();

            // Enable specific
            foreach (var id in categoriesIDs)
            {
                EnableCategory(id);
            }

            // Invoke cagegory change
            OnCategoryChange?.Invoke();
        }

        /// <summary>
        /// Asset-driven variant: reads CategoryID from each GameInputCategory asset and otherwise
        /// behaves like the id-list overload.
        /// </summary>
        public void SetMaps(List<GameInputCategory> categories)
        {
            // Disable all other categories
            DisableAllCategories();

            // Enable specific
            foreach (var category in categories)
            {
                EnableCategory(category.CategoryID);
            }

            // Invoke cagegory change
            OnCategoryChange?.Invoke();
        }

        /// <summary>
        /// Builds legend entries for each user-assignable action that has button maps on the
        /// current device or the mouse, at least one of them in an active category. Actions whose
        /// parsed description marks them hidden are dropped. The result keeps Rewired's action
        /// order and is not sorted by Priority.
        /// </summary>
        public List<KeyActionBinding> GetCurrentCategoryActionButtonPairsList()
        {
            var pairList = new List<KeyActionBinding>();

            // Get last active controller
            var lastAct = _Player.controllers.GetLastActiveController();
            // Any last active controller other than a joystick, including the mouse or none at all
            // (null), counts as Keyboard. Example: if a mouse click was the last input, current is
            // Keyboard, so keyboard maps are searched alongside the mouse maps.
            var current = lastAct?.type == ControllerType.Joystick ? ControllerType.Joystick : ControllerType.Keyboard;

            // Go through every action
            foreach (var action in ReInput.mapping.UserAssignableActions)
            {
                // Get button mappings from current controller and mouse
                var pair = new List<ActionElementMap>();
                pair.AddRange(_Player.controllers.maps.ButtonMapsWithAction(current, action.id, true).ToList());
                // Mouse maps are added whatever the current device is, so one entry can combine
                // keyboard and mouse keys or joystick and mouse keys.
                pair.AddRange(_Player.controllers.maps.ButtonMapsWithAction(ControllerType.Mouse, action.id, true).ToList());

                // A single map in an active category is enough to keep the action, and then every
                // collected map, including ones from other categories, goes into the binding's key
                // and name lists.
                if (pair.Count == 0 || !pair.Any(x => CurrentCategories.Contains(x.controllerMap.categoryId))) continue;

                // Create pair from action ID and key code
                var bindingPair =
                    KeyActionBinding.FromDescription(action.id,
                                                     pair.Select(x => x.keyCode).ToList(),
                                                     pair.Select(x => x.elementIdentifierName).ToList(),
                                                     action.descriptiveName);
                // Hidden is set when a JSON-prefixed description carries an h value greater than
                // zero.
                if (bindingPair.Hidden) continue;

                pairList.Add(bindingPair);
            }

            return pairList;
        }

        /// <summary>
        /// Returns the first matching element name on the current device, or an empty string when
        /// the action has no map there or none of its maps is in an active category. The name
        /// returned is from the first map even when only a later map is in an active category, and
        /// the mouse is not consulted.
        /// </summary>
        public string GetCurrentCategoryButtonString(int id)
        {
            // Get last active controller
            var lastAct = _Player.controllers.GetLastActiveController();
            var current = lastAct?.type == ControllerType.Joystick ? ControllerType.Joystick : ControllerType.Keyboard;

            var buttonMaps = _Player.controllers.maps.ButtonMapsWithAction(current, id, true).ToList();
            if (buttonMaps.Count == 0 || !buttonMaps.Any(x => CurrentCategories.Contains(x.controllerMap.categoryId)))
            {
                return string.Empty;
            }

            return buttonMaps[0].elementIdentifierName;
        }

        /// <summary>
        /// Label lookup that ignores active categories: it tries the current device first, falls
        /// back to the mouse and returns the first element name found. If neither has a map it logs
        /// an error and returns an empty string.
        /// </summary>
        public string GetButtonString(int id)
        {
            // Get current controller
            var lastAct = _Player.controllers.GetLastActiveController();
            var current = lastAct?.type == ControllerType.Joystick ? ControllerType.Joystick : ControllerType.Keyboard;

            var buttonMaps = _Player.controllers.maps.ButtonMapsWithAction(current, id, false).ToList();
            if (buttonMaps.Count > 0) return buttonMaps[0].elementIdentifierName;

            // If key isnt mapped to current controller (something went wrong), fall back to mouse
            buttonMaps = _Player.controllers.maps.ButtonMapsWithAction(ControllerType.Mouse, id, false).ToList();
            if (buttonMaps.Count > 0) return buttonMaps[0].elementIdentifierName;

            Debug.LogError($"Returning empty string for button id: {id}");
            return string.Empty;
        }

        /// <summary>
        /// Like GetButtonString, but returns every element name from the first device that has any
        /// map, in Rewired's order; mouse names appear only when the current device has none.
        /// </summary>
        public string[] GetButtonStrings(int id)
        {
            // Get current controller
            var lastAct = _Player.controllers.GetLastActiveController();
            var current = lastAct?.type == ControllerType.Joystick ? ControllerType.Joystick : ControllerType.Keyboard;

            var buttonMaps = _Player.controllers.maps.ButtonMapsWithAction(current, id, false).ToList();
            if (buttonMaps.Count > 0)
            {
                var strings = new string[buttonMaps.Count];
                for (var i = 0; i < buttonMaps.Count; i++)
                {
                    strings[i] = buttonMaps[i].elementIdentifierName;
                }

                return strings;
            }

            // If key isnt mapped to current controller (something went wrong), fall back to mouse
            buttonMaps = _Player.controllers.maps.ButtonMapsWithAction(ControllerType.Mouse, id, false).ToList();
            if (buttonMaps.Count > 0)
            {
                var strings = new string[buttonMaps.Count];
                for (var i = 0; i < buttonMaps.Count; i++)
                {
                    strings[i] = buttonMaps[i].elementIdentifierName;
                }

                return strings;
            }

            // Returns null rather than an empty array when neither device has a map, so callers
            // must check for null before indexing.
            Debug.LogError($"Returning null for button id: {id}");
            return null;
        }

        /// <summary>
        /// Same rule as GetCurrentCategoryButtonString for the CraneUse action.
        /// </summary>
        public string GetCraneActionButtonString()
        {
            // Get current controller
            var lastAct = _Player.controllers.GetLastActiveController();
            var current = lastAct?.type == ControllerType.Joystick ? ControllerType.Joystick : ControllerType.Keyboard;

            var buttonMaps = _Player.controllers.maps.ButtonMapsWithAction(current, InputConstants.Action.CraneUse, true).ToList();
            if (buttonMaps.Count == 0 || !buttonMaps.Any(x => CurrentCategories.Contains(x.controllerMap.categoryId)))
            {
                return "";
            }

            return buttonMaps[0].elementIdentifierName;
        }

        /// <summary>
        /// Checks only the recorded list; the Always category is enabled but never in it, so this
        /// returns false for it.
        /// </summary>
        public bool IsCategoryActive(int categoryId) => CurrentCategories.Contains(categoryId);

        /// <summary>
        /// Map categories by control mode; each value is the matching InputConstants.Category id.
        /// </summary>
        public enum MapCategory
        {
            /// <summary>
            /// Each value is a category id, so casting a member to int gives a valid argument for
            /// SetMaps(int).
            /// </summary>
            Character = InputConstants.Category.FishingPlayer,
            Crane = InputConstants.Category.Crane,
            Ship = InputConstants.Category.Ship
        }

        #region Player

        /// <summary>
        /// Every property reads the action's state on each access; the Down and Up variants are
        /// true only on the frame Rewired reports the transition.
        /// </summary>
        public bool PlayerActionButtonLongPressDown => GetButtonLongPressDown(InputConstants.Action.Click);
        public bool PlayerActionButtonLongPress => GetButtonLongPress(InputConstants.Action.Click);
        public bool PlayerActionButtonLongPressUp => GetButtonLongPressUp(InputConstants.Action.Click);

        public bool PlayerAltenativeActionButtonLongPressDown => GetButtonLongPressDown(InputConstants.Action.AlternativeClick);
        public bool PlayerAltenativeActionButtonLongPress => GetButtonLongPress(InputConstants.Action.AlternativeClick);
        public bool PlayerAltenativeActionButtonLongPressUp => GetButtonLongPressUp(InputConstants.Action.AlternativeClick);

        public bool PlayerAltenativeActionButtonDown => GetButtonDown(InputConstants.Action.AlternativeClick);
        public bool PlayerAltenativeActionButton => GetButton(InputConstants.Action.AlternativeClick);
        public bool PlayerAltenativeActionButtonUp => GetButtonUp(InputConstants.Action.AlternativeClick);
        public bool PlayerActionButtonDown => GetButtonDown(InputConstants.Action.Click);
        public bool PlayerActionButton => GetButton(InputConstants.Action.Click);

        /// <summary>
        /// Axis values come straight from Rewired for the bound action, with no dead zone or
        /// scaling applied here.
        /// </summary>
        public float PlayerHorizontal => GetAxis(InputConstants.Action.MoveHorizontal);
        public float PlayerVertical => GetAxis(InputConstants.Action.MoveVertical);

        public float PlayerLookVertical => GetAxis(InputConstants.Action.LookVertical);
        public float PlayerLookHorizontal => GetAxis(InputConstants.Action.LookHorizontal);
        public bool PlayerThrowItemButtonDown => GetButtonDown(InputConstants.Action.Throw);
        public bool PlayerDropItemButtonDown => GetButtonDown(InputConstants.Action.Drop);
        public bool PlayerFlashlightButtonDown => GetButtonDown(InputConstants.Action.Flashlight);
        public bool PlayerJumpButtonDown => GetButtonDown(InputConstants.Action.Jump);
        public bool PlayerMapButtonDown => GetButtonDown(InputConstants.Action.Map);
        public bool PlayerGuidebookButtonDown => GetButtonDown(InputConstants.Action.OpenGuidebook);
        public bool PlayerChangeSpeedButton => GetButton(InputConstants.Action.ChangeSpeed);
        public bool PlayerInputPauseDown => GetButtonDown(InputConstants.Action.EscapeKey);

        #endregion

        #region Crane

        public float CraneHorizontal => GetAxis(InputConstants.Action.CraneHorizontal);
        public float CraneVertical => GetAxis(InputConstants.Action.CraneVertical);

        public bool CraneMoveUpButtonDown => GetButtonDown(InputConstants.Action.CraneMoveUp);
        public bool CraneMoveUpButtonUp => GetButtonUp(InputConstants.Action.CraneMoveUp);
        public bool CraneMoveUpButton => GetButton(InputConstants.Action.CraneMoveUp);

        public bool CraneMoveDownButtonDown => GetButtonDown(InputConstants.Action.CraneMoveDown);
        public bool CraneMoveDownButtonUp => GetButtonUp(InputConstants.Action.CraneMoveDown);
        public bool CraneMoveDownButton => GetButton(InputConstants.Action.CraneMoveDown);

        public bool CraneUseButtonDown => GetButtonDown(InputConstants.Action.CraneUse);
        public bool CraneUseButtonUp => GetButtonUp(InputConstants.Action.CraneUse);
        public bool CraneUseButton => GetButton(InputConstants.Action.CraneUse);

        public bool CraneSwitchCameraButtonDown => GetButtonDown(InputConstants.Action.CraneSwitchCam);
        public bool CraneExitButtonDown => GetButtonDown(InputConstants.Action.CraneExit);

        #endregion

        #region Ship

        public float ShipHorizontal => GetAxis(InputConstants.Action.ShipHorizontal);

        public bool ShipSpeedDownButtonDown => GetButtonDown(InputConstants.Action.ShipSpeedDown);
        public bool ShipSpeedUpButtonDown => GetButtonDown(InputConstants.Action.ShipSpeedUp);
        public bool ShipSwitchCameraButtonDown => GetButtonDown(InputConstants.Action.ShipSwitchCam);
        public bool ShipFastTravelMapButtonDown => GetButtonDown(InputConstants.Action.ShipFastTravelMap);
        public bool ShipExitButtonDown => GetButtonDown(InputConstants.Action.ShipExit);
        public bool ShipRotateCameraButton => GetButton(InputConstants.Action.ShipRotateCamera);

        #endregion

        #region Game

        public bool SkipTutorialButtonDown => GetButtonDown(InputConstants.Action.SkipTutorial);

        public bool ControlsPanelButtonDown => GetButtonDown(InputConstants.Action.ControlsPanel);
        public bool PauseButtonDown => GetButtonDown(InputConstants.Action.Pause);
        public bool MapButtonDown => GetButtonDown(InputConstants.Action.LargeMap);
        public bool RestTimeButtonDown => GetButtonDown(InputConstants.Action.RestTime);
        public bool HideUIButtonDown => GetButtonDown(InputConstants.Action.HideUI);
        public bool ReportBugButtonDown => GetButtonDown(InputConstants.Action.ReportBug);
        public bool ManageCrewButtonDown => GetButtonDown(InputConstants.Action.ManageCrew);

        #endregion

        #region UI

        public bool UICancelButtonDown => GetButtonDown(InputConstants.Action.UICancel);
        public bool UICloseGuidebookButtonDown => GetButtonDown(InputConstants.Action.UICloseGuidebook);
        public bool UITabletManageCrewClose => GetButtonDown(InputConstants.Action.UICloseManageCrew);
        public bool CloseManualButtonDown => GetButtonDown(InputConstants.Action.CloseManual);
        public bool CloseMapButtonDown => GetButtonDown(InputConstants.Action.CloseMap);

        #endregion

        #region Crab Sorting

        public bool ExitCrabSortingButtonDown => GetButtonDown(InputConstants.Action.ExitCrabSorting);
        public bool TakeCrabButtonDown => GetButtonDown(InputConstants.Action.TakeCrab);
        public bool FlipCrabButtonDown => GetButtonDown(InputConstants.Action.FlipCrab);
        public bool GrabCrabButtonDown => GetButtonDown(InputConstants.Action.GrabCrab);
        public bool GrabCrabButton => GetButton(InputConstants.Action.GrabCrab);
        public bool GrabCrabButtonUp => GetButtonUp(InputConstants.Action.GrabCrab);
        public bool RotateCrabButton => GetButton(InputConstants.Action.RotateCrab);
        public float ZoomCrabAxis => GetAxis(InputConstants.Action.ZoomCrab);
        public bool GoodCrabButtonDown => GetButtonDown(InputConstants.Action.GoodCrab);
        public bool BadCrabButtonDown => GetButtonDown(InputConstants.Action.BadCrab);
        public bool CrabSizeReferenceButtonDown => GetButtonDown(InputConstants.Action.CrabSizeReference);
        public bool UndoCrabSorting => GetButtonDown(InputConstants.Action.UndoCrabSorting);
        public bool CrabSizeReferenceButtonUp => GetButtonUp(InputConstants.Action.CrabSizeReference);
        public bool SortingCrabFlashlight => GetButtonDown(InputConstants.Action.SortingCrabFlashlight);

        #endregion

        #region Grappling Hook

        public bool GrapplingHookThrowButton => GetButton(InputConstants.Action.TrackingThrow);
        public bool GrapplingHookThrowButtonDown => GetButtonDown(InputConstants.Action.TrackingThrow);
        public bool GrapplingHookThrowButtonUp => GetButtonUp(InputConstants.Action.TrackingThrow);
        public bool GrapplingHookCancelThrowButtonDown => GetButtonDown(InputConstants.Action.TrackingCancelThrow);
        public bool GrapplingHookExitButtonDown => GetButtonDown(InputConstants.Action.TrackingExit);
        public bool GrapplingHookRecoverButton => GetButton(InputConstants.Action.TrackingRecover);

        #endregion

        /// <summary>
        /// Order matters here. Every map is disabled first; then Always is enabled through
        /// EnableCategory, which also records it; then Clear removes it from the list again. The
        /// result is Always active in Rewired but absent from CurrentCategories, ready for the
        /// caller to add its own ids.
        /// </summary>
        private void DisableAllCategories()
        {
            _Player.controllers.maps.SetAllMapsEnabled(false);
            EnableCategory(InputConstants.Category.Always);
            CurrentCategories.Clear();
        }

        private void EnableCategory(int id)
        {
            _Player.controllers.maps.SetMapsEnabled(true, id);
            // Enabling in Rewired is repeated on every call, but the id is recorded only once.
            if (!CurrentCategories.Contains(id))
            {
                CurrentCategories.Add(id);
            }
        }

        /// <summary>
        /// Derives the device type the same way as the label getters, compares it with the stored
        /// type and raises OnControllerTypeChanged only on a change. Example: after keyboard use, a
        /// gamepad button press raises it once with Joystick, and further gamepad presses raise
        /// nothing.
        /// </summary>
        private void UpdateCurrentControllerType()
        {
            // Get current controller
            var lastAct = _Player.controllers.GetLastActiveController();
            var current = lastAct?.type == ControllerType.Joystick ? ControllerType.Joystick : ControllerType.Keyboard;

            // If different from last frame
            if (_LastControllerType != current)
            {
                // Update it, invoke
                _LastControllerType = current;
                OnControllerTypeChanged?.Invoke(this, new ControllerTypeArgs(current));
            }
        }

        /// <summary>
        /// Private id-based wrappers behind all the named properties; each forwards directly to
        /// Rewired player 0.
        /// </summary>
        private float GetAxis(int actionId) => _Player.GetAxis(actionId);
        private bool GetButtonDown(int actionId) => _Player.GetButtonDown(actionId);
        private bool GetButtonUp(int actionId) => _Player.GetButtonUp(actionId);
        private bool GetButton(int actionId) => _Player.GetButton(actionId);
        private bool GetButtonLongPress(int actionId) => _Player.GetButtonLongPress(actionId);
        private bool GetButtonLongPressDown(int actionId) => _Player.GetButtonLongPressDown(actionId);
        private bool GetButtonLongPressUp(int actionId) => _Player.GetButtonLongPressUp(actionId);

        /// <summary>
        /// Public lookup by action name for callers without an InputConstants id, resolved through
        /// Rewired on the same player.
        /// </summary>
        public float GetAxis(string name) => _Player.GetAxis(name);

        /// <summary>
        /// After maps are reloaded, turns the recorded categories on again. It disables nothing
        /// else, and Always is not re-enabled here because it is absent from the list.
        /// EnableCategory finds each id already present, so the list is not modified while it is
        /// being enumerated.
        /// </summary>
        private void OnMappingChanged(object obj, MappingChanged args)
        {
            // Enable all current bindings
            foreach (var category in CurrentCategories)
            {
                EnableCategory(category);
            }
        }

        /// <summary>
        /// Payload for OnControllerTypeChanged; its ControllerType is Keyboard or Joystick, as
        /// produced by UpdateCurrentControllerType.
        /// </summary>
        public sealed class ControllerTypeArgs : GameEventArgs
        {
            public ControllerTypeArgs(ControllerType controllerType) => ControllerType = controllerType;
            public ControllerType ControllerType { get; }
        }

        /// <summary>
        /// Collects save data from every Rewired player into one State, so with several players
        /// their entries are appended to the same lists in player order. Input behaviors are stored
        /// first, one JSON string each, followed by each controller map as JSON, filed by device
        /// type. State uses MessagePack with keys taken from its field names, so renaming a State
        /// field changes the saved format.
        /// </summary>
        public static State StoreControllerMaps()
        {
            var state = new State();
            foreach (var player in ReInput.players.Players)
            {
                // Save the user controller maps, keybinds, behaviors, and settings
                var data = player.GetSaveData(true);

                // Serialize inputBehaviors first
                foreach (var behavior in data.inputBehaviors)
                {
                    state.InputBehaviors.Add(behavior.ToJsonString());
                }

                // Serialize keybinds to JSON
                foreach (var map in data.AllControllerMapSaveData)
                {
                    // Serialize to JSON string
                    var serialized = map.map.ToJsonString();

                    // Turn this into a serializable form
                    switch (map.controllerType)
                    {
                        // Maps of controller types other than keyboard, mouse and joystick match
                        // no case and are not stored.
                        case ControllerType.Keyboard:
                            state.KeyboardMaps.Add(serialized);
                            break;
                        case ControllerType.Mouse:
                            state.MouseMaps.Add(serialized);
                            break;
                        case ControllerType.Joystick:
                            state.JoystickMaps.Add(serialized);
                            break;
                    }
                }

                Debug.LogWarning("Calibration maps saving not implemented!");
            }

            // Finish
            OnMappingSaved?.Invoke(null, new MappingChanged(state));
            return state;
        }

        /// <summary>
        /// Loads a State into every player. For each player, input behaviors are matched by index
        /// against the player's existing behaviors, reading State.InputBehaviors from index 0.
        /// Keyboard and mouse maps are replaced as a whole, each only when the State holds at least
        /// one map of that type. OnMappingLoaded fires at the end, which makes each GameInput
        /// re-enable its recorded categories.
        /// </summary>
        public static void RestoreControllerMaps(State state)
        {
            foreach (var player in ReInput.players.Players)
            {
                // Restore input behaviors first
                IList<InputBehavior> inputBehaviors = ReInput.mapping.GetInputBehaviors(player.id);
                // Example: a player with 3 behaviors and a State with 2 strings imports indices 0
                // and 1 and leaves the third unchanged. Null or empty strings are skipped without
                // ending the loop.
                for (var i = 0; i < inputBehaviors.Count; i++)
                {
                    // Break if not enough data present (something went wrong)
                    if (state.InputBehaviors.Count <= i) break;

                    var jsonString = state.InputBehaviors[i];
                    if (string.IsNullOrEmpty(jsonString)) continue;

                    inputBehaviors[i].ImportJsonString(jsonString);
                }

                // Restore keybinds from Json
                if (state.KeyboardMaps.Count > 0)
                {
                    // Existing keyboard maps are cleared before the stored ones are added for
                    // controller id 0, so the loaded set replaces the old one rather than merging
                    // with it.
                    player.controllers.maps.ClearMaps(ControllerType.Keyboard, true);
                    player.controllers.maps.AddMapsFromJson(ControllerType.Keyboard, 0, state.KeyboardMaps);
                }

                // Restore keybinds from Json
                if (state.MouseMaps.Count > 0)
                {
                    // Same replace-on-load rule as the keyboard maps; an empty MouseMaps list
                    // leaves the current mouse maps untouched.
                    player.controllers.maps.ClearMaps(ControllerType.Mouse, true);
                    player.controllers.maps.AddMapsFromJson(ControllerType.Mouse, 0, state.MouseMaps);
                }

                Debug.LogWarning("Joystick map loading not implemented!");
                Debug.LogWarning("Calibration maps saving not implemented!");
            }

            // Finish
            OnMappingLoaded?.Invoke(null, new MappingChanged(state));
        }

        /// <summary>
        /// Serializable input map state data
        /// </summary>
        [Serializable]
        [MessagePackObject(true)]
        public sealed class State
        {
            /// <summary>
            /// Input behaviors serialized to Json
            /// </summary>
            public List<string> InputBehaviors = new List<string>();

            /// <summary>
            /// Keyboard maps serialized to Json
            /// </summary>
            public List<string> KeyboardMaps = new List<string>();

            /// <summary>
            /// Mouse maps serialized to Json
            /// </summary>
            public List<string> MouseMaps = new List<string>();

            /// <summary>
            /// Joystick maps serialized to Json
            /// </summary>
            public List<string> JoystickMaps = new List<string>();
        }

        /// <summary>
        /// Payload for both static mapping events, carrying the State that was just saved or
        /// loaded.
        /// </summary>
        public sealed class MappingChanged : GameEventArgs
        {
            public MappingChanged(State state) => State = state;
            public State State { get; }
        }
    }
}
