/*
 * Describes one bindable half of a Rewired action for one player: the action, its category, which
 * pole it drives and the axis range a new binding gets. ControlMapper creates these and reads
 * AxisContribution and AxisRange when it builds and filters element maps. The query methods call
 * back into ControlMapper's static helpers, so their results come from the player's maps at call
 * time. The preview members only feed Odin Inspector.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rewired;
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.Systems.Input
{
    [Serializable]
    public sealed class InputDescriptor
    {
        public Player Player { get; }
        public InputCategory Category { get; }
        public InputAction Action { get; }
        public Pole AxisContribution { get; }
        public AxisRange AxisRange { get; }

        public InputDescriptor(Player player, InputCategory category, InputAction action, Pole axisContribution, AxisRange axisRange) {
            Player = player;
            Category = category;
            Action = action;
            AxisContribution = axisContribution;
            AxisRange = axisRange;
        }

        /// <summary>
        /// Axis halves use the positive or negative descriptive name and buttons use the plain one;
        /// any other action type or pole throws.
        /// </summary>
        public string GetActionDescription() {
            switch (Action.type) {
                case InputActionType.Axis:
                    switch (AxisContribution) {
                        case Pole.Positive: return Action.positiveDescriptiveName;
                        case Pole.Negative: return Action.negativeDescriptiveName;
                        default: throw new ArgumentOutOfRangeException();
                    }

                case InputActionType.Button:
                    return Action.descriptiveName;

                default: throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Element names of the current bindings across the given types, in the order ControlMapper
        /// returns them; the list is empty when the descriptor is unbound.
        /// </summary>
        public List<string> GetElementDescription(ControllerType[] controllerTypes) {
            return ControlMapper.ActionElementMaps(this, controllerTypes).Select(x => x.elementIdentifierName).ToList();
        }

        public bool IsMapped(ControllerType[] controllerTypes) {
            return ControlMapper.ActionElementMaps(this, controllerTypes).Any();
        }

        /// <summary>
        /// Computed on every inspector draw; the map lists below are hidden outside play mode.
        /// </summary>
        [ShowInInspector]
        [BoxGroup("Preview")]
        private string _Description => Editor_GetDescription();

        [ShowInInspector]
        [BoxGroup("Preview")]
        [HideInEditorMode]
        private List<ActionElementMap> _KeyboardMaps => Editor_GetMaps(ControllerType.Keyboard);

        [ShowInInspector]
        [BoxGroup("Preview")]
        [HideInEditorMode]
        private List<ActionElementMap> _MouseMaps => Editor_GetMaps(ControllerType.Mouse);

        [ShowInInspector]
        [BoxGroup("Preview")]
        [HideInEditorMode]
        private List<ActionElementMap> _JoystickMaps => Editor_GetMaps(ControllerType.Joystick);

        /// <summary>
        /// Makes the same choice as GetActionDescription but returns an empty string instead of
        /// throwing, so the inspector can draw any action.
        /// </summary>
        private string Editor_GetDescription()
        {
            switch (Action.type) {
                case InputActionType.Axis:
                    switch (AxisContribution) {
                        case Pole.Positive: return Action.positiveDescriptiveName;
                        case Pole.Negative: return Action.negativeDescriptiveName;
                    }

                    break;

                case InputActionType.Button:
                    return Action.descriptiveName;
            }

            return string.Empty;
        }

        private List<ActionElementMap> Editor_GetMaps(ControllerType type) {
            return ControlMapper.ActionElementMaps(this, type);
        }
    }
}
