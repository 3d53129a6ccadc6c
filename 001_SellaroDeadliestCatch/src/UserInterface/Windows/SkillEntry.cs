/*
 * A skill entry that sits on a button. It records whether the skill has been bought and, when its
 * click handler runs, raises OnEntryClicked with itself.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    public sealed class SkillEntry: MonoBehaviour
    {
        [SerializeField]
        private Image _Border;

        [SerializeField]
        private Color _DefaultColor;

        [SerializeField]
        private Color _UnlockedColor;

        [SerializeField]
        private Color _UnavailableColor;

        [SerializeField]
        private Color _AvailableColor;
        
        /// <summary>
        /// Fetched from the same GameObject in Awake and used in OnDisable, so the entry needs a
        /// Button beside it.
        /// </summary>
        private Button _SkillButton;
        
        public bool AlreadyUnlocked { get; private set; }

        #region Events
        
        public event Action<SkillEntry> OnEntryClicked;

        #endregion

        #region Public API.

        public void Initialize(float playerMoneyAmount, bool alreadyUnlocked)
        {
        }

        public void Buy()
        {
            // Buying only sets the unlocked flag; no visuals change here.
            AlreadyUnlocked = true;
        }

        #endregion

        #region Callbacks.

        private void Awake()
        {
            _SkillButton = GetComponent<Button>();
        }

        private void OnEnable()
        {
        }

        private void OnDisable()
        {
            _SkillButton.onClick.RemoveListener(EntryClicked);
        }

        private void EntryClicked()
        {
            OnEntryClicked?.Invoke(this);
        }

        #endregion
    }
}
