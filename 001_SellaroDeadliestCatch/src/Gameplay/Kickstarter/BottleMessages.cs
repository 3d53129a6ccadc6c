/*
 * Asset that designers edit to set up bottle messages: an on/off flag, a spawn chance and a list
 * of localized messages. The rewards installer reads it to build the message collection and, only
 * when the flag is set, the trigger that rolls the chance.
 */
using System;
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Localization;
using Sellaro.DeadliestCatch.UserInterface;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Kickstarter
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Kickstarter/Create Bottle Messages")]
    public sealed class BottleMessages : ScriptableObject
    {
        [Serializable]
        public sealed class MessageInfo
        {
            [SerializeField]
            [HideLabel]
            private localized_string _Message = default;

            public string Message => _Message.Translation;
        }

        [SerializeField]
        [BoxGroup(GeneralInfoGroup)]
        private bool _Enabled = default;

        /// <summary>
        /// Probability per roll, from 0 to 1; the default 0.02 gives about one message per fifty
        /// rolls.
        /// </summary>
        [SerializeField]
        [BoxGroup(GeneralInfoGroup), PropertyRange(0, 1)]
        private float _SpawnChance = 0.02f;

        [SerializeField]
        [BoxGroup(GeneralInfoGroup)]
        private List<MessageInfo> _Collection = default;

        private const string GeneralInfoGroup = "General Info";

        public bool Enabled => _Enabled;
        public float SpawnChange => _SpawnChance;
        /// <summary>
        /// AsReadOnly wraps the serialized list, so callers cannot add or remove messages through
        /// it.
        /// </summary>
        public IReadOnlyList<MessageInfo> Collection => _Collection.AsReadOnly();
    }
}
