/*
 * Asset describing a grinder: a list of allowed entity types and a list of extensions that callers
 * look up by type.
 */
using System;
using System.Linq;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.Equipment
{
    [HideMonoScript]
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Equipment/Grinder")]
    public sealed class GrinderPreset : SerializedScriptableObject
    {
        [SerializeField, InlineEditor(ObjectFieldMode = InlineEditorObjectFieldModes.Hidden, Expanded = true)] private EntityTypeList _Constraints;
        [SerializeField] private GrinderExtensionsList _Extensions;

        public EntityTypeList Constraints => _Constraints;

        /// <summary>
        /// Checks Exists, then calls Single. No match throws ArgumentException, and more than one
        /// match makes Single throw InvalidOperationException.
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
        /// Turns only the no-match ArgumentException into false with a null extension. The
        /// InvalidOperationException for duplicate matches still propagates.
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
