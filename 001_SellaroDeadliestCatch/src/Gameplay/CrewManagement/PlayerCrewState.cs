/*
 * Keeps a save record of hired crewmen and their assignments, and starts or stops the workflows
 * depending on whether navigation is ready. Hire and fire events keep the crewman records in step
 * with the live crewmen. Serialize refreshes positions, held items and assignment links, then
 * packs the record through SaveSystem. Deserialize removes the current crew, rebuilds each crewman
 * from preset and name indexes, restores held items, and reattaches assignments. Initialize
 * switches to Resting and tries to activate; while navigation is not ready, Tick retries. Scene
 * changes and load starts deactivate the workflows and re-arm those retries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using Sellaro.DeadliestCatch.Systems.SceneLoading;
using MessagePack;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    [Serializable]
    public sealed class PlayerCrewState : IInitializable, ITickable, IDisposable, ISaveable
    {
        [Serializable]
        internal sealed class Settings
        {
            public CrewmenOverview Crewmen;
        }

        [Serializable, MessagePackObject(true)]
        private sealed class State
        {
            /// <summary>
            /// Restored through ResetWorkflow, so loading skips the cleanup phase of a normal
            /// switch.
            /// </summary>
            public Workflows ActiveWorkflow;
            public List<CrewmanData> CrewmanDatas = new List<CrewmanData>();
            /// <summary>
            /// Rebuilt from scratch on every save.
            /// </summary>
            public List<AssignmentData> AssignmentsData = new List<AssignmentData>();
        }

        [Serializable, MessagePackObject(true)]
        internal class AssignmentData
        {
            public Assignments Type;
            /// <summary>
            /// When false, AssignedCrewman keeps its default and is ignored on load.
            /// </summary>
            public bool IsAssigned;
            /// <summary>
            /// Holds an index into State.CrewmanDatas rather than a reference, so it survives
            /// serialization and tells apart crewmen sharing a preset.
            /// </summary>
            public int AssignedCrewman;
        }

        [Serializable, MessagePackObject(true)]
        internal class CrewmanData
        {
            /// <summary>
            /// Index into CrewmenOverview.AvailableCrewmen, found with IndexOf when the crewman is
            /// hired and used directly as a list index on load. The preset list must keep its order
            /// between save and load.
            /// </summary>
            public int PresetId;
            /// <summary>
            /// Index into the names source collection, under the same ordering rule as PresetId.
            /// </summary>
            public int NameId;
            public Vector3 Position;
            /// <summary>
            /// Index of the held item in _ItemsSystem.Vessel, or -1 when the hand is empty.
            /// </summary>
            public int ItemIndex;
            /// <summary>
            /// The live crewman is not serialized; Deserialize links it again after creating the
            /// crewman.
            /// </summary>
            [IgnoreMember]
            public Crewman Crewman;

            public CrewmanData()
            {
            }

            public CrewmanData(int presetId, int nameId, Vector3 position, Crewman crewman, int itemIndex = -1)
            {
                PresetId = presetId;
                NameId = nameId;
                Position = position;
                Crewman = crewman;
                ItemIndex = itemIndex;
            }
        }

        [Inject]
        [UsedImplicitly]
        private Settings _Settings;

        [Inject]
        [UsedImplicitly]
        private Crew _Crew;

        [Inject]
        [UsedImplicitly]
        private CrewmenManagement _CrewmenManagement;

        [Inject]
        [UsedImplicitly]
        private Crewman.Factory _Factory;

        [Inject]
        [UsedImplicitly]
        private WorkflowManagement _Workflow;

        [Inject]
        [UsedImplicitly]
        private Gameplay.Navigation.NavigationSystem _NavigationSystem;

        [Inject]
        [UsedImplicitly]
        private ItemsSystem _ItemsSystem;

        [Inject]
        [UsedImplicitly]
        private CrewmenNamesCollection _NamesCollection;

        [Inject]
        [ShowInInspector]
        [UsedImplicitly]
        private OtherAssignmentsManagement _OtherAssignments;

        /// <summary>
        /// Set when the CrabVessel scene is entered. Tick activates only while both this flag and
        /// the listen flag are true and navigation is ready.
        /// </summary>
        private bool _RefreshTheNavigationSystem = true;
        /// <summary>
        /// Activate clears both flags, so a successful activation happens once until something sets
        /// them again.
        /// </summary>
        private bool _ListenToNavigationSystemChanges = true;

        [ShowInInspector]
        private State _State = new State();

        /// <summary>
        /// Mirrors WorkflowManagement's flag, which its Activate and Deactivate set.
        /// </summary>
        public bool IsActive => _Workflow.IsWorkflowActive;

        void IInitializable.Initialize()
        {
            DeadliestCatchSceneManager.OnSceneChanged += OnSceneChanged;
            Systems.SaveSystem.SaveSystem.LoadStarted += OnLoadStarted;
            _CrewmenManagement.CrewmanHired += CrewmenManagementOnCrewmanHired;
            _CrewmenManagement.CrewmanFired += CrewmenManagementOnCrewmanFired;

            // Nothing is current yet, so this switch has no previous workflow and activates
            // Resting at once, without a cleanup phase.
            _Workflow.SwitchWorkflow(Workflows.Resting);
            // If navigation is not ready yet, nothing happens here; both flags start true, so Tick
            // keeps retrying.
            Activate();
        }

        void IDisposable.Dispose()
        {
            DeadliestCatchSceneManager.OnSceneChanged -= OnSceneChanged;
            Systems.SaveSystem.SaveSystem.LoadStarted -= OnLoadStarted;
            _CrewmenManagement.CrewmanHired -= CrewmenManagementOnCrewmanHired;
            _CrewmenManagement.CrewmanFired -= CrewmenManagementOnCrewmanFired;
            Deactivate();
        }

        void ITickable.Tick()
        {
            if (_ListenToNavigationSystemChanges && _RefreshTheNavigationSystem && _NavigationSystem.IsSystemReady)
                Activate();
        }

        /// <summary>
        /// Does nothing until navigation is ready. Once activated, the flags are cleared so Tick
        /// stops retrying.
        /// </summary>
        private void Activate()
        {
            if (_NavigationSystem.IsSystemReady)
            {
                _Workflow.Activate();
                _OtherAssignments.Activate();
                _ListenToNavigationSystemChanges = false;
                _RefreshTheNavigationSystem = false;
            }
        }

        private void Deactivate()
        {
            _Workflow.Deactivate();
            _OtherAssignments.Deactivate();
            // Only the listen flag is set here. Tick reactivates only if the refresh flag is also
            // true, which a later entry into CrabVessel ensures.
            _ListenToNavigationSystemChanges = true;
        }

        private void CrewmenManagementOnCrewmanHired(object sender, CrewmenManagement.CrewmanHiredArgs args)
        {
            // Stores preset and name as list indexes, which IndexOf gives as -1 if they are not
            // found. The position is a snapshot taken at hire and is refreshed at save.
            _State.CrewmanDatas.Add(new CrewmanData(_Settings.Crewmen.AvailableCrewmen.IndexOf(args.Crewman.Preset),
                _NamesCollection.SourceCollection.IndexOf(args.Crewman.NamePreset), args.Crewman.Position,
                args.Crewman));
        }

        /// <summary>
        /// Matches by the live crewman, so of two crewmen sharing a preset the fired one is removed.
        /// </summary>
        private void CrewmenManagementOnCrewmanFired(object sender, CrewmenManagement.CrewmanFiredArgs args)
        {
            // If no record matches, FirstOrDefault yields null and Remove simply returns false.
            _State.CrewmanDatas.Remove(_State.CrewmanDatas.FirstOrDefault(x => x.Crewman == args.Crewman));
        }

        private void OnSceneChanged(DeadliestCatchSceneManager.Scenes scene)
        {
            // Entering the vessel only re-arms activation; Tick activates once navigation reports
            // ready.
            if (scene == DeadliestCatchSceneManager.Scenes.CrabVessel)
            {
                _RefreshTheNavigationSystem = true;
                return;
            }

            // Any other scene forces Resting without waiting for cleanup, then stops the other
            // assignments and listens for navigation again.
            _Workflow.ForceWorkflow(Workflows.Resting);
            _OtherAssignments.Deactivate();
            _ListenToNavigationSystemChanges = true;
        }

        private void OnLoadStarted(object sender, EventArgs args)
        {
            Deactivate();
        }

        /// <summary>
        /// SaveSystem uses this type to decode the bytes passed to Deserialize.
        /// </summary>
        Type ISaveable.SerializationType => typeof(State);

        byte[] ISaveable.Serialize()
        {
            // Stores the assigned crewman as its index in CrewmanDatas. For example, the third
            // hired crewman is stored as 2; a crewman with no record gives -1.
            AssignmentData SerializeAssignment(Assignment assignment)
            {
                AssignmentData data = new AssignmentData
                {
                    Type = assignment.Type,
                    IsAssigned = assignment.AssignedCrewman != null
                };

                if (assignment.AssignedCrewman != null)
                {
                    data.AssignedCrewman = _State.CrewmanDatas.FindIndex(x => x.Crewman == assignment.AssignedCrewman);
                }

                return data;
            }

            // Every record must have a live Crewman here, because its position and held item are
            // read to refresh the record.
            foreach (CrewmanData crewmanData in _State.CrewmanDatas)
            {
                crewmanData.Position = crewmanData.Crewman.Position;

                if (crewmanData.Crewman.Hand.CurrentItem != null)
                {
                    // If the held item is not in the vessel's item list, IndexOf yields -1, which
                    // reloads as empty-handed.
                    crewmanData.ItemIndex = _ItemsSystem.Vessel.IndexOf(crewmanData.Crewman.Hand.CurrentItem);
                }
                else
                {
                    crewmanData.ItemIndex = -1;
                }
            }

            // Order: each workflow's assignments, in the order of the workflow list, then the
            // other assignments.
            _State.AssignmentsData = new List<AssignmentData>();

            foreach (Workflow workflow in _Workflow._Workflows)
            {
                foreach (Assignment assignment in workflow._WorkflowAssignments)
                {
                    _State.AssignmentsData.Add(SerializeAssignment(assignment));
                }
            }

            foreach (Assignment assignment in _OtherAssignments._Assignments)
            {
                _State.AssignmentsData.Add(SerializeAssignment(assignment));
            }

            _State.ActiveWorkflow = _Workflow.CurrentWorkflow;
            return Systems.SaveSystem.SaveSystem.Serialize(_State);
        }

        void ISaveable.Deserialize(byte[] bytes)
        {
            if (_State != null)
            {
                // Iterates over a copy because removing crewmen while looping over the live
                // collection would change it mid-enumeration.
                foreach (Crewman crewman in _Crew.Crewmen.ToList())
                {
                    _Crew.RemoveCrewman(crewman);
                }
            }

            // The loaded records have no Crewman links until the loop below fills them in.
            _State = Systems.SaveSystem.SaveSystem.Deserialize<State>(bytes);

            // Runs once, also when no crewmen are saved; the assignments below join the restored
            // workflow.
            _Workflow.ResetWorkflow(_State.ActiveWorkflow);

            foreach (CrewmanData crewmanData in _State.CrewmanDatas)
            {
                // Throws if a saved index is outside the current lists.
                CrewmanPreset preset = _Settings.Crewmen.AvailableCrewmen[crewmanData.PresetId];
                CrewmenNames.CrewmanName name = _NamesCollection.SourceCollection[crewmanData.NameId];
                Crewman crewman = _Factory.Create(new CrewmanRuntimePreset(preset, name));
                crewman.UpdatePosition(crewmanData.Position);
                crewmanData.Crewman = crewman;
                _Crew.AddCrewman(crewman, deserialize: true);

                if (crewmanData.ItemIndex >= 0)
                {
                    // Empties the hand first so the saved item can be grabbed.
                    if (crewman.Hand.CurrentItem != null)
                    {
                        crewman.Drop();
                    }

                    // If the item at that index is not an IPickableItem, the cast yields null.
                    crewman.Grab(_ItemsSystem.Vessel[crewmanData.ItemIndex] as Gameplay.Interaction.IPickableItem);
                }

                // Runs once per crewman, over every assigned record. Records whose crewman index
                // equals this crewman's place in CrewmanDatas are attached to it.
                foreach (AssignmentData assignmentData in _State.AssignmentsData.Where(x => x.IsAssigned))
                {
                    // Assignments are matched to crewmen by their place in the saved list, and
                    // searched in catching, throwing, then other order; the first workflow holding
                    // that type wins.
                    if (assignmentData.AssignedCrewman == _State.CrewmanDatas.IndexOf(crewmanData))
                    {
                        // SingleOrDefault throws if one flow holds two assignments of the same
                        // type.
                        Assignment assignment = _Workflow._PotCatchingFlow._WorkflowAssignments.SingleOrDefault(x => x.Type == assignmentData.Type);

                        if (assignment != null)
                        {
                            assignment.AssignCrewman(crewman);
                            continue;
                        }

                        // Assignments from other workflows in the list are not searched here.
                        assignment = _Workflow._PotThrowingFlow._WorkflowAssignments.SingleOrDefault(x => x.Type == assignmentData.Type);

                        if (assignment != null)
                        {
                            assignment.AssignCrewman(crewman);
                            continue;
                        }

                        assignment = _OtherAssignments._Assignments.SingleOrDefault(x => x.Type == assignmentData.Type);

                        if (assignment != null)
                        {
                            assignment.AssignCrewman(crewman);
                        }
                    }
                }
            }

        }
    }
}
