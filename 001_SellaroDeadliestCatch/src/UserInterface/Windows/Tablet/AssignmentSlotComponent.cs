/*
 * Shows one crew assignment as a drop slot for a crewman. Bind attaches an Assignment with its
 * definition and blocker sprites, then subscribes to the events of the assignment and its
 * subtasks. Each handler ends in RefreshComponent, which redraws the name, icon, progress steps,
 * blocker image and avatar from the assignment's current state. Dropping a crewman on an occupied
 * slot queues him and unassigns the current one; the queued crewman is assigned once the
 * assignment reports the unassignment. During the tutorial, story entity lists decide whether the
 * slot is interactable and marked.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using JetBrains.Annotations;
using MEC;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Gameplay.Story;
using Sellaro.Messages;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
    public sealed class AssignmentSlotComponent : DragAndDropObject<Crewman>, IStoryUIMarkComponent
    {
        #region Nested Types

        /// <summary>
        /// Empty payload signalled through MessageDispatcher, with this slot as sender, one second
        /// after a different crewman is dropped onto an occupied slot.
        /// </summary>
        [Serializable]
        public class SwapMessage
        {
        }

        #endregion

        [SerializeField]
        [BoxGroup(_ReferencesGroup)]
        private TextMeshProUGUI _AssignmentName;

        [SerializeField]
        [BoxGroup(_ReferencesGroup)]
        private Image _AssignmentImage;

        [SerializeField]
        [BoxGroup(_ReferencesGroup)]
        private Image _AssignedCrewmanImage;

        [SerializeField]
        [BoxGroup(_ReferencesGroup)]
        private Image _CrewmanEnqueuedCurrentImage;

        [SerializeField]
        [BoxGroup(_ReferencesGroup)]
        private Image _CrewmanEnqueuedNextImage;

        [SerializeField]
        [BoxGroup(_ReferencesGroup)]
        private GameObject _CrewmanEnqueuedIcon;

        [SerializeField]
        [BoxGroup(_ReferencesGroup)]
        private GameObject _UnassignArrowIcon;

        [SerializeField]
        [BoxGroup(_ReferencesGroup)]
        private Image _AssignmentBlockerImage;

        [SerializeField]
        [BoxGroup(_ReferencesGroup)]
        private AssignmentProgressComponent _Progress;

        [SerializeField]
        [BoxGroup(_ReferencesGroup)]
        private Image _StoryMarker;

        private Assignment _Assignment;
        private AssignmentDefinition _Definition;
        private SubtaskBlockerSprites _BlockerSprites;
        /// <summary>
        /// Floating avatar copy that follows the pointer during a drag; null when no drag is
        /// running.
        /// </summary>
        private GameObject _Duplicate;
        /// <summary>
        /// Crewman dropped onto an occupied slot, held until the current crewman's unassignment is
        /// reported, then added again in OnAfterUnassigned.
        /// </summary>
        private Crewman _EnqueuedCrewman;
        /// <summary>
        /// Lets OnDestroy unsubscribe only when RegisterListeners ran and UnregisterListeners has
        /// not undone it since.
        /// </summary>
        private bool _WasRegistered;
        
        private const string _ReferencesGroup = "References";
        private const string _GrayScaleParamName = "_GrayScale";
        /// <summary>
        /// Last story lists passed to Activate, kept so RefreshComponent can reapply them in the
        /// tutorial; they stay empty until Activate is first called.
        /// </summary>
        private ReadOnlyCollection<EntityType> _ActiveEntityTypes = new List<EntityType>().AsReadOnly();
        private ReadOnlyCollection<EntityType> _HighlightedEntityTypes = new List<EntityType>().AsReadOnly();
        [Inject] [UsedImplicitly] private InitialValues _InitialValues;
        /// <summary>
        /// Maps each assignment type to the story entity that gates it in Activate; the indexer
        /// throws for a missing key, so every type a bound assignment can have needs an entry here.
        /// </summary>
        private Dictionary<Assignments, EntityType> _AssignmentsEntity = new Dictionary<Assignments, EntityType>
        {
            {Assignments.MoveCrabPotTowardLauncher, EntityType.AssignmentThrowingMoveCrabPotTowardLauncher},
            {Assignments.PrepareCrabPot           , EntityType.AssignmentThrowingPrepareCrabPot},
            {Assignments.ThrowCrabPot             , EntityType.AssignmentThrowingThrowCrabPot},
            {Assignments.CatchCrabPot             , EntityType.AssignmentCatchingCatchCrabPot},
            {Assignments.PutCrabPotOnLauncher     , EntityType.AssignmentCatchingPutCrabPotOnLauncher},
            {Assignments.SpillOutCrabs            , EntityType.AssignmentCatchingSpillOutCrabs},
            {Assignments.MoveCrabPotTowardDeck    , EntityType.AssignmentCatchingMoveCrabPotTowardDeck},
            {Assignments.CrabsSorting             , EntityType.AssignmentOtherCrabsSorting},
            {Assignments.DeckCleaning             , EntityType.AssignmentOtherDeckCleaning},
            {Assignments.Cooking                  , EntityType.AssignmentOtherCooking},
            {Assignments.EquipmentRepairing       , EntityType.AssignmentOtherEquipmentRepairing},
            {Assignments.BaitPreparation          , EntityType.AssignmentOtherBaitPreparation},
        };

        #region Public

        /// <summary>
        /// Rebinding first unsubscribes from the previous assignment so its events stop redrawing
        /// this slot. An already assigned crewman goes in through base.AddContent, which fills the
        /// content without this class's override, so AssignCrewman is not called a second time.
        /// </summary>
        public void Bind(Assignment assignment, AssignmentDefinition definition, SubtaskBlockerSprites blockerSprites)
        {
            if (_Assignment != null)
            {
                UnregisterListeners();
            }

            _Assignment = assignment;
            _Definition = definition;
            _BlockerSprites = blockerSprites;

            if (_Assignment.AssignedCrewman != null)
            {
                base.AddContent(_Assignment.AssignedCrewman);
            }

            RegisterListeners();
            RefreshComponent();
        }

        public override void OnDragStarted()
        {
            base.OnDragStarted();

            // Unless the slot is DragOnly, the avatar is hidden so it looks as if it leaves with
            // the pointer; the copy inherits this disabled state, which SpawnMovableIcon undoes.
            if (_ObjectType != ObjectType.DragOnly)
            {
                _AssignedCrewmanImage.enabled = false;
            }

            _Duplicate = SpawnMovableIcon(_AssignedCrewmanImage);
        }

        public override void OnDragEnded()
        {
            base.OnDragEnded();

            if (_Duplicate != null)
            {
                Destroy(_Duplicate);
                _Duplicate = null;
            }

            // The avatar is re-enabled unconditionally; RefreshComponent then hides it again if
            // the slot ended up with no crewman.
            _AssignedCrewmanImage.enabled = true;
            RefreshComponent();
        }

        /// <summary>
        /// On an empty assignment the dropped crewman is assigned at once. On an occupied one, the
        /// enqueued icon shows the current and incoming avatars and the current crewman is
        /// unassigned; OnAfterUnassigned later adds the queued crewman again, and that call takes
        /// the empty branch. Dropping the crewman who is already assigned skips the SwapMessage but
        /// still unassigns and reassigns him.
        /// </summary>
        public override void AddContent(Crewman content)
        {
            base.AddContent(content);

            if (_Assignment.AssignedCrewman != null)
            {
                _CrewmanEnqueuedCurrentImage.sprite = _Assignment.AssignedCrewman.Avatar;
                _CrewmanEnqueuedNextImage.sprite = content.Avatar;
                _CrewmanEnqueuedIcon.SetActive(true);

                if (_Assignment.AssignedCrewman != content)
                {
                    Timing.CallDelayed(1.0f, () => MessageDispatcher.Signal(new SwapMessage(), this));
                }
                
                // Stored before UnassignCrewman so that OnAfterUnassigned finds it, even if the
                // event is raised inside that call.
                _EnqueuedCrewman = content;
                _Assignment.UnassignCrewman();
            }
            else
            {
                _Assignment.AssignCrewman(content);
            }

            RefreshComponent();
        }

        public override void RemoveContent()
        {
            base.RemoveContent();

            // The arrow stays visible until OnAfterUnassigned reports that the unassignment went
            // through.
            _UnassignArrowIcon.SetActive(true);
            _Assignment.UnassignCrewman();

            RefreshComponent();
        }

        public override void OnDrag(Vector2 position)
        {
            if (_Duplicate == null)
            {
                return;
            }

            _Duplicate.transform.position = position;
        }

        /// <summary>
        /// The lists are stored first so later refreshes can reapply them. Without a bound
        /// assignment the slot is disabled and unmarked. Otherwise it is interactable only if its
        /// mapped entity is in activeEntityTypes, and marked only if that entity is in
        /// highlightedEntityTypes.
        /// </summary>
        void IStoryUIMarkComponent.Activate(ReadOnlyCollection<EntityType> activeEntityTypes, ReadOnlyCollection<EntityType> highlightedEntityTypes)
        {
            _ActiveEntityTypes = activeEntityTypes;
            _HighlightedEntityTypes = highlightedEntityTypes;

            if (_Assignment == null)
            {
                Interactable = false;
                _StoryMarker.gameObject.SetActive(false);
                return;
            }

            Interactable = activeEntityTypes.Contains(_AssignmentsEntity[_Assignment.Type]);
            _StoryMarker.gameObject.SetActive(highlightedEntityTypes.Contains(_AssignmentsEntity[_Assignment.Type]));
        }

        /// <summary>
        /// Leaves story mode: clears the stored lists, makes the slot interactable again and hides
        /// the marker.
        /// </summary>
        void IStoryUIMarkComponent.Deactivate()
        {
            _ActiveEntityTypes = new List<EntityType>().AsReadOnly();
            _HighlightedEntityTypes = new List<EntityType>().AsReadOnly();

            Interactable = true;
            _StoryMarker.gameObject.SetActive(false);
        }

        #endregion

        #region Service

        private void OnEnable()
        {
            I2.Loc.LocalizationManager.OnLocalizeEvent += RefreshComponent;
            RefreshComponent();
        }

        private void OnDisable()
        {
            I2.Loc.LocalizationManager.OnLocalizeEvent -= RefreshComponent;

            // A copy left over from an interrupted drag is destroyed so it does not remain on the
            // canvas after the slot is hidden.
            if (_Duplicate != null)
            {
                Destroy(_Duplicate);
                _Duplicate = null;
            }

            _CrewmanEnqueuedIcon.SetActive(false);
        }

        private void OnDestroy()
        {
            if (_WasRegistered)
            {
                UnregisterListeners();
            }
        }

        /// Callbacks

        private void OnAssigned(object sender, Assignment.AssignedArgs args)
        {
            // Once a crewman is assigned, any queued swap has finished, so the enqueued icon is
            // hidden.
            _CrewmanEnqueuedIcon.SetActive(false);
            RefreshComponent();
        }

        private void OnAfterUnassigned(object sender, Assignment.UnassignedArgs args)
        {
            // The base call clears the content without calling UnassignCrewman again, as the
            // override would.
            base.RemoveContent();
            _UnassignArrowIcon.SetActive(false);

            // Now that the slot is free, a crewman queued by AddContent is added and assigned
            // through AddContent's empty branch.
            if (_EnqueuedCrewman != null)
            {
                AddContent(_EnqueuedCrewman);
                _EnqueuedCrewman = null;
            }

            RefreshComponent();
        }

        private void OnWorkStarted(object sender, Assignment.WorkStartedArgs args)
        {
            // A fresh copy of the material keeps the grayscale change off other images that share
            // the original. A value of 0 shows the avatar in colour while work runs; OnWorkStopped
            // sets 1 to gray it out.
            Material materialCopy = Instantiate(_AssignedCrewmanImage.material);
            materialCopy.SetFloat(_GrayScaleParamName, 0.0f);
            _AssignedCrewmanImage.material = materialCopy;
        }

        private void OnWorkStopped(object sender, Assignment.WorkStoppedArgs args)
        {
            Material materialCopy = Instantiate(_AssignedCrewmanImage.material);
            materialCopy.SetFloat(_GrayScaleParamName, 1.0f);
            _AssignedCrewmanImage.material = materialCopy;
        }

        private void OnStatusChanged(object sender, Assignment.StatusChangedArgs args)
        {
            RefreshComponent();
        }

        private void SubtaskOnStatusChanged(object sender, Subtask.StatusChangedArgs args)
        {
            // The refresh runs first and decides whether the blocker image is shown. A blocked
            // subtask then sets the image's sprite from _BlockerSprites, keyed by the subtask's
            // first blocker. The sender must be a Subtask for the cast to succeed.
            RefreshComponent();

            if (args.CurrentStatus == Subtask.Status.Blocked)
            {
                var subtask = (Subtask) sender;
                _AssignmentBlockerImage.sprite = _BlockerSprites[subtask.FirstBlocker];
            }
        }

        /// Util

        private void RegisterListeners()
        {
            // UnregisterListeners must mirror this list so that a rebind or OnDestroy leaves no
            // handler attached to the assignment or its subtasks.
            _Assignment.Assigned          += OnAssigned;
            _Assignment.AfterUnassigned   += OnAfterUnassigned;
            _Assignment.WorkStarted       += OnWorkStarted;
            _Assignment.WorkStopped       += OnWorkStopped;
            _Assignment.StatusChanged     += OnStatusChanged;

            if (_Assignment.Subtasks != null)
            {
                foreach (ISubtask subtask in _Assignment.Subtasks)
                {
                    subtask.StatusChanged += SubtaskOnStatusChanged;
                }
            }

            _WasRegistered = true;

            // Grayscale is set from the current status right away, because WorkStarted or
            // WorkStopped may have fired before this slot subscribed. Active shows the avatar in
            // colour; any other status grays it.
            if (_Assignment.CurrentStatus == Assignment.Status.Active)
            {
                OnWorkStarted(this, new Assignment.WorkStartedArgs());
            }
            else
            {
                OnWorkStopped(this, new Assignment.WorkStoppedArgs());
            }
        }

        private void UnregisterListeners()
        {
            _Assignment.Assigned          -= OnAssigned;
            _Assignment.AfterUnassigned   -= OnAfterUnassigned;
            _Assignment.WorkStarted       -= OnWorkStarted;
            _Assignment.WorkStopped       -= OnWorkStopped;
            _Assignment.StatusChanged     -= OnStatusChanged;

            if (_Assignment.Subtasks != null)
            {
                foreach (ISubtask subtask in _Assignment.Subtasks)
                {
                    subtask.StatusChanged -= SubtaskOnStatusChanged;
                }
            }

            _WasRegistered = false;
        }

        /// <summary>
        /// Redraws everything from the assignment, so any handler can call it after any change. It
        /// does nothing until Bind has supplied both the assignment and the definition.
        /// </summary>
        private void RefreshComponent()
        {
            if (_Assignment == null || _Definition == null)
            {
                return;
            }

            _AssignmentName.text = _Definition.Name;
            _AssignmentImage.sprite = _Definition.Icon;

            if (_Assignment.Subtasks != null)
            {
                // Shown only while the assignment is blocked and someone is assigned; its sprite
                // is set in SubtaskOnStatusChanged.
                _AssignmentBlockerImage.enabled = _Assignment.CurrentStatus == Assignment.Status.Blocked
                                                  && _Assignment.AssignedCrewman != null;

                // The step count is matched to the subtask count before the loop indexes Steps by
                // n. _Definition is indexed by the same n for each step's tooltip.
                _Progress.UpdateStepsCount(_Assignment.Subtasks.Count);

                for (var n = 0; n < _Assignment.Subtasks.Count; n++)
                {
                    ISubtask subtask = _Assignment.Subtasks[n];

                    // With nobody assigned or the assignment inactive, each step shows open
                    // whatever its subtask reports. For example, three subtasks with the first
                    // completed show three open steps once the crewman is removed.
                    if (_Assignment.AssignedCrewman == null || _Assignment.CurrentStatus == Assignment.Status.Inactive)
                    {
                        _Progress.Steps[n].SetToOpenState();
                    }
                    else
                    {
                        switch (subtask.CurrentStatus)
                        {
                            case Subtask.Status.Open:
                                _Progress.Steps[n].SetToOpenState();
                                break;

                            case Subtask.Status.InProgress:
                                _Progress.Steps[n].SetToInProgressState();
                                break;

                            case Subtask.Status.Blocked:
                                _Progress.Steps[n].SetToBlockedState();
                                break;

                            case Subtask.Status.Completed:
                                _Progress.Steps[n].SetToCompletedState();
                                break;
                        }
                    }

                    _Progress.Steps[n].SetTooltip(_Definition[n]);
                }
            }

            // The avatar comes from the assigned crewman, else from the slot content, else it is
            // hidden.
            if (_Assignment.AssignedCrewman != null)
            {
                _AssignedCrewmanImage.sprite = _Assignment.AssignedCrewman.Avatar;
                _AssignedCrewmanImage.enabled = true;
            }
            else if (Content != null)
            {
                _AssignedCrewmanImage.sprite = Content.Avatar;
                _AssignedCrewmanImage.enabled = true;
            }
            else
            {
                _AssignedCrewmanImage.enabled = false;
            }

            // In the tutorial, every refresh reapplies the stored story lists, so interactability
            // and the marker survive redraws.
            if (_InitialValues.IsTutorial)
            {
                ((IStoryUIMarkComponent) this).Activate(_ActiveEntityTypes, _HighlightedEntityTypes);
            }
        }

        /// <summary>
        /// Clones the image onto the canvas root and places it last so it draws above the rest of
        /// the canvas. Centred anchors with sizeDelta set to the source's rect size make the copy
        /// match the source's on-screen size whatever its anchors were. Raycasts are turned off so
        /// the copy does not catch pointer events meant for what lies beneath it.
        /// </summary>
        private GameObject SpawnMovableIcon(Image sourceImage)
        {
            GameObject go = Instantiate(sourceImage.gameObject, sourceImage.canvas.transform);
            var rt = go.GetComponent<RectTransform>();
            var imageCopy = go.GetComponent<Image>();
            Vector2 targetSize = sourceImage.GetComponent<RectTransform>().rect.size;

            rt.SetAsLastSibling();
            rt.anchorMin = new Vector2(0.5f, 0.5f);
            rt.anchorMax = new Vector2(0.5f, 0.5f);
            rt.sizeDelta = targetSize;
            imageCopy.raycastTarget = false;
            imageCopy.enabled = true;

            return go;
        }

        #endregion
    }
}
