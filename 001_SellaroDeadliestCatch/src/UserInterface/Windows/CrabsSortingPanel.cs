/*
 * Shows crab-sorting progress: fill bars and "count/max" labels for a middle, a good and a bad
 * pile, plus an examining zone with sex and size progress bars and their verdicts. The properties
 * object is a set of delegate fields, and OnPropertiesSet adds this panel's handlers to them, so
 * the code holding the properties drives the panel by invoking those delegates. The pile setters
 * divide by maxima that UpdateCount stores before it calls them. The examining zone starts hidden
 * and is reset each time TriggerTheHelpers is raised with true.
 */
using System;
using JetBrains.Annotations;
using Sellaro.Core;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    public sealed class CrabsSortingPanel : Panel<CrabsSortingPanelProperties>
    {
        [SerializeField] private Image _MiddleCrabFiller;
        [SerializeField] private Image _LeftCrabFiller;
        [SerializeField] private Image _RightCrabFiller;
        
        [SerializeField] private TMPro.TextMeshProUGUI _MiddleCrabText;
        [SerializeField] private TMPro.TextMeshProUGUI _LeftCrabText;
        [SerializeField] private TMPro.TextMeshProUGUI _RightCrabText;

        [SerializeField] private RectTransform _ExaminingCrabZone;
        [SerializeField] private Image _CrabSexFiller;
        [SerializeField] private Image _CrabSexImage;
        [SerializeField] private Sprite _DefaultSexSprite;
        [SerializeField] private Sprite _MaleSexSprite;
        [SerializeField] private Sprite _FemaleSexSprite;

        [SerializeField] private Color _DefaultColor;
        [SerializeField] private Color _GoodColor;
        [SerializeField] private Color _BadColor;

        [SerializeField] private Image _SizeFiller;
        [SerializeField] private Image _SizeImage;

        /// <summary>
        /// Pile maxima from the latest UpdateCount, used as fill divisors and label denominators; a
        /// max of 0 makes the float division give infinity or NaN instead of throwing.
        /// </summary>
        private int _MiddleMax;
        private int _GoodMax;
        private int _BadMax;
        
        protected override void OnPropertiesSet()
        {
            // Handlers are added with +=, so anything already attached to these delegate fields
            // keeps running alongside the panel's handlers.
            Properties.UpdateCount += UpdateCount;
            Properties.TriggerSizeReference += TriggerSizeReference;
            Properties.TriggerTheHelpers += TriggerHelpers;
            Properties.UpdateTheSexProgress += UpdateTheSexProgress;
            Properties.UpdateTheSizeProgress += UpdateTheSizeProgress;
            Properties.GenderDetermined += GenderDetermined;
            Properties.SizeDetermined += SizeDetermined;
            _ExaminingCrabZone.gameObject.SetActive(false);
        }

        private void UpdateCount(int middlePile, int middlePileMax, int goodPile, int goodPileMax, int badPile, int badPileMax)
        {
            _MiddleMax = middlePileMax;
            _GoodMax = goodPileMax;
            _BadMax = badPileMax;

            SetMiddlePile(middlePile);
            SetGoodPile(goodPile);
            SetBadPile(badPile);
        }

        private void SetMiddlePile(int number)
        {
            // Example: 3 of 12 gives fillAmount 0.25 and the label 3 followed by /12 at half size,
            // through TextMeshPro rich text.
            _MiddleCrabFiller.fillAmount = (float)number / (float)_MiddleMax;
            _MiddleCrabText.text = $"{number}<size=50%>/{_MiddleMax}</size>";
        }
        
        private void SetGoodPile(int number)
        {
            _LeftCrabFiller.fillAmount = (float)number / (float)_GoodMax;
            // ToHtmlStringRGB returns six hex digits with no leading '#', so one is prefixed to
            // form the color tag; only the count is tinted, and the /max part keeps the label's
            // own color.
            _LeftCrabText.text = $"<color=#{ColorUtility.ToHtmlStringRGB(_GoodColor)}>{number}</color><size=50%>/{_GoodMax}</size>";
        }
        
        private void SetBadPile(int number)
        {
            _RightCrabFiller.fillAmount = (float)number / (float)_BadMax;
            _RightCrabText.text = $"<color=#{ColorUtility.ToHtmlStringRGB(_BadColor)}>{number}</color><size=50%>/{_BadMax}</size>";
        }

        private void TriggerSizeReference(bool active)
        {
        }

        private void TriggerHelpers(bool active)
        {
            // Hiding leaves the fills and colors as they were; they are reset only when the zone
            // is shown again.
            if(!active)
            {
                _ExaminingCrabZone.gameObject.SetActive(false);
                return;
            }
            // Reset before showing so a new examination starts from empty bars and the default
            // sprite, not the previous crab's verdict.
            _CrabSexFiller.fillAmount = 0f;
            _CrabSexImage.sprite = _DefaultSexSprite;
            _CrabSexImage.color = _DefaultColor;
            _SizeFiller.fillAmount = 0f;
            _SizeImage.color = _DefaultColor;
            _ExaminingCrabZone.gameObject.SetActive(true);
        }

        private void UpdateTheSexProgress(float amount)
        {
            _CrabSexFiller.fillAmount = amount;
        }
        
        private void UpdateTheSizeProgress(float amount)
        {
            _SizeFiller.fillAmount = amount;
        }

        private void GenderDetermined(bool isCorrect)
        {
            // A true flag picks the male sprite with the good color, and false picks the female
            // sprite with the bad color.
            _CrabSexImage.sprite = isCorrect ? _MaleSexSprite : _FemaleSexSprite;
            _CrabSexImage.color = isCorrect ? _GoodColor : _BadColor;
        }

        private void SizeDetermined(bool isCorrect)
        {
            _SizeImage.color = isCorrect ? _GoodColor : _BadColor;
        }

        [Serializable]
        public sealed class ShowMessage
        {
            public CrabsSortingPanelProperties Properties;
        }
        
        [Serializable]
        public sealed class HideMessage{}
    }
     
    /// <summary>
    /// Each delegate field stays null until a handler is added; CrabsSortingPanel adds its handlers
    /// when these properties are set on it.
    /// </summary>
    public sealed class CrabsSortingPanelProperties : PanelProperties
    {
        public Action OnFadeInCompleted;
        public Action OnFadeOutCompleted;
        
        public Action<int,int,int,int,int,int> UpdateCount;
        public Action<bool> TriggerSizeReference;
        public Action<bool> TriggerTheHelpers;
        public Action<float> UpdateTheSexProgress;
        public Action<float> UpdateTheSizeProgress;
        public Action<bool> GenderDetermined;
        public Action<bool> SizeDetermined;
        
        public CrabsSortingPanelProperties(Action onFadeInCompleted = null, Action onFadeOutCompleted = null)
        {
            // Adding a null callback to a null delegate leaves the field null.
            OnFadeInCompleted += onFadeInCompleted;
            OnFadeOutCompleted += onFadeOutCompleted;
        }
    }
}
