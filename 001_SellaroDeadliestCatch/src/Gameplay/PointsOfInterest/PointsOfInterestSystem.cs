/*
 * Keeps a registry of points of interest with at most one entry per type. Lookups go either by
 * type, giving null when none is registered, or by a linear scan for a matching position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.PointsOfInterest
{
    [Serializable]
    public sealed class PointsOfInterestSystem
    {
        /// <summary>
        /// Exposed to the Odin inspector for viewing only; the key is PointOfInterestType, so a
        /// type maps to at most one point.
        /// </summary>
        [ShowInInspector] private Dictionary<PointOfInterestType, PointOfInterest> _PointsOfInterest { get; } = new();

        //    Methods
        public PointOfInterest GetPointOfInterest(PointOfInterestType pointOfInterestType)
        {
            // A missing type yields null rather than a KeyNotFoundException.
            return _PointsOfInterest.TryGetValue(pointOfInterestType, out PointOfInterest interest) is false
                ? null
                : interest;
        }
        
        public void AddPointOfInterest(PointOfInterest pointOfInterest)
        {
            // Dictionary.Add throws ArgumentException when a point of the same type is already
            // registered.
            _PointsOfInterest.Add(pointOfInterest.Type, pointOfInterest);
        }

        public void RemovePointOfInterest(PointOfInterest pointOfInterest)
        {
            _PointsOfInterest.Remove(pointOfInterest.Type);
        }

        public PointOfInterest GetPointOfInterestByPosition(Vector3 position)
        {
            try
            {
                // Uses Unity's Vector3 == operator, which treats vectors within a tiny distance as
                // equal; when nothing matches, First throws InvalidOperationException.
                KeyValuePair<PointOfInterestType, PointOfInterest> poi = _PointsOfInterest.First(x =>
                    x.Value.Position == position);

                return poi.Value;
            }
            catch (Exception e)
            {
                // The exception is logged as warnings and the method falls through to return null,
                // so callers only ever see a point or null.
                Debug.LogWarning("GetPointOfInterestByPosition raised an exception for value: " + position);
                Debug.LogWarning(e.ToString());
            }

            return null;
        }
    }
}
