/*
 * Shows one step of assignment progress as a coloured image, with a tooltip on hover. Callers set
 * the tooltip text with SetTooltip and pick one of four colours through the SetTo…State methods,
 * which are also exposed as inspector buttons. Pointer enter stretches a connecting line, places
 * the tooltip left or right of the step depending on the mouse, and shows the message. Pointer
 * exit and disabling hide the tooltip and clear its text. The RectTransform cached in Awake is
 * read when the tooltip is shown.
 */
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
    public class AssignmentProgressStepComponent : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        /// <summary>
        /// Fraction of the screen width where the tooltip flips sides. With 0.5 on a screen 1920
        /// pixels wide, the split falls at x = 960.
        /// </summary>
        [SerializeField]
        [BoxGroup(_SettingsGroup)]
        private float _ScreenSplitLinePercent = 0.5f;

        /// <summary>
        /// Extra height, in local units, added to the tooltip line on top of the two measured
        /// distances.
        /// </summary>
        [SerializeField]
        [BoxGroup(_SettingsGroup)]
        private int _Offset = 2;

        [SerializeField]
        [BoxGroup(_SettingsGroup)]
        private Color _OpenColor = default;
        
        [SerializeField]
        [BoxGroup(_SettingsGroup)]
        private Color _InProgressColor = default;

        [SerializeField]
        [BoxGroup(_SettingsGroup)]
        private Color _CompletedColor = default;

        [SerializeField]
        [BoxGroup(_SettingsGroup)]
        private Color _BlockedColor = default;

        [BoxGroup(_GeneralGroup)]
        [SerializeField]
        [FoldoutGroup(_ReferencesGroup)]
        private RectTransform _TooltipRect = default;

        [SerializeField]
        [FoldoutGroup(_ReferencesGroup)]
        private RectTransform _TooltipObject = default;

        [SerializeField]
        [FoldoutGroup(_ReferencesGroup)]
        private RectTransform _TooltipLine = default;
        
        [SerializeField]
        [FoldoutGroup(_ReferencesGroup)]
        private TextMeshProUGUI _TooltipMessage = default;
        
        [SerializeField]
        [FoldoutGroup(_ReferencesGroup)]
        private Image _ProgressImage = default;

        private string _Message = default;
        private RectTransform _RectTransform = default;
        
        private const string _GeneralGroup = "General";
        private const string _ReferencesGroup = _GeneralGroup + "/" + "References";
        private const string _SettingsGroup = _GeneralGroup + "/" + "Settings";

        /// <summary>
        /// Only stores the text, which is written into the tooltip on the next hover; a tooltip
        /// already showing keeps its old text.
        /// </summary>
        public void SetTooltip(string message) => _Message = message;

        [Button]
        public void SetToOpenState()
        {
            _ProgressImage.color = _OpenColor;
        }
        
        [Button]
        public void SetToInProgressState()
        {
            _ProgressImage.color = _InProgressColor;
        }
        
        [Button]
        public void SetToCompletedState()
        {
            _ProgressImage.color = _CompletedColor;
        }

        [Button]
        public void SetToBlockedState()
        {
            _ProgressImage.color = _BlockedColor;
        }

        public void OnPointerEnter(PointerEventData eventData) => ShowTooltip();

        public void OnPointerExit(PointerEventData eventData) => HideTooltip();

        private void Awake()
        {
            _RectTransform = GetComponent<RectTransform>();
        }

        private void OnDisable()
        {
            HideTooltip();
        }
        
        private void ShowTooltip()
        {
            SetTooltipLineHeight();
            SetPositionBasedOnMouse();

            _TooltipMessage.text = _Message;
            _TooltipObject.gameObject.SetActive(true);
            
            void SetTooltipLineHeight()
            {
                // The line height is the step's anchored distance plus the tooltip's local
                // distance, both as absolute values, plus _Offset. For example, an anchored y of
                // -30, a tooltip y of 40 and an offset of 2 give 72.
                var anchorYDistance = Mathf.Abs(_RectTransform.anchoredPosition.y);
                var tooltipYDistance = Mathf.Abs(_TooltipObject.localPosition.y);
                var desiredHeight = anchorYDistance + tooltipYDistance + _Offset;
                
                _TooltipLine.sizeDelta = new Vector2(_TooltipLine.sizeDelta.x, desiredHeight);
            }

            void SetPositionBasedOnMouse()
            {
                // A pivot x of 1 makes the tooltip extend left of its anchor when the mouse is
                // past the split line; 0 makes it extend right. Because anchored x is reset to 0,
                // the pivot alone decides the side.
                var pivot = Input.mousePosition.x > Screen.width * _ScreenSplitLinePercent ? 1f : 0f;
                _TooltipRect.pivot = new Vector2(pivot, _TooltipRect.pivot.y);
                _TooltipRect.anchoredPosition = new Vector2(0f, _TooltipRect.anchoredPosition.y);
            }
        }

        private void HideTooltip()
        {
            _TooltipObject.gameObject.SetActive(false);
            _TooltipMessage.text = string.Empty;
        }
    }
}
