/*
 * Shows and hides inventory rows in response to filter toggles. SetSourceList must supply the rows
 * before any filter event fires, since both handlers iterate over them. It can also push each
 * filter component's StartApplied value into that component. Handlers are attached only while this
 * component is enabled.
 */
using Sellaro.DeadliestCatch.GameData;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
    public class InventoryFilters : MonoBehaviour
    {
        [SerializeField] private List<InventoryFilterComponent> _Filters;
        private List<InventoryEntry> _Entries;

        public void SetSourceList(List<InventoryEntry> entries, bool initializeToggle = false)
        {
            _Entries = entries;

            // Without this flag, only the row list is replaced and the filter components keep
            // their current values.
            if (initializeToggle == true)
            {
                foreach (var filter in _Filters)
                {
                    filter.UpdateValue(filter.StartApplied);
                }
            }
        }

        private void OnEnable()
        { 
            RegisterFilters();
        }

        private void OnDisable()
        {
            UnregisterFilters();
        }

        private void RegisterFilters()
        {
            foreach (var filter in _Filters)
            {
                filter.FilterApplied += FilterAdded;
                filter.FilterRemoved += FilterRemoved;
            }
        }

        private void UnregisterFilters()
        {
            foreach (var filter in _Filters)
            {
                filter.FilterApplied -= FilterAdded;
                filter.FilterRemoved -= FilterRemoved;
            }
        }

        /// <summary>
        /// Only activates rows whose type the filter contains; rows of other types are left as they
        /// are.
        /// </summary>
        private void FilterAdded(InventoryFilter filter)
        {
            foreach (var entry in _Entries)
            {
                if (filter.ContainsType(entry.DisplayedEntityType))
                    entry.gameObject.SetActive(true);
            }
        }

        private void FilterRemoved(InventoryFilter filter)
        {
            foreach (var entry in _Entries)
            {
                if (filter.ContainsType(entry.DisplayedEntityType))
                    entry.gameObject.SetActive(false);
            }

            // If no filter component is still active, the component holding the removed filter
            // gets UpdateValue(true); when no component holds it, nothing more happens.
            var isAnyFilterEnabled = false;

            foreach (var availableFilter in _Filters)
            {
                if (availableFilter.IsActive == false)
                    continue;

                isAnyFilterEnabled = true;
                break;
            }

            if (isAnyFilterEnabled == true)
                return;

            var apply = _Filters.FirstOrDefault(x => x.Filter == filter);

            if (apply == null)
                return;

            apply.UpdateValue(true);
        }
    }
}
