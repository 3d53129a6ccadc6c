/*
 * When Zenject calls Construct, each emergency AssignmentSlot receives the assignment at the same
 * index in the injected EmergencyManagement.
 */
using System.Collections.Generic;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement {
    public sealed class EmergencyPanel : MonoBehaviour {
        [SerializeField] private List<AssignmentSlot> _EmergencySlots;

        [Inject]
        public void Construct(EmergencyManagement emergency) {
            Emergency = emergency;

            // The manager's list must hold at least as many assignments as there are slots, or
            // indexing throws.
            for (int i = 0; i < _EmergencySlots.Count; i++) {
                _EmergencySlots[i].Assignment = Emergency._Assignments[i];
            }
        }

        private EmergencyManagement Emergency { get; set; }
    }
}
