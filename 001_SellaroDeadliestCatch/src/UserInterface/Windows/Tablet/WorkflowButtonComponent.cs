/*
 * Wraps a UI button that picks a workflow, tracking a selected flag and colouring its text and
 * border to match. The Unity click is hooked up only while this component is enabled. A click is
 * passed on to Clicked unless the button is already selected, so clicking the current choice again
 * does nothing. Disabling the component greys the text and makes the button non-interactive.
 * FadeIn and FadeOut show or hide the whole game object instead.
 */
using System;
using JetBrains.Annotations;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
    public sealed class WorkflowButtonComponent : MonoBehaviour
    {
        [SerializeField, BoxGroup("Settings")]
        private Color _NormalColor;

        [SerializeField, BoxGroup("Settings")]
        private Color _SelectedColor;

        [SerializeField, BoxGroup("Settings")]
        private Color _DisabledColor;

        [SerializeField, BoxGroup(_ReferencesGroup)]
        private Button _Button;

        [SerializeField, BoxGroup(_ReferencesGroup)]
        private TextMeshProUGUI _ButtonText;

        [SerializeField, BoxGroup(_ReferencesGroup)]
        private Image _BorderObject;

        [ShowInInspector]
        public bool IsSelected { get; private set; }

        private const string _ReferencesGroup = "References";

        private const string _SettingsGroup = "Settings";

        [UsedImplicitly]
        public event Action Clicked;

        [UsedImplicitly]
        public void AddListener(Action action)
        {
            Clicked += action;
        }

        /// <summary>
        /// Setting the event to null drops every subscriber at once, including anonymous lambdas
        /// that could not be removed one by one.
        /// </summary>
        [UsedImplicitly]
        public void RemoveAllListeners()
        {
            Clicked = null;
        }

        /// <summary>
        /// The border is shown and tinted only while the button is selected.
        /// </summary>
        public void Select()
        {
            _ButtonText.color = _SelectedColor;
            _BorderObject.color = _SelectedColor;
            _BorderObject.gameObject.SetActive(true);
            IsSelected = true;
        }

        public void Deselect()
        {
            _ButtonText.color = _NormalColor;
            _BorderObject.color = _NormalColor;
            _BorderObject.gameObject.SetActive(false);
            IsSelected = false;
        }

        public void FadeIn()
        {
            gameObject.SetActive(true);
        }

        public void FadeOut()
        {
            gameObject.SetActive(false);
        }

        private void OnEnable()
        {
            // On re-enable the text colour is restored from IsSelected, undoing the disabled grey
            // set in OnDisable.
            _ButtonText.color = IsSelected ? _SelectedColor : _NormalColor;
            _Button.interactable = true;
            _Button.onClick.AddListener(OnClick);
        }

        private void OnDisable()
        {
            _ButtonText.color = _DisabledColor;
            _Button.interactable = false;
            // This removes every runtime listener on onClick, not only OnClick, so other code
            // subscribing there is dropped when the component is disabled.
            _Button.onClick.RemoveAllListeners();
        }

        private void OnClick()
        {
            if (IsSelected)
            {
                return;
            }

            Clicked?.Invoke();
        }
    }
}
