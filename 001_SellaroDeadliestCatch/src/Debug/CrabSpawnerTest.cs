/*
 * Inspector buttons spawn a random male or female crab from the injected spawner, parent it under
 * the holder and centre it there. Before each spawn the holder's first child is destroyed, so
 * repeated clicks replace the previous crab instead of stacking them.
 */
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Debug
{
    /// <summary>
    /// Testing crab spawn methods.
    /// </summary>
    public class CrabSpawnerTest : MonoBehaviour
    {
        [SerializeField]
        Transform _CrabHolder;

        [SerializeField]
        float _DebugMass;

        [SerializeField]
        bool _IsGenderCorrect;

        [SerializeField]
        bool _IsMaturityCorrect;

        [Inject]
        private CrabSpawner _CrabSpawner;

        [Button("Create Random Male")]
        private void SpawnRandomMale()
        {
            RemoveCrabIfExist();
            var crab = _CrabSpawner.CreateRandomMaleCrab();
            crab.transform.SetParent(_CrabHolder);
            // Position is set after parenting, so the crab sits at the holder's origin rather than
            // keeping its world position.
            crab.transform.localPosition = Vector3.zero;
        }

        [Button("Create Random Female")]
        private void SpawnRandomFemale()
        {
            RemoveCrabIfExist();
            var crab = _CrabSpawner.CreateRandomFemaleCrab();
            crab.transform.SetParent(_CrabHolder);
            crab.transform.localPosition = Vector3.zero;
        }

        private void RemoveCrabIfExist()
        {
            // Only the first child is removed, and Destroy is deferred to the end of the frame, so
            // that child still counts until then.
            if(_CrabHolder.childCount > 0)
            {
                Destroy(_CrabHolder.GetChild(0).gameObject);
            }
        }
    }

}
