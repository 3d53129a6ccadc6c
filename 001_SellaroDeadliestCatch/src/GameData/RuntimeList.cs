using System;
using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.GameData
{
    public abstract class RuntimeList<T> : ScriptableObject, ISerializationCallbackReceiver
    {
        [NonSerialized, ShowInInspector, HideInEditorMode]
        [BoxGroup("Queue", true, false, 16)]
        public List<T> RuntimeItems = new List<T>();

        [BoxGroup("Queue", true, false, 16), HideInPlayMode]
        public List<T> InitialItems = new List<T>();

        /// <summary>
        /// Appends to RuntimeItems without clearing it first, so each deserialization adds another
        /// copy of InitialItems.
        /// </summary>
        void ISerializationCallbackReceiver.OnAfterDeserialize()
        {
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
