/*
 * Item preset asset that adds a weight and a list of typed extensions to the shared equipment
 * data. The weight is entered in kilograms and exposed as a Mass. QueryExtension returns the one
 * extension assignable to a requested type.
 */
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sirenix.OdinInspector;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Serialization;

namespace Sellaro.DeadliestCatch.GameData.Equipment
{
    [CreateAssetMenu(menuName = "Deadliest Catch/Game Data/Equipment/Item")]
    [HideMonoScript]
    public class ItemPreset : EquipmentPreset
    {
        private const string _StatsBoxGroup = "Split/Left/Stats";

        #region Weight
        /// <summary>
        /// Builds a new Mass from the stored kilograms on each read, so a stored 12.5 becomes
        /// Mass.FromKilograms(12.5f).
        /// </summary>
        public Mass Weight => Mass.FromKilograms(_InspectorWeight);

        [BoxGroup(_StatsBoxGroup)]
        [LabelText("Weight")]
        [SuffixLabel("in kilograms")]
        [MinValue(0)]
        [SerializeField]
        [FormerlySerializedAs("InspectorWeight")]
        private float _InspectorWeight;
        #endregion
        #region Extenstions
        public ItemExtensionsList Extensions;

        /// <summary>
        /// The type test "x is T" also matches subclasses and interface implementations. When
        /// nothing matches it throws ArgumentException, and when two extensions match, Single
        /// throws InvalidOperationException, so each queried type must match exactly one entry.
        /// </summary>
        public T QueryExtension<T>() where T : class
        {
            if (Extensions.Extensions.Exists(x => x is T))
            {
                return Extensions.Extensions.Single(x => x is T) as T;
            }

            throw new ArgumentException("Preset does not contain modifier that match the condition!");
        }
        #endregion


        #region Validation
        /// <summary>
        /// Odin-style validation helper: for a null prefab it fills in an error message and type
        /// and returns false; otherwise it leaves both refs untouched and returns true.
        /// </summary>
        private bool ValidatePrefab(GameObject prefab, ref string errorMessage, ref InfoMessageType? messageType)
        {
            if (prefab == null)
            {
                errorMessage = "Prefab object must be set!";
                messageType = InfoMessageType.Error;
                return false;
            }

            return true;
        }
        #endregion
    }
}
