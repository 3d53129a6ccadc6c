/*
 * Keeps a row of progress-step widgets matched to a count set from outside. UpdateStepsCount
 * stores the count and rebuilds, and OnEnable rebuilds again. A rebuild hides the whole object
 * when the count is zero or less. It then clones the template into the container until the list is
 * long enough, or destroys entries from the end of the list until it is short enough.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.UserInterface.Windows.Tablet
{
    public sealed class AssignmentProgressComponent : MonoBehaviour
    {
        [SerializeField]
        [BoxGroup(_ReferencesGroup)]
        private AssignmentProgressStepComponent _AssignmentProgressStepTemplate = default;
        
        [SerializeField]
        [BoxGroup(_ReferencesGroup)]
        private Transform _Container = default;

        private readonly List<AssignmentProgressStepComponent> _Steps = new List<AssignmentProgressStepComponent>();

        private int _StepsCount = default;

        private const string _ReferencesGroup = "References";
        
        public IReadOnlyList<AssignmentProgressStepComponent> Steps => _Steps.AsReadOnly();

        public void UpdateStepsCount(int steps)
        {
            _StepsCount = steps;
            
            RefreshComponent();
        }

        private void OnEnable()
        {
            RefreshComponent();
        }

        private void RefreshComponent()
        {
            if (gameObject == null)
            {
                return;
            }
            
            // A count of zero or less deactivates the object. When the count turns positive,
            // reactivation fires OnEnable, which finds the list already at the right size and
            // returns.
            gameObject.SetActive(_StepsCount > 0);

            if (_Steps.Count == _StepsCount)
            {
                return;
            }
                
            if (_Steps.Count < _StepsCount)
            {
                while (_Steps.Count < _StepsCount)
                {
                    var instance = Instantiate(_AssignmentProgressStepTemplate, _Container, false);
                    // Each new step is moved to the front of the container, so the newest entry in
                    // _Steps is the first child. The removal loop below takes from the end of the
                    // list, which is that first child.
                    instance.transform.SetAsFirstSibling();
                    instance.gameObject.SetActive(true);
                    _Steps.Add(instance);
                }
                
                return;
            }

            while (_Steps.Count > _StepsCount)
            {
                var step = _Steps[_Steps.Count - 1];
                _Steps.Remove(step);
                Destroy(step.gameObject);
            }
        }
    }
}
