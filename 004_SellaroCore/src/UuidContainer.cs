/*
 * Scene component that maps components to UuidStorage assets through a serialized list, searched
 * linearly by component reference.
 */
using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;
using System;

namespace Sellaro.Core
{
    public class UuidContainer : MonoBehaviour
    {
        [SerializeField] List<Mapping> _Mappings;
        public UuidStorage this[Component uuid]
        {
            get
            {
                // Null when the list is missing or no mapping matches.
                return _Mappings?.Find(x => x.Uuid == uuid)?.Storage;
            }
            set
            {
                // Updating a matched entry keeps one mapping per component; only unmatched
                // components get a new entry.
                var existingMapping = _Mappings.Find(x => x.Uuid == uuid);
                if (existingMapping != null)
                {
                    existingMapping.Storage = value;
                    return;
                }
                _Mappings.Add(new() { Uuid = uuid, Storage = value });
            }
        }

        [Serializable]
        class Mapping
        {
            [HideLabel]
            [HorizontalGroup]
            public UuidStorage Storage;
            [HideLabel]
            [HorizontalGroup]
            [LabelWidth(40)]
            public Component Uuid;
        }
    }
}
