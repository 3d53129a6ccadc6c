/*
 * A generic asset filter where designers list values in the inspector, and Contains reports
 * whether a given value is among them.
 */
using Sellaro.DeadliestCatch.GameData.Violations;
using Sellaro.DeadliestCatch.GameData.Tablet;
using Sirenix.OdinInspector;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData
{
    public class FilterGeneric<T> : ScriptableObject, IFilter<T>
    {
        [InfoBox("Add target values that you want to be filtered", InfoMessageType.Info)]
        [SerializeField]
        private List<T> _FilteredValues = new List<T>();

        public bool Contains(T type)
        {
            // Uses the type's default equality, so an empty list matches no value and duplicate
            // entries change nothing.
            return _FilteredValues.Contains(type);
        }
    }
}
