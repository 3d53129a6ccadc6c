using System;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    /// <summary>
    /// Тривиальный квест на починку предмета
    /// </summary>
    [Serializable]
    public sealed class RepairStoryTask : StoryTask<RepairableToolEventsArgs.ToolRepaired>
    {
        /// <summary>
        /// То что нужно починить
        /// </summary>
        [SerializeField] private EntityType _ItemType;
        
        /// <summary>
        /// Должны ли вещь быть полностью отремонтирована
        /// </summary>
        [SerializeField] private bool _Full;
        
        /// <summary>
        /// До какого состояния должен быть отремонтирован <see cref="_ItemType"/>
        /// </summary>
        [SerializeField, HideIf("_Full"), Range(0f, 1f)] private float _ToLevel;

        internal override void Notify(RepairableToolEventsArgs.ToolRepaired args)
        {
            // Repairs of other item types are ignored before any durability check.
            if (args.Repaired.Type != _ItemType)
                return;
            
            if (_Full)
            {
                // Full repair means durability of at least 1.0; otherwise _ToLevel, in the range 0
                // to 1, is the threshold.
                if (args.Repaired.Durability >= 1.0f)
                    Complete();
            }
            else
            {
                if (args.Repaired.Durability >= _ToLevel)
                    Complete();
            }
        }
    }
}
