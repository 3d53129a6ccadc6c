using UnityEngine;
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.GameData.Notifications
{
    /// <summary>
    /// Holds message that can be modified with variables.
    /// </summary>
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Notifications/Notification [Dynamic]")]
    [HideMonoScript]
    public sealed class DynamicNotification : Notification
    {
        /// <summary>
        /// Gets a localization term by index.
        /// </summary>
        public string this[int index] => _LocalizationTerms[index];

        /// <summary>
        /// Changes the current message with new localized strings.
        /// </summary>
        /// <param name="args">New localized strings for the message.</param>
        public void AddLocalizationParams(params string[] args)
        {
            // Replaces the whole array rather than appending, and the shared asset keeps the new
            // values.
            _LocalizationTerms = args;
        }

        [SerializeField]
        private string[] _LocalizationTerms;
    }
}
