/*
 * Turns GameInput actions and the mouse cursor into commands on a SortingTableComponent while
 * sorting is active, and mirrors SortingTable events onto the crabs-sorting panel and the stack
 * highlighters. Each frame, Update casts a ray from the camera through the cursor to find the
 * stack trigger or tagged crab under the pointer. It then handles take, flip, grab, drag, rotate,
 * zoom, pile and undo input in a fixed order, and stores the mouse position last so the next frame
 * can compute a drag delta. Handlers are subscribed in OnEnable and removed in OnDisable. The
 * panel properties object is created when sorting starts and is shared by the handlers that update
 * counts, helpers and progress. A story-facing interface switches whether the good and bad pile
 * keys are accepted.
 */
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Gameplay.CrabsSorting;
using Sellaro.DeadliestCatch.Gameplay.Story;
using Sellaro.DeadliestCatch.GameData.Settings;
using Sellaro.DeadliestCatch.Systems.Input;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Sellaro.Messages;
using Sirenix.OdinInspector;
using System;
using UnityEngine;
using UnityEngine.Events;
using Zenject;
using GameEvents = Sellaro.DeadliestCatch.Gameplay.GameEvents;

namespace _Debug.Gameplay.CrabsSorting
{
    public class SortingTableInputComponent : MonoBehaviour, IMessageSender, ISortingTableInputStoryComponent
    {
        /// <summary>
        /// Update calls Undo only when both the undo input and this flag are true. It starts true
        /// and can be set from outside.
        /// </summary>
        public bool CanUndoCrabSorting { get; set; } = true;
        
        [SerializeField] private Camera _Camera;
        [SerializeField] private SortingTableComponent _SortingTableComponent;
        [SerializeField] private Collider _MainStackTrigger;
        [SerializeField] private Collider _GoodStackTrigger;
        [SerializeField] private Collider _BadStackTrigger;
        /// <summary>
        /// Used only as a raycast target while dragging: MoveCrab turns the hit point's x and z
        /// into the crab's table position.
        /// </summary>
        [SerializeField] private Collider _SortingPlane;

        /// <summary>
        /// Each stack highlighter's constant flag follows, frame by frame, whether the cursor ray
        /// hits the matching trigger. The highlighters are marked dirty whenever pile contents
        /// change.
        /// </summary>
        [SerializeField] private HighlightingSystem.Highlighter _MainStackHighlighter;
        [SerializeField] private HighlightingSystem.Highlighter _GoodStackHighlighter;
        [SerializeField] private HighlightingSystem.Highlighter _BadStackHighlighter;
        
        [SerializeField] private UnityEvent _AfterExitExamination;

        /// <summary>
        /// Mouse position at the end of the previous Update. It is subtracted from the current
        /// position to get the drag delta used by both rotation branches.
        /// </summary>
        private Vector3 _PreviousMousePosition;

        /// <summary>
        /// Assigned in TriggerSortingUiOn and shared with the shown panel. It is null until sorting
        /// first starts, which is why every panel update checks it first.
        /// </summary>
        private CrabsSortingPanelProperties _CrabsSortingPanelProperties;

        /// <summary>
        /// The outlined crab and the Highlighter found for it are kept as a pair, so the old
        /// outline can be switched off when the target changes.
        /// </summary>
        private CrabComponent _HighlightedCrab;
        private HighlightingSystem.Highlighter _HighlightedCrabHighlighter;

        /// <summary>
        /// Range in world units for the trigger and sorting-plane raycasts. The crab lookups use
        /// Physics.RaycastAll with no range given.
        /// </summary>
        private const float _MaxRayDistance = 100.0f;

        [Inject] private SortingTable _SortingTable;
        [Inject] private SortingTableSettings _Settings;
        [Inject] private SortingTableGameplaySettings _GameplaySettings;
        [Inject] private GameInput _GameInput;
        [Inject] private SRDebuggerSettings _SRsettings;

        /// <summary>
        /// Step order matters here. The pointer highlight refreshes before any action. On release,
        /// the drop zone is checked before ReleaseCrab. _PreviousMousePosition is written last, so
        /// both rotation branches see this frame's movement.
        /// </summary>
        private void Update()
        {
            if(!_SortingTableComponent.SortingActive)
            {
                return;
            }

            if (_GameInput.ExitCrabSortingButtonDown)
            {
                _SortingTableComponent.ExitSorting();
            }

            Highlight();

            // The take button toggles: it leaves examination when already examining, and otherwise
            // brings the held or pointed-at crab into examination.
            if (_GameInput.TakeCrabButtonDown)
            {
                if (_SortingTableComponent.InExaminePhase == true)
                {
                    _SortingTableComponent.ExitExaminationState();
                }
                else
                {
                    TakeCrabToExamination();
                }
            }
            if (_GameInput.FlipCrabButtonDown)
            {
                FlipCrab();
            }


            if (_GameInput.GrabCrabButtonDown)
            {
                ShootRaycast();
            }

            if (_GameInput.GrabCrabButtonUp)
            {
                // If the crab is dropped over a stack trigger, it is assigned to that pile before
                // ReleaseCrab(true) lets go.
                CheckIfInReleaseZone();
                _SortingTableComponent.ReleaseCrab(true);
            }

            // While grab is held, the crab follows the cursor on the sorting plane and the mouse
            // delta rotates it on Xy. The rotate button applies the same kind of delta on Xz
            // instead.
            if (_GameInput.GrabCrabButton)
            {
                MoveCrab();
                var delta = Input.mousePosition - _PreviousMousePosition;
                _SortingTableComponent.RotateCrab(new Vector2(delta.x, delta.y), SortingTableComponent.RotateAxis.Xy);
            }

            if (_GameInput.RotateCrabButton)
            {
                var delta = Input.mousePosition - _PreviousMousePosition;
                _SortingTableComponent.RotateCrab(new Vector2(delta.x, delta.y), SortingTableComponent.RotateAxis.Xz);
            }

            // The zoom axis has a 0.1 dead zone. For example, 0.05 is ignored, while 0.5 zooms
            // during examination; outside examination, any zoom first takes a crab to examination.
            if (Math.Abs(_GameInput.ZoomCrabAxis) > 0.1f)
            {
                if (_SortingTableComponent.InExaminePhase == true)
                {
                    _SortingTableComponent.ZoomCrab(_GameInput.ZoomCrabAxis);
                }
                else
                {
                    TakeCrabToExamination();
                }
            }

            // The good and bad keys are honoured only while the matching story flag, set through
            // ISortingTableInputStoryComponent, is true.
            if (_GameInput.GoodCrabButtonDown)
            {
                if(!_CanMoveToGoodPile)
                {
                    return;
                }
                ChoosePile(SortingTable.Pile.Good);
            }
            if (_GameInput.BadCrabButtonDown)
            {
                if (!_CanMoveToBadPile)
                {
                    return;
                }
                ChoosePile(SortingTable.Pile.Bad);
            }
            if (_GameInput.UndoCrabSorting && CanUndoCrabSorting)
            {
                _SortingTableComponent.Undo();
            }

            _PreviousMousePosition = Input.mousePosition;
        }

        private void OnEnable()
        {
            // The debug settings event spawns a random crab on the table while this component is
            // enabled.
            _SRsettings.SpawnCrabOnSortingTable += SpawnRandomCrab;

            _SortingTable.SortingStarted += TriggerSortingUiOn;
            _SortingTable.SortingEnded += TriggerSortingUiOff;
            _SortingTable.CrabAddedToPile += DelegateUpdateCount;

            // TableAnimation feeds two handlers. Each one reacts only to the End state of a single
            // animation.
            _SortingTable.TableAnimation += DelegateOnEnterExaminationEnd;
            _SortingTable.CrabAddedToPile += DelegateTriggerTheHelpersFalse;
            _SortingTable.TableAnimation += AfterExitExaminationAnim;
            _SortingTable.UpdateGenderReference += DelegateUpdateTheSexProgress;
            _SortingTable.UpdateSizeReference += DelegateUpdateTheSizeProgress;
            _SortingTable.GenderDetermined += DelegateGenderDetermined;
            _SortingTable.SizeDetermined += DelegateSizeDetermined;
            _SortingTable.SortingEnded += UnhighlightAll;
            _SortingTable.CrabAddedToPile += DelegateSetToDirtyStacks;
            _SortingTable.CrabAddedToPile += DelegateSetToDirtyStacks;
            
            _SortingTable.CrabLaidOnTable += DelegateCrabLaidOnTable;
            _SortingTable.OnUndo += DelegateOnUndo;
        }

        private void OnDisable()
        {
            // Each removal here mirrors a subscription in OnEnable. Keep the two lists matched
            // when adding handlers, so a disabled component stops receiving table and debug
            // events.
            _SRsettings.SpawnCrabOnSortingTable -= SpawnRandomCrab;

            _SortingTable.SortingStarted -= TriggerSortingUiOn;
            _SortingTable.SortingEnded -= TriggerSortingUiOff;
            _SortingTable.CrabAddedToPile -= DelegateUpdateCount;
            
            _SortingTable.TableAnimation -= DelegateOnEnterExaminationEnd;
            _SortingTable.CrabAddedToPile -= DelegateTriggerTheHelpersFalse;
            _SortingTable.TableAnimation -= AfterExitExaminationAnim;
            _SortingTable.UpdateGenderReference -= DelegateUpdateTheSexProgress;
            _SortingTable.UpdateSizeReference -= DelegateUpdateTheSizeProgress;
            _SortingTable.GenderDetermined -= DelegateGenderDetermined;
            _SortingTable.SizeDetermined -= DelegateSizeDetermined;
            _SortingTable.SortingEnded -= UnhighlightAll;
            _SortingTable.CrabAddedToPile -= DelegateSetToDirtyStacks;
            _SortingTable.CrabAddedToPile -= DelegateSetToDirtyStacks;
            
            _SortingTable.CrabLaidOnTable -= DelegateCrabLaidOnTable;
            _SortingTable.OnUndo -= DelegateOnUndo;
        }

        /// <summary>
        /// Shows the panel helpers once the enter-examination animation finishes. Start states and
        /// other animations are ignored.
        /// </summary>
        private void DelegateOnEnterExaminationEnd(object sender, SortingTable.TableAnimationArgs tableAnimationArgs)
        {
            if (tableAnimationArgs.Animation != SortingTable.TableAnimationArgs.Anim.EnterExamination ||
                tableAnimationArgs.AnimState != SortingTable.TableAnimationArgs.State.End)
            {
                return;
            }
            DelegateTriggerTheHelpersTrue();
        }

        private void DelegateSetToDirtyStacks(object sender, GameEvents.SortingTableArgs.CrabAddedToPile args)
        {
            DelegateSetToDirtyStacks();
        }

        /// <summary>
        /// Laying a crab on the table changes stack contents, so it triggers the same highlighter
        /// dirty-marking as a crab reaching a pile.
        /// </summary>
        private void DelegateCrabLaidOnTable(object sender, SortingTable.CrabLaidOnTableArgs crabLaidOnTableArgs)
        {
            DelegateSetToDirtyStacks();
        }

        /// <summary>
        /// Undo refreshes both the stack highlighters and the pile counts on the panel.
        /// </summary>
        private void DelegateOnUndo(object sender, SortingTable.OnUndoArgs onUndoArgs)
        {
            DelegateSetToDirtyStacks();
            UpdateCount();
        }

        /// <summary>
        /// Runs whenever pile contents change: a crab is added to a pile, a crab is laid on the
        /// table, or an undo happens.
        /// </summary>
        private void DelegateSetToDirtyStacks()
        {
            _MainStackHighlighter.SetDirty();
            _BadStackHighlighter.SetDirty();
            _GoodStackHighlighter.SetDirty();
        }

        private void DelegateUpdateCount(object sender, GameEvents.SortingTableArgs.CrabAddedToPile args)
        {
            UpdateCount();
        }

        /// <summary>
        /// Helpers are shown when examination entry finishes. They are hidden when a crab reaches a
        /// pile or the exit-examination animation ends.
        /// </summary>
        private void DelegateTriggerTheHelpersTrue()
        {
            if (_CrabsSortingPanelProperties == null)
            {
                return;
            }

            _CrabsSortingPanelProperties.TriggerTheHelpers(true);
        }

        private void DelegateTriggerTheHelpersFalse()
        {
            if (_CrabsSortingPanelProperties == null)
            {
                return;
            }

            _CrabsSortingPanelProperties.TriggerTheHelpers(false);
        }

        private void DelegateTriggerTheHelpersFalse(object sender, GameEvents.SortingTableArgs.CrabAddedToPile args)
        {
            DelegateTriggerTheHelpersFalse();
        }

        /// <summary>
        /// This handler and the next three forward progress values and correctness results to the
        /// panel. Events arriving before any panel properties exist are dropped.
        /// </summary>
        private void DelegateUpdateTheSexProgress(object sender, SortingTable.UpdateGenderReferenceArgs updateGenderReferenceArgs)
        {
            if (_CrabsSortingPanelProperties == null)
            {
                return;
            }

            _CrabsSortingPanelProperties.UpdateTheSexProgress(updateGenderReferenceArgs.Value);
        }

        public void DelegateUpdateTheSizeProgress(object sender, SortingTable.UpdateSizeReferenceArgs updateSizeReferenceArgs)
        {
            if (_CrabsSortingPanelProperties == null)
            {
                return;
            }

            _CrabsSortingPanelProperties.UpdateTheSizeProgress(updateSizeReferenceArgs.Value);
        }

        public void DelegateGenderDetermined(object sender, GameEvents.SortingTableArgs.GenderDetermined args)
        {
            if (_CrabsSortingPanelProperties == null)
            {
                return;
            }

            _CrabsSortingPanelProperties.GenderDetermined(args.GenderCorrect);
        }

        public void DelegateSizeDetermined(object sender, GameEvents.SortingTableArgs.SizeDetermined args)
        {
            if (_CrabsSortingPanelProperties == null)
            {
                return;
            }
            
            _CrabsSortingPanelProperties.SizeDetermined(args.MaturityCorrect);
        }

        /// <summary>
        /// When the exit-examination animation ends, the inspector listeners run first and the
        /// helpers are hidden afterwards.
        /// </summary>
        private void AfterExitExaminationAnim(object sender, SortingTable.TableAnimationArgs tableAnimationArgs)
        {
            if (tableAnimationArgs.Animation != SortingTable.TableAnimationArgs.Anim.ExitExamination ||
                tableAnimationArgs.AnimState != SortingTable.TableAnimationArgs.State.End)
            {
                return;
            }
            _AfterExitExamination?.Invoke();
            DelegateTriggerTheHelpersFalse();
        }

        /// <summary>
        /// Clears the stack outlines at sorting end. Highlight does nothing once sorting is
        /// inactive, so it would leave the last outlines on.
        /// </summary>
        private void UnhighlightAll(object sender, SortingTable.SortingEndedArgs sortingEndedArgs)
        {
            _MainStackHighlighter.constant = false;
            _GoodStackHighlighter.constant = false;
            _BadStackHighlighter.constant = false;
        }

        /// <summary>
        /// Rebuilds outline state from one cursor ray each frame. A crab being dragged takes
        /// priority over the crab under the pointer. Colour precedence is: above the good stack,
        /// then above the bad stack, then good or bad by gender and maturity correctness when
        /// correctness highlights are enabled, and otherwise the standard colour.
        /// </summary>
        private void Highlight()
        {
            if(!_SortingTableComponent.SortingActive)
            {
                return;
            }
            Ray ray = _Camera.ScreenPointToRay(Input.mousePosition);

            _MainStackHighlighter.constant = _MainStackTrigger.Raycast(ray, out RaycastHit hit, _MaxRayDistance);
            // Only the returned booleans are used here; the hit data written to hit is discarded.
            bool inGoodStackTrigger = _GoodStackTrigger.Raycast(ray, out hit, _MaxRayDistance);
            bool inBadStackTrigger = _BadStackTrigger.Raycast(ray, out hit, _MaxRayDistance);

            _GoodStackHighlighter.constant = inGoodStackTrigger;
            _BadStackHighlighter.constant = inBadStackTrigger;

            var closestCrab = _SortingTableComponent.CrabInMoving;
            if (closestCrab == null)
            {
                closestCrab = GetFirstCrab();
            }

            // With no candidate crab, any previous outline is switched off and the stored pair is
            // cleared.
            if (closestCrab == null)
            {
                if (_HighlightedCrab != null)
                {
                    _HighlightedCrabHighlighter.constant = false;
                    _HighlightedCrab = null;
                    _HighlightedCrabHighlighter = null;
                }
                
                return;
            }

            Color outlineColor = _Settings.StandardCrabOutline;
            if (inGoodStackTrigger)
            {
                outlineColor = _Settings.AboveGoodPileCrabOutline;
            }
            else if (inBadStackTrigger)
            {
                outlineColor = _Settings.AboveBadPileCrabOutline;
            }
            else if (_GameplaySettings.CrabCorrectHighlights)
            {
                if (closestCrab.Crab.IsGenderCorrect && closestCrab.Crab.IsMaturityCorrect)
                {
                    outlineColor = _Settings.GoodCrabOutline;
                }
                else
                {
                    outlineColor = _Settings.BadCrabOutline;
                }
            }

            // If it is the same crab as last frame, only the colour can change, so the component
            // lookup is skipped.
            if (_HighlightedCrab == closestCrab)
            {
                _HighlightedCrabHighlighter.constantColor = outlineColor;
                return;
            }

            if (_HighlightedCrab != null)
            {
                _HighlightedCrabHighlighter.constant = false;
            }
            
            _HighlightedCrab = closestCrab;
            // The outline is drawn on the Highlighter found in the children of the TransposeLink
            // destination, not on the crab object itself.
            _HighlightedCrabHighlighter = closestCrab.GetComponent<Sellaro.DeadliestCatch.Systems.Transpose.TransposeLink>().Destination.GetComponentInChildren<HighlightingSystem.Highlighter>();
            _HighlightedCrabHighlighter.constant = true;
            _HighlightedCrabHighlighter.constantColor = outlineColor;
        }

        /// <summary>
        /// Prefers the crab already held. Otherwise it uses the tagged crab under the cursor, and
        /// does nothing when there is none.
        /// </summary>
        private void TakeCrabToExamination()
        {
            if(_SortingTableComponent.CrabInHold)
            {
                _SortingTableComponent.TakeCrabToExamination();
                return;
            }

            CrabComponent crabComponent = GetFirstCrab();

            if (crabComponent == null)
            {
                return;
            }

            _SortingTableComponent.TakeCrabToExamination(crabComponent);
        }

        /// <summary>
        /// Returns the CrabComponent above the first hit tagged SortingCrab, taken in the order of
        /// the array that RaycastAll returns, or null when none is hit.
        /// </summary>
        private CrabComponent GetFirstCrab()
        {
            Ray ray = _Camera.ScreenPointToRay(Input.mousePosition);
            RaycastHit[] hits = Physics.RaycastAll(ray);

            foreach (RaycastHit hit in hits)
            {
                if (hit.collider.gameObject.CompareTag("SortingCrab"))
                {
                    return hit.collider.gameObject.GetComponentInParent<CrabComponent>();
                }
            }

            return null;
        }

        /// <summary>
        /// Uses the same fallback as TakeCrabToExamination: the held crab first, then the tagged
        /// crab under the cursor.
        /// </summary>
        private void FlipCrab()
        {
            if (_SortingTableComponent.CrabInHold)
            {
                _SortingTableComponent.FlipCrab();
                return;
            }

            CrabComponent crabComponent = GetFirstCrab();

            if (crabComponent == null)
            {
                return;
            }

            _SortingTableComponent.FlipCrab(crabComponent);
        }

        /// <summary>
        /// Pressing grab over the main stack trigger draws a crab from the main pile and skips the
        /// crab search. Otherwise the first tagged crab hit is grabbed, and the loop stops there.
        /// </summary>
        private void ShootRaycast()
        {
            Ray ray = _Camera.ScreenPointToRay(Input.mousePosition);

            if (_MainStackTrigger.Raycast(ray, out RaycastHit hit, _MaxRayDistance))
            {
                _SortingTableComponent.TakeCrabOutOfMainPile();
                return;
            }

            RaycastHit[] hits = Physics.RaycastAll(ray);

            foreach (RaycastHit rHit in hits)
            {
                if (rHit.collider.gameObject.CompareTag("SortingCrab"))
                {
                    _SortingTableComponent.GrabCrab(rHit.collider.gameObject.GetComponentInParent<CrabComponent>());
                    break;
                }
            }
        }

        /// <summary>
        /// No pile is chosen during examination. Outside it, the good trigger is tested first, so
        /// good wins if both triggers are hit.
        /// </summary>
        private void CheckIfInReleaseZone()
        {
            if (_SortingTableComponent.InExaminePhase)
            {
                return;
            }

            Ray ray = _Camera.ScreenPointToRay(Input.mousePosition);

            if (_GoodStackTrigger.Raycast(ray, out RaycastHit hit, _MaxRayDistance))
            {
                _SortingTableComponent.ChooseCrabPile(SortingTable.Pile.Good);
            }
            else if (_BadStackTrigger.Raycast(ray, out hit, _MaxRayDistance))
            {
                _SortingTableComponent.ChooseCrabPile(SortingTable.Pile.Bad);
            }
        }

        /// <summary>
        /// If the ray misses the sorting plane within range, MoveCrab is not called this frame.
        /// </summary>
        private void MoveCrab()
        {
            Ray ray = _Camera.ScreenPointToRay(Input.mousePosition);

            if (_SortingPlane.Raycast(ray, out RaycastHit hit, _MaxRayDistance))
            {
                _SortingTableComponent.MoveCrab(new Vector2(hit.point.x, hit.point.z));
            }
        }

        /// <summary>
        /// During examination or while a crab is held, the table's current crab goes to the pile.
        /// Otherwise the crab under the cursor is used, if there is one.
        /// </summary>
        private void ChoosePile(SortingTable.Pile pile)
        {
            if (_SortingTableComponent.InExaminePhase || _SortingTableComponent.CrabInHold)
            {
                _SortingTableComponent.ChooseCrabPile(pile);
                return;
            }

            CrabComponent crabComponent = GetFirstCrab();

            if(crabComponent == null)
            {
                return;
            }

            _SortingTableComponent.ChooseCrabPile(pile, crabComponent);
        }

        /// <summary>
        /// Creates a new properties object each time sorting starts and keeps it for later updates.
        /// It then sends the show message and fills in the initial counts.
        /// </summary>
        private void TriggerSortingUiOn(object sender, SortingTable.SortingStartedArgs sortingStartedArgs)
        {
            var showMessage = this.Allocate<CrabsSortingPanel.ShowMessage>();
            showMessage.Properties = new CrabsSortingPanelProperties(null, null);
            _CrabsSortingPanelProperties = showMessage.Properties;
            this.Signal(showMessage);
            
            UpdateCount();
        }

        private void TriggerSortingUiOff(object sender, SortingTable.SortingEndedArgs sortingEndedArgs)
        {
            this.Signal<CrabsSortingPanel.HideMessage>();
        }

        /// <summary>
        /// All three counts are reported against the same MaxNumberOfCrabs. The first count is the
        /// main pile plus the crabs on the table.
        /// </summary>
        private void UpdateCount()
        {
            if (_CrabsSortingPanelProperties == null)
            {
                return;
            }

            _CrabsSortingPanelProperties.UpdateCount(_SortingTable.MainPlusTablePileCrabAmount, _Settings.MaxNumberOfCrabs, 
                _SortingTable.GoodPileCrabAmount, _Settings.MaxNumberOfCrabs, _SortingTable.BadPileCrabAmount, _Settings.MaxNumberOfCrabs);
        }

        /// <summary>
        /// With int bounds, Random.Range(0, 2) returns 0 or 1, so male and adult are each an even
        /// coin flip.
        /// </summary>
        private void SpawnRandomCrab(object sender, SRDebuggerSettings.SpawnCrabOnSortingTableArgs spawnCrabOnSortingTableArgs)
        {
            bool male = UnityEngine.Random.Range(0, 2) == 0;
            bool adult = UnityEngine.Random.Range(0, 2) == 0;
            _SortingTableComponent.AddCrab(male, adult, false, true);
        }

        /// <summary>
        /// These four story hooks set the flags that Update checks before honouring a pile key.
        /// </summary>
        void ISortingTableInputStoryComponent.ActivateGood()
        {
            _CanMoveToGoodPile = true;
        }

        void ISortingTableInputStoryComponent.ActivateBad()
        {
            _CanMoveToBadPile = true;
        }

        void ISortingTableInputStoryComponent.DeactivateGood()
        {
            _CanMoveToGoodPile = false;
        }

        void ISortingTableInputStoryComponent.DeactivateBad()
        {
            _CanMoveToBadPile = false;
        }

        /// <summary>
        /// Both flags start true, so the pile keys work until the story deactivates them.
        /// </summary>
        private bool _CanMoveToBadPile = true;
        private bool _CanMoveToGoodPile = true;
    }
}
