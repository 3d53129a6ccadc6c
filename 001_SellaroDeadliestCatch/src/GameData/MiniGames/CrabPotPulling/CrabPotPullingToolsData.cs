/*
 * Holds the prefabs for the crab pot pulling tools: the thrown hook, the rope attached to it, and
 * the line that shows the hook's trajectory, each exposed read-only.
 */
using System;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.MiniGames.CrabPotPulling
{
    [Serializable, CreateAssetMenu(menuName = "Deadliest Catch/Game Data/MiniGames/CrabPotPullingTools")]
    public sealed class CrabPotPullingToolsData : ScriptableObject
    {
        [Tooltip("Prefab of the throwable hook")]
        [SerializeField] private GameObject _HookPrefab;
        public GameObject HookPrefab => _HookPrefab;

        [Tooltip("Prefab of the rope attached to the hook")]
        [SerializeField] private GameObject _RopePrefab;
        public GameObject RopePrefab => _RopePrefab;

        [Tooltip("Prefab of the hook trajectory line")]
        [SerializeField] private GameObject _TrajectoryPrefab;
        public GameObject TrajectoryPrefab => _TrajectoryPrefab;
    }
}
