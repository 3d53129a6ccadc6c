/*
 * Keeps one slot widget per assignment in a bound read-only list. Each slot is bound to its
 * assignment, the definition looked up by that assignment's type, and the shared blocker sprites.
 * Bind stores the list and rebuilds; Awake and OnEnable rebuild again, but do nothing until a list
 * has been bound. Slots are created through the Zenject container so their injected fields are
 * filled, then parented under this object.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
    public sealed class AssignmentsCollectionComponent : MonoBehaviour
    {
        [SerializeField]
        [BoxGroup(_ReferencesGroup)]
        private AssignmentSlotComponent _AssignmentSlotTemplate = default;
        
        [Inject]
        [UsedImplicitly]
        private AssignmentDefinitions _Definitions = default;

        [Inject]
        [UsedImplicitly]
        private SubtaskBlockerSprites _SubtaskBlockerSprites = default;
        
        [Inject]
        [UsedImplicitly]
        private DiContainer _DiContainer = default;

        private readonly List<AssignmentSlotComponent> _AssignmentSlots = new List<AssignmentSlotComponent>();

        private ReadOnlyCollection<Assignment> _Assignments = default;

        private const string _ReferencesGroup = "References";

        public void Bind(ReadOnlyCollection<Assignment> assignments)
        {
            _Assignments = assignments;
            RefreshComponent();
        }

        private void Awake()
        {
            RefreshComponent();
        }

        private void OnEnable()
        {
            RefreshComponent();
        }

        private void RefreshComponent()
        {
            if (_Assignments == null)
            {
                return;
            }
            
            // The slot list is grown or trimmed to exactly the assignment count before binding, so
            // the loop below can index _AssignmentSlots for every assignment.
            if (_AssignmentSlots.Count < _Assignments.Count)
            {
                while (_AssignmentSlots.Count < _Assignments.Count)
                {
                    var instance = _DiContainer.InstantiatePrefabForComponent<AssignmentSlotComponent>(_AssignmentSlotTemplate);
                    // Passing false for worldPositionStays keeps the prefab's local layout instead
                    // of preserving its world position under the new parent.
                    instance.transform.SetParent(transform, false);
                    instance.gameObject.SetActive(true);
                    _AssignmentSlots.Add(instance);
                }
            }
            else
            {
                while (_AssignmentSlots.Count > _Assignments.Count)
                {
                    var slot = _AssignmentSlots[_AssignmentSlots.Count - 1];
                    _AssignmentSlots.Remove(slot);
                    Destroy(slot.gameObject);
                }
            }

            for (var index = 0; index < _Assignments.Count; index++)
            {
                // Every slot is rebound on each refresh, including slots that already existed, so
                // a reused slot shows whichever assignment is now at its index.
                _AssignmentSlots[index].Bind(
                    _Assignments[index],
                    _Definitions[_Assignments[index].Type], 
                    _SubtaskBlockerSprites);
            }
        }
    }
}
