/*
 * Asset that defines a storage: its StorageTypes value, the entity types it accepts and a list of
 * typed extensions. ItemsStorage reads Type and Constraints when it is built.
 */
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sirenix.OdinInspector;
using System;
using System.Linq;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Equipment
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Equipment/Storage")]
    [HideMonoScript]
    public sealed class StoragePreset : ScriptableObject
    {
        public StorageTypes Type => _Type;
        public EntityTypeList Constraints => _Constraints;

        [SerializeField] private StorageTypes _Type;

        [SerializeField]
        [InlineEditor(Expanded = true, ObjectFieldMode = InlineEditorObjectFieldModes.Hidden)]
        private EntityTypeList _Constraints;

        [SerializeField] private StorageExtensionsList _Extensions;

        /// <summary>
        /// Returns the one extension assignable to T and throws ArgumentException when none
        /// matches. Two matches make Single throw InvalidOperationException.
        /// </summary>
        public T QueryExtension<T>() where T : class
        {
            if (_Extensions.Extensions.Exists(x => x is T))
            {
                return _Extensions.Extensions.Single(x => x is T) as T;
            }

            throw new ArgumentException("Preset does not contain modifier that match the condition!");
        }

        /// <summary>
        /// Catches only the no-match ArgumentException and returns false with a null extension; an
        /// InvalidOperationException from two matches still propagates.
        /// </summary>
        public bool TryQueryExtension<T>(out T extension) where T : class
        {
            try
            {
                extension = QueryExtension<T>();
            }
            catch (ArgumentException)
            {
                extension = null;
                return false;
            }

            return true;
        }
    }
}
