/*
 * Fills three assignment lists on the tablet each time it is enabled: other assignments,
 * pot-catching workflow assignments and pot-throwing workflow assignments. Each list goes to its
 * own collection component. The injected managers are read only on enable, so changes made while
 * the tablet is shown appear after the next enable.
 */
using System.Linq;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
    public sealed class AssignmentsComponent : MonoBehaviour
    {
        [SerializeField]
        private AssignmentsCollectionComponent _OtherAssignmentsCollection = default;
        
        [SerializeField]
        private AssignmentsCollectionComponent _PotCatchingAssignmentsCollection = default;
        
        [SerializeField]
        private AssignmentsCollectionComponent _PotThrowingAssignmentsCollection = default;

        [Inject]
        [UsedImplicitly]
        private WorkflowManagement _WorkflowAssignments = default;
        
        [Inject]
        [UsedImplicitly]
        private OtherAssignmentsManagement _OtherAssignments = default;

        private void OnEnable()
        {
            RefreshComponent();
        }

        private void RefreshComponent()
        {
            // Cooking assignments are filtered out. The filtered sequence is copied into a list,
            // so the collection receives a fixed snapshot.
            var otherAssignments = _OtherAssignments._Assignments.Where(x => x.Type != Assignments.Cooking);
            _OtherAssignmentsCollection.Bind(otherAssignments.ToList().AsReadOnly());
            _PotCatchingAssignmentsCollection.Bind(_WorkflowAssignments._PotCatchingFlow._WorkflowAssignments.AsReadOnly());
            _PotThrowingAssignmentsCollection.Bind(_WorkflowAssignments._PotThrowingFlow._WorkflowAssignments.AsReadOnly());
        }
    }
}
