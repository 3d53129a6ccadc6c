// Stand-in for Rewired's input manager core: the action/category registry, host-set state and the per-frame update.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Rewired
{
    internal sealed class DefaultBinding
    {
        public int CategoryId;
        public ElementAssignment Assignment;
    }

    internal static class InputSystem
    {
        internal static readonly List<InputMapCategory> Categories = new List<InputMapCategory>();
        internal static readonly List<InputAction> Actions = new List<InputAction>();
        internal static readonly List<DefaultBinding> DefaultBindings = new List<DefaultBinding>();
        internal static readonly Dictionary<int, float> HeldActions = new Dictionary<int, float>();
        internal static readonly HashSet<int> TappedActions = new HashSet<int>();
        internal static readonly Controller KeyboardController = new Controller(0, "Keyboard", ControllerType.Keyboard);

        private static readonly KeyCode[] _KeyboardKeys = ((KeyCode[])System.Enum.GetValues(typeof(KeyCode)))
            .Where(k => k != KeyCode.None && !k.ToString().StartsWith("Mouse") && !k.ToString().StartsWith("Joystick"))
            .Distinct()
            .ToArray();

        private static readonly List<Player> _Players = new List<Player>();
        private static int _LastMapId;
        private static int _LastElementMapId;

        static InputSystem()
        {
            Stubs.Engine.PlayerLoop.BeforeUpdate += Tick;
        }

        /// <summary>
        /// The list always holds exactly one player after the first read, id 0 and named Player0,
        /// made here on demand; Rewired's player list instead comes from the players set up in its
        /// configuration.
        /// </summary>
        internal static IList<Player> Players
        {
            get
            {
                if (_Players.Count == 0)
                    _Players.Add(new Player(0, "Player0"));
                return _Players.AsReadOnly();
            }
        }

        internal static IEnumerable<Player> CreatedPlayers => _Players;

        internal static void Reset()
        {
            Categories.Clear();
            Actions.Clear();
            DefaultBindings.Clear();
            HeldActions.Clear();
            TappedActions.Clear();
            _Players.Clear();
        }

        internal static int NextMapId() => ++_LastMapId;
        internal static int NextElementMapId() => ++_LastElementMapId;

        internal static InputMapCategory FindCategory(int categoryId) => Categories.FirstOrDefault(c => c.id == categoryId);

        internal static InputAction FindAction(string actionName)
        {
            if (actionName == null)
                return null;
            return Actions.FirstOrDefault(a => a.name == actionName)
                   ?? Actions.FirstOrDefault(a => string.Equals(a.name, actionName, System.StringComparison.OrdinalIgnoreCase));
        }

        internal static float DirectValue(int actionId)
        {
            HeldActions.TryGetValue(actionId, out float value);
            if (value == 0f && TappedActions.Contains(actionId))
                value = 1f;
            return value;
        }

        /// <summary>
        /// Runs before the frame's Update: makes the host's presses visible for this frame, then fires the
        /// input event delegates.
        /// </summary>
        private static void Tick()
        {
            float now = Time.unscaledTime;
            foreach (var player in _Players)
                player.Latch(now);
            TappedActions.Clear();

            foreach (var player in _Players.ToArray())
                player.Dispatch();
        }

        #region Keyboard and mouse (read from UnityEngine.Input, which the host sets through Stubs.Engine.InputState)

        /// <summary>
        /// Keyboard elements are keys; mouse buttons 3.. are KeyCode.Mouse0...
        /// </summary>
        internal static bool IsElementHeld(ControllerType controllerType, ActionElementMap elementMap)
        {
            if (controllerType == ControllerType.Keyboard)
                return elementMap.keyCode != KeyCode.None && UnityEngine.Input.GetKey(elementMap.keyCode);
            if (controllerType == ControllerType.Mouse && elementMap.elementType == ControllerElementType.Button && elementMap.elementIdentifierId >= 3)
                return UnityEngine.Input.GetKey(KeyCode.Mouse0 + (elementMap.elementIdentifierId - 3));
            return false;
        }

        internal static ControllerPollingInfo PollFirstElementDown(ControllerType controllerType)
        {
            if (controllerType == ControllerType.Keyboard)
            {
                foreach (var key in _KeyboardKeys)
                {
                    if (UnityEngine.Input.GetKeyDown(key))
                        return new ControllerPollingInfo(true, ControllerType.Keyboard, ControllerElementType.Button, (int)key, KeyName(key), key);
                }
            }
            else if (controllerType == ControllerType.Mouse)
            {
                for (int button = 0; button < 7; button++)
                {
                    if (UnityEngine.Input.GetKeyDown(KeyCode.Mouse0 + button))
                        return new ControllerPollingInfo(true, ControllerType.Mouse, ControllerElementType.Button, 3 + button,
                                                         ElementName(ControllerType.Mouse, 3 + button, KeyCode.None), KeyCode.None);
                }
            }

            return default;
        }

        #endregion

        #region Element names

        private static readonly string[] _MouseElementNames =
        {
            "Mouse Horizontal", "Mouse Vertical", "Mouse Wheel", "Left Mouse Button", "Right Mouse Button", "Mouse Button 3",
            "Mouse Button 4", "Mouse Button 5", "Mouse Button 6", "Mouse Button 7", "Mouse Wheel Horizontal"
        };

        internal static ControllerElementType MouseElementType(int elementIdentifierId) =>
            elementIdentifierId <= 2 || elementIdentifierId == 10 ? ControllerElementType.Axis : ControllerElementType.Button;

        internal static string ElementName(ControllerType controllerType, int elementIdentifierId, KeyCode keyCode)
        {
            switch (controllerType)
            {
                case ControllerType.Keyboard:
                    return KeyName(keyCode != KeyCode.None ? keyCode : (KeyCode)elementIdentifierId);
                case ControllerType.Mouse:
                    return elementIdentifierId >= 0 && elementIdentifierId < _MouseElementNames.Length
                        ? _MouseElementNames[elementIdentifierId]
                        : "Mouse Element " + elementIdentifierId;
                default:
                    return "Button " + elementIdentifierId;
            }
        }

        /// <summary>
        /// Alpha1 -> "1", Keypad1 -> "Keypad 1", LeftShift -> "Left Shift".
        /// </summary>
        internal static string KeyName(KeyCode key)
        {
            string text = key.ToString();
            if (text.Length == 6 && text.StartsWith("Alpha") && char.IsDigit(text[5]))
                return text.Substring(5);

            var builder = new System.Text.StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (i > 0 && ((char.IsUpper(c) && char.IsLower(text[i - 1])) || (char.IsDigit(c) && text.StartsWith("Keypad") && i == 6)))
                    builder.Append(' ');
                builder.Append(c);
            }

            return builder.ToString();
        }

        #endregion
    }
}
