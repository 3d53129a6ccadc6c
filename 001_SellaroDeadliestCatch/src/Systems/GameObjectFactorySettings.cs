/*
 * Asset that maps each entity type to the prefab GameObjectFactory spawns for it; Odin
 * serialization stores the dictionary.
 */
using Sellaro.DeadliestCatch.Gameplay;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using System.Collections.Generic;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Systems
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Systems/GameObject Factory")]
    public sealed class GameObjectFactorySettings : SerializedScriptableObject
    {
        [OdinSerialize] public Dictionary<EntityType, GameObject> Prefabs;
    }
}
