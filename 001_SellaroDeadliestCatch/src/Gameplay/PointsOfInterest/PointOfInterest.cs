/*
 * Holds a point of interest's serialized world position and type. The type is read-only from code,
 * while the position can be rewritten through SetPosition.
 */
using System;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.PointsOfInterest
{
    [Serializable]
    public sealed class PointOfInterest
    {
        //    Private members
        [SerializeField] private Vector3 _Position;
        [SerializeField] private PointOfInterestType _Type;

        //    Getters
        public Vector3 Position => _Position;
        public PointOfInterestType Type => _Type;

        //    Methods
        public void SetPosition(Vector3 position)
        {
            // Called from the editor callbacks of PointOfInterestComponent, so the stored position
            // is a snapshot of the transform and does not follow it at runtime.
            _Position = position;
        }
    }
}
