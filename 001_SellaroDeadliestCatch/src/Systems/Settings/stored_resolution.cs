/*
 * Inspector-creatable asset holding a UnityEngine.Resolution; AsInt, AsFloat and AsString keep the
 * base behaviour and throw InvalidOperationException.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems.Settings
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Settings/Resolution")]
    public sealed class stored_resolution : stored_generic<Resolution>
    {
    }
}
