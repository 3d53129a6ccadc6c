/*
 * When Zenject calls Construct, each side AssignmentSlot receives the assignment at the same index
 * in OtherAssignmentsManagement.
 */
using System.Collections.Generic;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement {
    public sealed class SidePanel : MonoBehaviour {
        [SerializeField] private List<AssignmentSlot> _SideSlots;

        [Inject] public void Construct(OtherAssignmentsManagement other) {
            Other = other;

            // The manager needs at least as many assignments as there are side slots, or indexing
            // throws.
            for (int i = 0; i < _SideSlots.Count; i++) {
                _SideSlots[i].Assignment = Other._Assignments[i];
            }
        }

        private OtherAssignmentsManagement Other { get; set; }
    }
}
