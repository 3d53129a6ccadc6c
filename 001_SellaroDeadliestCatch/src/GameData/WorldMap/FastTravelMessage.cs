/*
 * Serializable pair of a world-space travel position and a marker kind chosen from MarkerType.
 */
using System;
using UnityEngine;

namespace Sellaro.DeadliestCatch.GameData.WorldMap
{
    [Serializable]
    public class FastTravelMessage 
    {
        public enum MarkerType
        {
            None, Pin, Pot, Enemy, Port
        }
        
        public Vector3 TravelPosition;
        public MarkerType Marker;
    }
}
