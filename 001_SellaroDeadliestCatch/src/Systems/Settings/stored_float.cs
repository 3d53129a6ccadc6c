/*
 * Asset holding a float, with typed accessors that convert to and from int and string; all writes
 * go through Value, so the change events fire only on a real change.
 */
using System.Globalization;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems.Settings
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Settings/Float Value")]
    public sealed class stored_float : stored_generic<float>
    {
        public override int AsInt
        {
            // The cast truncates toward zero: 2.9 gives 2 and -2.9 gives -2.
            get => (int)Value;
            set => Value = value;
        }

        public override float AsFloat
        {
            get => Value;
            set => Value = value;
        }

        public override string AsString
        {
            get => Value.ToString(CultureInfo.InvariantCulture);
            // Parsing uses the invariant culture, so "0.5" is accepted; invalid text throws
            // FormatException.
            set => Value = float.Parse(value, CultureInfo.InvariantCulture);
        }
    }
}
