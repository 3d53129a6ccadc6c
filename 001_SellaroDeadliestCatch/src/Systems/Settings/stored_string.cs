/*
 * Asset holding a string that can also be read and written as a number. Each numeric read parses
 * the text, and each numeric write stores it back as text.
 */
using System.Globalization;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems.Settings
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Settings/String Value")]
    public sealed class stored_string : stored_generic<string>
    {
        public override int AsInt
        {
            // int.Parse uses the current culture and throws FormatException on text such as "2.5".
            get => int.Parse(Value);
            set => Value = value.ToString();
        }

        public override float AsFloat
        {
            // The invariant culture is used both ways, so "2.5" reads as 2.5f and writing 2.5f
            // stores "2.5".
            get => float.Parse(Value, CultureInfo.InvariantCulture);
            set => Value = value.ToString(CultureInfo.InvariantCulture);
        }

        public override string AsString
        {
            get => Value;
            set => Value = value;
        }
    }
}
