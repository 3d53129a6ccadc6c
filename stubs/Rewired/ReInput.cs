// Stand-in for Rewired's ReInput, actions, categories and enums (input state is set by the host, see HostInput.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Rewired
{
    public enum ControllerType { Keyboard, Mouse, Joystick, Custom }

    public enum ControllerElementType { Axis, Button }

    public enum InputActionType { Axis, Button }

    public enum InputActionEventType
    {
        Update,
        ButtonPressed,
        ButtonJustPressed,
        ButtonJustReleased,
        ButtonLongPressed,
        ButtonJustLongPressed,
        AxisActive,
        AxisInactive
    }

    public enum UpdateLoopType { Update, FixedUpdate, OnGUI }

    public enum Pole { Positive, Negative }

    public enum AxisRange { Full, Positive, Negative }

    [Flags]
    public enum ModifierKeyFlags { None = 0, LeftControl = 1, RightControl = 2, LeftShift = 4, RightShift = 8, LeftAlt = 16, RightAlt = 32 }

    public sealed class InputAction
    {
        internal InputAction(int id, string name, int categoryId, InputActionType type, string descriptiveName,
                             string positiveDescriptiveName, string negativeDescriptiveName, bool userAssignable)
        {
            this.id = id;
            this.name = name;
            this.categoryId = categoryId;
            this.type = type;
            this.descriptiveName = descriptiveName;
            this.positiveDescriptiveName = positiveDescriptiveName;
            this.negativeDescriptiveName = negativeDescriptiveName;
            this.userAssignable = userAssignable;
        }

        public int id { get; }
        public string name { get; }
        public int categoryId { get; }
        public InputActionType type { get; }
        public string descriptiveName { get; }
        public string positiveDescriptiveName { get; }
        public string negativeDescriptiveName { get; }
        public bool userAssignable { get; }

        public override string ToString() => name;
    }

    public class InputCategory
    {
        internal InputCategory(int id, string name, string descriptiveName, bool userAssignable)
        {
            this.id = id;
            this.name = name;
            this.descriptiveName = descriptiveName;
            this.userAssignable = userAssignable;
        }

        public int id { get; }
        public string name { get; }
        public string descriptiveName { get; }
        public bool userAssignable { get; }

        public override string ToString() => name;
    }

    /// <summary>
    /// Here one registry serves as both the action categories and the map categories (same id and name).
    /// </summary>
    public sealed class InputMapCategory : InputCategory
    {
        internal InputMapCategory(int id, string name, string descriptiveName, bool userAssignable, bool enabledAtStart)
            : base(id, name, descriptiveName, userAssignable)
        {
            EnabledAtStart = enabledAtStart;
        }

        internal bool EnabledAtStart { get; }
        internal HashSet<int> ConflictCategoryIds { get; } = new HashSet<int>();

        public bool checkConflictsWithAllCategories { get; internal set; }

        internal bool ConflictsWith(int categoryId) => checkConflictsWithAllCategories || categoryId == id || ConflictCategoryIds.Contains(categoryId);
    }

    public sealed class InputBehavior
    {
        public int id { get; set; }
        public string name { get; set; } = "Default";
        public float buttonDeadZone { get; set; } = 0.5f;
        public float buttonLongPressTime { get; set; } = 1f;

        public string ToJsonString() => JsonSerializer.Serialize(this);

        public bool ImportJsonString(string jsonString)
        {
            try
            {
                var data = JsonSerializer.Deserialize<InputBehavior>(jsonString);
                if (data == null)
                    return false;
                buttonDeadZone = data.buttonDeadZone;
                buttonLongPressTime = data.buttonLongPressTime;
                return true;
            }
            catch (JsonException)
            {
                return false;
            }
        }
    }

    public static class ReInput
    {
        /// <summary>
        /// Always true in this stub, whereas Rewired's ReInput.isReady stays false until Rewired
        /// has initialized, so any code that waits on it goes ahead at once here.
        /// </summary>
        public static bool isReady => true;
        public static PlayerHelper players { get; } = new PlayerHelper();
        public static MappingHelper mapping { get; } = new MappingHelper();
        public static ControllerHelper controllers { get; } = new ControllerHelper();

        public sealed class PlayerHelper
        {
            internal PlayerHelper()
            {
            }

            public int playerCount => InputSystem.Players.Count;
            public IList<Player> Players => InputSystem.Players;

            public Player GetPlayer(int playerId)
            {
                var player = InputSystem.Players.FirstOrDefault(p => p.id == playerId);
                if (player == null)
                    Debug.LogError($"Rewired: no player with id {playerId}.");
                return player;
            }

            public Player GetPlayer(string playerName) => InputSystem.Players.FirstOrDefault(p => p.name == playerName);
        }

        public sealed class MappingHelper
        {
            internal MappingHelper()
            {
            }

            public IEnumerable<InputAction> Actions => InputSystem.Actions;
            public IEnumerable<InputCategory> ActionCategories => InputSystem.Categories;
            public IEnumerable<InputMapCategory> MapCategories => InputSystem.Categories;
            public IEnumerable<InputAction> UserAssignableActions => InputSystem.Actions.Where(a => a.userAssignable);
            public IEnumerable<InputCategory> UserAssignableActionCategories => InputSystem.Categories.Where(c => c.userAssignable);

            /// <summary>
            /// The sort argument is ignored here and actions come back in the order they were
            /// registered, whereas Rewired orders the list when sort is true.
            /// </summary>
            public IEnumerable<InputAction> UserAssignableActionsInCategory(int categoryId, bool sort = false) =>
                InputSystem.Actions.Where(a => a.userAssignable && a.categoryId == categoryId);

            public IEnumerable<InputAction> UserAssignableActionsInCategory(string categoryName, bool sort = false)
            {
                var category = GetActionCategory(categoryName);
                return category == null ? Enumerable.Empty<InputAction>() : UserAssignableActionsInCategory(category.id, sort);
            }

            public InputAction GetAction(int actionId) => InputSystem.Actions.FirstOrDefault(a => a.id == actionId);
            public InputAction GetAction(string actionName) => InputSystem.FindAction(actionName);
            public InputCategory GetActionCategory(int categoryId) => InputSystem.FindCategory(categoryId);
            public InputCategory GetActionCategory(string categoryName) => InputSystem.Categories.FirstOrDefault(c => c.name == categoryName);
            public InputMapCategory GetMapCategory(int categoryId) => InputSystem.FindCategory(categoryId);
            public InputMapCategory GetMapCategory(string categoryName) => InputSystem.Categories.FirstOrDefault(c => c.name == categoryName);

            public IList<InputBehavior> GetInputBehaviors(int playerId) => players.GetPlayer(playerId)?.Behaviors;
        }

        public sealed class ControllerHelper
        {
            internal ControllerHelper()
            {
            }

            public PollingHelper polling { get; } = new PollingHelper();
            public ConflictCheckingHelper conflictChecking { get; } = new ConflictCheckingHelper();

            public sealed class PollingHelper
            {
                internal PollingHelper()
                {
                }

                /// <summary>
                /// Reports the first key (keyboard) or button (mouse) that went down this frame.
                /// </summary>
                public ControllerPollingInfo PollAllControllersOfTypeForFirstElementDown(ControllerType controllerType) =>
                    InputSystem.PollFirstElementDown(controllerType);
            }

            public sealed class ConflictCheckingHelper
            {
                internal ConflictCheckingHelper()
                {
                }

                public IEnumerable<ElementAssignmentConflictInfo> ElementAssignmentConflicts(ElementAssignmentConflictCheck conflictCheck, bool skipDisabledMaps = false)
                {
                    var player = InputSystem.Players.FirstOrDefault(p => p.id == conflictCheck.playerId);
                    var category = InputSystem.FindCategory(conflictCheck.controllerMapCategoryId);
                    if (player == null)
                        yield break;

                    foreach (var map in player.Maps.ToList())
                    {
                        if (map.controllerType != conflictCheck.controllerType || (skipDisabledMaps && !map.enabled))
                            continue;
                        if (category != null && !category.ConflictsWith(map.categoryId))
                            continue;

                        foreach (var elementMap in map.AllMaps.ToList())
                        {
                            if (elementMap.id == conflictCheck.elementMapId || elementMap.elementIdentifierId != conflictCheck.elementIdentifierId)
                                continue;
                            if (elementMap.modifierKeyFlags != conflictCheck.modifierKeyFlags)
                                continue;
                            if (elementMap.elementType == ControllerElementType.Axis && conflictCheck.elementType == ControllerElementType.Axis
                                && !RangesOverlap(elementMap.axisRange, conflictCheck.axisRange))
                                continue;

                            yield return new ElementAssignmentConflictInfo(player.id, map, elementMap);
                        }
                    }
                }

                public bool DoesElementAssignmentConflict(ElementAssignmentConflictCheck conflictCheck) =>
                    ElementAssignmentConflicts(conflictCheck).Any();

                private static bool RangesOverlap(AxisRange a, AxisRange b) => a == AxisRange.Full || b == AxisRange.Full || a == b;
            }
        }
    }
}
