/*
 * One leaderboard row, filled in through write-only properties that push values straight into its
 * text and image widgets. Setting Rank also shows a tinted trophy for places 1 to 3 and enlarges
 * all six texts by a fixed factor. The _IsWinner flag tracks whether the fonts are currently
 * enlarged, so a size change is applied only when a row moves between winner and non-winner.
 * IsHighlighted swaps between the highlighted and default color sets.
 */
using I2.Loc;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
    public sealed class ParticipantComponent : MonoBehaviour
    {
        [UnityEngine.SerializeField]
        [BoxGroup(_ReferencesGroup)] 
        private	Image _EntryBackground = null;

        [UnityEngine.SerializeField]
        [BoxGroup(_ReferencesGroup)] 
        private	Image _TrophyImage = null;
        
        [UnityEngine.SerializeField]
        [BoxGroup(_ReferencesGroup)] 
        private	TextMeshProUGUI _RankText = null;

        [UnityEngine.SerializeField]
        [BoxGroup(_ReferencesGroup)] 
        private	TextMeshProUGUI _CaptainNameText = null;

        [UnityEngine.SerializeField]
        [BoxGroup(_ReferencesGroup)] 
        private	TextMeshProUGUI _VesselNameText = null;

        [UnityEngine.SerializeField]
        [BoxGroup(_ReferencesGroup)] 
        private	TextMeshProUGUI _CaughtCrabsText = null;

        [UnityEngine.SerializeField]
        [BoxGroup(_ReferencesGroup)] 
        private	TextMeshProUGUI _IncorrectCrabsText = null;

        [UnityEngine.SerializeField]
        [BoxGroup(_ReferencesGroup)] 
        private	TextMeshProUGUI _EarnedMoneyText = null;
        
        /// <summary>
        /// Supplies the trophy tints for first, second, third and any other place.
        /// </summary>
        [UnityEngine.SerializeField]
        [BoxGroup(_SettingsGroup)]
        private RatingSettings _RatingSettings = null;

        [UnityEngine.SerializeField]
        [BoxGroup(_SettingsGroup)]
        private Color _HighlightedBackgroundColor = default;
        
        [UnityEngine.SerializeField]
        [BoxGroup(_SettingsGroup)]
        private Color _HighlightedFontColor = default;
        
        [UnityEngine.SerializeField]
        [BoxGroup(_SettingsGroup)]
        private Color _DefaultBackgroundColor = default;
        
        [UnityEngine.SerializeField]
        [BoxGroup(_SettingsGroup)]
        private Color _DefaultFontColor = default;
        
        /// <summary>
        /// Used only for the money text of a row that is not highlighted. A highlighted row uses
        /// _HighlightedFontColor for every text.
        /// </summary>
        [UnityEngine.SerializeField]
        [BoxGroup(_SettingsGroup)]
        private Color _DefaultMoneyColor = default;

        /// <summary>
        /// Starts as true, so the font sizes authored on the prefab count as the enlarged winner
        /// sizes until a rank outside 1 to 3 is set.
        /// </summary>
        private bool _IsWinner = true;
        
        private const string _ReferencesGroup = "References";
        private const string _SettingsGroup = "Settings";
        
        private const string _CaptainTitleTerm = "TABLET/LEADERBOARDS_CAPTAIN_TITLE_SHORT";

        /// <summary>
        /// Multiplied into font sizes when a row enters the top three and divided out when it
        /// leaves.
        /// </summary>
        private const float _WinnerScale = 1.4f;
        
        public bool IsHighlighted { set => UpdateHighlight(value); }

        /// <summary>
        /// Writes the number as given, then updates the trophy and font size for that place.
        /// </summary>
        public int Rank
        {
            set
            {
                _RankText.text = $"{value}";
                UpdateRank(value);
            }
        }

        /// <summary>
        /// Puts the localized captain title, a space, and then the name.
        /// </summary>
        public string CaptainName { set => _CaptainNameText.text = LocalizationManager.GetTranslation(_CaptainTitleTerm) + " " + value; }

        public string VesselName { set => _VesselNameText.text = value; }
        
        /// <summary>
        /// The pattern puts slot 0 with thousands separators and no decimals, then a space, then
        /// slot 1. If GetText returns null, the text becomes empty.
        /// </summary>
        public Mass CaughtCrabs { set => _CaughtCrabsText.text = value.GetText("{0:N0} {1}") ?? ""; }
        
        /// <summary>
        /// "P0" scales the fraction to a whole percent, so 0.25 shows as 25% under en-US.
        /// </summary>
        public float IncorrectCrabs { set => _IncorrectCrabsText.text = value.ToString("P0") ?? ""; }
        
        /// <summary>
        /// Same null fallback as CaughtCrabs, but the pattern puts slot 1 directly before slot 0.
        /// </summary>
        public Currency EarnedMoney { set => _EarnedMoneyText.text = value.GetText("{1}{0:N0}") ?? ""; }
        
        /// <summary>
        /// With an authored font size of 28, setting rank 5 divides it to 20. Setting rank 2
        /// afterwards multiplies it back to 28. Setting rank 1 again leaves it at 28, because the
        /// flag already says the row is enlarged.
        /// </summary>
        private void UpdateRank(int rank)
        {
            // Scales only when the requested state differs from _IsWinner, which keeps repeated
            // calls from compounding the size. It always records the new state.
            void ScaleEntrySize(bool increase)
            {
                if (increase)
                {
                    if (!_IsWinner)
                    {
                        _RankText.fontSize *= _WinnerScale;
                        _CaptainNameText.fontSize *= _WinnerScale;
                        _VesselNameText.fontSize *= _WinnerScale;
                        _CaughtCrabsText.fontSize *= _WinnerScale;
                        _IncorrectCrabsText.fontSize *= _WinnerScale;
                        _EarnedMoneyText.fontSize *= _WinnerScale;
                    }
                }
                else
                {
                    if (_IsWinner)
                    {
                        _RankText.fontSize /= _WinnerScale;
                        _CaptainNameText.fontSize /= _WinnerScale;
                        _VesselNameText.fontSize /= _WinnerScale;
                        _CaughtCrabsText.fontSize /= _WinnerScale;
                        _IncorrectCrabsText.fontSize /= _WinnerScale;
                        _EarnedMoneyText.fontSize /= _WinnerScale;
                    }
                }
                
                _IsWinner = increase;
            }
            
            switch (rank)
            {
                case 1:
                    _TrophyImage.color = _RatingSettings.FirstPlaceColor;
                    _TrophyImage.gameObject.SetActive(true);
                    ScaleEntrySize(true);
                    return;
                case 2:
                    _TrophyImage.color = _RatingSettings.SecondPlaceColor;
                    _TrophyImage.gameObject.SetActive(true);
                    ScaleEntrySize(true);
                    return;
                case 3:
                    _TrophyImage.color = _RatingSettings.ThirdPlaceColor;
                    _TrophyImage.gameObject.SetActive(true);
                    ScaleEntrySize(true);
                    return;
                // Covers every rank other than 1 to 3, including 0 and negative values. The trophy
                // is hidden and the fonts are returned to their non-winner size.
                default:
                    _TrophyImage.color = _RatingSettings.DefaultPlaceColor;
                    _TrophyImage.gameObject.SetActive(false);
                    ScaleEntrySize(false);
                    return;
            }
        }
        
        /// <summary>
        /// Recolors the background and all six texts, so calling it repeatedly with the same value
        /// has no further effect.
        /// </summary>
        private void UpdateHighlight(bool isHighlighted)
        {
            if (isHighlighted)
            {
                _EntryBackground.color = _HighlightedBackgroundColor;
                _RankText.color = _HighlightedFontColor;
                _CaptainNameText.color = _HighlightedFontColor;
                _VesselNameText.color = _HighlightedFontColor;
                _CaughtCrabsText.color = _HighlightedFontColor;
                _IncorrectCrabsText.color = _HighlightedFontColor;
                _EarnedMoneyText.color = _HighlightedFontColor;
            }
            else
            {
                _EntryBackground.color = _DefaultBackgroundColor;
                _RankText.color = _DefaultFontColor;
                _CaptainNameText.color = _DefaultFontColor;
                _VesselNameText.color = _DefaultFontColor;
                _CaughtCrabsText.color = _DefaultFontColor;
                _IncorrectCrabsText.color = _DefaultFontColor;
                _EarnedMoneyText.color = _DefaultMoneyColor;
            }
        }
    }
}
