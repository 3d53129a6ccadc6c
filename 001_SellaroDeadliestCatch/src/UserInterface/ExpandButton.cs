using System;
using UnityEngine;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch.UserInterface
{
    /// <summary>
    /// A button that toggles between expanded and collapsed on each click and reports the new
    /// state.
    /// </summary>
    public sealed class ExpandButton : MonoBehaviour
    {
        [SerializeField]
        private Button _Button;

        [SerializeField]
        private bool _IsExpanded;

        /// <summary>
        /// Passes true when expanded.
        /// </summary>
        public event Action<bool> ExpandStateChanged;

        private void Awake()
        {
            if (_Button == null)
            {
                _Button = GetComponent<Button>();
            }
        }

        private void OnEnable()
        {
            _Button.onClick.AddListener(Toggle);
        }

        private void OnDisable()
        {
            _Button.onClick.RemoveListener(Toggle);
        }

        private void Toggle()
        {
            _IsExpanded = !_IsExpanded;
            ExpandStateChanged?.Invoke(_IsExpanded);
        }
    }
}
