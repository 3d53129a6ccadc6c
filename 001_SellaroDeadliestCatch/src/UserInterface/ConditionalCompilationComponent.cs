/*
 * Destroys itself as soon as it wakes, so at runtime only the required Selectable remains on the
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Sellaro.DeadliestCatch.UserInterface
{
    [RequireComponent(typeof(Selectable))]
    public sealed class ConditionalCompilationComponent : MonoBehaviour 
    {
        private void Awake() => Destroy(this);
    }
}
