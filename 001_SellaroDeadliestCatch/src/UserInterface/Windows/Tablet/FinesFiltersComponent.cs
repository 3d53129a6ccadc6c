/*
 * Shows and hides fine entry rows as the filter toggles are applied or removed. SetSourceList must
 * supply the entries before any filter event fires, because both handlers walk that list. The
 * handlers are subscribed only while this component is enabled. Applying a filter shows the
 * entries whose type it contains. Removing one hides them, and if no filter is left active, the
 * removed filter's component is set back to applied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sellaro.DeadliestCatch.GameData;
using UnityEngine;

namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
    public class FinesFiltersComponent : MonoBehaviour
    {
        [SerializeField]
        private List<FinesFilterComponent> _Filters;

        private List<FineEntryView> _Entries;

        /// <summary>
        /// The entries are stored before the toggles are pushed, so handlers raised by UpdateValue
        /// already see the new list.
        /// </summary>
        public void SetSourceList(List<FineEntryView> entries, bool initializeToggle = false)
        {
            _Entries = entries;

            if(!initializeToggle) return;

            foreach (var component in _Filters)
            {
                component.UpdateValue(component.StartApplied);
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
            foreach (var component in _Filters)
            {
                component.FilterApplied += FilterAdded;
                component.FilterRemoved += FilterRemoved;
            }
        }
        
        private void UnregisterFilters()
        {
            foreach (var component in _Filters)
            {
                component.FilterApplied -= FilterAdded;
                component.FilterRemoved -= FilterRemoved;
            }
        }

        private void FilterAdded(FinesFilter filter)
        {
            foreach (var entry in _Entries)
            {
                // Only entries whose type is in the filter are shown; entries of other types keep
                // their current visibility.
                if(!filter.Contains(entry.FineType)) continue;
                entry.gameObject.SetActive(true);
            }
        }

        private void FilterRemoved(FinesFilter filter)
        {
            foreach (var entry in _Entries)
            {
                if(!filter.Contains(entry.FineType)) continue;
                entry.gameObject.SetActive(false);
            }

            // This check runs after the hiding step, so the removed filter's own entries are
            // already hidden when it is re-applied.
            var isAnyFilterActive = false;
            
            foreach (var finesFilter in _Filters)
            {
                if(!finesFilter.IsActive) continue;
                isAnyFilterActive = true;
                break;
            }
            
            if(isAnyFilterActive) return;

            // Example: with only filter A on, removing A hides A's entries and then finds A's
            // component and sets it back to applied.
            var componentToEnable = _Filters.FirstOrDefault(x => x.Filter == filter);

            if(componentToEnable == null) return;
            
            componentToEnable.UpdateValue(true);
        }
    }
}
