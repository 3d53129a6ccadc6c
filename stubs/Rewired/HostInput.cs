// Host-facing input for the Rewired stand-in: defines actions/categories/default bindings and sets what the player presses.
using System.Linq;
using Rewired;
using UnityEngine;

namespace Stubs.Input
{
    /// <summary>
    /// Everything set here becomes visible at the start of the next frame (PlayerLoop.BeforeUpdate):
    /// a press is GetButtonDown for exactly that frame. Actions act on player 0.
    /// </summary>
    public static class HostInput
    {
        #region Definitions

        /// <summary>
        /// Forgets every category, action, default binding, player and input state, as a new start of the game does.
        /// </summary>
        public static void Reset() => InputSystem.Reset();

        /// <summary>
        /// Defines an action category and the map category of the same id and name; each player gets an
        /// (initially empty) keyboard and mouse map in it.
        /// </summary>
        public static void DefineCategory(int id, string name, string descriptiveName = null, bool userAssignable = true, bool enabledAtStart = true)
        {
            InputSystem.Categories.RemoveAll(c => c.id == id);
            var category = new InputMapCategory(id, name, descriptiveName ?? name, userAssignable, enabledAtStart);
            InputSystem.Categories.Add(category);

            foreach (var player in InputSystem.CreatedPlayers)
            {
                player.Maps.RemoveAll(m => m.categoryId == id);
                player.controllers.maps.CreateDefaultMap(category, ControllerType.Keyboard, enabledAtStart);
                player.controllers.maps.CreateDefaultMap(category, ControllerType.Mouse, enabledAtStart);
            }
        }

        /// <summary>
        /// By default a map category checks conflicts only with itself.
        /// </summary>
        public static void SetConflictCategories(int categoryId, bool withAllCategories, params int[] otherCategoryIds)
        {
            var category = InputSystem.FindCategory(categoryId);
            if (category == null)
                return;
            category.checkConflictsWithAllCategories = withAllCategories;
            category.ConflictCategoryIds.Clear();
            category.ConflictCategoryIds.UnionWith(otherCategoryIds);
        }

        public static void DefineAction(int id, string name, int categoryId, InputActionType type = InputActionType.Button,
                                        string descriptiveName = null, string positiveDescriptiveName = null,
                                        string negativeDescriptiveName = null, bool userAssignable = true)
        {
            InputSystem.Actions.RemoveAll(a => a.id == id);
            string description = descriptiveName ?? name;
            InputSystem.Actions.Add(new InputAction(id, name, categoryId, type, description, positiveDescriptiveName ?? description,
                                                    negativeDescriptiveName ?? description, userAssignable));
        }

        /// <summary>
        /// Adds a default keyboard binding (in the action's own category unless mapCategoryId is given) to the
        /// defaults and to the current maps of every player.
        /// </summary>
        public static void BindKey(int actionId, KeyCode key, Pole axisContribution = Pole.Positive, int mapCategoryId = -1)
        {
            AddDefault(actionId, mapCategoryId, ControllerType.Keyboard, ControllerElementType.Button, (int)key, key, axisContribution, AxisRange.Full);
        }

        /// <summary>
        /// Mouse elements: 0 horizontal, 1 vertical, 2 wheel (axes); 3 left, 4 right, 5..9 buttons 3..7; 10 horizontal wheel.
        /// </summary>
        public static void BindMouse(int actionId, int elementIdentifierId, Pole axisContribution = Pole.Positive, int mapCategoryId = -1)
        {
            var elementType = InputSystem.MouseElementType(elementIdentifierId);
            AddDefault(actionId, mapCategoryId, ControllerType.Mouse, elementType, elementIdentifierId, KeyCode.None, axisContribution,
                       elementType == ControllerElementType.Axis ? AxisRange.Full : AxisRange.Positive);
        }

        private static void AddDefault(int actionId, int mapCategoryId, ControllerType controllerType, ControllerElementType elementType,
                                       int elementIdentifierId, KeyCode key, Pole axisContribution, AxisRange axisRange)
        {
            var action = InputSystem.Actions.FirstOrDefault(a => a.id == actionId);
            int categoryId = mapCategoryId >= 0 ? mapCategoryId : action?.categoryId ?? 0;
            var binding = new DefaultBinding
            {
                CategoryId = categoryId,
                Assignment = ElementAssignment.CompleteAssignment(controllerType, elementType, elementIdentifierId, axisRange, key,
                                                                  ModifierKeyFlags.None, actionId, axisContribution, false)
            };
            InputSystem.DefaultBindings.Add(binding);

            foreach (var player in InputSystem.CreatedPlayers)
            {
                foreach (var map in player.Maps.Where(m => m.controllerType == controllerType && m.categoryId == categoryId))
                    map.CreateElementMap(binding.Assignment);
            }
        }

        public static InputAction FindAction(string name) => InputSystem.FindAction(name);

        #endregion

        #region Actions

        /// <summary>
        /// A tap: pressed during the next frame only, released the frame after (unless held).
        /// </summary>
        public static bool Press(string actionName) => Press(InputSystem.FindAction(actionName)?.id ?? int.MinValue);

        public static bool Press(int actionId)
        {
            if (!Exists(actionId))
                return false;
            InputSystem.TappedActions.Add(actionId);
            return true;
        }

        public static bool Hold(string actionName) => SetAxis(actionName, 1f);
        public static bool Hold(int actionId) => SetAxis(actionId, 1f);
        public static bool Release(string actionName) => SetAxis(actionName, 0f);
        public static bool Release(int actionId) => SetAxis(actionId, 0f);

        /// <summary>
        /// The value stays until changed; 0 releases.
        /// </summary>
        public static bool SetAxis(string actionName, float value) => SetAxis(InputSystem.FindAction(actionName)?.id ?? int.MinValue, value);

        public static bool SetAxis(int actionId, float value)
        {
            if (!Exists(actionId))
                return false;
            if (value == 0f)
                InputSystem.HeldActions.Remove(actionId);
            else
                InputSystem.HeldActions[actionId] = Mathf.Clamp(value, -1f, 1f);
            return true;
        }

        public static void ReleaseAll()
        {
            InputSystem.HeldActions.Clear();
            InputSystem.TappedActions.Clear();
        }

        private static bool Exists(int actionId) => InputSystem.Actions.Any(a => a.id == actionId);

        #endregion

        #region Keys

        /// <summary>
        /// Keys and mouse buttons are not set here: Rewired reads UnityEngine.Input, which the host sets with
        /// Stubs.Engine.InputState.SetKey. They drive the actions bound to them in enabled maps and are what
        /// controller polling (rebinding) reports.
        /// </summary>
        public static string KeyName(KeyCode key) => InputSystem.KeyName(key);

        #endregion
    }
}
