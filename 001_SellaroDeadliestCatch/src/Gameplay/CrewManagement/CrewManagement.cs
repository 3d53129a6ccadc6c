/*
 * Decides which assignment each crewman actually works on. At initialization it subscribes to
 * every assignment in all injected assignment collections, to crew removal, to workflow changes
 * and to a debugger log event. It also writes a fixed priority onto each assignment whose type is
 * in the priority table. Most handlers end in UpdateAssignments, which gives each crewman the
 * highest-ranked available assignment held for them, replacing a running one only if the new one
 * ranks strictly higher. _OngoingAssignments is the shared record of who works on what, and
 * Dispose removes every subscription Initialize made.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using JetBrains.Annotations;
using MessagePack;
using MessagePack.Resolvers;
using Sellaro.DeadliestCatch.GameData.Settings;
using Sirenix.OdinInspector;
using Zenject;
using Debug = UnityEngine.Debug;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    /// <summary>
    /// Zenject calls Initialize and Dispose as part of the container lifecycle, through the
    /// explicit interface implementations below.
    /// </summary>
    public sealed class CrewManagement : IInitializable, IDisposable
    {
        /// <summary>
        /// Filled with every binding of IAssignmentCollection: the three workflows, the
        /// other-assignments manager, and the emergency and rest managers through their interface
        /// bindings. Every subscription and every candidate search walks these collections.
        /// </summary>
        [Inject, ShowInInspector]
        private List<IAssignmentCollection> _AssignmentCollections;

        [Inject, ShowInInspector]
        private Crew _Crew;
        [Inject, UsedImplicitly] 
        private WorkflowManagement _WorkflowManagement;
        
        [Inject, UsedImplicitly] 
        private OtherAssignmentsManagement _OtherAssignments;
        
        [Inject, UsedImplicitly] 
        private SRDebuggerSettings _DebuggerSettings;
        

        /// <summary>
        /// Maps each working crewman to the one assignment they perform. A crewman missing from the
        /// map is not working under this manager. An assignment must appear as a value at most
        /// once, because the handlers find its entry with Single.
        /// </summary>
        private readonly Dictionary<Crewman, Assignment> _OngoingAssignments = new Dictionary<Crewman, Assignment>();
        /// <summary>
        /// Per-type priority, where higher wins. The pot-catching chain (35 to 50) outranks pot
        /// throwing (20 to 30), which outranks crab sorting (2) and deck cleaning (1). Unlisted
        /// types such as Cooking count as 0 in every comparison below.
        /// </summary>
        private readonly Dictionary<Type, int> _Priorities = new Dictionary<Type, int>
        {
            { typeof(DeckCleaning), 1 },
            { typeof(CrabsSorting), 2 },
            { typeof(MoveCrabPotTowardLauncher), 30 },
            { typeof(PrepareCrabPot), 25 },
            { typeof(ThrowCrabPot), 20 },
            { typeof(CatchCrabPot), 50 },
            { typeof(PutCrabPotOnLauncher), 45 },
            { typeof(SpillOutCrabs), 40 },
            { typeof(MoveCrabPotTowardDeck), 35 }
        };

        /// <summary>
        /// Reads only the ongoing map, so a crewman who is assigned a task but has not started it
        /// returns false with a null assignment.
        /// </summary>
        public bool IsWorking(Crewman crewman, out Assignment assignment)
        {
            if (_OngoingAssignments.ContainsKey(crewman))
            {
                assignment = _OngoingAssignments[crewman];
                return true;
            }

            assignment = null;
            return false;
        }

        void IInitializable.Initialize()
        {
            _DebuggerSettings.CrewLogFileCreated += SerializeDump;
            _Crew.CrewmanRemoved += CrewOnCrewmanRemoved;
            foreach (IAssignmentCollection assignmentCollection in _AssignmentCollections)
            {
                foreach (Assignment assignment in assignmentCollection.Assignments)
                {
                    assignment.StatusChanged += AssignmentOnStatusChanged;
                    assignment.Assigned += AssignmentOnAssigned;
                    assignment.BeforeUnassigned += AssignmentOnBeforeUnassigned;
                    assignment.AfterUnassigned += AssignmentOnAfterUnassigned;
                    // Only listed types get their Priority overwritten; any other assignment keeps
                    // the value it already had.
                    if (_Priorities.ContainsKey(assignment.GetType()))
                    {
                        assignment.Priority = _Priorities[assignment.GetType()];
                    }

                    // Called after this manager's handlers and priority are in place on the
                    // assignment.
                    assignment.AddListeners();
                }
            }

            _WorkflowManagement.WorkflowChanged += OnWorkflowChanged;
            _WorkflowManagement.Activated += WorkflowOnActivated;
            _WorkflowManagement.Deactivated += WorkflowOnDeactivated;
        }

        /// <summary>
        /// Mirrors Initialize by detaching the same handlers and calling RemoveListeners on each
        /// assignment, so a disposed manager no longer reacts to them.
        /// </summary>
        void IDisposable.Dispose()
        {
            _DebuggerSettings.CrewLogFileCreated -= SerializeDump;
            _Crew.CrewmanRemoved -= CrewOnCrewmanRemoved;
            foreach (IAssignmentCollection assignmentCollection in _AssignmentCollections)
            {
                foreach (Assignment assignment in assignmentCollection.Assignments)
                {
                    assignment.StatusChanged -= AssignmentOnStatusChanged;
                    assignment.Assigned -= AssignmentOnAssigned;
                    assignment.BeforeUnassigned -= AssignmentOnBeforeUnassigned;
                    assignment.AfterUnassigned -= AssignmentOnAfterUnassigned;
                    assignment.RemoveListeners();
                }
            }

            _WorkflowManagement.WorkflowChanged -= OnWorkflowChanged;
            _WorkflowManagement.Activated -= WorkflowOnActivated;
            _WorkflowManagement.Deactivated -= WorkflowOnDeactivated;
        }

        /// <summary>
        /// Stops and forgets the leaving crewman's running assignment first, then clears their
        /// assignments in both workflow and other-assignments management, so no assignment keeps
        /// the crewman.
        /// </summary>
        private void CrewOnCrewmanRemoved(object sender, Crew.CrewmanRemovedArgs args)
        {
            if (_OngoingAssignments.ContainsKey(args.Crewman))
            {
                _OngoingAssignments[args.Crewman].StopWorking();
                _OngoingAssignments.Remove(args.Crewman);
            }

            _WorkflowManagement.ClearAssignments(args.Crewman);
            _OtherAssignments.ClearAssignments(args.Crewman);
        }

        /// <summary>
        /// A running assignment that turns Blocked or Inactive is stopped and removed from the map,
        /// and its crewman is set back to Idling. A full reassignment pass follows in every case,
        /// so that crewman can be given something else straight away.
        /// </summary>
        private void AssignmentOnStatusChanged(object sender, Assignment.StatusChangedArgs args)
        {
            Assignment assignment = (Assignment) sender;

            if (_OngoingAssignments.ContainsValue(assignment))
            {
                if (args.CurrentStatus == Assignment.Status.Blocked || args.CurrentStatus == Assignment.Status.Inactive)
                {
                    assignment.StopWorking();
                    // Single throws if the same assignment is mapped to more than one crewman.
                    KeyValuePair<Crewman, Assignment> ongoingAssignment = _OngoingAssignments.Single(x => x.Value == assignment);
                    _OngoingAssignments.Remove(ongoingAssignment.Key);
                    // Idling is what lets UpdateAssignments start a new assignment for a crewman
                    // with nothing ongoing.
                    assignment.AssignedCrewman.CurrentStatus = Crewman.Status.Idling;
                }
            }

            UpdateAssignments();
        }

        private void AssignmentOnAssigned(object sender, Assignment.AssignedArgs args)
        {
            UpdateAssignments();
        }

        /// <summary>
        /// Only cleans up the running work, using args.Crewman to reset the status; the
        /// reassignment pass waits for AfterUnassigned.
        /// </summary>
        private void AssignmentOnBeforeUnassigned(object sender, Assignment.UnassignedArgs args)
        {
            Assignment assignment = (Assignment) sender;

            if (_OngoingAssignments.ContainsValue(assignment))
            {
                assignment.StopWorking();
                KeyValuePair<Crewman, Assignment> ongoingAssignment = _OngoingAssignments.Single(x => x.Value == assignment);
                _OngoingAssignments.Remove(ongoingAssignment.Key);
                args.Crewman.CurrentStatus = Crewman.Status.Idling;
            }
        }

        private void AssignmentOnAfterUnassigned(object sender, Assignment.UnassignedArgs args)
        {
            UpdateAssignments();
        }

        private void OnWorkflowChanged(object sender, WorkflowManagement.WorkflowChangedArgs args)
        {
            UpdateAssignments();
        }

        private void WorkflowOnDeactivated(object sender, WorkflowManagement.DeactivatedArgs e)
        {
            UpdateAssignments();
        }

        private void WorkflowOnActivated(object sender, WorkflowManagement.ActivatedArgs args)
        {
            UpdateAssignments();
        }

        /// <summary>
        /// One pass over every crewman. A crewman already working switches only when the
        /// candidate's table priority is strictly greater. A crewman with nothing ongoing starts
        /// the candidate only if they are Idling, so crewmen in any other status are skipped.
        /// Example: a crewman on DeckCleaning (1) offered CatchCrabPot (50) switches, since 50 &gt;
        /// 1. A crewman on CrabsSorting (2) offered DeckCleaning (1) keeps sorting.
        /// </summary>
        private void UpdateAssignments()
        {
            foreach (Crewman crewman in _Crew.Crewmen)
            {
                // The candidate never equals the current assignment, because assignments already
                // in the ongoing map are excluded from the search.
                Assignment assignment = FindHighestPriorityAssignmentForCrewman(crewman);
                if (assignment != null)
                {
                    if (_OngoingAssignments.ContainsKey(crewman))
                    {
                        // Unlisted types stay at 0, so an unlisted candidate never displaces
                        // anything, while any listed candidate displaces an unlisted ongoing one.
                        int ongoingPriority = 0;
                        int nextOptionPriority = 0;
                        if (_Priorities.ContainsKey(_OngoingAssignments[crewman].GetType()))
                        {
                            ongoingPriority = _Priorities[_OngoingAssignments[crewman].GetType()];
                        }

                        if (_Priorities.ContainsKey(assignment.GetType()))
                        {
                            nextOptionPriority = _Priorities[assignment.GetType()];
                        }

                        if (nextOptionPriority > ongoingPriority)
                        {
                            // The old entry leaves the map before StopWorking. Any status events
                            // raised while it stops therefore no longer see it as ongoing. The
                            // crewman's status goes straight from one Working assignment to the
                            // next.
                            Assignment formerOngoingAssignment = _OngoingAssignments[crewman];
                            _OngoingAssignments.Remove(crewman);
                            formerOngoingAssignment.StopWorking();
                            
                            crewman.CurrentStatus = Crewman.Status.Working;
                            assignment.StartWorking();
                            _OngoingAssignments.Add(crewman, assignment);
                        }
                    }
                    else if (crewman.CurrentStatus == Crewman.Status.Idling)
                    {
                        crewman.CurrentStatus = Crewman.Status.Working;
                        assignment.StartWorking();
                        _OngoingAssignments.Add(crewman, assignment);
                    }
                }
                else
                {
                    // A crewman with no candidate but a running assignment keeps it; only crewmen
                    // with nothing running are set to Idling.
                    if (!_OngoingAssignments.ContainsKey(crewman))
                    {
                        crewman.CurrentStatus = Crewman.Status.Idling;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps assignments held by this crewman that are not Inactive, report IsAvailable and are
        /// not ongoing for anyone. Ranking reads the _Priorities table, not the assignment's
        /// Priority property. Ties keep the first match in collection order, because replacement
        /// needs a strictly greater value. Returns null when nothing qualifies.
        /// </summary>
        private Assignment FindHighestPriorityAssignmentForCrewman(Crewman crewman)
        {
            Assignment priorityAssignment = null;

            foreach (IAssignmentCollection assignmentCollection in _AssignmentCollections)
            {
                foreach (Assignment assignment in assignmentCollection.Assignments)
                {
                    if (assignment.AssignedCrewman == crewman && assignment.CurrentStatus != Assignment.Status.Inactive && assignment.IsAvailable && !_OngoingAssignments.ContainsValue(assignment))
                    {
                        if (priorityAssignment == null)
                        {
                            priorityAssignment = assignment;
                        }
                        else
                        {
                            int nextOptionPriority = 0;
                            int currentOptionPriority = 0;
                            if (_Priorities.ContainsKey(assignment.GetType()))
                            {
                                nextOptionPriority = _Priorities[assignment.GetType()];
                            }

                            if (_Priorities.ContainsKey(priorityAssignment.GetType()))
                            {
                                currentOptionPriority = _Priorities[priorityAssignment.GetType()];
                            }

                            if (nextOptionPriority > currentOptionPriority)
                            {
                                priorityAssignment = assignment;
                            }
                        }
                    }
                }
            }

            return priorityAssignment;
        }

        /// <summary>
        /// Writes every assignment as MessagePack JSON, run together with no separator, into a file
        /// under Unity's persistent data path named by local time to the second. The writer
        /// appends, so two dumps within the same second end up in one file.
        /// </summary>
        private void SerializeDump(object sender, EventArgs eventArgs)
        {
            var log = new System.Text.StringBuilder();
            foreach (IAssignmentCollection assignmentCollection in _AssignmentCollections)
            {
                foreach (Assignment assignment in assignmentCollection.Assignments)
                {
                    log.Append(MessagePackSerializer.ToJson(assignment, CompositeResolver.Instance));
                }
            }

            string fileTime = DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");
            using (StreamWriter sw = new StreamWriter(UnityEngine.Application.persistentDataPath + "/dc-crew-state-" + fileTime + ".log", true))
            {
                sw.Write(log.ToString());
            }
        }
    }
}
