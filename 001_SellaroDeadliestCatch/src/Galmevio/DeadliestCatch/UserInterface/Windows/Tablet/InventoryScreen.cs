/*
 * Builds and periodically refreshes tablet inventory rows, one per entity type, from the injected
 * item storages and from the crab pots on the vessel. On enable it refreshes at once, hands the
 * row list to the filters, and starts a slow-update coroutine that refreshes again every
 * _UpdateFrequency seconds; disabling pauses that coroutine and destroying removes all rows. A
 * refresh looks up the preset for a type, reuses the row already showing that type or clones the
 * template into the content holder, and passes it a count and a list of per-item durability and
 * name models.
 */
using System.Collections.Generic;
using System.Linq;
using MEC;
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.Gameplay;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Localization;
using Sellaro.DeadliestCatch.Structure;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.UserInterface.Windows.Tablet;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;
using CrabPot = Sellaro.DeadliestCatch.Gameplay.CrabPot.CrabPot;

namespace Galmevio.DeadliestCatch.UserInterface.Windows.Tablet
{
    public class InventoryScreen : MonoBehaviour
    {
        /// <summary>
        /// Rows created so far; lookups match on DisplayedEntityType, so each type gets at most one
        /// row. The same list is handed to _Filters as its source.
        /// </summary>
        private List<InventoryEntry> _InventoryEntries =
            new List<InventoryEntry>();

        [SerializeField] [BoxGroup("Settings")] [SuffixLabel("in seconds")]
        private float _UpdateFrequency;
        
        [SerializeField] [BoxGroup("References")]
        private InventoryEntry _TemplateEntry;

        [SerializeField] [BoxGroup("References")]
        private RectTransform _ContentHolder;

        [SerializeField] [BoxGroup("References/ItemsDatabase")] [HideLabel]
        private ItemsDatabase _ItemsDatabase;

        [SerializeField] [BoxGroup("Filters")]
        private InventoryFilters _Filters;

        [Inject]
        private List<ItemsStorage> _Storages;
        
        [Inject]
        private CrabPotSystem _CrabPotSystem;

        private List<SubcontentEntryModel> _SubcontentEntryModels;

        private CoroutineHandle _RefreshCoroutineHandle;

        private void OnEnable()
        {
            RefreshList();
            
            // Called after RefreshList so the filters receive an already populated list.
            _Filters.SetSourceList(_InventoryEntries, true);
            
            _RefreshCoroutineHandle = Timing.RunCoroutine(RefreshCO(), Segment.SlowUpdate);
        }

        private void OnDisable()
        {
            Timing.PauseCoroutines(_RefreshCoroutineHandle);
        }

        private void OnDestroy()
        {
            RemoveEntries();
        }

        private void RefreshList()
        {
            int i = 0;
            
            foreach (var storage in _Storages)
            {
                foreach (EntityType type in storage.Content.Keys)
                {
                    RefreshEntryByEntityType(type, storage.Content[type].Count);
                    i++;
                }
            } 
            
            // Vessel pots are handled after the storages, so a CrabPot row gets its count and
            // sub-list from the vessel.
            RefreshPotItems();
        }

        private void RefreshEntryByEntityType(EntityType type, int count)
        {
            // The existing row is matched against the preset's EntityType, not against the type
            // argument directly.
            ItemPreset preset = _ItemsDatabase.QueryPresetWithType(type);

            InventoryEntry foundInventoryEntry = _InventoryEntries.FirstOrDefault(entry =>
                entry.DisplayedEntityType.Equals(preset.EntityType));
            
            if(foundInventoryEntry==null)
            {
                InventoryEntry inventoryEntry = Instantiate(_TemplateEntry, _ContentHolder);
                // CrabPot rows list the pots on the vessel; every other type lists the items from
                // storage.
                inventoryEntry.UpdateValues(
                    preset.Icon, 
                    preset.NameLocalizedString, 
                    preset.DescriptionLocalizedString, 
                    type, 
                    count, 
                    type == EntityType.CrabPot ? GetPotsFromVessel() : GetItemsOfTypeFromStorages(type));
                _InventoryEntries.Add(inventoryEntry);
                return;
            }

            foundInventoryEntry.UpdateValues(
                preset.Icon, 
                preset.NameLocalizedString, 
                preset.DescriptionLocalizedString, 
                type, 
                count, 
                type == EntityType.CrabPot ? GetPotsFromVessel() : GetItemsOfTypeFromStorages(type));
        }

        private void RefreshPotItems()
        {
            // With no pots aboard, no pot row is created or updated, and an existing one keeps its
            // last values.
            if (_CrabPotSystem.OnVessel.Count <= 0)
                return;
            
            // The first pot only supplies the entity type; the count is the size of the whole
            // vessel list, e.g. 5 pots aboard give a count of 5.
            CrabPot randomPot = _CrabPotSystem.OnVessel[0];
            RefreshEntryByEntityType(((IEntity)randomPot).Type, _CrabPotSystem.OnVessel.Count);
        }
        
        private List<SubcontentEntryModel> GetItemsOfTypeFromStorages(EntityType type)
        {
            List<SubcontentEntryModel> itemModels = new List<SubcontentEntryModel>();
            
            // Sub-items are read from the first storage whose content holds the type.
            ItemsStorage singleStorageContainingSingleType =
                _Storages.First(storage => storage.Content.ContainsKey(type));

            if (singleStorageContainingSingleType == null)
                return new List<SubcontentEntryModel>();

            foreach (var item in singleStorageContainingSingleType.Content[type])
            {
                // Items that are not IDurableEquipment are shown at full durability, 1.0.
                float durability = 1.0f;
                if (item is IDurableEquipment deteriorable)
                {
                    durability = deteriorable.Durability;
                }
			
                itemModels.Add(new SubcontentEntryModel(
                    durability,
                    _ItemsDatabase.QueryPresetWithType(type).NameLocalizedString)
                );
            }

            return itemModels;
        }

        private List<SubcontentEntryModel> GetPotsFromVessel()
        {
            List<SubcontentEntryModel> itemModels = new List<SubcontentEntryModel>();

            foreach (CrabPot crabPot in _CrabPotSystem.OnVessel)
            {
                float durability = 1.0f;
                // Durability is read through IDeteriorable; a null slot in the vessel list stays
                // at 1.0.
                IDeteriorable deteriorable = crabPot;
                
                if (crabPot != null)
                {
                    durability = deteriorable.Durability;
                }
			
                itemModels.Add(new SubcontentEntryModel(
                    durability,
                    _ItemsDatabase.QueryPresetWithType(EntityType.CrabPot).NameLocalizedString)
                );
            }

            return itemModels;
        }

        private void RemoveEntries()
        {
            // Walking backwards keeps RemoveAt from shifting entries that have not been visited
            // yet.
            for (int i = _InventoryEntries.Count - 1; i >= 0; i--)
            {
                Destroy(_InventoryEntries[i].gameObject);
                _InventoryEntries.RemoveAt(i);
            }
        }

        private IEnumerator<float> RefreshCO()
        {
            // The loop stops once the GameObject is inactive. The wait comes before the refresh,
            // because OnEnable has already refreshed once.
            while (gameObject.activeSelf)
            {
                yield return Timing.WaitForSeconds(_UpdateFrequency);
                
                RefreshList();
            }
        }
        
        /// <summary>
        /// Immutable model for one item inside a row, holding its durability and localized name.
        /// </summary>
        public sealed class SubcontentEntryModel
        {
            public readonly float Durability;
            public readonly localized_string Name;
        
            public SubcontentEntryModel(
                float durability,
                localized_string name
                )
            {
                Durability = durability;
                Name = name;
            }
        }
    }
}
