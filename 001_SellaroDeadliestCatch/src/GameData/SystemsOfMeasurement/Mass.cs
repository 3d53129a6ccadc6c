/*
 * Weight stored as one double of kilograms, with pounds derived by dividing by the exact pound
 * factor. It follows the same pattern as Length: IUnit maps metric to kilograms and imperial to
 * pounds, arithmetic results display in kilograms, and only the kilogram total goes into
 * MessagePack data. On top of that it adds ordering operators and a Mass-by-Mass ratio. Unit
 * symbols come from the localization manager on each GetSymbol call.
 */
using System;
using I2.Loc;
using MessagePack;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement
{
    [Serializable, InlineProperty,  MessagePackObject]
    public struct Mass : IEquatable<Mass>, IComparable<Mass>, IUnit<double>
    {
        [SerializeField, HideInInspector, Key(0)] private double _TotalKilograms;
        [SerializeField, HideLabel, IgnoreMember] private Unit _DisplayUnit;
        
        [IgnoreMember] public double TotalKilograms => _TotalKilograms;
        /// <summary>
        /// Example: 10 kg / 0.45359237 ≈ 22.05 lb, and FromPounds(22.05) multiplies back to about
        /// 10 kg.
        /// </summary>
        [IgnoreMember] public double TotalPounds => TotalKilograms / PoundsToKilograms;
        
        public double GetValue(SystemOfMeasurement system) => system switch
        {
            SystemOfMeasurement.Metric => TotalKilograms,
            SystemOfMeasurement.Imperial => TotalPounds,
            _ => TotalKilograms
        };
        
        public string GetSymbol(SystemOfMeasurement system) => system switch
        {
            SystemOfMeasurement.Metric => _MetricUnit,
            SystemOfMeasurement.Imperial => _ImperialUnit,
            _ => _MetricUnit
        };

        /// <summary>
        /// Keeps the source's display unit, whereas the kilogram constructor resets it to
        /// Kilograms.
        /// </summary>
        public Mass(Mass other)
        {
            _TotalKilograms = other.TotalKilograms;
            _DisplayUnit = other._DisplayUnit;
        }

        public Mass(double kilograms)
        {
            _TotalKilograms = kilograms;
            _DisplayUnit = Unit.Kilograms;
        }

        public static Mass FromKilograms(double value) => new Mass(value);
        public static Mass FromPounds(double value) => new Mass(value * PoundsToKilograms);

        /// <summary>
        /// The kilogram totals must differ by less than double.Epsilon, so in effect only identical
        /// totals are equal. The relational operators below compare the raw doubles directly.
        /// </summary>
        public static bool operator ==(Mass a, Mass b) => Math.Abs(a.TotalKilograms - b.TotalKilograms)  < double.Epsilon;
        public static bool operator !=(Mass a, Mass b) => !(a == b);

        public static Mass operator +(Mass a, Mass b) => new Mass(a.TotalKilograms + b.TotalKilograms);
        public static Mass operator -(Mass a, Mass b) => new Mass(a.TotalKilograms - b.TotalKilograms);

        public static Mass operator *(Mass a, double value) => new Mass(a.TotalKilograms * value);
        public static Mass operator /(Mass a, double value) => new Mass(a.TotalKilograms / value);
        
        /// <summary>
        /// Dimensionless ratio: for example, 500 kg / 2000 kg = 0.25. A zero divisor follows double
        /// rules and yields infinity or NaN.
        /// </summary>
        public static double operator /(Mass a, Mass value) => a.TotalKilograms / value.TotalKilograms;

        public static bool operator >(Mass a, Mass b) => a.TotalKilograms > b.TotalKilograms;
        public static bool operator <(Mass a, Mass b) => a.TotalKilograms < b.TotalKilograms;
        public static bool operator >=(Mass a, Mass b) => a.TotalKilograms >= b.TotalKilograms;
        public static bool operator <=(Mass a, Mass b) => a.TotalKilograms <= b.TotalKilograms;

        public override bool Equals(object obj)
        {
            if (!(obj is Mass)) return false;
            return Equals((Mass)obj);
        }

        public override int GetHashCode() => TotalKilograms.GetHashCode();
        public bool Equals(Mass other) => Math.Abs(TotalKilograms - other.TotalKilograms)  < double.Epsilon;
        public int CompareTo(Mass other) => TotalKilograms.CompareTo(other.TotalKilograms);

        /// <summary>
        /// Inspector-only value in the selected display unit; setting 100 with Pounds selected
        /// stores 45.359237 kg.
        /// </summary>
        [ShowInInspector, HideLabel, IgnoreMember]
        private double _Value
        {
            get
            {
                return _DisplayUnit switch
                {
                    Unit.Kilograms => TotalKilograms,
                    Unit.Pounds => TotalPounds,
                    _ => throw new NotImplementedException()
                };
            }
            set
            {
                // A unit outside the two listed leaves the stored kilograms as they were.
                switch (_DisplayUnit)
                {
                    case Unit.Kilograms:
                        _TotalKilograms = FromKilograms(value).TotalKilograms;
                        break;
                    case Unit.Pounds:
                        _TotalKilograms = FromPounds(value).TotalKilograms;
                        break;
                }
            }
        }
        
        private const double PoundsToKilograms = 0.45359237;
        
        /// <summary>
        /// Looked up by localization key on each access, so the symbol follows the active language
        /// and is never serialized.
        /// </summary>
        [IgnoreMember]
        private string _ImperialUnit => LocalizationManager.GetTranslation("UI/UI_UNIT_POUND_SHORT_TEXT");
        [IgnoreMember]
        private string _MetricUnit => LocalizationManager.GetTranslation("UI/UI_UNIT_KILO_SHORT_TEXT");
        
        private enum Unit { Kilograms, Pounds }
    }
}
