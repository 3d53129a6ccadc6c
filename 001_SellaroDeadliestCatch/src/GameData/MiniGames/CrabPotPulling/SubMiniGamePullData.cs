/*
 * Settings for the pull step of crab pot pulling: pulling speed, the minimum rope left to recover,
 * and rope texture scroll speed.
 */
using System;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.MiniGames.CrabPotPulling
{
    [Serializable, CreateAssetMenu(menuName = "Deadliest Catch/Game Data/MiniGames/CrabPotPulling/Pull")]
    public sealed class SubMiniGamePullData : ScriptableObject
    {
        public ModifiedValue<float> PullingSpeedModifier = new ModifiedValue<float>(1.0f);

        [Tooltip("The speed of recovering the hook")]
        [SerializeField] private float _PullingSpeed = 7.0f;
        /// <summary>
        /// The stored speed is multiplied by the modifier's GetMax result; for example, if GetMax
        /// returns 1.5, the default 7 becomes 10.5.
        /// </summary>
        public float PullingSpeed { get => _PullingSpeed * PullingSpeedModifier.GetMax(); }

        [Tooltip("What's the minimum left of rope to be recovered")]
        [SerializeField] private float _MinRopeLength = 0.2f;
        public float MinRopeLength { get => _MinRopeLength; }

        [Tooltip("How fast does the rope texture scroll")]
        [SerializeField] private float _RopeScrollSpeed = 3.0f;
        public float RopeScrollSpeed { get => _RopeScrollSpeed; }
    }
}
