/*
 * Holds an inspector-set wear of 0–100 percent per use and exposes it as a fraction, so 25 gives
 * 0.25.
 */
using System;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    [Serializable]
    public sealed class DeteriorationFixedValue
    {
        [SerializeField, HideLabel, PropertyRange(0, 100), SuffixLabel("percent per single use")]
        private float _DeteriorationPercentage;
        public float DeteriorationPerUse => _DeteriorationPercentage * 0.01f;
    }
}
