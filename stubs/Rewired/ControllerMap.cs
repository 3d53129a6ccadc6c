// Stand-in for Rewired's controller maps, element maps, assignments, conflict and polling data.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Rewired
{
    /// <summary>
    /// Keeps only an id, a name and a type, unlike Rewired, whose Controller is an abstract base of
    /// Keyboard, Mouse and Joystick classes carrying far more state.
    /// </summary>
    public sealed class Controller
    {
        internal Controller(int id, string name, ControllerType type)
        {
            this.id = id;
            this.name = name;
            this.type = type;
        }

        public int id { get; }
        public string name { get; }
        public ControllerType type { get; }
    }

    public sealed class ControllerMap
    {
        private readonly List<ActionElementMap> _ElementMaps = new List<ActionElementMap>();

        internal ControllerMap(int playerId, int categoryId, ControllerType controllerType, bool enabled)
        {
            id = InputSystem.NextMapId();
            this.playerId = playerId;
            this.categoryId = categoryId;
            this.controllerType = controllerType;
            this.enabled = enabled;
        }

        public int id { get; }
        public int playerId { get; }
        public int categoryId { get; }
        /// <summary>
        /// Both ids are fixed at 0 in this stub, unlike Rewired, where layoutId gives the map's
        /// layout and controllerId gives the controller the map belongs to, which need not be 0 for
        /// joysticks.
        /// </summary>
        public int layoutId => 0;
        public int controllerId => 0;
        public ControllerType controllerType { get; }
        public bool enabled { get; set; }
        public string name => InputSystem.FindCategory(categoryId)?.name ?? string.Empty;

        public IEnumerable<ActionElementMap> AllMaps => _ElementMaps;
        public IEnumerable<ActionElementMap> ButtonMaps => _ElementMaps.Where(m => m.elementType == ControllerElementType.Button);
        public IEnumerable<ActionElementMap> AxisMaps => _ElementMaps.Where(m => m.elementType == ControllerElementType.Axis);

        public bool ContainsAction(int actionId) => _ElementMaps.Any(m => m.actionId == actionId);
        public IEnumerable<ActionElementMap> ElementMapsWithAction(int actionId) => _ElementMaps.Where(m => m.actionId == actionId);
        public ActionElementMap GetElementMap(int elementMapId) => _ElementMaps.FirstOrDefault(m => m.id == elementMapId);

        public bool CreateElementMap(ElementAssignment elementAssignment)
        {
            if (elementAssignment.actionId < 0)
                return false;
            _ElementMaps.Add(new ActionElementMap(this, elementAssignment.actionId, elementAssignment.elementType,
                                                  elementAssignment.elementIdentifierId, elementAssignment.axisRange,
                                                  elementAssignment.axisContribution, elementAssignment.keyboardKey,
                                                  elementAssignment.modifierKeyFlags, elementAssignment.invert));
            return true;
        }

        public bool ReplaceOrCreateElementMap(ElementAssignment elementAssignment)
        {
            DeleteElementMap(elementAssignment.elementMapId);
            return CreateElementMap(elementAssignment);
        }

        public bool DeleteElementMap(int elementMapId) => _ElementMaps.RemoveAll(m => m.id == elementMapId) > 0;

        public void ClearElementMaps() => _ElementMaps.Clear();

        public bool DeleteElementMapsWithAction(int actionId) => _ElementMaps.RemoveAll(m => m.actionId == actionId) > 0;

        #region Json

        private sealed class MapData
        {
            public int CategoryId { get; set; }
            public int ControllerType { get; set; }
            public bool Enabled { get; set; }
            public List<ElementData> Elements { get; set; } = new List<ElementData>();
        }

        private sealed class ElementData
        {
            public int ActionId { get; set; }
            public int ElementType { get; set; }
            public int ElementIdentifierId { get; set; }
            public int AxisRange { get; set; }
            public int AxisContribution { get; set; }
            public int KeyCode { get; set; }
            public int ModifierKeyFlags { get; set; }
            public bool Invert { get; set; }
        }

        /// <summary>
        /// Writes a System.Text.Json object in this stub's own shape (category, controller type and
        /// element fields as ints, enabled flag, element list) rather than Rewired's JSON layout,
        /// so text from one is not read by the other.
        /// </summary>
        public string ToJsonString()
        {
            var data = new MapData { CategoryId = categoryId, ControllerType = (int)controllerType, Enabled = enabled };
            foreach (var m in _ElementMaps)
            {
                data.Elements.Add(new ElementData
                {
                    ActionId = m.actionId, ElementType = (int)m.elementType, ElementIdentifierId = m.elementIdentifierId,
                    AxisRange = (int)m.axisRange, AxisContribution = (int)m.axisContribution, KeyCode = (int)m.keyCode,
                    ModifierKeyFlags = (int)m.modifierKeyFlags, Invert = m.invert
                });
            }

            return JsonSerializer.Serialize(data);
        }

        internal static ControllerMap FromJson(int playerId, ControllerType controllerType, string json)
        {
            var data = JsonSerializer.Deserialize<MapData>(json);
            if (data == null || data.ControllerType != (int)controllerType)
                return null;

            var map = new ControllerMap(playerId, data.CategoryId, controllerType, data.Enabled);
            foreach (var e in data.Elements)
            {
                map._ElementMaps.Add(new ActionElementMap(map, e.ActionId, (ControllerElementType)e.ElementType, e.ElementIdentifierId,
                                                          (AxisRange)e.AxisRange, (Pole)e.AxisContribution, (KeyCode)e.KeyCode,
                                                          (ModifierKeyFlags)e.ModifierKeyFlags, e.Invert));
            }

            return map;
        }

        #endregion
    }

    public sealed class ActionElementMap
    {
        internal ActionElementMap(ControllerMap controllerMap, int actionId, ControllerElementType elementType, int elementIdentifierId,
                                  AxisRange axisRange, Pole axisContribution, KeyCode keyCode, ModifierKeyFlags modifierKeyFlags, bool invert)
        {
            id = InputSystem.NextElementMapId();
            this.controllerMap = controllerMap;
            this.actionId = actionId;
            this.elementType = elementType;
            this.elementIdentifierId = elementIdentifierId;
            this.axisRange = axisRange;
            this.axisContribution = axisContribution;
            this.keyCode = controllerMap.controllerType == ControllerType.Keyboard ? keyCode : KeyCode.None;
            this.modifierKeyFlags = modifierKeyFlags;
            this.invert = invert;
            elementIdentifierName = InputSystem.ElementName(controllerMap.controllerType, elementIdentifierId, this.keyCode);
        }

        public int id { get; }
        public ControllerMap controllerMap { get; }
        public int actionId { get; }
        public ControllerElementType elementType { get; }
        public int elementIdentifierId { get; }
        public string elementIdentifierName { get; }
        public AxisRange axisRange { get; }
        public Pole axisContribution { get; }
        public KeyCode keyCode { get; }
        public ModifierKeyFlags modifierKeyFlags { get; }
        public bool invert { get; }
        public string actionDescriptiveName => InputSystem.Actions.FirstOrDefault(a => a.id == actionId)?.descriptiveName;

        public override string ToString() => elementIdentifierName;
    }

    public struct ElementAssignment
    {
        public ControllerType controllerType;
        public ControllerElementType elementType;
        public int elementMapId;
        public int elementIdentifierId;
        public AxisRange axisRange;
        public KeyCode keyboardKey;
        public ModifierKeyFlags modifierKeyFlags;
        public int actionId;
        public Pole axisContribution;
        public bool invert;

        public static ElementAssignment CompleteAssignment(ControllerType controllerType, ControllerElementType elementType, int elementIdentifierId,
                                                           AxisRange axisRange, KeyCode keyboardKey, ModifierKeyFlags modifierKeyFlags,
                                                           int actionId, Pole axisContribution, bool invert)
        {
            return CompleteAssignment(controllerType, elementType, elementIdentifierId, axisRange, keyboardKey, modifierKeyFlags,
                                      actionId, axisContribution, invert, -1);
        }

        public static ElementAssignment CompleteAssignment(ControllerType controllerType, ControllerElementType elementType, int elementIdentifierId,
                                                           AxisRange axisRange, KeyCode keyboardKey, ModifierKeyFlags modifierKeyFlags,
                                                           int actionId, Pole axisContribution, bool invert, int elementMapId)
        {
            return new ElementAssignment
            {
                controllerType = controllerType, elementType = elementType, elementIdentifierId = elementIdentifierId,
                axisRange = axisRange, keyboardKey = keyboardKey, modifierKeyFlags = modifierKeyFlags, actionId = actionId,
                axisContribution = axisContribution, invert = invert, elementMapId = elementMapId
            };
        }

        public ElementAssignmentConflictCheck ToElementAssignmentConflictCheck()
        {
            return new ElementAssignmentConflictCheck
            {
                playerId = -1, controllerType = controllerType, controllerId = 0, controllerMapId = -1, controllerMapCategoryId = -1,
                elementType = elementType, elementIdentifierId = elementIdentifierId, axisRange = axisRange, keyboardKey = keyboardKey,
                modifierKeyFlags = modifierKeyFlags, actionId = actionId, axisContribution = axisContribution, invert = invert,
                elementMapId = elementMapId
            };
        }
    }

    public struct ElementAssignmentConflictCheck
    {
        public int playerId;
        public ControllerType controllerType;
        public int controllerId;
        public int controllerMapId;
        public int controllerMapCategoryId;
        public ControllerElementType elementType;
        public int elementIdentifierId;
        public AxisRange axisRange;
        public KeyCode keyboardKey;
        public ModifierKeyFlags modifierKeyFlags;
        public int actionId;
        public Pole axisContribution;
        public bool invert;
        public int elementMapId;
    }

    public struct ElementAssignmentConflictInfo
    {
        internal ElementAssignmentConflictInfo(int playerId, ControllerMap controllerMap, ActionElementMap elementMap)
        {
            this.playerId = playerId;
            this.controllerMap = controllerMap;
            this.elementMap = elementMap;
        }

        public bool isConflict => elementMap != null;
        public int playerId { get; }
        public ControllerMap controllerMap { get; }
        public ActionElementMap elementMap { get; }
        public ControllerType controllerType => controllerMap?.controllerType ?? ControllerType.Keyboard;
        /// <summary>
        /// Fixed at 0 in this stub, unlike Rewired, which reports the id of the controller holding
        /// the conflicting mapping.
        /// </summary>
        public int controllerId => 0;
        public int controllerMapId => controllerMap?.id ?? -1;
        public int elementMapId => elementMap?.id ?? -1;
        public int actionId => elementMap?.actionId ?? -1;
        public InputAction action
        {
            get
            {
                int id = actionId;
                return InputSystem.Actions.FirstOrDefault(a => a.id == id);
            }
        }
        public int elementIdentifierId => elementMap?.elementIdentifierId ?? -1;
        public string elementDisplayName => elementMap?.elementIdentifierName;

        public bool isUserAssignable
        {
            get
            {
                var category = controllerMap == null ? null : InputSystem.FindCategory(controllerMap.categoryId);
                return action != null && action.userAssignable && (category == null || category.userAssignable);
            }
        }
    }

    public struct ControllerPollingInfo
    {
        internal ControllerPollingInfo(bool success, ControllerType controllerType, ControllerElementType elementType, int elementIdentifierId,
                                       string elementIdentifierName, KeyCode keyboardKey)
        {
            this.success = success;
            this.controllerType = controllerType;
            this.elementType = elementType;
            this.elementIdentifierId = elementIdentifierId;
            this.elementIdentifierName = elementIdentifierName;
            this.keyboardKey = keyboardKey;
        }

        public bool success { get; }
        public ControllerType controllerType { get; }
        /// <summary>
        /// Fixed at 0 in this stub, unlike Rewired, which reports the id of the controller that was
        /// polled.
        /// </summary>
        public int controllerId => 0;
        public ControllerElementType elementType { get; }
        public int elementIdentifierId { get; }
        public string elementIdentifierName { get; }
        public KeyCode keyboardKey { get; }
    }

    public struct InputActionEventData
    {
        internal InputActionEventData(Player player, InputAction action, InputActionEventType eventType, UpdateLoopType updateLoop)
        {
            this.player = player;
            actionId = action.id;
            actionName = action.name;
            this.eventType = eventType;
            this.updateLoop = updateLoop;
        }

        public Player player { get; }
        public int playerId => player?.id ?? -1;
        public int actionId { get; }
        public string actionName { get; }
        public InputActionEventType eventType { get; }
        public UpdateLoopType updateLoop { get; }

        public bool GetButton() => player.GetButton(actionId);
        public bool GetButtonDown() => player.GetButtonDown(actionId);
        public bool GetButtonUp() => player.GetButtonUp(actionId);
        public float GetAxis() => player.GetAxis(actionId);
    }

    public sealed class ControllerMapSaveData
    {
        internal ControllerMapSaveData(ControllerMap map)
        {
            this.map = map;
        }

        public ControllerMap map { get; }
        public ControllerType controllerType => map.controllerType;
    }

    public sealed class PlayerSaveData
    {
        internal PlayerSaveData(InputBehavior[] inputBehaviors, List<ControllerMapSaveData> maps)
        {
            this.inputBehaviors = inputBehaviors;
            AllControllerMapSaveData = maps;
        }

        public InputBehavior[] inputBehaviors { get; }
        public IEnumerable<ControllerMapSaveData> AllControllerMapSaveData { get; }
    }
}
