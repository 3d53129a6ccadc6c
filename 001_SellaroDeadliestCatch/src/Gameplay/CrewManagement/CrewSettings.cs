/*
 * Asset exposing a single crew size number, which is set in the inspector and read-only to code.
 */
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Gameplay/Crew Management/Crew Settings", order = 128)]
    public sealed class CrewSettings : ScriptableObject
    {
        [SerializeField]
        private int _CrewSize;

        public int CrewSize => _CrewSize;
    }
}
