using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Crab
{
    /// <summary>
    /// Sits on the root of a crab body model (the male or the female prefab); CrabSpawner looks it
    /// up on the new instance and CrabComponent parents that body under the crab.
    /// </summary>
    public sealed class CrabBodyComponent : MonoBehaviour
    {
    }
}
