/*
 * Keeps a list of on-screen control hints in step with a set of key bindings, with one
 * instantiated entry per binding held in a dictionary. Populate compares the incoming bindings
 * with the dictionary: it destroys entries whose binding has gone, creates entries from the
 * template for new bindings, then reorders rows by priority and rebuilds the canvas. Collapse and
 * Expand show or hide the holder of all rows, and IsCollapsed reads that state back. Clear
 * destroys every entry but does not refresh the canvas.
 */
using System.Collections.Generic;
using System.Linq;
using Sellaro.DeadliestCatch.Systems.Input;
using static Sellaro.DeadliestCatch.UserInterface.External.Messages;
using Sellaro.Messages;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.UserInterface.Panels
{
    public sealed class ControlsPanel : Panel
    {
        /// <summary>
        /// activeInHierarchy is also false while the panel itself is inactive, so a hidden panel
        /// reports as collapsed even if its holder is switched on.
        /// </summary>
        public bool IsCollapsed => !_ControlHintsHolder.gameObject.activeInHierarchy;

        [SerializeField, FoldoutGroup("References/Panel"), TitleGroup("References")]
        private RectTransform _ControlHintsHolder;

        [SerializeField, FoldoutGroup("References/Panel"), TitleGroup("References")]
        private ControlEntry _ControlHintEntry;

        private readonly Dictionary<KeyActionBinding, ControlEntry> _BindingEntryMap =
            new Dictionary<KeyActionBinding, ControlEntry>();

        public void Populate(List<KeyActionBinding> bindings)
        {
            // Remove entries not referenced in view models.
            foreach (KeyActionBinding toRemove in _BindingEntryMap.Keys.Except(bindings).ToList())
            {
                Destroy(_BindingEntryMap[toRemove].gameObject);
                _BindingEntryMap.Remove(toRemove);
            }

            // Create new entries based on view model references.
            foreach (KeyActionBinding toAdd in bindings.Except(_BindingEntryMap.Keys))
            {
                ControlEntry entry = CreateEntry(toAdd);
                _BindingEntryMap.Add(toAdd, entry);
            }

            Merge();
            Sort();
            RefreshCanvas();
        }

        public void Clear()
        {
            foreach (KeyValuePair<KeyActionBinding, ControlEntry> pair in _BindingEntryMap)
                Destroy(pair.Value.gameObject);

            _BindingEntryMap.Clear();
        }

        public void Collapse()
        {
            _ControlHintsHolder.gameObject.SetActive(false);
            RefreshCanvas();
        }

        public void Expand()
        {
            _ControlHintsHolder.gameObject.SetActive(true);
            RefreshCanvas();
        }

        /// <summary>
        /// Switches the panel off and on, then forces every canvas to update, so the layout takes
        /// in added, removed or reordered rows at once.
        /// </summary>
        private void RefreshCanvas()
        {
            gameObject.SetActive(false);
            gameObject.SetActive(true);

            Canvas.ForceUpdateCanvases();
        }

        private void Merge()
        {
        }

        /// <summary>
        /// Highest Priority becomes sibling index 0. For example, priorities 5, 1 and 3 end up in
        /// the order 5, 3, 1. Equal priorities keep the order in which the keys enumerate.
        /// </summary>
        private void Sort()
        {
            List<KeyActionBinding> sorted =
                _BindingEntryMap.Keys.OrderByDescending(x => x.Priority).ToList();

            for (int i = 0; i < sorted.Count; i++)
                _BindingEntryMap[sorted[i]].transform.SetSiblingIndex(i);
        }

        /// <summary>
        /// The template's GameObject is cloned under the holder, and the clone's ControlEntry is
        /// then initialized with its binding.
        /// </summary>
        private ControlEntry CreateEntry(KeyActionBinding binding)
        {
            ControlEntry controlEvent = Instantiate(_ControlHintEntry.gameObject, _ControlHintsHolder).GetComponent<ControlEntry>();
            controlEvent.Initialize(binding);
            return controlEvent;
        }
    }
}
