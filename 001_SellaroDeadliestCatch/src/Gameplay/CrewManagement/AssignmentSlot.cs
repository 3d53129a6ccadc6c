/*
 * A scene component that holds one Assignment, which the crew panels fill from their managers.
 */
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement {
    public sealed class AssignmentSlot : MonoBehaviour {
        [ShowInInspector] public Assignment Assignment;
    }
}
