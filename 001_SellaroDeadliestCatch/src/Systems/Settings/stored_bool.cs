/*
 * Inspector-creatable asset that holds a bool; it keeps the base accessors, so AsInt, AsFloat and
 * AsString throw InvalidOperationException.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems.Settings
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Settings/Bool Value")]
    public sealed class stored_bool : stored_generic<bool>
    {
    }
}
