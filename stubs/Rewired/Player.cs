// Stand-in for Rewired's Player (action queries, input event delegates, per-player controller maps).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Rewired
{
    public sealed class Player
    {
        private sealed class ActionState
        {
            public float Value;
            public float PreviousValue;
            public bool LongPress;
            public bool PreviousLongPress;
            public float PressStartTime;
        }

        private sealed class EventRegistration
        {
            public Action<InputActionEventData> Callback;
            public UpdateLoopType UpdateLoop;
            public InputActionEventType EventType;
            public int ActionId;
        }

        private readonly Dictionary<int, ActionState> _States = new Dictionary<int, ActionState>();
        private readonly List<EventRegistration> _Registrations = new List<EventRegistration>();

        internal readonly List<ControllerMap> Maps = new List<ControllerMap>();
        internal readonly List<InputBehavior> Behaviors = new List<InputBehavior> { new InputBehavior() };

        internal Player(int id, string name)
        {
            this.id = id;
            this.name = name;
            descriptiveName = name;
            controllers = new ControllerHelper(this);
            foreach (var category in InputSystem.Categories)
            {
                controllers.maps.CreateDefaultMap(category, ControllerType.Keyboard, category.EnabledAtStart);
                controllers.maps.CreateDefaultMap(category, ControllerType.Mouse, category.EnabledAtStart);
            }
        }

        public int id { get; }
        public string name { get; }
        public string descriptiveName { get; set; }
        public bool isPlaying { get; set; } = true;
        public ControllerHelper controllers { get; }

        #region Queries

        public bool GetButton(int actionId) => IsPressed(GetState(actionId)?.Value ?? 0f);
        public bool GetButtonDown(int actionId) => GetState(actionId) is ActionState s && IsPressed(s.Value) && !IsPressed(s.PreviousValue);
        public bool GetButtonUp(int actionId) => GetState(actionId) is ActionState s && !IsPressed(s.Value) && IsPressed(s.PreviousValue);
        public bool GetButtonLongPress(int actionId) => GetState(actionId)?.LongPress ?? false;
        public bool GetButtonLongPressDown(int actionId) => GetState(actionId) is ActionState s && s.LongPress && !s.PreviousLongPress;
        public bool GetButtonLongPressUp(int actionId) => GetState(actionId) is ActionState s && s.PreviousLongPress && !IsPressed(s.Value);
        public float GetAxis(int actionId) => GetState(actionId)?.Value ?? 0f;
        public float GetAxisPrev(int actionId) => GetState(actionId)?.PreviousValue ?? 0f;

        public bool GetButton(string actionName) => GetButton(IdOf(actionName));
        public bool GetButtonDown(string actionName) => GetButtonDown(IdOf(actionName));
        public bool GetButtonUp(string actionName) => GetButtonUp(IdOf(actionName));
        public float GetAxis(string actionName) => GetAxis(IdOf(actionName));

        private static int IdOf(string actionName) => InputSystem.FindAction(actionName)?.id ?? int.MinValue;

        private ActionState GetState(int actionId) => isPlaying && _States.TryGetValue(actionId, out var state) ? state : null;

        /// <summary>
        /// Every action is judged against the dead zone of the first input behavior, as is the
        /// long-press time in Latch; Rewired uses the input behavior assigned to each action.
        /// </summary>
        private bool IsPressed(float value) => Math.Abs(value) > Behaviors[0].buttonDeadZone;

        #endregion

        #region Input events

        public void AddInputEventDelegate(Action<InputActionEventData> callback, UpdateLoopType updateLoop) =>
            AddInputEventDelegate(callback, updateLoop, InputActionEventType.Update, -1);

        public void AddInputEventDelegate(Action<InputActionEventData> callback, UpdateLoopType updateLoop, InputActionEventType eventType) =>
            AddInputEventDelegate(callback, updateLoop, eventType, -1);

        public void AddInputEventDelegate(Action<InputActionEventData> callback, UpdateLoopType updateLoop, InputActionEventType eventType, string actionName) =>
            AddInputEventDelegate(callback, updateLoop, eventType, IdOf(actionName));

        public void AddInputEventDelegate(Action<InputActionEventData> callback, UpdateLoopType updateLoop, InputActionEventType eventType, int actionId)
        {
            if (callback == null)
                return;
            _Registrations.Add(new EventRegistration { Callback = callback, UpdateLoop = updateLoop, EventType = eventType, ActionId = actionId });
        }

        public void RemoveInputEventDelegate(Action<InputActionEventData> callback) =>
            _Registrations.RemoveAll(r => r.Callback == callback);

        public void RemoveInputEventDelegate(Action<InputActionEventData> callback, UpdateLoopType updateLoop) =>
            _Registrations.RemoveAll(r => r.Callback == callback && r.UpdateLoop == updateLoop);

        public void RemoveInputEventDelegate(Action<InputActionEventData> callback, UpdateLoopType updateLoop, InputActionEventType eventType) =>
            _Registrations.RemoveAll(r => r.Callback == callback && r.UpdateLoop == updateLoop && r.EventType == eventType);

        public void RemoveInputEventDelegate(Action<InputActionEventData> callback, UpdateLoopType updateLoop, InputActionEventType eventType, int actionId) =>
            _Registrations.RemoveAll(r => r.Callback == callback && r.UpdateLoop == updateLoop && r.EventType == eventType && r.ActionId == actionId);

        #endregion

        #region Save data

        public PlayerSaveData GetSaveData(bool userAssignableMapsOnly)
        {
            var maps = Maps.Where(m => !userAssignableMapsOnly || (InputSystem.FindCategory(m.categoryId)?.userAssignable ?? true))
                           .Select(m => new ControllerMapSaveData(m))
                           .ToList();
            return new PlayerSaveData(Behaviors.ToArray(), maps);
        }

        #endregion

        #region Frame update (driven by InputSystem)

        /// <summary>
        /// Direct host values count only while the action is live: some enabled map binds it, or, for an
        /// action no map binds, a map of its own category is enabled. Held keys and mouse buttons (UnityEngine.Input) count through enabled maps.
        /// </summary>
        internal void Latch(float now)
        {
            foreach (var action in InputSystem.Actions)
            {
                if (!_States.TryGetValue(action.id, out var state))
                    _States[action.id] = state = new ActionState();

                float direct = InputSystem.DirectValue(action.id);
                if (direct != 0f && !IsActionLive(action))
                    direct = 0f;

                float keys = 0f;
                foreach (var map in Maps)
                {
                    if (!map.enabled)
                        continue;
                    foreach (var elementMap in map.AllMaps)
                    {
                        if (elementMap.actionId == action.id && InputSystem.IsElementHeld(map.controllerType, elementMap))
                            keys += elementMap.axisContribution == Pole.Negative ? -1f : 1f;
                    }
                }

                state.PreviousValue = state.Value;
                state.PreviousLongPress = state.LongPress;
                state.Value = direct != 0f ? direct : Mathf.Clamp(keys, -1f, 1f);

                bool pressed = IsPressed(state.Value);
                if (pressed && !IsPressed(state.PreviousValue))
                    state.PressStartTime = now;
                state.LongPress = pressed && now - state.PressStartTime >= Behaviors[0].buttonLongPressTime;
            }
        }

        internal void Dispatch()
        {
            if (_Registrations.Count == 0)
                return;

            foreach (var registration in _Registrations.ToArray())
            {
                // Only delegates registered for UpdateLoopType.Update ever fire here; Rewired also
                // raises delegates registered for its other update loops, such as FixedUpdate.
                if (registration.UpdateLoop != UpdateLoopType.Update || !_Registrations.Contains(registration))
                    continue;

                foreach (var action in InputSystem.Actions.ToArray())
                {
                    if (registration.ActionId >= 0 && registration.ActionId != action.id)
                        continue;
                    if (!Happened(registration.EventType, action.id))
                        continue;

                    try
                    {
                        registration.Callback(new InputActionEventData(this, action, registration.EventType, registration.UpdateLoop));
                    }
                    catch (Exception exception)
                    {
                        Debug.LogException(exception);
                    }
                }
            }
        }

        private bool Happened(InputActionEventType eventType, int actionId)
        {
            switch (eventType)
            {
                case InputActionEventType.Update: return true;
                case InputActionEventType.ButtonPressed: return GetButton(actionId);
                case InputActionEventType.ButtonJustPressed: return GetButtonDown(actionId);
                case InputActionEventType.ButtonJustReleased: return GetButtonUp(actionId);
                case InputActionEventType.ButtonLongPressed: return GetButtonLongPress(actionId);
                case InputActionEventType.ButtonJustLongPressed: return GetButtonLongPressDown(actionId);
                case InputActionEventType.AxisActive: return GetAxis(actionId) != 0f;
                case InputActionEventType.AxisInactive: return GetAxis(actionId) == 0f;
                // Any event type not listed above never fires in this stub, though Rewired raises
                // its other event types too.
                default: return false;
            }
        }

        private bool IsActionLive(InputAction action)
        {
            bool bound = false;
            foreach (var map in Maps)
            {
                if (!map.ContainsAction(action.id))
                    continue;
                if (map.enabled)
                    return true;
                bound = true;
            }

            if (bound)
                return false;

            var categoryMaps = Maps.Where(m => m.categoryId == action.categoryId).ToList();
            return categoryMaps.Count == 0 || categoryMaps.Any(m => m.enabled);
        }

        #endregion

        public sealed class ControllerHelper
        {
            internal ControllerHelper(Player player)
            {
                maps = new MapHelper(player);
            }

            public MapHelper maps { get; }
            /// <summary>
            /// These values are fixed here (keyboard and mouse always present, no joysticks),
            /// whereas Rewired reports the controllers actually assigned to the player.
            /// </summary>
            public bool hasKeyboard => true;
            public bool hasMouse => true;
            public int joystickCount => 0;

            /// <summary>
            /// This is always the keyboard controller here, even right after mouse input; Rewired
            /// returns whichever controller last gave input.
            /// </summary>
            public Controller GetLastActiveController() => InputSystem.KeyboardController;

            public sealed class MapHelper
            {
                private readonly Player _Player;

                internal MapHelper(Player player)
                {
                    _Player = player;
                }

                public void SetMapsEnabled(bool state, int categoryId)
                {
                    foreach (var map in _Player.Maps.Where(m => m.categoryId == categoryId))
                        map.enabled = state;
                }

                public void SetMapsEnabled(bool state, string categoryName)
                {
                    var category = ReInput.mapping.GetMapCategory(categoryName);
                    if (category != null)
                        SetMapsEnabled(state, category.id);
                }

                public void SetMapsEnabled(bool state, ControllerType controllerType, int categoryId)
                {
                    foreach (var map in _Player.Maps.Where(m => m.categoryId == categoryId && m.controllerType == controllerType))
                        map.enabled = state;
                }

                public void SetAllMapsEnabled(bool state)
                {
                    foreach (var map in _Player.Maps)
                        map.enabled = state;
                }

                public IEnumerable<ControllerMap> GetAllMaps() => _Player.Maps.ToList();

                public IEnumerable<ControllerMap> GetAllMaps(ControllerType controllerType) =>
                    _Player.Maps.Where(m => m.controllerType == controllerType).ToList();

                public IEnumerable<ControllerMap> GetAllMapsInCategory(int categoryId) =>
                    _Player.Maps.Where(m => m.categoryId == categoryId).ToList();

                public IEnumerable<ControllerMap> GetAllMapsInCategory(int categoryId, ControllerType controllerType) =>
                    _Player.Maps.Where(m => m.categoryId == categoryId && m.controllerType == controllerType).ToList();

                public IEnumerable<ControllerMap> GetAllMapsInCategory(string categoryName, ControllerType controllerType)
                {
                    var category = ReInput.mapping.GetMapCategory(categoryName);
                    return category == null ? new List<ControllerMap>() : GetAllMapsInCategory(category.id, controllerType);
                }

                /// <summary>
                /// controllerId and layoutId are ignored in this stub, which returns the first map
                /// of that controller type and category; Rewired also matches the controller and
                /// the layout.
                /// </summary>
                public ControllerMap GetMap(ControllerType controllerType, int controllerId, int categoryId, int layoutId) =>
                    _Player.Maps.FirstOrDefault(m => m.controllerType == controllerType && m.categoryId == categoryId);

                public IEnumerable<ActionElementMap> ElementMapsWithAction(ControllerType controllerType, int actionId, bool skipDisabledMaps) =>
                    _Player.Maps.Where(m => m.controllerType == controllerType && (!skipDisabledMaps || m.enabled))
                           .SelectMany(m => m.ElementMapsWithAction(actionId))
                           .ToList();

                public IEnumerable<ActionElementMap> ButtonMapsWithAction(ControllerType controllerType, int actionId, bool skipDisabledMaps) =>
                    ElementMapsWithAction(controllerType, actionId, skipDisabledMaps).Where(m => m.elementType == ControllerElementType.Button).ToList();

                public IEnumerable<ActionElementMap> AxisMapsWithAction(ControllerType controllerType, int actionId, bool skipDisabledMaps) =>
                    ElementMapsWithAction(controllerType, actionId, skipDisabledMaps).Where(m => m.elementType == ControllerElementType.Axis).ToList();

                /// <summary>
                /// Reloads the host-defined defaults; each category keeps the enabled state its map had.
                /// </summary>
                public void LoadDefaultMaps(ControllerType controllerType)
                {
                    var enabledStates = new Dictionary<int, bool>();
                    foreach (var map in _Player.Maps.Where(m => m.controllerType == controllerType))
                        enabledStates[map.categoryId] = map.enabled;

                    _Player.Maps.RemoveAll(m => m.controllerType == controllerType);
                    if (controllerType != ControllerType.Keyboard && controllerType != ControllerType.Mouse)
                        return;

                    foreach (var category in InputSystem.Categories)
                    {
                        bool enabled = enabledStates.TryGetValue(category.id, out var state) ? state : category.EnabledAtStart;
                        CreateDefaultMap(category, controllerType, enabled);
                    }
                }

                public void ClearMaps(ControllerType controllerType, bool userAssignableOnly) =>
                    _Player.Maps.RemoveAll(m => m.controllerType == controllerType
                                                && (!userAssignableOnly || (InputSystem.FindCategory(m.categoryId)?.userAssignable ?? true)));

                /// <summary>
                /// controllerId is ignored here, and each parsed map replaces any map of the same
                /// controller type and category; Rewired adds the maps to the controller with that
                /// id.
                /// </summary>
                public void AddMapsFromJson(ControllerType controllerType, int controllerId, IEnumerable<string> jsonMaps)
                {
                    foreach (var json in jsonMaps)
                    {
                        if (string.IsNullOrEmpty(json))
                            continue;
                        var map = ControllerMap.FromJson(_Player.id, controllerType, json);
                        if (map == null)
                            continue;
                        _Player.Maps.RemoveAll(m => m.controllerType == controllerType && m.categoryId == map.categoryId);
                        _Player.Maps.Add(map);
                    }
                }

                internal ControllerMap CreateDefaultMap(InputMapCategory category, ControllerType controllerType, bool enabled)
                {
                    var map = new ControllerMap(_Player.id, category.id, controllerType, enabled);
                    foreach (var binding in InputSystem.DefaultBindings.Where(b => b.Assignment.controllerType == controllerType && b.CategoryId == category.id))
                        map.CreateElementMap(binding.Assignment);
                    _Player.Maps.Add(map);
                    return map;
                }
            }
        }
    }
}
