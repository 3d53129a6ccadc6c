/*
 * The base for list assets that keep designer-set initial items apart from runtime items. Each
 * deserialization refills the runtime list from the initial items, so changes made at runtime are
 * never written back to the asset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.GameData
{
    public abstract class RuntimeList<T> : ScriptableObject, ISerializationCallbackReceiver
    {
        /// <summary>
        /// NonSerialized, so this list is never saved; the inspector shows it only in play mode,
        /// while InitialItems shows only in edit mode.
        /// </summary>
        [NonSerialized, ShowInInspector, HideInEditorMode]
        [BoxGroup("Queue", true, false, 16)]
        public List<T> RuntimeItems = new List<T>();

        [BoxGroup("Queue", true, false, 16), HideInPlayMode]
        public List<T> InitialItems = new List<T>();

        /// <summary>
        /// Resets RuntimeItems to a copy of InitialItems on each deserialization.
        /// </summary>
        void ISerializationCallbackReceiver.OnAfterDeserialize()
        {
            RuntimeItems.Clear();
            // The runtime list is a separate list, but it holds the same values or references as
            // the initial list.
            foreach (var item in InitialItems)
            {
                RuntimeItems.Add(item);
            }
        }

        void ISerializationCallbackReceiver.OnBeforeSerialize()
        {
        }
    }
}
