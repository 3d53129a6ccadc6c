/*
 * Shows a placement number and colors it: assigning Rank writes the number into the text and tints
 * both the text and an image with a color from a shared RatingSettings asset. Ranks 1, 2 and 3
 * each get their own color, and every other value, including 0 and negatives, uses the default
 * color.
 */
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    public sealed class RatingComponent : MonoBehaviour
    {
        [UnityEngine.SerializeField, BoxGroup("References")]
        private TextMeshProUGUI _RatingValue;
        [UnityEngine.SerializeField, BoxGroup("References")]
        private Image _RatingImage;


        [UnityEngine.SerializeField, BoxGroup("Settings")]
        private RatingSettings _RatingSettings;

        private const string _ReferencesGroup = "References";

        private const string _SettingsGroup = "Settings";

        /// <summary>
        /// The property has a setter but no getter, so callers must keep the rank themselves. The
        /// text is updated before the color, so both change in one assignment.
        /// </summary>
        public int Rank
        {
            set
            {
                this._RatingValue.text = string.Format("{0}", value);
                OnRankUpdated(value);
            }
        }

        private void OnRankUpdated(int rank)
        {
            // For example, rank 7 shows "7" in DefaultPlaceColor, and rank 2 shows "2" in
            // SecondPlaceColor. _RatingSettings must be assigned, because every branch reads from
            // it.
            switch (rank)
            {
                case 1:

                    this._RatingImage.color = _RatingSettings.FirstPlaceColor;
                    this._RatingValue.color = _RatingSettings.FirstPlaceColor;
                    break;
                case 2:

                    this._RatingImage.color = _RatingSettings.SecondPlaceColor;
                    this._RatingValue.color = _RatingSettings.SecondPlaceColor;
                    break;
                case 3:

                    this._RatingImage.color = _RatingSettings.ThirdPlaceColor;
                    this._RatingValue.color = _RatingSettings.ThirdPlaceColor;
                    break;
                default:

                    this._RatingImage.color = _RatingSettings.DefaultPlaceColor;
                    this._RatingValue.color = _RatingSettings.DefaultPlaceColor;
                    break;
            }
        }
    }
}
