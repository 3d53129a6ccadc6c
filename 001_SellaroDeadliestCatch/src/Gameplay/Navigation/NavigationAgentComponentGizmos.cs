/*
 * Draws debug shapes with Popcron.Gizmos on every render, in edit mode too through ExecuteAlways.
 * It draws a green line from the object to the fixed world point (1,1,1), since Vector3.one is not
 * added to the position, and a cube using the object's position, rotation and world scale.
 */
#region Usings

using UnityEngine;
using Gizmos = Popcron.Gizmos;

#endregion

namespace Sellaro.DeadliestCatch.Gameplay.Navigation
{
    [ExecuteAlways]
    [RequireComponent(typeof(NavigationAgentComponent))]
    public sealed class NavigationAgentComponentGizmos : MonoBehaviour
    {
        #region Unity's Methods

        private void Start()
        {
            _NavMeshAgent = GetComponent<NavigationAgentComponent>();
        }

        private void Update()
        {
        }

        private void OnRenderObject()
        {
            Gizmos.Line(transform.position, Vector3.one, Color.green, true);
            Gizmos.Cube(transform.position, transform.rotation, transform.lossyScale, null, false);
        }

        #endregion


        #region Private Fields

        [SerializeField]
        private NavigationAgentComponent _NavMeshAgent;

        #endregion
    }
}
