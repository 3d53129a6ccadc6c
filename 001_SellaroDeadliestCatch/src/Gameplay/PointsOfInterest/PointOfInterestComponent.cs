/*
 * Ties a scene object's lifetime to the shared points-of-interest registry. Awake registers the
 * serialized point and OnDestroy removes it. In the editor, OnValidate and Reset copy the
 * transform position into the stored data.
 */
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.PointsOfInterest
{
    public sealed class PointOfInterestComponent : MonoBehaviour
    {
        //    Private members
        [SerializeField] private PointOfInterest _PointOfInterest;

        [Inject] private PointsOfInterestSystem _PointsOfInterestSystem;

        //    Getters 
        public PointOfInterestType Type => _PointOfInterest.Type;
        public Vector3 Position => _PointOfInterest.Position;

        /// <summary>
        /// Registration is keyed by Type in the system, so two live components sharing a type make
        /// the second Add throw.
        /// </summary>
        private void Awake()
        {
            _PointsOfInterestSystem.AddPointOfInterest(_PointOfInterest);
        }

        private void OnDestroy()
        {
            _PointsOfInterestSystem.RemovePointOfInterest(_PointOfInterest);
        }

        /// <summary>
        /// Runs on inspector edits and Reset runs when the component is added or reset, keeping the
        /// saved Position in step with where the object sits in the scene.
        /// </summary>
        private void OnValidate()
        {
            _PointOfInterest.SetPosition(transform.position);
        }

        private void Reset()
        {
            _PointOfInterest.SetPosition(transform.position);
        }
    }
}
