/*
 * Maps each subtask blocker type to a sprite, using a list of entries that is edited in the
 * inspector. Lookup is a linear search in which the first entry with the type wins, and a type
 * with no entry throws.
 */
using System;
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    [Serializable]
    public sealed class BlockerEntry
    {
        /// <summary>
        /// Type is read-only in the inspector, so an entry's type comes from this constructor.
        /// </summary>
        public BlockerEntry(Subtask.BlockerType type)
        {
            Type = type;
        }

        [HideLabel, VerticalGroup("Left"), ReadOnly]
        public Subtask.BlockerType Type;
        [HideLabel, PreviewField(100), VerticalGroup("Right")]
        public Sprite Sprite;
    }

    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Gameplay/Crew Management/Subtask Blockers")]
    public sealed class SubtaskBlockerSprites : ScriptableObject
    {
        [SerializeField]
        [ListDrawerSettings(Expanded = true)]
        private List<BlockerEntry> _Blockers;

        public Sprite this[Subtask.BlockerType type]
        {
            get
            {
                // Matching is linear and the first entry with the type wins. An entry whose Sprite
                // is unset returns null rather than throwing.
                BlockerEntry entry = _Blockers.Find(x => x.Type == type);

                if (entry != null)
                    return entry.Sprite;
                else
                    throw new ArgumentException("Blocker type " + type + " does not exist in any entries!");
            }
        }
    }
}
