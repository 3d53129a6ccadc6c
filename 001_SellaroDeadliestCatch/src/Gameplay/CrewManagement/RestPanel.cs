/*
 * Keeps the RestManagement that Zenject passes to Construct, next to a serialized list of rest
 * AssignmentSlots.
 */
using System.Collections.Generic;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement {
    public sealed class RestPanel : MonoBehaviour {
        [SerializeField] private List<AssignmentSlot> _RestSlots;

        [Inject]
        public void Construct(RestManagement rest) {
            Rest = rest;
        }

        private RestManagement Rest { get; set; }
    }
}
