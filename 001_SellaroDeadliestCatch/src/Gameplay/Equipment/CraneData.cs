/*
 * An empty class declaration with no fields or methods.
 */
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    public class CraneData { }
}
