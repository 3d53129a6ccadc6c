/*
 * Story task that completes when bait is ground, either for any bait or only for one configured
 * bait type.
 */
using System;
using JetBrains.Annotations;
using static Sellaro.DeadliestCatch.Gameplay.Equipment.Grinder;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.Story
{
    [Serializable]
    public class GrindBaitStoryTask : StoryTask<BaitGround>
    {
        [SerializeField] private bool _AnyType;

        [HideIf("_AnyType")]
        [SerializeField, OnValueChanged("Validate", includeChildren: false)]
        private GrinderPreset _GrinderPreset;

        [HideIf("_AnyType")]
        [ShowIf("_GrinderPreset", true)]
        [SerializeField, OnValueChanged("Validate", includeChildren: false)]
        private EntityType _BaitType;

        internal override void Notify(BaitGround args)
        {
            // Any-type mode completes without reading the event.
            if (_AnyType)
            {
                Complete();
                return;
            }

            if (args.EntityType == _BaitType)
                Complete();
        }

        [UsedImplicitly]
        private void Validate()
        {
            if (_GrinderPreset == null) return;

            if (!_GrinderPreset.Constraints.Includes(_BaitType))
                _BaitType = EntityType.HerringBaitBlock;
        }
    }
}
