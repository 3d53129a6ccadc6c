using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Debug
{
    /// <summary>
    /// Mimics player's interaction with the water, easier testing of crab pot mechanics.
    /// </summary>
    public class WaterHandlerDebug : MonoBehaviour
    {
        [SerializeField]
        CrabPotComponent _Cage;

        [Inject]
        private CrabSpawner _CrabSpawner;

        [Button]
        void SpawnRandomCrabInCage()
        {
            // The crab is added at zero position and identity rotation.
            _Cage.AddCrabInstance(_CrabSpawner.CreateRandomCrab(), Vector3.zero, Quaternion.identity);
        }
    }
}
