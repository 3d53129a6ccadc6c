/*
 * Settings for the recover step of crab pot pulling: hook recovery speed, the minimum rope left,
 * and rope texture scroll speed, all stored values read as they are.
 */
using System;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.MiniGames.CrabPotPulling
{
    [Serializable, CreateAssetMenu(menuName = "Deadliest Catch/Game Data/MiniGames/CrabPotPulling/Recover")]
    public sealed class SubMiniGameRecoverData : ScriptableObject
    {
        [Tooltip("The spped of recovering the hook")]
        [SerializeField] private float _RecoverySpeed = 7.0f;
        /// <summary>
        /// Unlike the pull step's speed, this value is returned without any modifier applied.
        /// </summary>
        public float RecoverySpeed { get => _RecoverySpeed; }

        [Tooltip("What's the minimum left of rope to be recovered")]
        [SerializeField] private float _MinRopeLength = 0.2f;
        public float MinRopeLength { get => _MinRopeLength; }

        [Tooltip("How fast does the rope texture scroll")]
        [SerializeField] private float _RopeScrollSpeed = 3.0f;
        public float RopeScrollSpeed { get => _RopeScrollSpeed; }
    }
}
