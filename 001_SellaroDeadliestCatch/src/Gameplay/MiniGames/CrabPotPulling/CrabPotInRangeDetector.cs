/*
 * Tracks which crab pots in the water lie inside the area covered by a mesh renderer, and reports
 * each change to the pot-pulling facade. Each frame Update tests every pot in the system's
 * in-water list. It calls the enter or leave path only when that pot's membership in the local
 * list changes, so the facade gets one notice per crossing. Disabling the component reports every
 * tracked pot as leaving. A pot-mounted event drops one pot that is no longer in the water.
 */
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Structure;
using System.Collections.Generic;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling
{
    public sealed class CrabPotInRangeDetector : MonoBehaviour
    {
        [SerializeField]
        private MeshRenderer _Renderer;

        [Inject]
        private readonly InfiniteWorld _InfiniteWorld;

        [Inject]
        private readonly CrabPotSystem _System;

        [Inject]
        private readonly CrabPotPullingFacade _DetectionTask;

        [Inject]
        private readonly WorkflowManagement _Workflow;

        /// <summary>
        /// Pots currently reported as inside. Entries change only through OnPotEntersZone and
        /// OnPotLeavesZone, which keeps this list and the facade in step.
        /// </summary>
        private readonly List<CrabPot.CrabPot> _CrabPotsInRange = new List<CrabPot.CrabPot>();

        private void OnEnable()
        {
            _System.OnPotMountedOnCoiler      += OnPotMountedOnCoiler;
            _Workflow.WorkflowChanged += OnWorkflowChanged;

            // Sets the visibility once on enable, because WorkflowChanged only reports later
            // changes.
            _Renderer.enabled = _Workflow.CurrentWorkflow == Workflows.PotCatching;
        }

        private void OnDisable()
        {
            _System.OnPotMountedOnCoiler      -= OnPotMountedOnCoiler;
            _Workflow.WorkflowChanged -= OnWorkflowChanged;

            RemoveAllPots();
        }

        private void Update()
        {
            foreach (CrabPot.CrabPot crabPot in _System.InWater)
            {
                if (IsCrabPotInRange(crabPot))
                {
                    if (!_CrabPotsInRange.Contains(crabPot))
                    {
                        OnPotEntersZone(crabPot);
                    }
                }
                else if (_CrabPotsInRange.Contains(crabPot))
                {
                    OnPotLeavesZone(crabPot);
                }
            }
        }

        private bool IsCrabPotInRange(CrabPot.CrabPot crabPot)
        {
            Vector3 localPosition = _InfiniteWorld.GlobalToLocal(crabPot.Position);
            // Swaps in this object's own height, so only the horizontal position decides; a pot
            // above or below the mesh still counts when it is over it.
            localPosition         = new Vector3(localPosition.x, transform.position.y, localPosition.z);

            return _Renderer.bounds.Contains(localPosition);
        }

        private void RemoveAllPots()
        {
            // Walks backwards because each OnPotLeavesZone call removes the entry at i.
            for (int i = _CrabPotsInRange.Count - 1; i >= 0; i--)
            {
                OnPotLeavesZone(_CrabPotsInRange[i]);
            }
        }

        private void OnPotEntersZone(CrabPot.CrabPot crabPot)
        {
            _CrabPotsInRange.Add(crabPot);
            _DetectionTask.OnPotEntersZone(crabPot);
        }

        private void OnPotLeavesZone(CrabPot.CrabPot crabPot)
        {
            _CrabPotsInRange.Remove(crabPot);
            _DetectionTask.OnPotLeavesZone(crabPot);
        }

        private void OnPotMountedOnCoiler()
        {
            // Reports only the first tracked pot that is no longer in the water. The return right
            // after stops the foreach before it reads the list that Remove has just changed.
            foreach (CrabPot.CrabPot crabPot in _CrabPotsInRange)
            {
                if (_System.InWater.Contains(crabPot))
                {
                    continue;
                }

                OnPotLeavesZone(crabPot);
                return;
            }
        }

        private void OnWorkflowChanged(object sender, WorkflowManagement.WorkflowChangedArgs args)
        {
            _Renderer.enabled = _Workflow.CurrentWorkflow == Workflows.PotCatching;
        }
    }
}
