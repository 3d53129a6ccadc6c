/*
 * Spawns navigation agents and waypoints from prefabs under their root transforms and keeps a list
 * of the agents it spawned. Agents are placed with a warp to the agent root. Waypoints go through
 * the Zenject container so that they register with NavigationSystem themselves. Routing an agent
 * to a waypoint just forwards the waypoint's position.
 */
#region Usings

using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

#endregion

namespace Sellaro.DeadliestCatch.Gameplay.Navigation
{
    public sealed class NavigationSystemComponent : MonoBehaviour
    {
        #region Public Properties

        /// <summary>
        /// Returns the live list, so changes made by callers affect what this component tracks.
        /// </summary>
        public List<NavigationAgentComponent> Agents => _Agents;

        #endregion


        #region Public Methods

        public void SetWaypointAsAgentDestination(NavigationAgentComponent navigationAgentComponent, NavigationWaypointComponent navigationWaypoint)
        {
            // Reads the position once; moving the waypoint later does not update the agent's
            // target.
            navigationAgentComponent.SetDestination(navigationWaypoint.Position);
        }

        public NavigationAgentComponent AddAgent()
        {
            var navigationAgent = Instantiate(_NavitagtionAgentComponentPrefab, _NavigationAgentRoot);
            // Warp places the NavMeshAgent itself at the root's position before the agent is
            // listed and returned.
            navigationAgent.TeleportToPosition(_NavigationAgentRoot.transform.position);
            _Agents.Add(navigationAgent);
            return navigationAgent;
        }

        public NavigationWaypointComponent AddWaypoint()
        {
            // Made through the container, so the new waypoint is injected before its Awake
            // registers it with the navigation system.
            return _Container.InstantiatePrefabForComponent<NavigationWaypointComponent>(_NavitagtionWaypointComponentPrefab, _NavigationWaypointsRoot);
        }

        #endregion
        #region Private Fields

        [SerializeField]
        [BoxGroup("Agents")]
        private readonly List<NavigationAgentComponent> _Agents = new List<NavigationAgentComponent>();

        [UnityEngine.SerializeField, BoxGroup("Agents")]
        private NavigationAgentComponent _NavitagtionAgentComponentPrefab;

        [UnityEngine.SerializeField, BoxGroup("Agents")]
        private Transform _NavigationAgentRoot;

        [UnityEngine.SerializeField, BoxGroup("Waypoints")]
        private NavigationWaypointComponent _NavitagtionWaypointComponentPrefab;

        [UnityEngine.SerializeField, BoxGroup("Waypoints")]
        private Transform _NavigationWaypointsRoot;

        /// <summary>
        /// Filled by Zenject injection; AddWaypoint depends on it.
        /// </summary>
        [Zenject.Inject]
        private Zenject.DiContainer _Container;

        #endregion
    }
}
