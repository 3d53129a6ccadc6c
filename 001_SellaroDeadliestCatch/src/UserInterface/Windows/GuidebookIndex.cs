/*
 * Builds the guidebook's table of contents from a page list. For each page it instantiates an
 * index button under a root transform, adds a separator whenever the category index changes, and
 * wires the button to show that page in the guidebook window. Button text comes from the page
 * title and/or subtitle depending on two flags, with an optional 1-based number. Once the frame
 * has ended, the first Scrollbar found among the children is set to 1.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    public sealed class GuidebookIndex : MonoBehaviour
    {
        [SerializeField]
        private GuidebookWindow _GuidebookWindow;
        
        [SerializeField]
        private GuidebookIndexButton _ButtonPrefab;

        [SerializeField]
        private GameObject _SeparatorPrefab;

        [SerializeField]
        private RectTransform _ButtonsRoot;

        /// <summary>
        /// Buttons created by Initialize are appended here and never cleared, so a second
        /// Initialize adds a second set.
        /// </summary>
        [SerializeField]
        private List<GuidebookIndexButton> _CurrentButtons;

        [SerializeField]
        private bool _UseSubtitleFromButton = true;

        [SerializeField]
        private bool _UseTitleFromButton = false;

        [SerializeField]
        private bool _DisplayPageIndex = true;

        public void Initialize(List<GuidebookPage> pages)
        {
            // Runs as a coroutine, so the GameObject must be active. All buttons are created right
            // away because the loop contains no yield.
            StartCoroutine(InitializationCoroutine(pages));
        }

        private IEnumerator InitializationCoroutine(IEnumerable<GuidebookPage> pages)
        {
            // Starting at 0 means no separator precedes the leading category-0 pages. If the first
            // page has another category, a separator is placed before it.
            var category = 0;
            foreach (var page in pages)
            {
                if (page.CategoryIndex != category)
                {
                    var separator = Instantiate(_SeparatorPrefab);
                    var rectTransform = separator.GetComponent<RectTransform>();
                    rectTransform.SetParent(_ButtonsRoot);
                    // SetParent keeps the world transform by default, which can change the scale;
                    // resetting it to one keeps the prefab's own size.
                    rectTransform.localScale = Vector3.one;
                    category = page.CategoryIndex;
                }

                var indexButton = Instantiate(_ButtonPrefab);
                var buttonTransform = indexButton.GetComponent<RectTransform>();
                buttonTransform.SetParent(_ButtonsRoot);
                buttonTransform.localScale = Vector3.one;
                var buttonDescription = string.Empty;
                
                // With both flags on, the title's displayed text is prepended to the subtitle's
                // with nothing between them. With only the subtitle flag on, the text is the
                // subtitle alone.
                if (_UseTitleFromButton)
                {
                    indexButton.SetDescriptionTerm(page.PageTitle);
                    buttonDescription = indexButton.Description.text;
                }
                if (_UseSubtitleFromButton)
                {
                    indexButton.SetDescriptionTerm(page.PageSubtitle);
                    buttonDescription = indexButton.Description.text.Insert(0, buttonDescription);
                    indexButton.Description.text = buttonDescription;
                }

                // PageIndex 0 shows as "1."; with numbering off the label is just ".".
                var index = _DisplayPageIndex ? $"{page.PageIndex + 1}" : string.Empty;
                indexButton.Order.SetText($"{index}.");

                indexButton.SetButtonIndex(page.PageIndex);
                // The handler reads the button's Index when clicked, and each iteration captures
                // its own button.
                indexButton.onClick.AddListener(() => _GuidebookWindow.ShowPageWithNumber(indexButton.Index));

                _CurrentButtons.Add(indexButton);
            }

            // Waiting for the end of the frame means the scrollbar value is set only after the new
            // buttons have gone through that frame.
            yield return new WaitForEndOfFrame();

            var scrollbar = GetComponentInChildren<Scrollbar>();
            if (scrollbar != null)
            {
                scrollbar.value = 1f;
            }
        }
    }
}
