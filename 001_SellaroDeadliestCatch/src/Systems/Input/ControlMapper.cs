/*
 * Lists every user-assignable input action of one player as InputDescriptor entries and rebinds
 * them at runtime by editing that player's Rewired controller maps. Zenject's Initialize and
 * ResetToDefault both clear and rebuild the list, raising OnRefresh each time. Rebind starts a
 * coroutine that runs once per frame: it polls the current controller group, checks the pressed
 * element for conflicts, waits for OnConflict listeners to set a resolution, rewrites the element
 * maps and then returns State to Idle. ControllerTypes is the group that Rebind and ResetToDefault
 * work over, and only Switch changes it. The static region holds the map queries and edits, which
 * callers can use without an instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MEC;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Rewired;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Systems.Input
{
    public sealed class ControlMapper : IInitializable
    {
        /// <summary>
        /// Rebinding the action with this id also copies the new element onto every descriptor of
        /// the action below; see AssignMapKey.
        /// </summary>
        private const int _MapKeyActionId = InputConstants.Action.Map;
        private const int _CancelMappingActionId = InputConstants.Action.CloseMap;

        /// <summary>
        /// Controller group used by Rebind and ResetToDefault. It starts as mouse plus keyboard and
        /// Switch replaces it as a whole without rebuilding the descriptor list.
        /// </summary>
        public ControllerType[] ControllerTypes { get; private set; } = new[] { ControllerType.Mouse, ControllerType.Keyboard };

        [ShowInInspector]
        private readonly List<InputDescriptor> _Descriptors = new List<InputDescriptor>();

        private readonly Settings _Settings;

        /// <summary>
        /// Handle of the last rebind coroutine; if it is still valid, Rebind kills it before
        /// starting a new one.
        /// </summary>
        private CoroutineHandle _RebindCoroutineHandle;

        public event EventHandler<RefreshArgs> OnRefresh;
        public event EventHandler<ControllersArgs> OnControllersTypeChanged;
        /// <summary>
        /// Raised once per conflict during a rebind, and the coroutine waits until a handler sets
        /// the args' Resolution.
        /// </summary>
        public event EventHandler<ConflictArgs> OnConflict;

        public List<InputDescriptor> Descriptors => _Descriptors;
        /// <summary>
        /// Set to Rebinding by RebindRoutine and back to Idle when it binds or is cancelled; Rebind
        /// ignores calls while it is Rebinding.
        /// </summary>
        public MappingState State { get; private set; }

        internal ControlMapper(Settings settings)
        {
            _Settings = settings;
        }

        /// <summary>
        /// Clear raises OnRefresh with an empty list before Build fills it and raises it again.
        /// </summary>
        void IInitializable.Initialize() {
            Clear();
            Build();
        }

        public void Rebind(InputDescriptor descriptor)
        {
            // A second request during an active rebind is dropped, not queued.
            if (State == MappingState.Rebinding) return;

            if (_RebindCoroutineHandle.IsValid) Timing.KillCoroutines(_RebindCoroutineHandle);
            _RebindCoroutineHandle = Timing.RunCoroutine(RebindRoutine(descriptor, ControllerTypes));
        }

        public void ResetToDefault()
        {
            // Reloads default maps only for the current group, so maps of other controller types
            // keep their user bindings; the list is then rebuilt and OnRefresh raised.
            ResetControllerMaps(_Settings.Player, ControllerTypes);
            Clear();
            Build();
        }

        public void Switch(ControllerType[] controllerTypes) {
            // Only replaces the group and notifies listeners; descriptors stay as they are because
            // they query maps per call with whatever types the caller passes.
            ControllerTypes = controllerTypes;
            OnControllersTypeChanged?.Invoke(this, new ControllersArgs(ControllerTypes));
        }

        private void Clear() {
            _Descriptors.Clear();
            OnRefresh?.Invoke(this, new RefreshArgs());
        }

        private void Build()
        {
            foreach (InputCategory category in ReInput.mapping.UserAssignableActionCategories)
            {
                foreach (InputAction action in ReInput.mapping.UserAssignableActionsInCategory(category.name, true))
                {
                    switch (action.type)
                    {
                        // An axis gives a positive and a negative half, a button gives one
                        // full-range entry, so a category with two axes and three buttons adds
                        // seven descriptors.
                        case InputActionType.Axis:
                            var positiveDescriptor = new InputDescriptor(_Settings.Player, category, action, Pole.Positive, AxisRange.Positive);
                            var negativeDescriptor = new InputDescriptor(_Settings.Player, category, action, Pole.Negative, AxisRange.Negative);
                            _Descriptors.Add(positiveDescriptor);
                            _Descriptors.Add(negativeDescriptor);
                            break;

                        case InputActionType.Button:
                            var descriptor = new InputDescriptor(_Settings.Player, category, action, Pole.Positive, AxisRange.Full);
                            _Descriptors.Add(descriptor);
                            break;

                        // Any other action type aborts Build, leaving the list partly filled and
                        // skipping the final OnRefresh.
                        default: throw new ArgumentOutOfRangeException();
                    }
                }
            }

            OnRefresh?.Invoke(this, new RefreshArgs());
        }

        /// <summary>
        /// Loops once per frame until an element of the group is pressed or Escape cancels; the
        /// mapper stays in Rebinding the whole time, including while it waits on conflicts.
        /// </summary>
        private IEnumerator<float> RebindRoutine(InputDescriptor descriptor, ControllerType[] controllerGroup) {
            State = MappingState.Rebinding;

            while (true) {
                // poll controllers for an element down
                var info = PollForFirstElementDown(controllerGroup);

                // ignore mouse movement controls
                if (info.controllerType == ControllerType.Mouse && info.elementType == ControllerElementType.Axis) {
                    // Yielding before continue lets the loop wait for the next frame; without it
                    // the loop would spin within a single frame.
                    yield return Timing.WaitForOneFrame;
                    continue;
                }

                // cancel polling
                if (info.controllerType == ControllerType.Keyboard && info.keyboardKey == KeyCode.Escape) {
                    // This check comes before the success branch, so Escape itself can never be
                    // bound here and the existing bindings are left untouched.
                    State = MappingState.Idle;
                    OnRefresh?.Invoke(this, new RefreshArgs());
                    break;
                }

                // success is false when nothing is down, including the default value returned by
                // the group poll, and the loop then waits at the bottom.
                if (info.success) {
                    // ok we got a valid assignment - let's create an assignment
                    var assignment = CreateAssignment(descriptor, info);

                    // if we get any conflicts, we can query the user what to do in the OnConflict event
                    var conflicts = Conflicts(descriptor, info, assignment, controllerGroup);
                    
                    if (conflicts.Any()) {
                        // Conflicts are raised one at a time, and each waits for its own
                        // resolution before the next one is raised.
                        foreach (var conflict in conflicts) {
                            var args = new ConflictArgs(conflict);
                            OnConflict?.Invoke(this, args);

                            // wait for input from the popup ui
                            while (args.Resolution == ConflictArgs.ConflictResolution.NotResolved)
                                yield return Timing.WaitForOneFrame;

                            switch (args.Resolution) {
                                case ConflictArgs.ConflictResolution.Accepted:
                                    // accept the change -- we delete the ActionElementMap that conflict with this new assignment...
                                    Unbind(descriptor, controllerGroup);
                                    DeleteConflicts(descriptor, conflict);
                                    CreateBinding(descriptor, info, assignment, info.controllerType);

                                    AssignMapKey(descriptor, controllerGroup, info);
                                    break;

                                // That conflict's element map and the descriptor's existing
                                // bindings stay as they were, and any remaining conflicts are
                                // still raised.
                                case ConflictArgs.ConflictResolution.Discarded:
                                    // discard: the assignment is left un-done
                                    break;

                                default: throw new ArgumentOutOfRangeException();
                            }
                        }
                    } else {
                        // no conflicts - continue...
                        Unbind(descriptor, controllerGroup);
                        CreateBinding(descriptor, info, assignment, info.controllerType);

                        AssignMapKey(descriptor, controllerGroup, info);
                    }

                    // Reached after a binding or after all conflicts are handled, whatever their
                    // resolutions; the routine ends here.
                    State = MappingState.Idle;
                    OnRefresh?.Invoke(this, new RefreshArgs());
                    break;
                }

                yield return Timing.WaitForOneFrame;
            }
        }

        /// <summary>
        /// When the rebound action is the Map action, the same polled element is also bound to
        /// every CloseMap descriptor, replacing their bindings in the group without a conflict
        /// check.
        /// </summary>
        private void AssignMapKey(InputDescriptor descriptor, ControllerType[] controllerGroup, ControllerPollingInfo info) {
            if (descriptor.Action.id == _MapKeyActionId) {
                foreach (var mapDescriptor in _Descriptors.FindAll(x => x.Action.id == _CancelMappingActionId)) {
                    var assignment = CreateAssignment(mapDescriptor, info);
                    Unbind(mapDescriptor, controllerGroup);
                    CreateBinding(mapDescriptor, info, assignment, info.controllerType);
                }
            }
        }

        /// <summary>
        /// Odin Inspector buttons that call Switch with a fixed group.
        /// </summary>
        [Button]
        private void ShowKeyboardMouse() => Switch(new[] { ControllerType.Mouse, ControllerType.Keyboard });

        [Button]
        private void ShowJoysticks() => Switch(new[] { ControllerType.Joystick });



        #region Static methods, base functionality is here

        /// <summary>
        /// Restores Rewired's default maps on the player for each listed type; types not listed are
        /// left alone.
        /// </summary>
        public static void ResetControllerMaps(Player player, ControllerType[] controllerTypes)
        {
            foreach (var controllerType in controllerTypes) {                
                player.controllers.maps.LoadDefaultMaps(controllerType);
            }
        }

        public static void Unbind(InputDescriptor descriptor, ControllerType[] controllerTypes) {
            foreach (var controllerType in controllerTypes)
                Unbind(descriptor, controllerType);
        }

        /// <summary>
        /// Deletes every element map bound to the descriptor on this controller type. For an axis
        /// only maps of its own pole are deleted, so unbinding the positive half keeps the negative
        /// one.
        /// </summary>
        public static void Unbind(InputDescriptor descriptor, ControllerType controllerType) {
            var elementMaps = ActionElementMaps(descriptor, controllerType);

            foreach (var elementMap in elementMaps) {
                Debug.Log($"Deleted ActionElementMap: action [{descriptor.Action.name}], element description [{elementMap.elementIdentifierName}]");
                elementMap.controllerMap.DeleteElementMap(elementMap.id);
            }
        }

        /// <summary>
        /// Builds a full assignment from the polled element plus the descriptor's action, range and
        /// pole, with no modifier keys; CreateBinding later applies it to each map.
        /// </summary>
        public static ElementAssignment CreateAssignment(InputDescriptor descriptor, ControllerPollingInfo info) {
            ElementAssignment assignment;
            assignment = ElementAssignment.CompleteAssignment(
                info.controllerType,
                info.elementType,
                info.elementIdentifierId,
                descriptor.AxisRange,
                info.keyboardKey,
                ModifierKeyFlags.None,
                descriptor.Action.id,
                descriptor.AxisContribution,
                false);

            return assignment;
        }

        /// <summary>
        /// Adds the assignment to every map of the descriptor's category for the given type, so
        /// nothing is created when there is no such map; info is used only for the log.
        /// </summary>
        public static void CreateBinding(InputDescriptor descriptor, ControllerPollingInfo info, ElementAssignment assignment, ControllerType type) {
            var controllerMaps = ControllerMaps(descriptor, type);

            foreach (var controllerMap in controllerMaps) {
                Debug.Log($"Created {type} mapping: action [{descriptor.Action.name}], element description [{info.elementIdentifierName}]");
                controllerMap.CreateElementMap(assignment);
            }
        }

        /// <summary>
        /// Tries the types in array order and returns the first hit, so with the default group a
        /// mouse element wins over a key pressed in the same frame; returns default, with success
        /// false, when nothing is down.
        /// </summary>
        public static ControllerPollingInfo PollForFirstElementDown(ControllerType[] controllerTypes) {
            foreach (var controllerType in controllerTypes) {
                var info = PollForFirstElementDown(controllerType);
                if (info.success)
                    return info;
            }

            return default;
        }

        public static ControllerPollingInfo PollForFirstElementDown(ControllerType controllerType) {
            return ReInput.controllers.polling.PollAllControllersOfTypeForFirstElementDown(controllerType);
        }

        /// <summary>
        /// Joins the results for each type; each per-type pass skips maps not of the polled device,
        /// so only the polled type can add conflicts.
        /// </summary>
        public static List<ElementAssignmentConflictInfo> Conflicts(InputDescriptor descriptor, ControllerPollingInfo info, ElementAssignment assignment, ControllerType[] controllerTypes) {
            var conflicts = new List<ElementAssignmentConflictInfo>();

            foreach (var controllerType in controllerTypes)
                conflicts.AddRange(Conflicts(descriptor, info, assignment, controllerType));

            return conflicts;
        }

        public static List<ElementAssignmentConflictInfo> Conflicts(InputDescriptor descriptor, ControllerPollingInfo info, ElementAssignment assignment, ControllerType controllerType) {
            var conflicts = new List<ElementAssignmentConflictInfo>();
            var controllerMaps = ControllerMaps(descriptor, controllerType);

            foreach (var controllerMap in controllerMaps) {
                // the polled element id only has meaning for maps of the device it came from
                if (controllerMap.controllerType != info.controllerType) continue;

                // create an assignmnet conflict check from this assignment
                var check = assignment.ToElementAssignmentConflictCheck();

                // player id, controller type, controller id, and controller map category must be set
                // otherwise it won't be able to check for conflicts correctly...
                check.playerId = descriptor.Player.id;
                check.controllerType = controllerMap.controllerType;
                check.controllerId = controllerMap.controllerId;
                check.controllerMapId = controllerMap.id;
                check.controllerMapCategoryId = controllerMap.categoryId;

                // Conflicts that are not user-assignable are dropped, so fixed bindings are never
                // offered for deletion.
                var collisions = ReInput.controllers.conflictChecking
                    .ElementAssignmentConflicts(check, false)
                    .Where(x => x.isUserAssignable)
                    .ToList();

                conflicts.AddRange(collisions);
            }

            // query for conflicts by player only

            conflicts = conflicts.Where(x => x.playerId == descriptor.Player.id).ToList();

            // because the conflicts are going to be overlapping the map we're about to place the new assignment...
            // as well, we want to filter out our own bindings

            var currentBindings = ActionElementMaps(descriptor, controllerType);
            // Hits that are this descriptor's own current element maps are dropped, so pressing a
            // key the action already has gives no conflict. The opposite half of the same axis is
            // not in currentBindings, so reusing its key is reported.
            conflicts = conflicts.Where(r => currentBindings.All(f => f.id != r.elementMapId)).ToList();

            // we'll pass this to the client code to present a choice between accepting the new binding and retaining the 
            // existing binding, or ignoring this assignment entirely...

            return conflicts;
        }

        /// <summary>
        /// An empty list does nothing; otherwise each conflict's element map is deleted from its
        /// own map.
        /// </summary>
        public static void DeleteConflicts(InputDescriptor descriptor, List<ElementAssignmentConflictInfo> conflicts) {
            if (!conflicts.Any())
                return;

            foreach (var conflict in conflicts)
                DeleteConflicts(descriptor, conflict);
        }

        public static void DeleteConflicts(InputDescriptor descriptor, ElementAssignmentConflictInfo conflict) {
            Debug.Log($"Assignment of [{descriptor.Action.name}] conflicts with [{conflict.action.name}] in [{conflict.controllerMap.name}]");
            conflict.controllerMap.DeleteElementMap(conflict.elementMapId);
        }

        public static List<ControllerMap> ControllerMaps(InputDescriptor descriptor, ControllerType[] controllerTypes) {
            var controllerMaps = new List<ControllerMap>();

            foreach (var controllerType in controllerTypes)
                controllerMaps.AddRange(ControllerMaps(descriptor, controllerType));

            return controllerMaps;
        }

        /// <summary>
        /// Maps the action's category to the map category with the same name, so the input setup
        /// must name them alike; returns every map of that category the player has for the type.
        /// </summary>
        public static List<ControllerMap> ControllerMaps(InputDescriptor descriptor, ControllerType controllerType) {
            var category = ReInput.mapping.GetActionCategory(descriptor.Action.categoryId);
            var mapCategory = ReInput.mapping.GetMapCategory(category.name);
            return descriptor.Player.controllers.maps.GetAllMapsInCategory(mapCategory.name, controllerType).ToList();
        }

        public static List<ActionElementMap> ActionElementMaps(InputDescriptor descriptor, ControllerType[] controllerTypes) {
            var maps = new List<ActionElementMap>();

            foreach (var controllerType in controllerTypes) {
                var controllerMaps = ActionElementMaps(descriptor, controllerType);
                maps.AddRange(controllerMaps);
            }

            return maps;
        }

        /// <summary>
        /// Rewired returns every map of the action; for an axis only those with the descriptor's
        /// pole are kept, so each half sees just its own bindings.
        /// </summary>
        public static List<ActionElementMap> ActionElementMaps(InputDescriptor descriptor, ControllerType controllerType) {
            var maps = descriptor.Player.controllers.maps.ElementMapsWithAction(controllerType, descriptor.Action.id, false).ToList();

            if (descriptor.Action.type == InputActionType.Axis)
                return maps.Where(x => x.axisContribution == descriptor.AxisContribution).ToList();

            return maps;
        }

        #endregion

        #region Enums

        public enum MappingState
        {
            Idle,
            Rebinding,
        }

        #endregion

        #region GameEventArgs

        /// <summary>
        /// Carries no data and only signals that Descriptors or State changed.
        /// </summary>
        public sealed class RefreshArgs : GameEventArgs { }

        public sealed class ControllersArgs : GameEventArgs
        {
            public ControllerType[] ControllerTypes { get; }

            public ControllersArgs(ControllerType[] controllerTypes) {
                ControllerTypes = controllerTypes;
            }
        }

        /// <summary>
        /// Mutable handoff between RebindRoutine and the OnConflict handler: Resolution starts as
        /// NotResolved and the routine re-reads it each frame, so a handler may set it later, for
        /// example from a popup callback.
        /// </summary>
        public sealed class ConflictArgs : GameEventArgs
        {
            public ElementAssignmentConflictInfo ConflictInfo { get; }
            public ConflictResolution Resolution { get; set; }

            public ConflictArgs(ElementAssignmentConflictInfo conflictInfo) {
                ConflictInfo = conflictInfo;
                Resolution = ConflictResolution.NotResolved;
            }

            public enum ConflictResolution
            {
                NotResolved,
                Accepted,
                Discarded
            }
        }

        #endregion

        #region InspectorClasses

        [Serializable]
        public sealed class Settings
        {
            /// <summary>
            /// Assigned by ControlMapperInstaller before binding, and every descriptor is built for
            /// this player.
            /// </summary>
            public Player Player;
        }

        #endregion
    }
}
