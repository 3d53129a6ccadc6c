/*
 * Trigger zone that fires once. When a collider tagged "Vessel" enters, it reports its area type
 * to the Vessel and then destroys its own GameObject, so it cannot fire again.
 */
using JetBrains.Annotations;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Vessel
{
    public sealed class VesselReachAreaComponent : MonoBehaviour
    {
        [SerializeField]
        private Vessel.ReachedTheArea.AreaType _AreaType;
        
        [Inject]
        private Vessel _Vessel;

        [UsedImplicitly]
        private void OnTriggerEnter(Collider other)
        {
            if (!other.CompareTag("Vessel"))
            {
                return;
            }

            _Vessel.InvokeReachedArea(_AreaType);
            Destroy(gameObject);
        }
    }
}
