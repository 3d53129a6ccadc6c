/*
 * Reports its area type to the shared PlayerAreasEvents when a collider tagged Player enters it;
 * leaving is not reported. Unity calls OnTriggerEnter only for a trigger collider with a Rigidbody
 * on one of the two objects.
 */
#region Usings

using JetBrains.Annotations;
using UnityEngine;
using Zenject;

#endregion

namespace Sellaro.DeadliestCatch.Gameplay.PlayerAreasEvents
{
    [RequireComponent(typeof(Collider))]
    public sealed class PlayerAreaComponent : MonoBehaviour
    {
        #region Private Methods

        private void OnTriggerEnter(Collider other)
        {
            if (other.CompareTag("Player"))
            {
                _PlayerAreasEvents.InvokeOnEnterArea(_AreaType);
            }
        }

        #endregion


        #region Private Fields

        [SerializeField]
        private PlayerAreasEvents.AreaType _AreaType;

        [Inject]
        private PlayerAreasEvents _PlayerAreasEvents;

        #endregion
    }
}
