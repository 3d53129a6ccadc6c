/*
 * Groups several FilterComponent toggles and answers whether an element of type V passes them:
 * Contains is true when any active filter whose object implements IFilter<V> contains the element.
 * The controller subscribes to every filter while enabled and raises FiltersChanged on each
 * change. It keeps at least one filter on by switching the last removed filter back on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sellaro.DeadliestCatch.GameData.Tablet;
using UnityEngine;

namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
    public class GenericFiltersController<T, U, V> : MonoBehaviour 
        where T : FilterComponent<U>
        where U : ScriptableObject
    {
        [SerializeField]
        private List<T> _Filters;

        public event Action FiltersChanged;
        
        public bool Contains(V element)
        {
            foreach (var filter in _Filters)
            {
                // Filters that are off, or whose object doesn't implement IFilter<V>, are skipped;
                // an empty list gives false.
                if (filter.IsActive && filter.Filter is IFilter<V> itemFilter && itemFilter.Contains(element))
                {
                    return true;
                }
            }

            return false;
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

        private void FilterAdded(U filter)
        {
            FiltersChanged?.Invoke();
        }

        private void FilterRemoved(U filter)
        {
            // This runs after the toggle has already switched off, so the removed filter reads
            // inactive here and the loop only finds other filters that are still on.
            var anyActive = false;
            
            //Check if any other filter is active
            foreach (var activeFilter in _Filters)
            {
                //We found another filter
                if (activeFilter.IsActive)
                {
                    anyActive = true;
                    break;
                }
            }

            //if there are active filters left we don't have to do anything
            if (anyActive)
            {
                FiltersChanged?.Invoke();
                return;
            }
            
            //if there are no filters active we keep the removed one active
            var defaultActiveFilter = _Filters.FirstOrDefault(x => x.Filter == filter);
                    
            if (defaultActiveFilter == null)
            {
                return;
            }
                    
            // Turning the toggle back on fires OnToggle, then FilterApplied, then FilterAdded, so
            // FiltersChanged is raised through that path; if the user turns off the last active
            // filter, it turns right back on.
            defaultActiveFilter.UpdateValue(true);
        }
    }
}
