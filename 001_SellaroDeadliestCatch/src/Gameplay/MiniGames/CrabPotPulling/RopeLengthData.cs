/*
 * Tracks how much rope remains while pulling, starting from an initial length and shrinking by
 * each pulled amount.
 */
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling
{
    public sealed class RopeLengthData
    {
        readonly float _InitialLength;

        public float RopeLength { get; private set; }
        /// <summary>
        /// Fraction of the start length left, e.g. 10 initial minus 4 pulled gives 0.6; PullRope
        /// does not clamp, so this can fall below zero.
        /// </summary>
        public float NormalizedRopeLength => RopeLength / _InitialLength;
        
        public RopeLengthData(float initialRopeLength)
        {
            _InitialLength = initialRopeLength;
            RopeLength = _InitialLength;
        }
        
        public void PullRope(float length)
        {
            RopeLength -= length;
        }
    }
}
