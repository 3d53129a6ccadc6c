using System.Collections.Generic;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Debug
{
    public class CageDebug : MonoBehaviour
    {
        [SerializeField] private bool _CanThrowOut;
        [SerializeField] private bool _CanThrowToWater;

        public bool CanThrowToWater => _CanThrowToWater;
        /// <summary>
        /// This has no setter and no initializer, so it keeps the default value false.
        /// </summary>
        public bool CanPlaceOnRamp { get; }

        public List<Crab> Crabs { get; } = new List<Crab>();

        public void ThrowOut()
        {
            UnityEngine.Debug.Log("Throwed out from cage");
        }

        public void ThrowToWater()
        {
            UnityEngine.Debug.Log("Throwed cage to water");
        }

        public void Idle()
        {
            UnityEngine.Debug.Log("Cage is now in idle state on launcher, grab it or whatever.");
        }

        public void RemoveCrabs(bool destroyGameObjects)
        {
            // Empties the list and does nothing else.
            Crabs.Clear();
        }
    }
}
