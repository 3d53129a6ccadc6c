/*
 * Keeps one crewman card per crew member in step with the injected crew each time this object is
 * enabled. Cards are built from a template, parented under this transform and trimmed from the end
 * when the crew shrinks. Every card is then rebound to the crewman at its index. A card's request
 * to clear assignments goes to both the workflow manager and the other-assignments manager.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Localization;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
    public sealed class CrewmenScreenComponent : MonoBehaviour
    {
        [SerializeField, BoxGroup(_ReferencesGroup)]
        private CrewmanScreenComponent _CrewmanComponentTemplate;

        [SerializeField, BoxGroup("Settings")]
        private TextMeshProUGUI _CrewmanStatusText;

        [Inject, UsedImplicitly]
        private Crew _Crew;

        [Inject, UsedImplicitly]
        private WorkflowManagement _WorkflowManagement;

        [Inject, UsedImplicitly]
        private OtherAssignmentsManagement _OtherAssignmentsManagement;

        [Inject, UsedImplicitly]
        private DiContainer _DiContainer;

        private const string _ReferencesGroup = "References";

        private readonly List<CrewmanScreenComponent> _CrewmanScreens = new List<CrewmanScreenComponent>();

        private void OnEnable()
        {
            RefreshComponent();
        }

        private void RefreshComponent()
        {
            // Shows current over maximum crew size; for example, 3 of 5 crewmen reads "3/5".
            _CrewmanStatusText.text = $"{_Crew.CurrentCrewSize}/{_Crew.MaximumCrewSize}";

            // When the card count already matches, no cards are added or removed, but all cards
            // are still rebound below.
            if (_CrewmanScreens.Count < _Crew.CurrentCrewSize)
            {
                for (var index = _CrewmanScreens.Count; index < _Crew.CurrentCrewSize; index++)
                {
                    // Instantiating through the Zenject container lets the new card's own injected
                    // fields be filled.
                    var screen = _DiContainer.InstantiatePrefabForComponent<CrewmanScreenComponent>(
                        _CrewmanComponentTemplate);
                    // Passing false keeps the prefab's local layout values instead of preserving
                    // its world position.
                    screen.transform.SetParent(transform, false);
                    // Each copy is activated explicitly, so a template kept inactive in the scene
                    // still yields visible cards.
                    screen.gameObject.SetActive(true);
                    _CrewmanScreens.Add(screen);
                }
            }
            else
            {
                while (_CrewmanScreens.Count > _Crew.CurrentCrewSize)
                {
                    // Cards are removed from the end so that the remaining cards keep their
                    // indices into Crewmen.
                    var screen = _CrewmanScreens[_CrewmanScreens.Count - 1];
                    _CrewmanScreens.Remove(screen);
                    Destroy(screen.gameObject);
                }
            }

            for (var index = 0; index < _Crew.CurrentCrewSize; index++)
            {
                // Binding relies on Crewmen holding at least CurrentCrewSize entries, since index
                // runs up to CurrentCrewSize minus one.
                _CrewmanScreens[index].Bind(_Crew.Crewmen[index], index);
                _CrewmanScreens[index].RequestClearAssignments += ClearAssignments;
            }
        }

        /// <summary>
        /// Clears the crewman's assignments in both managers so that no stale assignment is left in
        /// either one.
        /// </summary>
        private void ClearAssignments(object sender, CrewmanScreenComponent.ClearAssignmentsArgs args)
        {
            _WorkflowManagement.ClearAssignments(args.Crewman);
            _OtherAssignmentsManagement.ClearAssignments(args.Crewman);
        }
    }
}
