/*
 * Tests the season summary and new season windows against a Career holding season mementos. Widget
 * builds each component on a blank prefab and fills its private text, image and button fields with
 * child widgets named after those fields. Assertions read the widgets back with Transform.Find on
 * the field name. Career, rating and template fields are injected through Set before Show is
 * called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Sellaro.DeadliestCatch.GameData.Calendar;
using Sellaro.DeadliestCatch.GameData.CareerMode;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Sellaro.DeadliestCatch.UserInterface.Windows.Tablet;
using Stubs.Engine;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.UserInterface
{
    public class SeasonSummaryWindowTests
    {
        /// <summary>
        /// The component with a blank text, image or button widget for each such field, as the prefab holds them.
        /// </summary>
        private static T Widget<T>(Transform parent, bool active = true) where T : Component
        {
            var component = Assets.NewPrefab(typeof(T).Name, parent).AddComponent<T>();
            // Only fields of exactly these three types are filled, because the filter compares
            // types for equality and so skips derived widget types.
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                .Where(f => f.FieldType == typeof(TextMeshProUGUI) || f.FieldType == typeof(Image) || f.FieldType == typeof(Button)))
            {
                field.SetValue(component, Assets.NewPrefab(field.Name, component.transform).AddComponent(field.FieldType));
            }
            component.gameObject.SetActive(active);
            // Components with a _RatingSettings field also get a default RatingSettings asset; the
            // others are returned unchanged.
            return typeof(T).GetField("_RatingSettings", BindingFlags.Instance | BindingFlags.NonPublic) != null
                ? component.Set("_RatingSettings", Assets.CreateScriptableObject<RatingSettings>()) : component;
        }

        /// <summary>
        /// The vessel name fills both constructor arguments, which is enough to tell the rows
        /// apart.
        /// </summary>
        private static ParticipantSeasonalEntry Entry(string vessel, double money) =>
            new ParticipantSeasonalEntry(vessel, vessel) { EarnedMoney = Currency.FromUnitedStatesDollars(money) };

        [Fact]
        public void TheSeasonsParticipantsRankByEarnedMoneyWithThePlayersRankShown()
        {
            var career = new Career();
            // Ranking by money puts Rival A at 900 first, Pequod at 500 second and Rival B at 100
            // third, so entry 0, Pequod, should show rank 2 in the current season rating.
            career.AddMemento(new SeasonMemento(new DateTime(2021, 10, 15), new DateTime(2021, 11, 1),
                new Dictionary<int, ParticipantSeasonalEntry> { [0] = Entry("Pequod", 500), [1] = Entry("Rival A", 900), [2] = Entry("Rival B", 100) }));
            var window = Widget<SeasonSummaryWindow>(null);
            var rating = Widget<RatingComponent>(window.transform);
            window.Set("_Career", career).Set("_CurrentSeasonRating", rating).Set("_AllSeasonsRating", Widget<RatingComponent>(window.transform))
                .Set("_ParticipantComponentTemplate", Widget<ParticipantComponent>(window.transform, false));

            window.Show(new SeasonSummaryWindowProperties(() => { }));

            Assert.Equal("2", rating.transform.Find("_RatingValue").GetComponent<TextMeshProUGUI>().text);
            var rows = window.GetComponentsInChildren<ParticipantComponent>(true).Where(row => row.gameObject.activeSelf).ToList();
            Assert.Equal(new[] { "1", "2", "3" }, rows.Select(row => row.transform.Find("_RankText").GetComponent<TextMeshProUGUI>().text));
            // Only digits are compared, so the currency symbol and separators in the formatted
            // amount do not matter.
            Assert.Equal(new[] { "900", "500", "100" }, rows.Select(row =>
                new string(row.transform.Find("_EarnedMoneyText").GetComponent<TextMeshProUGUI>().text.Where(char.IsDigit).ToArray())));
        }

        [Fact]
        public void TheNewSeasonWindowShowsTheSeasonNumberAndThePlayersRankByMoneyEarnedOverAllSeasons()
        {
            var career = new Career();
            career.AddMemento(new SeasonMemento(new DateTime(2021, 10, 15), new DateTime(2021, 11, 1),
                new Dictionary<int, ParticipantSeasonalEntry> { [0] = Entry("Pequod", 500), [1] = Entry("Rival A", 900) }));
            career.AddMemento(new SeasonMemento(new DateTime(2022, 10, 15), new DateTime(2022, 11, 1),
                new Dictionary<int, ParticipantSeasonalEntry> { [0] = Entry("Pequod", 900), [1] = Entry("Rival A", 400) }));
            var season = new Season(null);
            season.RegisterParticipant(0, "Ahab", "Pequod");
            var window = Widget<NewSeasonWindow>(null);
            var rating = Widget<RatingComponent>(window.transform);
            // The calendar facade is given the current season directly, with participant 0
            // registered as Pequod, so the rating can find the player.
            window.Set("_Career", career).Set("_SeasonInfo", new CalendarFacade(null, null, null).Set("_CurrentSeason", season)).Set("_AllSeasonsRating", rating);
            var seasonInfo = window.transform.Find("_SeasonInfoText").GetComponent<TextMeshProUGUI>();
            // The placeholder that the window is expected to replace with the season number.
            seasonInfo.text = "Season {SEASON_NUMBER}";

            // Showing again after a third memento is added checks that the window refreshes; with
            // three recorded seasons the expected number is 4.
            window.Show();
            career.AddMemento(new SeasonMemento(new DateTime(2023, 10, 15), new DateTime(2023, 11, 1), new Dictionary<int, ParticipantSeasonalEntry>()));
            window.Show();

            // $1400 against the rival's $1300 over the seasons.
            Assert.Equal("1", rating.transform.Find("_RatingValue").GetComponent<TextMeshProUGUI>().text);
            Assert.Equal("Season 4", seasonInfo.text);
        }
    }
}
