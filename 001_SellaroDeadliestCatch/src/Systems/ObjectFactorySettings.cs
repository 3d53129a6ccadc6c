/*
 * Asset that maps each entity type to the starting state that ObjectFactory.Create(EntityType)
 * builds from; Odin serialization lets different state classes share one dictionary.
 */
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using System.Collections.Generic;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Systems/Object Factory")]
    public sealed class ObjectFactorySettings : SerializedScriptableObject
    {
        [OdinSerialize] public Dictionary<EntityType, IEntityState> Factories;
    }
}
