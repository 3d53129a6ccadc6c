/*
 * Holds the game-wide choice between metric and imperial display and gives every IUnit extension
 * methods that read it. The current system starts as Imperial. Assigning a different value from
 * inside the assembly logs the change and raises SystemChanged with a null sender, while assigning
 * the same value does nothing. GetText formats with the invariant culture, so under Metric a
 * Length of 1234.56 m reads "1,234.6 m" with the default format.
 */
using System;
using System.Globalization;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement
{
    public static class IUnitExtensions
    {
        public static T GetValue<T>(this IUnit<T> unit) => unit.GetValue(SystemsOfMeasurement.CurrentSystem);
        public static string GetSymbol<T>(this IUnit<T> unit) => unit.GetSymbol(SystemsOfMeasurement.CurrentSystem);

        /// <summary>
        /// The format gets the value as {0} and the symbol as {1}; referencing a higher index makes
        /// string.Format throw FormatException.
        /// </summary>
        public static string GetText<T>(this IUnit<T> unit, string format = "{0:N1} {1}")
        {
            var cultureInfo = CultureInfo.InvariantCulture;
            
            var value = unit.GetValue(SystemsOfMeasurement.CurrentSystem);
            var unitSymbol = unit.GetSymbol(SystemsOfMeasurement.CurrentSystem);
            
            return string.Format(cultureInfo, format, value, unitSymbol);
        }
    }
    
    public static class SystemsOfMeasurement
    {
        public static SystemOfMeasurement CurrentSystem
        {
            get => _CurrentSystem;
            internal set
            {
                if (_CurrentSystem == value) return;
                
                _CurrentSystem = value;
                OnSystemChanged();
            }
        }

        private static void OnSystemChanged()
        {
            Debug.Log($"System of measurement was changed to: {_CurrentSystem.ToString()}");
            // The sender is null because the event is static, so subscribers read the new system
            // from ChangedSystem.
            SystemChanged?.Invoke(null, new SystemChangedArgs(_CurrentSystem));
        }

        public static event EventHandler<SystemChangedArgs> SystemChanged;
        
        public sealed class SystemChangedArgs : GameEventArgs
        {
            public SystemOfMeasurement ChangedSystem { get; }

            public SystemChangedArgs(SystemOfMeasurement changedSystem)
            {
                ChangedSystem = changedSystem;
            }
        }
        
        private static SystemOfMeasurement _CurrentSystem = SystemOfMeasurement.Imperial;
    }
}
