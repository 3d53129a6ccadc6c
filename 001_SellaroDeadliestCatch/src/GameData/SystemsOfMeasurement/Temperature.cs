/*
 * Defines serializable quantity value types for temperature, density, speed, volume, currency and
 * trade count. Most of them store one base value and compute every other unit from it on each
 * read. Density instead stores a Mass and a Volume. Only the stored fields carry MessagePack keys;
 * the derived properties and the display-unit selector are marked as ignored. A hidden inspector
 * property reads and writes the base value in whichever unit is chosen for display. For the
 * floating-point types, equality uses an absolute tolerance of double.Epsilon, while comparison
 * and hashing use the raw base value.
 */
using MessagePack;
using Sirenix.OdinInspector;
using System;
using UnityEngine;



namespace Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement
{
    /// <summary>
    /// Stores kelvin only. Celsius and Fahrenheit are recomputed on each read, so 300 K reads as
    /// 26.85 °C and 80.33 °F.
    /// </summary>
    [Serializable]
    [InlineProperty]
    [MessagePackObject]
    public struct Temperature : IEquatable<Temperature>, IComparable<Temperature>, IUnit<double>
    {
        [SerializeField, Key(0), HideInInspector]
        private double _TotalKelvin;
        
        [IgnoreMember]
        public double TotalKelvin => _TotalKelvin;
        [IgnoreMember]
        public double TotalFahrenheit => TotalKelvin * 9.0 / 5.0 - 459.67;
        [IgnoreMember]
        public double TotalCelsius => TotalKelvin - 273.15;
        
        /// <summary>
        /// Imperial returns Fahrenheit. Any other system returns Celsius, so kelvin is never
        /// reported here even though it is the stored unit.
        /// </summary>
        public double GetValue(SystemOfMeasurement system) => system switch
        {
            SystemOfMeasurement.Imperial => TotalFahrenheit,
            _ => TotalCelsius,
        };
        
        const string _ImperialUnit = "°F";
        const string _MetricUnit = "°C";
        
        public string GetSymbol(SystemOfMeasurement system) => system switch
        {
            SystemOfMeasurement.Imperial => _ImperialUnit,
            _ => _MetricUnit,
        };




        /// <summary>
        /// The getter converts the stored kelvin into _DisplayUnit. The setter converts the typed
        /// number back to kelvin through the matching factory. Switching the display unit changes
        /// only how the same temperature is shown, not the stored value.
        /// </summary>
        [HideLabel, ShowInInspector]
        [IgnoreMember]
        double _Value
        {
            get => _DisplayUnit switch
            {
                Unit.Kelvin => TotalKelvin,
                Unit.Fahrenheit => TotalFahrenheit,
                Unit.Celsius => TotalCelsius,
                _ => throw new NotImplementedException(),
            };
            set
            {
                // Unlike the getter, which throws on an unknown unit, this switch has no default,
                // so an unlisted unit leaves the stored kelvin unchanged.
                switch (_DisplayUnit)
                {
                    case Unit.Kelvin:
                        _TotalKelvin = FromKelvin(value).TotalKelvin;
                        break;
                    case Unit.Fahrenheit:
                        _TotalKelvin = FromFahrenheit(value).TotalKelvin;
                        break;
                    case Unit.Celsius:
                        _TotalKelvin = FromCelsius(value).TotalKelvin;
                        break;
                }
            }
        }



        /// <summary>
        /// Keeps the source's display unit, whereas the kelvin constructor always sets it to
        /// Celsius.
        /// </summary>
        public Temperature(Temperature other)
        {
            _TotalKelvin = other.TotalKelvin;
            _DisplayUnit = other._DisplayUnit;
        }
        
        
        public Temperature(double kelvin)
        {
            _TotalKelvin = kelvin;
            _DisplayUnit = Unit.Celsius;
        }
        

        
        
        public static Temperature FromKelvin(double value) => new(value);
        /// <summary>
        /// Adds 459.67 and scales by 5/9. For example, 32 °F becomes 491.67 × 5/9 = 273.15 K, which
        /// matches FromCelsius(0).
        /// </summary>
        public static Temperature FromFahrenheit(double value) => new((value + 459.67) * 5.0 / 9.0);
        public static Temperature FromCelsius(double value) => new(value + 273.15);

        /// <summary>
        /// Chooses only which unit the inspector shows and edits. It carries no MessagePack key, so
        /// it is not part of that serialized layout.
        /// </summary>
        enum Unit { Kelvin, Fahrenheit, Celsius }
        [SerializeField, HideLabel]
        [IgnoreMember]
        Unit _DisplayUnit;

        


        /// <summary>
        /// Arithmetic works directly on kelvin and builds the result through the kelvin
        /// constructor, so the result's display unit is Celsius. For example, 10 °C + 10 °C is
        /// 283.15 + 283.15 = 566.3 K, which reads as 293.15 °C.
        /// </summary>
        public static bool operator ==(Temperature a, Temperature b) => Math.Abs(a.TotalKelvin - b.TotalKelvin) < double.Epsilon;
        public static bool operator !=(Temperature a, Temperature b) => !(a == b);
        public static Temperature operator +(Temperature a, Temperature b) => new(a.TotalKelvin + b.TotalKelvin);
        public static Temperature operator -(Temperature a, Temperature b) => new(a.TotalKelvin - b.TotalKelvin);

        public override bool Equals(object obj) => obj is Temperature && Equals((Temperature)obj);
        public override int GetHashCode() => TotalKelvin.GetHashCode();
        
        /// <summary>
        /// Two temperatures are equal only when their kelvin values differ by less than
        /// double.Epsilon, which is effectively exact equality.
        /// </summary>
        public bool Equals(Temperature other) => Math.Abs(TotalKelvin - other.TotalKelvin) < double.Epsilon;
        public int CompareTo(Temperature other) => TotalKelvin.CompareTo(other.TotalKelvin);
    }

    

    /// <summary>
    /// Keeps the mass and the volume as separate keyed fields instead of one ratio.
    /// TotalKilogramsPerLiter divides them on every read: 2 kg in 4 L gives 0.5. A zero volume
    /// gives infinity, or NaN for zero mass, under double division.
    /// </summary>
    [Serializable]
    [InlineProperty]
    [MessagePackObject]
    public struct Density : IEquatable<Density>, IComparable<Density>, IUnit<double>
    {
        [SerializeField, Key(0), HorizontalGroup, HideLabel]
        Mass _Mass;
        [SerializeField, Key(1), HorizontalGroup, HideLabel]
        Volume _Volume;

        [IgnoreMember]
        public double TotalKilogramsPerLiter => _Mass.TotalKilograms / _Volume.TotalLiters;
        
        public double GetValue(SystemOfMeasurement system) => throw new NotImplementedException();
        public string GetSymbol(SystemOfMeasurement system) => throw new NotImplementedException();




        public Density(Density other)
        {
            _Mass = new(other._Mass);
            _Volume = new(other._Volume);
        }
        
        
        /// <summary>
        /// Each part is rebuilt through its own copy constructor rather than being assigned
        /// directly.
        /// </summary>
        public Density(Mass mass, Volume volume)
        {
            _Mass = new(mass);
            _Volume = new(volume);
        }
        

        
        /// <summary>
        /// Both operand orders give the same result, computed through kilograms per liter and
        /// liters. This holds whatever units the parts were entered in: 0.5 kg/L × 4 L gives 2 kg.
        /// </summary>
        public static Mass operator *(Density density, Volume volume) => Mass.FromKilograms(density.TotalKilogramsPerLiter * volume.TotalLiters);
        public static Mass operator *(Volume volume, Density density) => Mass.FromKilograms(density.TotalKilogramsPerLiter * volume.TotalLiters);

        /// <summary>
        /// The inverse of the product above, returning liters: 2 kg ÷ 0.5 kg/L gives 4 L.
        /// </summary>
        public static Volume operator /(Mass mass, Density density) => Volume.FromLiters(mass.TotalKilograms / density.TotalKilogramsPerLiter);

        
        /// <summary>
        /// Equality, hashing and ordering all use the derived ratio, so 1 kg in 2 L equals 2 kg in
        /// 4 L even though the stored fields differ.
        /// </summary>
        public override bool Equals(object obj) => obj is Density && Equals( (Density) obj);
        public override int GetHashCode() => TotalKilogramsPerLiter.GetHashCode();
        public bool Equals(Density other) => Math.Abs(TotalKilogramsPerLiter - other.TotalKilogramsPerLiter) < double.Epsilon;
        public int CompareTo(Density other) => TotalKilogramsPerLiter.CompareTo(other.TotalKilogramsPerLiter);
    }









    /// <summary>
    /// Stores meters per second. Imperial reports knots and every other system reports km/h, so
    /// yards per second appears only in the inspector.
    /// </summary>
    [Serializable]
    [InlineProperty]
    [MessagePackObject]
    public struct Speed : IEquatable<Speed>, IComparable<Speed>, IUnit<double>
    {
        [SerializeField, Key(0), HideInInspector]
        double _TotalMetersPerSecond;
        [IgnoreMember]
        public double TotalMetersPerSecond => _TotalMetersPerSecond;


        /// <summary>
        /// Each derived unit is the stored meters per second times a forward factor. For example,
        /// 10 m/s reads as 36 km/h, about 19.44 kn and about 10.94 yd/s.
        /// </summary>
        [IgnoreMember]
        public double TotalYardsPerSecond => TotalMetersPerSecond * _MetersToYards;
        [IgnoreMember]
        public double TotalKilometersPerHour => TotalMetersPerSecond * _MetersPerSecondToKilometersPerHour;
        [IgnoreMember]
        public double TotalKnots => TotalMetersPerSecond * _MetersToKnots;
        
        
        public double GetValue(SystemOfMeasurement system) => system switch
        {
            SystemOfMeasurement.Imperial => TotalKnots,
            _ => TotalKilometersPerHour,
        };
        
        
        const string _ImperialUnit = "kn";
        const string _MetricUnit = "kmh";

        public string GetSymbol(SystemOfMeasurement system) => system switch
        {
            SystemOfMeasurement.Imperial => _ImperialUnit,
            _ => _MetricUnit
        };

        enum Unit { MetersPerSecond, YardsPerSecond, KilometersPerHour, Knots }
        [SerializeField, HideLabel]
        [IgnoreMember]
        Unit _DisplayUnit;

        [ShowInInspector, HideLabel]
        [IgnoreMember]
        double _Value
        {
            // Throws for a display unit outside the four listed cases.
            get => _DisplayUnit switch
            {
                Unit.MetersPerSecond => TotalMetersPerSecond,
                Unit.YardsPerSecond => TotalYardsPerSecond,
                Unit.KilometersPerHour => TotalKilometersPerHour,
                Unit.Knots => TotalKnots,
                _ => throw new NotImplementedException()
            };
            set
            {
                // As with Temperature, an unlisted unit is silently ignored by the setter.
                switch (_DisplayUnit)
                {
                    case Unit.MetersPerSecond:
                        _TotalMetersPerSecond = FromMetersPerSecond(value).TotalMetersPerSecond;
                        break;
                    case Unit.YardsPerSecond:
                        _TotalMetersPerSecond = FromYardsPerSecond(value).TotalMetersPerSecond;
                        break;
                    case Unit.KilometersPerHour:
                        _TotalMetersPerSecond = FromKilometersPerHour(value).TotalMetersPerSecond;
                        break;
                    case Unit.Knots:
                        _TotalMetersPerSecond = FromKnots(value).TotalMetersPerSecond;
                        break;
                }
            }
        }

        /// <summary>
        /// The paired factors are rounded reciprocals, so a round trip can drift slightly. For
        /// example, 1 kn → 0.514444 m/s → 0.514444 × 1.943844 ≈ 0.999999 kn.
        /// </summary>
        const double _YardsToMeters = 0.9144;
        const double _MetersToYards = 1.0936132983;
        const double _MetersToKnots = 1.943844;
        const double _KnotsToMeters = 0.514444;
        const double _MetersPerSecondToKilometersPerHour = 3.6f;
        const double _KilometersPerHourToMetersPerSecond = 0.2777777851363761;
        
        
        /// <summary>
        /// Carries over the display unit as well as the value.
        /// </summary>
        public Speed(Speed other)
        {
            _TotalMetersPerSecond = other.TotalMetersPerSecond;
            _DisplayUnit = other._DisplayUnit;
        }
        
        
        /// <summary>
        /// Every new Speed made through this constructor, including factory and operator results,
        /// is shown in km/h by default.
        /// </summary>
        public Speed(double metersPerSecond)
        {
            _TotalMetersPerSecond = metersPerSecond;
            _DisplayUnit = Unit.KilometersPerHour;
        }
        
        
        public static Speed FromMetersPerSecond(double value)
        {
            return new Speed(value);
        }
        
        
        public static Speed FromYardsPerSecond(double value)
        {
            return new Speed(value * _YardsToMeters);
        }
        
        
        /// <summary>
        /// Multiplies by roughly 1/3.6, so 36 km/h gives about 10.0000003 m/s rather than exactly
        /// 10.
        /// </summary>
        public static Speed FromKilometersPerHour(double value)
        {
            return new Speed(value * _KilometersPerHourToMetersPerSecond);
        }
        
        
        public static Speed FromKnots(double value)
        {
            return new Speed(value * _KnotsToMeters);
        }

        


        public static bool operator ==(Speed a, Speed b) => Math.Abs(a.TotalMetersPerSecond - b.TotalMetersPerSecond) < double.Epsilon;
        public static bool operator !=(Speed a, Speed b) => !(a == b);
        /// <summary>
        /// All four arithmetic operators work in meters per second and return a value shown in
        /// km/h. Scaling by a double keeps the unit type, so a Speed times a time in seconds is
        /// still a Speed, not a distance.
        /// </summary>
        public static Speed operator +(Speed a, Speed b) => new(a.TotalMetersPerSecond + b.TotalMetersPerSecond);
        public static Speed operator -(Speed a, Speed b) => new(a.TotalMetersPerSecond - b.TotalMetersPerSecond);
        public static Speed operator *(Speed a, double value) => new(a.TotalMetersPerSecond * value);
        public static Speed operator /(Speed a, double value) => new(a.TotalMetersPerSecond / value);

        public override bool Equals(object obj) => obj is Speed && Equals((Speed)obj);
        public override int GetHashCode() => TotalMetersPerSecond.GetHashCode();

        /// <summary>
        /// Uses the same absolute double.Epsilon tolerance as the other floating-point quantities
        /// in this file.
        /// </summary>
        public bool Equals(Speed other) => Math.Abs(TotalMetersPerSecond - other.TotalMetersPerSecond) < double.Epsilon;
        public int CompareTo(Speed other) => TotalMetersPerSecond.CompareTo(other.TotalMetersPerSecond);
    }
    
    
    
    
    
    
    
    
    /// <summary>
    /// Stores cubic meters. Liters, gallons and cubic yards are derived by multiplying by forward
    /// factors. Imperial reports gallons and every other system reports liters.
    /// </summary>
    [Serializable]
    [InlineProperty]
    [MessagePackObject]
    public struct Volume : IEquatable<Volume>, IComparable<Volume>, IUnit<double>
    {
        [SerializeField, Key(0), HideInInspector]
        double _TotalCubicMeters;

        
        [IgnoreMember]
        public double TotalCubicMeters => _TotalCubicMeters;
        [IgnoreMember]
        public double TotalLiters => TotalCubicMeters * _CubicMeterToLiter;
        [IgnoreMember]
        public double TotalGallons => TotalCubicMeters * _CubicMeterToGallon;
        [IgnoreMember]
        public double TotalCubicYards => TotalCubicMeters * _CubicMeterToCubicYard;
        
        
        public double GetValue(SystemOfMeasurement system) => system switch
        {
            SystemOfMeasurement.Imperial => TotalGallons,
            _ => TotalLiters,
        };
        
        
        // Symbols
        [IgnoreMember]
        private string _ImperialUnit => I2.Loc.LocalizationManager.GetTranslation("UI/UI_UNIT_GALLON_SHORT_TEXT");
        [IgnoreMember]
        private string _MetricUnit => I2.Loc.LocalizationManager.GetTranslation("UI/UI_UNIT_LITER_SHORT_TEXT");

        /// <summary>
        /// The symbol is looked up through I2 Localization on every call using the two translation
        /// keys above, so it follows the current language. The result is not cached.
        /// </summary>
        public string GetSymbol(SystemOfMeasurement system) => system switch
        {
            SystemOfMeasurement.Imperial => _ImperialUnit,
            _ => _MetricUnit
        };

        enum Unit { Liters, CubicMeters, CubicYards, Gallons}
        [SerializeField, HideLabel]
        [IgnoreMember]
        Unit _DisplayUnit;

        [ShowInInspector, HideLabel]
        [IgnoreMember]
        double _Value
        {
            // Unlike Temperature, Speed, Currency and Trade, both the getter and the setter throw
            // for an unlisted display unit.
            get => _DisplayUnit switch
            {
                Unit.Liters => TotalLiters,
                Unit.CubicMeters => TotalCubicMeters,
                Unit.CubicYards => TotalCubicYards,
                Unit.Gallons => TotalGallons,
                _ => throw new NotImplementedException()
            };
            set
            {
                switch (_DisplayUnit)
                {
                    case Unit.Liters:
                        _TotalCubicMeters = FromLiters(value).TotalCubicMeters;
                        break;
                    case Unit.CubicMeters:
                        _TotalCubicMeters = FromCubicMeters(value).TotalCubicMeters;
                        break;
                    case Unit.CubicYards:
                        _TotalCubicMeters = FromCubicYards(value).TotalCubicMeters;
                        break;
                    case Unit.Gallons:
                        _TotalCubicMeters = FromGallons(value).TotalCubicMeters;
                        break;
                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Gallons have separate constants for each direction. Cubic yards have only the forward
        /// factor, which FromCubicYards divides by.
        /// </summary>
        const double _LiterToCubicMeter = 0.001;
        const double _CubicMeterToLiter = 1000.0;
        const double _CubicMeterToGallon = 264.172;
        const double _GallonToCubicMeter = 0.003785412534257983;
        const double _CubicMeterToCubicYard = 1.3079506193;
        
        
        
        
        public Volume(Volume other)
        {
            _TotalCubicMeters = other.TotalCubicMeters;
            _DisplayUnit = other._DisplayUnit;
        }
        
        
        /// <summary>
        /// New volumes, including operator and factory results, are shown in liters by default.
        /// </summary>
        public Volume(double cubicMeters)
        {
            _TotalCubicMeters = cubicMeters;
            _DisplayUnit = Unit.Liters;
        }
        
        
        public static Volume FromCubicMeters(double value) => new Volume(value);
        public static Volume FromLiters(double value) => new Volume(value * _LiterToCubicMeter);
        public static Volume FromGallons(double value) => new Volume(value * _GallonToCubicMeter);
        /// <summary>
        /// Converts by division, so 1 yd³ becomes 1 / 1.3079506193 ≈ 0.764555 m³, and reading it
        /// back gives exactly 1.
        /// </summary>
        public static Volume FromCubicYards(double value) => new Volume(value / _CubicMeterToCubicYard);
        
        
        
        public static bool operator ==(Volume a, Volume b) => Math.Abs(a.TotalCubicMeters - b.TotalCubicMeters) < double.Epsilon;
        public static bool operator !=(Volume a, Volume b) => !(a == b);
        public static Volume operator +(Volume a, Volume b) => new(a.TotalCubicMeters + b.TotalCubicMeters);
        public static Volume operator -(Volume a, Volume b) => new(a.TotalCubicMeters - b.TotalCubicMeters);
        public static Volume operator *(Volume a, double value) => new(a.TotalCubicMeters * value);
        public static Volume operator /(Volume a, double value) => new(a.TotalCubicMeters / value);

        /// <summary>
        /// Returns a plain ratio. The liter factor appears on both sides and cancels: 500 L / 2 m³
        /// = 500 / 2000 = 0.25.
        /// </summary>
        public static double operator /(Volume left, Volume right) => left.TotalLiters / right.TotalLiters;

        public override bool Equals(object obj) => obj is Volume && Equals((Volume)obj);
        public override int GetHashCode() => TotalCubicMeters.GetHashCode();
        
        public bool Equals(Volume other) => Math.Abs(TotalCubicMeters - other.TotalCubicMeters) < double.Epsilon;
        public int CompareTo(Volume other) => TotalCubicMeters.CompareTo(other.TotalCubicMeters);
    }






    /// <summary>
    /// Stores a dollar amount. The system argument of GetValue and GetSymbol is ignored, so every
    /// setting shows dollars with a "$" sign.
    /// </summary>
    [Serializable]
    [InlineProperty]
    [MessagePackObject]
    public struct Currency : IEquatable<Currency>, IComparable<Currency>, IUnit<double>
    {
        [SerializeField, Key(0), HideInInspector]
        double _TotalUnitedStatesDollars;

        [IgnoreMember]
        public double TotalUnitedStatesDollars => _TotalUnitedStatesDollars;
        
        
        public double GetValue(SystemOfMeasurement system) => TotalUnitedStatesDollars;
        const string _Symbol = "$";
        public string GetSymbol(SystemOfMeasurement system) => _Symbol;

        enum Unit { UnitedStatesDollars }
        [SerializeField, HideLabel]
        [IgnoreMember]
        Unit _DisplayUnit;

        [ShowInInspector, HideLabel]
        [IgnoreMember]
        double _Value
        {
            get => _DisplayUnit switch
            {
                Unit.UnitedStatesDollars => TotalUnitedStatesDollars,
                _ => throw new NotImplementedException()
            };
            // Only dollars can be entered, so the inspector value is the stored amount itself.
            set
            {
                switch (_DisplayUnit)
                {
                    case Unit.UnitedStatesDollars:
                        _TotalUnitedStatesDollars = FromUnitedStatesDollars(value).TotalUnitedStatesDollars;
                        break;
                }
            }
        }





        public Currency(Currency other)
        {
            _TotalUnitedStatesDollars = other.TotalUnitedStatesDollars;
            _DisplayUnit = other._DisplayUnit;
        }
        
        
        /// <summary>
        /// There is only one unit, so every constructed value shows dollars.
        /// </summary>
        public Currency(double unitedStatesDollars)
        {
            _TotalUnitedStatesDollars = unitedStatesDollars;
            _DisplayUnit = Unit.UnitedStatesDollars;
        }
        
        
        public static Currency FromUnitedStatesDollars(double value) => new(value);


        public static bool operator ==(Currency a, Currency b) => Math.Abs(a.TotalUnitedStatesDollars - b.TotalUnitedStatesDollars) < double.Epsilon;
        public static bool operator !=(Currency a, Currency b) => !(a == b);
        /// <summary>
        /// Sums and differences are unbounded in both directions. For example, $10 − $25 gives a
        /// Currency of −15.
        /// </summary>
        public static Currency operator +(Currency a, Currency b) => new(a.TotalUnitedStatesDollars + b.TotalUnitedStatesDollars);
        public static Currency operator -(Currency a, Currency b) => new(a.TotalUnitedStatesDollars - b.TotalUnitedStatesDollars);
        public static Currency operator *(Currency a, double value) => new(a.TotalUnitedStatesDollars * value);
        public static Currency operator /(Currency a, double value) => new(a.TotalUnitedStatesDollars / value);
        /// <summary>
        /// Dividing one amount by another gives a unitless ratio: $30 / $120 = 0.25.
        /// </summary>
        public static double operator /(Currency a, Currency b) => a.TotalUnitedStatesDollars / b.TotalUnitedStatesDollars;
        /// <summary>
        /// Currency is the only type here with relational operators. The other types are ordered
        /// only through CompareTo. These compare raw values with no tolerance, unlike == and
        /// Equals.
        /// </summary>
        public static bool operator < (Currency left, Currency right) => left.TotalUnitedStatesDollars < right.TotalUnitedStatesDollars;
        public static bool operator > (Currency left, Currency right) => left.TotalUnitedStatesDollars > right.TotalUnitedStatesDollars;
        public static bool operator <=(Currency left, Currency right) => left.TotalUnitedStatesDollars <= right.TotalUnitedStatesDollars;
        public static bool operator >=(Currency left, Currency right) => left.TotalUnitedStatesDollars >= right.TotalUnitedStatesDollars;
        
        /// <summary>
        /// Places the symbol first and formats the amount with two decimals and group separators
        /// under the invariant culture. For example, 1234.5 becomes "$1,234.50" whatever the
        /// player's locale.
        /// </summary>
        public static string FormatCurrencyToString(Currency currency)
        {
            var value = currency.GetValue();
            var symbol = currency.GetSymbol();
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{1}{0:N2}", value, symbol);
        }
        
        public override bool Equals(object obj) => obj is Currency && Equals((Currency)obj);
        public override int GetHashCode() => TotalUnitedStatesDollars.GetHashCode();

        public bool Equals(Currency other) => Math.Abs(TotalUnitedStatesDollars - other.TotalUnitedStatesDollars) < double.Epsilon;
        public int CompareTo(Currency other) => TotalUnitedStatesDollars.CompareTo(other.TotalUnitedStatesDollars);
    }





    /// <summary>
    /// Counts whole units as an int. Unlike the double-based types, equality, hashing and ordering
    /// are all exact, and there is no division operator.
    /// </summary>
    [Serializable]
    [InlineProperty]
    [MessagePackObject]
    public struct Trade : IEquatable<Trade>, IComparable<Trade>, IUnit<int>
    {
        [SerializeField, Key(0), HideInInspector]
        int _TotalUnits;

        [IgnoreMember]
        public int TotalUnits => _TotalUnits;

        
        /// <summary>
        /// Ignores the system argument and always reports the plain count with an "x" symbol.
        /// </summary>
        public int GetValue(SystemOfMeasurement system) => TotalUnits;
        const string _Symbol = "x";
        public string GetSymbol(SystemOfMeasurement system) => _Symbol;

        enum Unit { Units }
        [SerializeField, HideLabel]
        [IgnoreMember]
        Unit _DisplayUnit;

        [ShowInInspector, HideLabel]
        [IgnoreMember]
        int _Value
        {
            // Throws for a display unit other than Units, although that enum has only one member.
            get => _DisplayUnit switch
            {
                Unit.Units => TotalUnits,
                _ => throw new NotImplementedException()
            };
            set
            {
                switch (_DisplayUnit)
                {
                    case Unit.Units:
                        _TotalUnits = FromUnits(value).TotalUnits;
                        break;
                }
            }
        }





        public Trade(Trade other)
        {
            _TotalUnits = other.TotalUnits;
            _DisplayUnit = other._DisplayUnit;
        }


        /// <summary>
        /// Units is the only display option, so every Trade is shown as a count.
        /// </summary>
        public Trade(int units)
        {
            _TotalUnits = units;
            _DisplayUnit = Unit.Units;
        }


        public static Trade FromUnits(int value) => new(value);


        public static bool operator ==(Trade a, Trade b) => a.TotalUnits == b.TotalUnits;
        public static bool operator !=(Trade a, Trade b) => !(a == b);
        public static Trade operator +(Trade a, Trade b) => new(a.TotalUnits + b.TotalUnits);
        public static Trade operator -(Trade a, Trade b) => new(a.TotalUnits - b.TotalUnits);
        /// <summary>
        /// Scales the count by an int and returns a new Trade shown in units. Like + and −, it does
        /// not change either operand.
        /// </summary>
        public static Trade operator *(Trade a, int value) => new(a.TotalUnits * value);

        public override bool Equals(object obj) => obj is Trade && Equals((Trade)obj);
        public override int GetHashCode() => TotalUnits.GetHashCode();

        public bool Equals(Trade other) => TotalUnits == other.TotalUnits;
        public int CompareTo(Trade other) => TotalUnits.CompareTo(other.TotalUnits);
    }
}
