/*
 * Checks that WeatherSystem picks presets at random, weighted by priority. It builds three presets
 * with priorities 0, 1 and 3, draws 4000 times through ChangeWeather and counts how often each
 * preset becomes current.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sellaro.DeadliestCatch.GameData.Audio;
using Sellaro.DeadliestCatch.GameData.Settings;
using Sellaro.DeadliestCatch.GameData.Weather;
using Sellaro.DeadliestCatch.Systems.Weather;
using Stubs.Engine;
using Tests.GameData;
using Xunit;

namespace Tests.Systems
{
    public class WeatherSystemTests
    {
        [Fact]
        public void PresetsAreDrawnInProportionToTheirPriorities()
        {
            // All presets share one playlist asset, so they differ only in priority.
            var quiet = Assets.CreateScriptableObject<Playlist>(s => s.Set("_PlaylistName", "~only~"));
            var presets = new[] { 0, 1, 3 }.Select(priority => Assets.CreateScriptableObject<WeatherPreset>(s => s
                .Set("_Priority", priority).Set("_OceanEffectsPlaylist", quiet))).ToList();
            var settings = Assets.CreateScriptableObject<WeatherSystemSettings>(s => s.Set("_WeatherPresets", presets)
                .Set("_WeatherPresetMinTimeDuration", 60f).Set("_WeatherPresetMaxTimeDuration", 120f));
            var calendar = Calendars.New(new DateTime(2020, 10, 15), 20);
            var weather = new WeatherSystem(new WeatherSystem.Settings { WeatherSystemSettings = settings }, calendar, calendar,
                new SRDebuggerSettings(null));

            // Seeding all three keys with zero means that a preset outside the list makes the
            // increment throw KeyNotFoundException instead of passing unnoticed.
            var drawn = new Dictionary<WeatherPreset, int> { [presets[0]] = 0, [presets[1]] = 0, [presets[2]] = 0 };
            for (int i = 0; i < 4000; i++)
            {
                weather.ChangeWeather();
                drawn[weather.CurrentWeather]++;
            }

            // A weight of zero must never be drawn. Weights 1 and 3 give expected counts near 1000
            // and 3000, so the ratio should sit near 3, and the 2.5 to 3.5 band allows for random
            // spread.
            Assert.Equal(0, drawn[presets[0]]);
            Assert.InRange(drawn[presets[2]] / (float)drawn[presets[1]], 2.5f, 3.5f);
        }
    }
}
