/*
 * Lists an ItemsStorage as rows, one per group of items that share an entity type and a rounded
 * durability. Setting properties sets the header, scrolls to the top and rebuilds the list.
 * EvaluateEntries builds the row data, VerifyElementsCount grows or shrinks the row list to match
 * using a Zenject factory, and RefreshEntryProperties fills rows in order. Selecting a row
 * requests close, then reports the entity type together with the index of that group's first item
 * in the storage list for that type.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Sellaro.Core;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using static Sellaro.DeadliestCatch.Gameplay.Equipment.StorageInstaller;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.GameData.Database;
using Sellaro.DeadliestCatch.UserInterface.Windows;
using Sellaro.Messages;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Zenject;
using UnityEngine.Assertions;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;

#endregion

namespace Sellaro.DeadliestCatch.UserInterface.Windows
{
    public sealed class StorageContainerWindow : Window<StorageContainerProperties>
    {
        [Serializable]
        public sealed class ShowMessage
        {
            public StorageContainerProperties Properties;
        }

        [SerializeField]
        [TitleGroup("References")]
        [FoldoutGroup("References/Window")]
        private TextMeshProUGUI _WindowName;

        [SerializeField]
        [FoldoutGroup("References/Window")]
        private ScrollRect _ScrollRect;

        [SerializeField]
        [FoldoutGroup("References/Window")]
        private StorageContainerEntry _TemplateEntry;

        /// <summary>
        /// Rows come from this factory and are parented beside _TemplateEntry. The template itself
        /// is not filled or shown here.
        /// </summary>
        [Inject] private StorageContainerEntryFactory _StorageContainerEntryFactory;

        /// <summary>
        /// Row i displays entry data i. VerifyElementsCount keeps the two counts equal before
        /// RefreshEntryProperties indexes into this list.
        /// </summary>
        private readonly List<StorageContainerEntry> _EquipmentEntries = new List<StorageContainerEntry>();

        protected override void OnPropertiesSet()
        {
            _WindowName.text = Properties.Header;
            // A normalized position of 1 is the top of the scroll view, so each rebuild starts
            // from the first row.
            _ScrollRect.verticalNormalizedPosition = 1f;
            EvaluateEntries(Properties.Storage);
        }

        private void EvaluateEntries(ItemsStorage container)
        {
            var entryInfos = container.Content
                .SelectMany((kvp) =>
                {
                    // Grouping key: non-durable items use 100, meaning full. Durable items use
                    // their durability in percent, rounded up, so 0.734 gives 74, and items within
                    // the same whole percent share one row.
                    return kvp.Value.GroupBy((IItem data) =>
                        {
                            var durable = data as IDurableEquipment;
                            if (durable == null) return 100f;
                            else
                            {
                                return Mathf.CeilToInt(durable.Durability * 100);
                            }
                        })
                        .Select(group => new StorageContainerEntry.Properties
                        {
                            Count = group.Count(),
                            Durability = group.Key * 0.01f,
                            Preset = ScriptableObjectSingleton<GameDatabase>.Instance.Items.QueryPresetWithType(kvp.Key),
                            OnSelected = () =>
                            {
                                // Close is requested before the callback runs. The reported index
                                // points at the first item in the group, so any item in the group
                                // stands for the whole row.
                                this.OnCloseRequest(this);
                                Properties.OnSelected?.Invoke(kvp.Key, kvp.Value.IndexOf(group.First()));
                                Debug.Log($"Selected: {kvp.Key} with index {kvp.Value.IndexOf(group.First())}");
                            }
                        })
                        .ToList();
                })
                .ToList();

            // Counts are matched first, because RefreshEntryProperties indexes rows by data
            // position and would go out of range with too few rows.
            VerifyElementsCount(entryInfos.Count);
            RefreshEntryProperties(entryInfos);
        }

        /// <summary>
        /// For example, 3 rows and a count of 5 create two new rows, while a count of 1 destroys
        /// rows 2 and then 1 from the end.
        /// </summary>
        private void VerifyElementsCount(int count)
        {
            if (_EquipmentEntries.Count == count)
                return;

            if (_EquipmentEntries.Count < count)
            {
                while (_EquipmentEntries.Count < count)
                {
                    CreateEntry();
                }

                return;
            }

            while (_EquipmentEntries.Count > count)
            {
                DestroyEntry(_EquipmentEntries.Count - 1);
            }
        }

        private void CreateEntry()
        {
            var entry = _StorageContainerEntryFactory.Create();
            entry.transform.SetParent(_TemplateEntry.transform.parent, false);
            entry.gameObject.SetActive(true);

            _EquipmentEntries.Add(entry);
        }

        /// <summary>
        /// The row is removed from the list immediately, while Unity's Destroy removes the object
        /// only after the current frame's update.
        /// </summary>
        private void DestroyEntry(int index)
        {
            var entry = _EquipmentEntries[index];
            _EquipmentEntries.Remove(entry);
            Destroy(entry.gameObject);
        }

        /// <summary>
        /// Relies on _EquipmentEntries holding at least as many rows as entryProperties, which the
        /// preceding VerifyElementsCount call ensures.
        /// </summary>
        private void RefreshEntryProperties(IReadOnlyList<StorageContainerEntry.Properties> entryProperties)
        {
            for (var i = 0; i < entryProperties.Count; i++)
            {
                _EquipmentEntries[i].SetData(entryProperties[i]);
            }
        }
    }
}
