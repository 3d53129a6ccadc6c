/*
 * Shows a floating counter for one pile of the sorting table: a fill bar and count for the main
 * pile, and a colored count for the good and bad piles. While enabled it listens to the table's
 * events and recomputes the text and visibility on each change. Every frame it turns toward the
 * camera's linked transform, fades by distance, and responds to the hide-UI input. Sorting start
 * and end events move it between two preset layouts per pile and switch the facing on and off.
 */
using Sellaro.DeadliestCatch.Gameplay.CrabsSorting;
using static Sellaro.DeadliestCatch.Gameplay.GameEvents.SortingTableArgs;
using Sellaro.DeadliestCatch.Systems.Transpose;
using Sellaro.DeadliestCatch.Systems.Input;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace _Scripts.Gameplay.CrabsSorting
{
    public sealed class SortingTableFloatingUiComponent : MonoBehaviour
    {
        /// <summary>
        /// Selects which pile this indicator tracks; it picks the layout preset, the count source
        /// and the text style.
        /// </summary>
        [SerializeField] private SortingTable.Pile _Type;
        [SerializeField] private SortingTableComponent _SortingTableComponent;
        [SerializeField] private Transform _Target;
        [SerializeField] private Image _FillAmount;
        [SerializeField] private TextMeshProUGUI _Text;
        [SerializeField] private Color _GoodColor, _BadColor;
        [SerializeField] private Camera _Camera;
        [SerializeField] private Transform _InnerObject;
        [SerializeField] private CanvasGroup _CanvasGroup;

        /// <summary>
        /// Alpha stays 1 up to the first distance, then fades to 0 over the extra span given by the
        /// second.
        /// </summary>
        [SerializeField] private float _MaxDistanceForFullVisibility, _DistanceToDisappear;
        
        /// <summary>
        /// Set in Start from the camera's TransposeLink destination; this is the point the
        /// indicator faces and measures distance to.
        /// </summary>
        private Transform _CurrentTarget;
        
        /// <summary>
        /// True outside sorting. SortingStarted clears it so the preset start rotation is not
        /// overwritten by LookAt every frame.
        /// </summary>
        private bool _RotateToTarget;
        
        private Data _IndicatorData;
        
        /// <summary>
        /// The player's show/hide choice. It is ANDed into every visibility result, so hiding
        /// overrides all other conditions.
        /// </summary>
        private bool _ToggleUi;

        [Inject] private SortingTable _SortingTable;
        [Inject] private SortingTableSettings _Settings;
        [Inject] private GameInput _GameInput;

        private void Start()
        {
            // Both the target and the camera need a TransposeLink component, or GetComponent
            // returns null and these lines throw.
            _Target = _Target.GetComponent<TransposeLink>().Destination;
            _CurrentTarget = _Camera.GetComponent<TransposeLink>().Destination;

            _RotateToTarget = true;
            _ToggleUi = true;
            
            // The layout data is filled before any sorting handler reads it. The initial count and
            // visibility are drawn here because the events only report later changes.
            SetUpStartEndData();
            UpdateCount();
            UpdateVisibility();
        }

        /// <summary>
        /// Handlers are added here and removed in OnDisable with the same method groups, so a
        /// disabled indicator gets no table events and re-enabling does not subscribe twice.
        /// </summary>
        private void OnEnable()
        {
            _SortingTable.CrabAddedToPile += UpdateCountDelegate;
            _SortingTable.OnUndo += DelegateOnUndo;
            _SortingTable.CrabTakenFromPile += CrabTakenFromPileDelegate;
            _SortingTable.TableAnimation += TableAnimationDelegate;
            _SortingTable.SortingStarted += SortingStarted;
            _SortingTable.SortingEnded += SortingEnded;
        }

        private void OnDisable()
        {
            _SortingTable.CrabAddedToPile -= UpdateCountDelegate;
            _SortingTable.OnUndo -= DelegateOnUndo;
            _SortingTable.CrabTakenFromPile -= CrabTakenFromPileDelegate;
            _SortingTable.TableAnimation -= TableAnimationDelegate;
            _SortingTable.SortingStarted -= SortingStarted;
            _SortingTable.SortingEnded -= SortingEnded;
        }

        private void Update()
        {
            RotateToTarget();
            UpdateAlphaVisibility();

            // Each press flips the toggle and reapplies visibility at once, instead of waiting for
            // the next table event.
            if (_GameInput.HideUIButtonDown)
            {
                _ToggleUi = !_ToggleUi;
                UpdateVisibility();
            }
        }

        /// <summary>
        /// Fills the per-pile start (during sorting) and end (idle) placement. Only x and z of the
        /// local position are preset, so y keeps its current value.
        /// </summary>
        private void SetUpStartEndData()
        {
            switch (_Type)
            {
                case SortingTable.Pile.Main:
                    _IndicatorData = new Data()
                    {
                        Start_XPos = .61f,
                        End_XPos = 0,
                        Start_ZPos = .5f,
                        End_ZPos = .7f,
                        Start_LocalRotation = Quaternion.Euler(-50, 200, 0),
                        Start_InnerLocalRotation = Quaternion.Euler(22, 180, 20),
                        End_InnerLocalRotation = Quaternion.Euler(35, 180, 0),
                        Start_InnerLocalScale = new Vector3(.6f, .6f, .6f),
                        End_InnerLocalScale = new Vector3(1, 1, 1),
                    };
                    break;
                case SortingTable.Pile.Good:
                    _IndicatorData = new Data()
                    {
                        Start_XPos = 1.1f,
                        End_XPos = 1.2f,
                        Start_ZPos = -.5f,
                        End_ZPos = -.9f,
                        Start_LocalRotation = Quaternion.Euler(-50, 280, 0),
                        Start_InnerLocalRotation = Quaternion.Euler(24, 185, 100),
                        End_InnerLocalRotation = Quaternion.Euler(35, 180, 0),
                        Start_InnerLocalScale = new Vector3(.8f, .8f, .8f),
                        End_InnerLocalScale = new Vector3(1, 1, 1),
                    };
                    break;
                case SortingTable.Pile.Bad:
                    _IndicatorData = new Data()
                    {
                        Start_XPos = -1.1f,
                        End_XPos = -1.2f,
                        Start_ZPos = -.4f,
                        End_ZPos = -.9f,
                        Start_LocalRotation = Quaternion.Euler(-50, 75, 0),
                        Start_InnerLocalRotation = Quaternion.Euler(24, 185, -100),
                        End_InnerLocalRotation = Quaternion.Euler(35, 180, 0),
                        Start_InnerLocalScale = new Vector3(.8f, .8f, .8f),
                        End_InnerLocalScale = new Vector3(1, 1, 1),
                    };
                    break;
            }       
        }

        private void UpdateAlphaVisibility() 
        {
            var distance = Vector3.Distance(transform.position, _CurrentTarget.position);
            // Example: full-visibility distance 2, disappear span 3, distance 3.5 gives
            // InverseLerp(2, 5, 3.5) = 0.5, so alpha is 0.5. Because InverseLerp clamps, alpha is
            // 1 at distance 2 or less and 0 at 5 or more.
            var alpha = 1 - Mathf.InverseLerp(_MaxDistanceForFullVisibility, _MaxDistanceForFullVisibility + _DistanceToDisappear, distance);
            _CanvasGroup.alpha = alpha;
        }

        private void TableAnimationDelegate(object sender, SortingTable.TableAnimationArgs tableAnimationArgs)
        {
            // Only movement animations affect visibility; other animation kinds are ignored.
            if (tableAnimationArgs.Animation != SortingTable.TableAnimationArgs.Anim.Movement)
            {
                return;
            }

            UpdateVisibility();
        }

        /// <summary>
        /// The count and visibility refresh for a removal from any pile, because both helpers
        /// ignore the pile argument.
        /// </summary>
        private void CrabTakenFromPileDelegate(object sender, SortingTable.CrabTakenFromPileArgs crabTakenFromPileArgs)
        {
            UpdateCountDelegate(crabTakenFromPileArgs.Pile);
            UpdateVisibilityDelegate(crabTakenFromPileArgs.Pile);
        }

        /// <summary>
        /// Undo recalculates only the count; visibility is not reapplied here.
        /// </summary>
        private void DelegateOnUndo(object sender, SortingTable.OnUndoArgs onUndoArgs)
        {
            UpdateCount();
        }

        private void SortingStarted(object sender, SortingTable.SortingStartedArgs sortingStartedArgs)
        {
            // The local position is copied first so its y value survives when x and z are
            // replaced.
            Vector3 position = transform.localPosition;

            // Facing is switched off before the fixed start rotation is applied; otherwise the
            // next Update's LookAt would overwrite it.
            _RotateToTarget = false;
            UpdateVisibility();

            var ownTransform = transform;
            position.x = _IndicatorData.Start_XPos;
            position.z = _IndicatorData.Start_ZPos;
            ownTransform.localPosition = position;
            ownTransform.localRotation = _IndicatorData.Start_LocalRotation;
            _InnerObject.localRotation = _IndicatorData.Start_InnerLocalRotation;
            _InnerObject.localScale = _IndicatorData.Start_InnerLocalScale;
        }

        private void SortingEnded(object sender, SortingTable.SortingEndedArgs sortingEndedArgs)
        {
            Vector3 position = transform.localPosition;
            
            // The outer rotation is not reset here because LookAt takes over again from the next
            // Update.
            _RotateToTarget = true;
            UpdateVisibility();

            position.x = _IndicatorData.End_XPos;
            position.z = _IndicatorData.End_ZPos;
            transform.localPosition = position;

            _InnerObject.localRotation = _IndicatorData.End_InnerLocalRotation;
            _InnerObject.localScale = _IndicatorData.End_InnerLocalScale;
        }

        private void RotateToTarget()
        {
            if (!_RotateToTarget)
            {
                return;
            }

            transform.LookAt(_CurrentTarget.position);
        }

        /// <summary>
        /// This overload takes only a pile so the taken-from-pile handler can call it; the pile
        /// value is not used.
        /// </summary>
        private void UpdateCountDelegate(SortingTable.Pile pile)
        {
            UpdateCount();
        }
    
        private void UpdateCountDelegate(object sender, CrabAddedToPile args)
        {
            UpdateCount();
            UpdateVisibility();
        }

        private void UpdateVisibilityDelegate(SortingTable.Pile pile)
        {
            UpdateVisibility();
        }
    
        /// <summary>
        /// Hidden while the table is open or the component is busy. Otherwise it is shown if
        /// sorting is active or this pile holds at least one crab, and then forced off if the
        /// player hid the UI. Example: with sorting inactive, a Good pile of 0 crabs is hidden and
        /// 1 crab is shown. Only the inner object is toggled, so this component keeps running
        /// Update and receiving events.
        /// </summary>
        private void UpdateVisibility()
        {
            var value = _SortingTableComponent.SortingActive;
            if (_SortingTable.State == SortingTable.SortingTableState.Open || _SortingTableComponent.IsBusy)
            {
                value = false;
            }
            else
            {
                var crabCount = 0; 

                switch (_Type)
                {
                    case SortingTable.Pile.Main:
                        crabCount = _SortingTable.MainPlusTablePileCrabAmount;
                        break;
                    case SortingTable.Pile.Good:
                        crabCount = _SortingTable.GoodPileCrabAmount;
                        break;
                    case SortingTable.Pile.Bad:
                        crabCount = _SortingTable.BadPileCrabAmount;
                        break;
                }

                value = value || crabCount > 0;
            }

            value &= _ToggleUi;

            _InnerObject.gameObject.SetActive(value);
        }

        private void UpdateCount()
        {
            switch (_Type)
            {
                case SortingTable.Pile.Main:
                    var amount = _SortingTable.MainPlusTablePileCrabAmount;
                    // Fill is the fraction of the crab cap. Example: 6 crabs with a cap of 12
                    // gives 0.5, and the text reads 6/12 with the cap at half size.
                    _FillAmount.fillAmount = (float) amount / _Settings.MaxNumberOfCrabs;
                    _Text.text = amount + "<size=50%>/" + _Settings.MaxNumberOfCrabs + "</size>";
                    break;

                case SortingTable.Pile.Good:
                    var amountGood = _SortingTable.GoodPileCrabAmount;
                    // The side piles have no cap, so the fill is emptied and only the count is
                    // shown, tinted with the serialized color through a hex rich-text tag.
                    _FillAmount.fillAmount = 0;
                    _Text.text = "<color=#" + ColorUtility.ToHtmlStringRGB(_GoodColor) + ">" + amountGood + "</color>";
                    break;

                case SortingTable.Pile.Bad:
                    var amountBad = _SortingTable.BadPileCrabAmount;
                    _FillAmount.fillAmount = 0;
                    _Text.text = "<color=#" + ColorUtility.ToHtmlStringRGB(_BadColor) + ">" + amountBad + "</color>";
                    break;
            }
        }
        
        /// <summary>
        /// Placement preset for one pile: start values are applied when sorting starts, end values
        /// when it ends.
        /// </summary>
        private class Data
        {
            public float Start_XPos, Start_ZPos;
            public float End_XPos, End_ZPos;
            public Quaternion Start_LocalRotation, Start_InnerLocalRotation, End_InnerLocalRotation;
            public Vector3 Start_InnerLocalScale, End_InnerLocalScale;
        }
    }
}
