/*
 * Builds the crew avatar UI. Refresh destroys every slot it created, then makes one CrewmanSlot
 * per current crew member and places it in the drag-and-drop cell with the same index. Start
 * builds the panel once and rebuilds it whenever a crewman is added or removed.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement {
    public sealed class CrewPanel : MonoBehaviour {
        [SerializeField] private List<DragAndDropCell> _Cells;

        [SerializeField] private CrewmanSlot _Prefab;

        private readonly List<CrewmanSlot> _Slots = new List<CrewmanSlot>();

        [ButtonAttribute]
        public void Refresh() {
            foreach (CrewmanSlot slot in _Slots) {
                UltimateWater.Utilities.Destroy(slot.gameObject);
            }

            _Slots.Clear();

            // The cell list needs at least CurrentCrewSize entries, because crewman i always goes
            // into _Cells[i].
            for (int i = 0; i < Crew.CurrentCrewSize; i++) {
                Crewman crew = Crew.Crewmen[i];

                CrewmanSlot slot = Instantiate(_Prefab);

                slot.Avatar.sprite = crew.Avatar;
                slot.Crewman = crew;

                _Slots.Add(slot);

                _Cells[i].AddItem(slot.GetComponent<DragAndDropItem>());

                slot.gameObject.SetActive(true);
            }
        }

        void Start() {
            Refresh();

            Crew.CrewmanAdded += (sender, args) => { Refresh(); };
            Crew.CrewmanRemoved += (sender, args) => { Refresh(); };
        }

        [Inject, UsedImplicitly] private Crew Crew { get; set; }
    }
}
