/*
 * Asset holding the winch's speed, edited in the inspector and exposed read-only through Speed; it
 * is created from the game data menu.
 */
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Devices Data/Winch")]
    public sealed class WinchData : ScriptableObject
    {
        [SerializeField]
        private Speed _Speed;
        public Speed Speed => _Speed;
    }
}
