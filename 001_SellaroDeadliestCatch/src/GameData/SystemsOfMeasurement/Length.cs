/*
 * Distance stored as one double of meters. The factories, the arithmetic and the kilometer,
 * fathom, nautical-mile and yard views all convert through that total. IUnit maps the metric
 * system to meters and the imperial system to nautical miles, with the symbols "m" and "nmi". A
 * private display-unit choice lets the inspector edit the value in any of the five units.
 * MessagePack writes only the meter total.
 */
using System;
using MessagePack;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement
{
    [Serializable, InlineProperty, MessagePackObject]
    public struct Length : IEquatable<Length>, IComparable<Length>, IUnit<double>
    {
        [SerializeField, HideInInspector, Key(0)] private double _TotalMeters;
        [SerializeField, HideLabel, IgnoreMember] private Unit _DisplayUnit;
        
        [IgnoreMember] public double TotalMeters => _TotalMeters;
        [IgnoreMember] public double TotalKilometers => TotalMeters * MetersToKilometers;
        [IgnoreMember] public double TotalFathoms => TotalMeters * MetersToFathoms;
        [IgnoreMember] public double TotalNauticalMiles => TotalMeters * MetersToNauticalMile;
        [IgnoreMember] public double TotalYards => TotalMeters * MetersToYards;
        
        /// <summary>
        /// Unknown systems fall back to metric. For example, 1852 m reads 1852 under Metric and
        /// about 1.0 under Imperial (1852 × 0.0005399568).
        /// </summary>
        public double GetValue(SystemOfMeasurement system) => system switch
        {
            SystemOfMeasurement.Metric => TotalMeters,
            SystemOfMeasurement.Imperial => TotalNauticalMiles,
            _ => TotalMeters
        };
        
        public string GetSymbol(SystemOfMeasurement system) => system switch
        {
            SystemOfMeasurement.Metric => _MetricUnit,
            SystemOfMeasurement.Imperial => _ImperialUnit,
            _ => _MetricUnit
        };
        
        /// <summary>
        /// Copies the display unit as well as the meters, so the inspector unit survives the copy.
        /// </summary>
        public Length(Length other)
        {
            _TotalMeters = other.TotalMeters;
            _DisplayUnit = other._DisplayUnit;
        }

        /// <summary>
        /// Resets the display unit to meters, and every factory and operator result goes through
        /// this constructor, so those results display in meters.
        /// </summary>
        public Length(double meters)
        {
            _TotalMeters = meters;
            _DisplayUnit = Unit.Meters;
        }

        public static Length FromMeters(double value) => new Length(value);
        public static Length FromKilometers(double value) => new Length(value * KilometersToMeters);
        /// <summary>
        /// Example: FromFathoms(10) stores 18.28799 m. Reading TotalFathoms back gives about 10
        /// rather than exactly 10, because both factors are rounded.
        /// </summary>
        public static Length FromFathoms(double value) => new Length(value * FathomsToMeters);
        public static Length FromNauticalMiles(double value) => new Length(value * NauticalMilesToMeter);
        public static Length FromYards(double value) => new Length(value * YardsToMeters);

        /// <summary>
        /// The totals must differ by less than double.Epsilon, the smallest positive double, so in
        /// practice only identical meter totals compare equal.
        /// </summary>
        public static bool operator ==(Length a, Length b) => Math.Abs(a.TotalMeters - b.TotalMeters) < double.Epsilon;
        public static bool operator !=(Length a, Length b) => !(a == b);

        public static Length operator +(Length a, Length b) => new Length(a.TotalMeters + b.TotalMeters);
        public static Length operator -(Length a, Length b) => new Length(a.TotalMeters - b.TotalMeters);

        /// <summary>
        /// For example, 100 m * 1.5 gives 150 m. Dividing by zero follows double rules and gives
        /// infinity or NaN.
        /// </summary>
        public static Length operator *(Length a, double value) => new Length(a.TotalMeters * value);
        public static Length operator /(Length a, double value) => new Length(a.TotalMeters / value);

        public override bool Equals(object obj)
        {
            if (!(obj is Length)) return false;
            return Equals((Length)obj);
        }

        public override int GetHashCode() => TotalMeters.GetHashCode();
        public bool Equals(Length other) => Math.Abs(TotalMeters - other.TotalMeters)  < double.Epsilon;
        public int CompareTo(Length other) => TotalMeters.CompareTo(other.TotalMeters);

        /// <summary>
        /// Inspector-only bridge. It reads the stored meters in the chosen display unit and writes
        /// typed values back as meters, so entering 2 with Kilometers selected stores 2000.
        /// </summary>
        [ShowInInspector, HideLabel, IgnoreMember]
        private double _Value
        {
            get
            {
                return _DisplayUnit switch
                {
                    Unit.Meters => TotalMeters,
                    Unit.Kilometers => TotalKilometers,
                    Unit.Fathoms => TotalFathoms,
                    Unit.NauticalMiles => TotalNauticalMiles,
                    Unit.Yards => TotalYards,
                    _ => throw new NotImplementedException()
                };
            }
            set
            {
                // A display unit not listed here leaves the stored meters unchanged, while the
                // getter throws for it.
                switch (_DisplayUnit)
                {
                    case Unit.Meters:
                        _TotalMeters = FromMeters(value).TotalMeters;
                        break;
                    case Unit.Kilometers:
                        _TotalMeters = FromKilometers(value).TotalMeters;
                        break;
                    case Unit.Fathoms:
                        _TotalMeters = FromFathoms(value).TotalMeters;
                        break;
                    case Unit.NauticalMiles:
                        _TotalMeters = FromNauticalMiles(value).TotalMeters;
                        break;
                    case Unit.Yards:
                        _TotalMeters = FromYards(value).TotalMeters;
                        break;
                }
            }
        }

        private enum Unit {Meters, Kilometers, Fathoms, NauticalMiles, Yards}
        
        /// <summary>
        /// Fixed strings, unlike the localized symbols Mass uses.
        /// </summary>
        private const string _ImperialUnit = "nmi";
        private const string _MetricUnit = "m";
    
        private const double YardsToMeters = 0.9144;
        private const double MetersToYards = 1.0936132983;
        private const float NauticalMilesToMeter = 1852f;
        private const float MetersToNauticalMile = 0.0005399568f;
        private const float MetersToFathoms = 0.546807f;
        private const float FathomsToMeters = 1.828799f;
        /// <summary>
        /// Derived at compile time from KilometersToMeters, so the two stay reciprocal; the order
        /// in which constants are declared does not matter.
        /// </summary>
        private const float MetersToKilometers = 1 / KilometersToMeters;
        private const float KilometersToMeters = 1000f;
    }
}
