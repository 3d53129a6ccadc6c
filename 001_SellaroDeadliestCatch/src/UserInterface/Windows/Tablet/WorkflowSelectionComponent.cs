/*
 * Drives the tablet's three-button workflow picker and the animation around a workflow switch. A
 * click is ignored while a transition runs or the manager is switching; otherwise it records the
 * previous and new buttons and starts the in-transition. The highlight moves, the third button
 * hides, both buttons slide to the target heights, an arrow appears and the manager is asked to
 * switch. When the manager reports the change, the out-transition slides the buttons back, shows
 * the third one and activates the matching sub-panel. _WasAnimated links the two halves, so
 * changes not started here animate nothing.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using JetBrains.Annotations;
using MEC;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Systems.SceneLoading;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
    public sealed class WorkflowSelectionComponent : MonoBehaviour
    {
        [SerializeField, BoxGroup(_ReferencesGroup)]
        private WorkflowButtonComponent _PotThrowingButton;

        [SerializeField, BoxGroup(_ReferencesGroup)]
        private WorkflowButtonComponent _PotCatchingButton;

        [SerializeField, BoxGroup(_ReferencesGroup)]
        private WorkflowButtonComponent _RestingButton;

        /// <summary>
        /// Height the higher of the two switching buttons slides to; the lower one goes to
        /// _TransitionTargetB.
        /// </summary>
        [SerializeField, BoxGroup(_ReferencesGroup)]
        private RectTransform _TransitionTargetA;

        [SerializeField, BoxGroup(_ReferencesGroup)]
        private RectTransform _TransitionTargetB;

        [SerializeField, BoxGroup(_ReferencesGroup)]
        private Image _TransitionArrow;

        [SerializeField, BoxGroup(_ReferencesGroup)]
        private GameObject _PotThrowingWorkflowSelection;

        [SerializeField, BoxGroup(_ReferencesGroup)]
        private GameObject _PotCatchingWorkflowSelection;

        [Inject, UsedImplicitly]
        private WorkflowManagement _WorkflowManagement;

        /// <summary>
        /// Handle of whichever transition coroutine started last; clicks are refused while it runs.
        /// </summary>
        private CoroutineHandle _TransitionHandle;

        /// <summary>
        /// Button that was selected before the latest click; the out-transition and
        /// FindRemainingButton still rely on it afterwards.
        /// </summary>
        private WorkflowButtonComponent _PreviousButtonComponent;

        private WorkflowButtonComponent _CurrentButtonComponent;

        /// <summary>
        /// World positions the higher and lower buttons started from, saved so the out-transition
        /// can return them.
        /// </summary>
        private Vector3 _StartingTransitionA;

        private Vector3 _StartingTransitionB;

        /// <summary>
        /// Set just before the switch is requested, so only a change started from this picker plays
        /// the out-transition.
        /// </summary>
        private bool _WasAnimated;

        /// <summary>
        /// Tracks the arrow's 180 degree flip so that it is rotated only when the direction of the
        /// move changes.
        /// </summary>
        private bool _IsArrowFlipped;

        private const string _ReferencesGroup = "References";

        private void Start()
        {
            _WorkflowManagement.WorkflowChanged += OnWorkflowChanged;
            _PotThrowingButton.AddListener(() => { OnButtonClicked(Workflows.PotThrowing); });
            _PotCatchingButton.AddListener(() => { OnButtonClicked(Workflows.PotCatching); });
            _RestingButton.AddListener(() => { OnButtonClicked(Workflows.Resting); });
            _PotCatchingButton.Deselect();
            _PotThrowingButton.Deselect();
            _RestingButton.Deselect();
            _PotCatchingWorkflowSelection.SetActive(false);
            _PotThrowingWorkflowSelection.SetActive(false);

            // Any workflow other than the two pot workflows, Undefined included, selects Resting
            // and leaves both sub-panels hidden.
            if (_WorkflowManagement.CurrentWorkflow == Workflows.PotCatching)
            {
                _PotCatchingButton.Select();
                _PotCatchingWorkflowSelection.SetActive(true);
                _CurrentButtonComponent = _PotCatchingButton;
            }
            else if (_WorkflowManagement.CurrentWorkflow == Workflows.PotThrowing)
            {
                _PotThrowingButton.Select();
                _PotThrowingWorkflowSelection.SetActive(true);
                _CurrentButtonComponent = _PotThrowingButton;
            }
            else
            {
                _RestingButton.Select();
                _CurrentButtonComponent = _RestingButton;
            }

            DeadliestCatchSceneManager.OnSceneChanged += OnSceneChanged;
            // Called once by hand so the buttons match the scene already loaded, since the event
            // only reports later changes.
            OnSceneChanged(DeadliestCatchSceneManager.CurrentScene);
        }

        private void OnDestroy()
        {
            DeadliestCatchSceneManager.OnSceneChanged -= OnSceneChanged;
            // Stops a running transition so it cannot touch destroyed buttons or call the manager
            // after this object is gone.
            Timing.KillCoroutines(_TransitionHandle);

            if (_TransitionHandle.IsRunning)
            {
                _TransitionHandle.IsRunning = false;
            }

            _WorkflowManagement.WorkflowChanged -= OnWorkflowChanged;
            _PotThrowingButton.RemoveAllListeners();
            _PotCatchingButton.RemoveAllListeners();
            _RestingButton.RemoveAllListeners();
        }

        private void OnButtonClicked(Workflows workflow)
        {
            // A selected button never raises Clicked, so reaching this point means the new button
            // differs from the previous one.
            if (_TransitionHandle.IsRunning || _WorkflowManagement.IsSwitchingInProgress)
            {
                return;
            }

            _PreviousButtonComponent = _CurrentButtonComponent;

            if (workflow == Workflows.PotCatching)
            {
                _CurrentButtonComponent = _PotCatchingButton;
            }
            else if (workflow == Workflows.PotThrowing)
            {
                _CurrentButtonComponent = _PotThrowingButton;
            }
            else if (workflow == Workflows.Resting)
            {
                _CurrentButtonComponent = _RestingButton;
            }

            // Runs on the realtime segment, and the tweens use unscaled time, so the picker still
            // animates when Time.timeScale is zero.
            _TransitionHandle = Timing.RunCoroutine(InTransitionRoutine(workflow), Segment.RealtimeUpdate);
        }

        private void OnWorkflowChanged(
            object sender,
            WorkflowManagement.WorkflowChangedArgs args)
        {
            if (!_WasAnimated)
            {
                return;
            }

            var workflow = args.CurrentWorkflow.Type;

            _TransitionHandle = Timing.RunCoroutine(OutTransitionRoutine(workflow), Segment.RealtimeUpdate);
        }

        private void OnSceneChanged(DeadliestCatchSceneManager.Scenes scene)
        {
            if (scene == DeadliestCatchSceneManager.Scenes.CrabVessel)
            {
                _PotThrowingButton.enabled = true;
                _PotCatchingButton.enabled = true;
            }
            else
            {
                _PotThrowingButton.enabled = false;
                _PotCatchingButton.enabled = false;
            }
        }

        /// <summary>
        /// Returns the button that is neither previous nor current; it throws only if two of the
        /// serialized fields point at the same button.
        /// </summary>
        private WorkflowButtonComponent FindRemainingButton()
        {
            if (_PotCatchingButton != _PreviousButtonComponent && _PotCatchingButton != _CurrentButtonComponent)
            {
                return _PotCatchingButton;
            }

            if (_PotThrowingButton != _PreviousButtonComponent && _PotThrowingButton != _CurrentButtonComponent)
            {
                return _PotThrowingButton;
            }

            if (_RestingButton != _PreviousButtonComponent && _RestingButton != _CurrentButtonComponent)
            {
                return _RestingButton;
            }

            throw new InvalidOperationException();
        }

        /// <summary>
        /// Timeline: the highlight change and hiding of the third button, 0.5 s pause, 0.5 s slide,
        /// arrow shown, a further 0.5 s pause, then the switch request, about 1.5 s in all.
        /// </summary>
        private IEnumerator<float> InTransitionRoutine(Workflows workflow)
        {
            _PreviousButtonComponent.Deselect();
            _CurrentButtonComponent.Select();
            FindRemainingButton().FadeOut();
            yield return Timing.WaitForSeconds(.5f);

            // The button that starts higher always goes to target A and the lower one to target B,
            // whichever of them is the new choice.
            if (_PreviousButtonComponent.transform.position.y > _CurrentButtonComponent.transform.position.y)
            {
                _StartingTransitionA = _PreviousButtonComponent.transform.position;
                _StartingTransitionB = _CurrentButtonComponent.transform.position;
                MoveTween(_PreviousButtonComponent.transform, _TransitionTargetA.position.y);
                MoveTween(_CurrentButtonComponent.transform, _TransitionTargetB.position.y);

                if (_IsArrowFlipped)
                {
                    // Rotating 180 degrees about the x axis turns the arrow upside down; here it
                    // is reset to unflipped because the old choice was the higher one.
                    _TransitionArrow.transform.Rotate(Vector3.right, 180.0f);
                    _IsArrowFlipped = false;
                }
            }
            else
            {
                _StartingTransitionA = _CurrentButtonComponent.transform.position;
                _StartingTransitionB = _PreviousButtonComponent.transform.position;
                MoveTween(_PreviousButtonComponent.transform, _TransitionTargetB.position.y);
                MoveTween(_CurrentButtonComponent.transform, _TransitionTargetA.position.y);

                if (!_IsArrowFlipped)
                {
                    _TransitionArrow.transform.Rotate(Vector3.right, 180.0f);
                    _IsArrowFlipped = true;
                }
            }

            yield return Timing.WaitForSeconds(.5f);
            _TransitionArrow.enabled = true;
            yield return Timing.WaitForSeconds(.5f);
            // Set before SwitchWorkflow so that a WorkflowChanged raised during that call already
            // finds the flag set.
            _WasAnimated = true;
            _WorkflowManagement.SwitchWorkflow(workflow);
        }

        private IEnumerator<float> OutTransitionRoutine(Workflows workflow)
        {
            // The two slides below start at once, and the third button fades in only after they
            // finish.
            _TransitionArrow.enabled = false;

            // With target A above target B, this height comparison sends each button back to the
            // height it started from.
            if (_PreviousButtonComponent.transform.position.y > _CurrentButtonComponent.transform.position.y)
            {
                MoveTween(_PreviousButtonComponent.transform, _StartingTransitionA.y);
                MoveTween(_CurrentButtonComponent.transform, _StartingTransitionB.y);
            }
            else
            {
                MoveTween(_PreviousButtonComponent.transform, _StartingTransitionB.y);
                MoveTween(_CurrentButtonComponent.transform, _StartingTransitionA.y);
            }

            yield return Timing.WaitForSeconds(.5f);
            FindRemainingButton().FadeIn();

            // Undefined leaves both sub-panels as they are.
            switch (workflow)
            {
                case Workflows.PotThrowing:
                    _PotCatchingWorkflowSelection.SetActive(false);
                    _PotThrowingWorkflowSelection.SetActive(true);
                    break;
                case Workflows.PotCatching:
                    _PotCatchingWorkflowSelection.SetActive(true);
                    _PotThrowingWorkflowSelection.SetActive(false);
                    break;
                case Workflows.Resting:
                    _PotCatchingWorkflowSelection.SetActive(false);
                    _PotThrowingWorkflowSelection.SetActive(false);
                    break;
                case Workflows.Undefined:
                    break;
            }

            // Cleared only after the 0.5 s wait, so a second change reported during that wait
            // would start another out-transition.
            _WasAnimated = false;
        }

        private void MoveTween(Transform target, float targetHeight)
        {
            // Moves only world Y over 0.5 s at constant speed; SetUpdate(true) makes the tween
            // ignore Time.timeScale.
            target.DOMoveY(targetHeight, 0.5f).SetEase(Ease.Linear).SetUpdate(true);
        }
    }
}
