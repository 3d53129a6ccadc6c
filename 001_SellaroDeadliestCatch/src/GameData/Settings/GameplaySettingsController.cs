/*
 * Subscribes to the Language and UseMetric stored values on initialization and applies their
 * current values right away, so the process culture and the measurement system match the settings
 * from the start. Dispose removes the same two handlers. Later changes reach these systems only
 * between Initialize and Dispose.
 */
using System;
using System.Globalization;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.GameData.Settings
{
    /// <summary>
    ///     Controls the binding of the GameplaySettings Language and UseMetric properties  to their
    ///     respective GameSystems
    /// </summary>
    public sealed class GameplaySettingsController : IInitializable, IDisposable
    {
        private readonly GameplaySettings _Settings;

        public GameplaySettingsController(GameplaySettings settings)
        {
            _Settings = settings;
        }

        void IInitializable.Initialize()
        {
            _Settings.Language.OnValueChanged += OnLanguageChanged;
            _Settings.UseMetric.OnValueChanged += OnUseMetricChanged;

            // Called directly because subscribing alone would leave the loaded values unapplied
            // until the next change.
            OnLanguageChanged(_Settings.Language.Value);
            OnUseMetricChanged(_Settings.UseMetric.Value);
        }

        void IDisposable.Dispose()
        {
            _Settings.Language.OnValueChanged -= OnLanguageChanged;
            _Settings.UseMetric.OnValueChanged -= OnUseMetricChanged;
        }

        private void OnUseMetricChanged(bool value)
        {
            // True selects Metric and false selects Imperial.
            SystemsOfMeasurement.SystemsOfMeasurement.CurrentSystem =
                    value ? SystemOfMeasurement.Metric : SystemOfMeasurement.Imperial;
        }

        private void OnLanguageChanged(string value)
        {
            try
            {
                // An unknown culture name throws CultureNotFoundException and a null one throws
                // ArgumentNullException, both ArgumentExceptions, so either is caught below and
                // the previous culture stays in effect.
                var ci = new CultureInfo(value);
                CultureInfo.DefaultThreadCurrentCulture = ci;
                CultureInfo.DefaultThreadCurrentUICulture = ci;

                Debug.LogFormat("Changed game language to '{0}'", value);
            }
            catch (ArgumentException)
            {

                Debug.LogWarningFormat("Error: Could not set game language to '{0}'", value);
            }
        }
    }
}
