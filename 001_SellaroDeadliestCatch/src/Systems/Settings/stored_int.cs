/*
 * Asset holding an int, with accessors that convert it to and from float and string through Value.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems.Settings
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Settings/Int Value")]
    public sealed class stored_int : stored_generic<int>
    {
        public override int AsInt
        {
            get => Value;
            set => Value = value;
        }

        public override float AsFloat
        {
            get => Value;
            // The cast truncates toward zero, so writing 7.8 stores 7.
            set => Value = (int)value;
        }

        public override string AsString
        {
            // Unlike stored_float, ToString and int.Parse here use the current culture.
            get => Value.ToString();
            set => Value = int.Parse(value);
        }
    }
}
