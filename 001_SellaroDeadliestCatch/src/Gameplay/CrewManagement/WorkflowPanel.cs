/*
 * Drives the workflow choice UI. Construct stores the injected WorkflowManagement, subscribes to
 * workflow changes and fills the slots of both flows by index. Awake starts with every canvas
 * group dimmed and non-interactive, then wires the buttons: pot catching and pot throwing switch
 * the workflow and activate it if needed, and rest deactivates it. UpdatePanel redraws on each
 * workflow event, lighting the group for the last reported workflow and showing the rest button
 * only while a workflow is active.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement {
    public sealed class WorkflowPanel : MonoBehaviour {
        [SerializeField] private List<CanvasGroup> _CanvasGroup;

        [SerializeField] private Button _RestButton;
        [SerializeField] private Button _PotCatchingButton;
        [SerializeField] private Button _PotThrowingButton;

        [SerializeField] private List<AssignmentSlot> _PotCatchingSlots;
        [SerializeField] private List<AssignmentSlot> _PotThrowingSlots;

        /// <summary>
        /// This is set only by WorkflowChanged and stays null until then, so UpdatePanel lights no
        /// group before the first switch.
        /// </summary>
        private Workflow _LastWorkflow;

        [Inject]
        public void Construct(WorkflowManagement workflow) {
            Workflow = workflow;
            Workflow.WorkflowChanged += OnWorkflowChanged;

            // Each flow's assignment list needs at least as many entries as its slot list, or
            // indexing throws.
            for (int i = 0; i < _PotCatchingSlots.Count; i++) {
                _PotCatchingSlots[i].Assignment = Workflow._PotCatchingFlow._WorkflowAssignments[i];
            }

            for (int i = 0; i < _PotThrowingSlots.Count; i++) {
                _PotThrowingSlots[i].Assignment = Workflow._PotThrowingFlow._WorkflowAssignments[i];
            }
        }

        /// <summary>
        /// Awake reads Workflow, so Construct must already have run, or this throws on null.
        /// </summary>
        private void Awake() {
            _RestButton.gameObject.SetActive(Workflow.IsWorkflowActive);

            foreach (CanvasGroup group in _CanvasGroup) {
                group.alpha = 0.5f;
                group.interactable = false;
            }

            _RestButton.onClick.AddListener(OnButtonClicked);
            Workflow.Activated += WorkflowOnActivated;
            Workflow.Deactivated += WorkflowOnDeactivated;

            _PotCatchingButton.onClick.AddListener(() => {
                Workflow.SwitchWorkflow(Workflows.PotCatching);

                // If a workflow is already active, the switch alone updates the panel through
                // WorkflowChanged; otherwise activating it is followed by an explicit redraw.
                if (!Workflow.IsWorkflowActive) {
                    Workflow.Activate();
                    UpdatePanel();
                }
            });

            _PotThrowingButton.onClick.AddListener(() => {
                Workflow.SwitchWorkflow(Workflows.PotThrowing);

                if (!Workflow.IsWorkflowActive) {
                    Workflow.Activate();
                    UpdatePanel();
                }
            });
        }

        private void OnDestroy() {
            Workflow.Activated -= WorkflowOnActivated;
            Workflow.Deactivated -= WorkflowOnDeactivated;
        }

        void OnButtonClicked() {
            // UpdatePanel lights a group whether or not the workflow is active, so this loop dims
            // every group again after Deactivate returns.
            Workflow.Deactivate();

            foreach (CanvasGroup group in _CanvasGroup) {
                group.alpha = 0.5f;
                group.interactable = false;
            }

            _RestButton.gameObject.SetActive(Workflow.IsWorkflowActive);
        }

        private WorkflowManagement Workflow { get; set; }

        void WorkflowOnDeactivated(object sender, WorkflowManagement.DeactivatedArgs args) {
            UpdatePanel();
        }

        void WorkflowOnActivated(object sender, WorkflowManagement.ActivatedArgs args) {
            UpdatePanel();
        }

        void UpdatePanel() {
            foreach (CanvasGroup group in _CanvasGroup) {
                group.alpha = 0.5f;
                group.interactable = false;
            }

            // Group 0 belongs to pot throwing and group 1 to pot catching, so at least two canvas
            // groups are needed; any other workflow leaves all groups dimmed.
            switch (_LastWorkflow) {
                case PotThrowingFlow _:
                    _CanvasGroup[0].alpha = 1.0f;
                    _CanvasGroup[0].interactable = true;
                    break;
                case PotCatchingFlow _:
                    _CanvasGroup[1].alpha = 1.0f;
                    _CanvasGroup[1].interactable = true;
                    break;
            }

            _RestButton.gameObject.SetActive(Workflow.IsWorkflowActive);
        }

        void OnWorkflowChanged(object sender, WorkflowManagement.WorkflowChangedArgs args) {
            _LastWorkflow = args.CurrentWorkflow;
            UpdatePanel();
        }
    }
}
