/*
 * Fills the new-season window and the player's standing across past seasons. OnPropertiesSet
 * substitutes the season number, start date, duration and captain name into placeholder templates
 * taken from the labels' initial text. If any season has been played, it then sums each
 * participant's totals over every stored season memento and ranks the participants by earned
 * money. The rank shown is the 1-based position of the participant with identifier 0.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Sellaro.Core;
using Sellaro.DeadliestCatch.GameData.CareerMode;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using I2.Loc;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    public sealed class NewSeasonWindow : Window
    {
        /// <summary>
        /// Running totals for one participant across seasons. The constructor copies the first
        /// season's values, and later seasons are added on. Per-season incorrect-crab ratios are
        /// kept in a list and reported as their mean, which always has at least the first entry.
        /// </summary>
        private sealed class SummaryStats : IParticipantInfo
        {
            public string Captain { get; }
            public string Vessel { get; }
            public Mass CaughtCrabsMass { get; set; }
            public Currency EarnedMoney { get; set; }
            public Currency Fines { get; set; }
            public float NormalizedIncorrectCrabs => _NormalizedIncorrectCrabs.Average();
            
            private readonly List<float> _NormalizedIncorrectCrabs = new List<float>();
            
            public SummaryStats(IParticipantInfo participantInfo)
            {
                Captain = participantInfo.Captain;
                Vessel = participantInfo.Vessel;
                CaughtCrabsMass = participantInfo.CaughtCrabsMass;
                EarnedMoney = participantInfo.EarnedMoney;
                Fines = participantInfo.Fines;
                _NormalizedIncorrectCrabs.Add(participantInfo.NormalizedIncorrectCrabs);
            }

            public void AddNormalizedIncorrectCrabs(float value)
            {
                _NormalizedIncorrectCrabs.Add(value);
            }
        }
        
        [SerializeField, BoxGroup("References")] private TextMeshProUGUI _HelloCaptainText;
        [SerializeField, BoxGroup("References")] private TextMeshProUGUI _SeasonInfoText;
        [SerializeField, BoxGroup("References")] private RatingComponent _AllSeasonsRating;
        
        [Inject,UsedImplicitly] private Career _Career;
        [Inject,UsedImplicitly] private ISeasonInfo _SeasonInfo;

        private string _SeasonInfoTemplate;
        private string _HelloCaptainTemplate;
        private const string _ReferencesGroup = "References";

        protected override void OnPropertiesSet()
        {
            // SeasonsPlayed counts finished seasons, so after 0 seasons this shows season 1.
            int seasonNumber = _Career.SeasonsPlayed+1;
            // The first participant's captain is the one greeted.
            string captainName = _SeasonInfo.Participants[0].Captain;

            // "d" is the short date pattern of the current localization culture; N0 rounds the day
            // count to a whole number with group separators, so 42.6 days shows as 43.
            string seasonStartDateTimeText = _SeasonInfo.StartDateTime.ToString("d", LocalizationManager.CurrentCulture);
            double daysDuration = _SeasonInfo.Duration.TotalDays;

            // The placeholders are replaced in a copy of each label's original text, kept from the
            // first call, so every call finds them to substitute.
            _SeasonInfoTemplate ??= _SeasonInfoText.text;
            string seasonInfoText = _SeasonInfoTemplate;
            seasonInfoText = seasonInfoText.Replace("{SEASON_DATE_TIME}", seasonStartDateTimeText);
            seasonInfoText = seasonInfoText.Replace("{SEASON_NUMBER}", seasonNumber.ToString());
            seasonInfoText = seasonInfoText.Replace("{SEASON_DURATION}", daysDuration.ToString("N0"));
            _SeasonInfoText.text = seasonInfoText;
            
            _HelloCaptainTemplate ??= _HelloCaptainText.text;
            string captainLine = _HelloCaptainTemplate;
            captainLine = captainLine.Replace("{CAPTAIN_NAME}",captainName);
            _HelloCaptainText.text = captainLine;
            
            //Calculate rank
            if (_Career.SeasonsPlayed == 0)
            {
                // With no past seasons there is nothing to compare, so rank 1 is shown without
                // building totals.
                _AllSeasonsRating.Rank = 1;
                return;
            }
            
            Dictionary<int,SummaryStats> totals = new Dictionary<int, SummaryStats>();
            
            // Seasons 0 through SeasonsPlayed-1 each contribute one memento, and participants are
            // matched across seasons by Identifier.
            for (int season = 0; season < _Career.SeasonsPlayed; season++)
            {
                var participantMementos = _Career.GetMemento(season).Participants;
                foreach (IParticipantMemento participant in participantMementos)
                {
                    if (!totals.ContainsKey(participant.Identifier))
                    {
                        // The constructor already copies this season's values, so the lines below
                        // are skipped for the first season.
                        totals.Add(participant.Identifier, new SummaryStats(participant));
                        continue;
                    }

                    totals[participant.Identifier].CaughtCrabsMass += participant.CaughtCrabsMass;
                    totals[participant.Identifier].EarnedMoney += participant.EarnedMoney;
                    totals[participant.Identifier].Fines += participant.Fines;
                    totals[participant.Identifier].AddNormalizedIncorrectCrabs(participant.NormalizedIncorrectCrabs);
                }
            }

            // Sorted by summed earnings only, highest first; LINQ ordering is stable, so equal
            // earnings keep dictionary enumeration order.
            var sortedParticipants = totals
                .ToList()
                .OrderByDescending(kvp => kvp.Value.EarnedMoney)
                .ToList();

            // FindIndex returns -1 when identifier 0 is absent, which gives rank 0; the
            // second-highest earner, at index 1, gets rank 2.
            _AllSeasonsRating.Rank = sortedParticipants.FindIndex(kvp => kvp.Key == 0) + 1;
        }
    }
}
