/*
 * An asset holding an inspector-edited list of EntityType entries and answering membership checks
 * on it.
 */
using Sellaro.DeadliestCatch.Gameplay;
using UnityEngine;
using System.Collections.Generic;

namespace Sellaro.DeadliestCatch.Systems.Entities
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Systems/Entities/EntityType List")]
    public sealed class EntityTypeList : ScriptableObject
    {
        /// <summary>
        /// Returns the stored list itself, so changes made through it alter the asset's list.
        /// </summary>
        public List<EntityType> Descriptors => _Descriptors;

        [SerializeField] private List<EntityType> _Descriptors = new List<EntityType>();

        public bool Includes(EntityType descriptor) => _Descriptors.Contains(descriptor);
    }
}
