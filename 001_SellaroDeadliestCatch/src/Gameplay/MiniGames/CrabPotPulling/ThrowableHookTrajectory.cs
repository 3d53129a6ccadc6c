/*
 * Samples projectile paths under Unity gravity at fixed time steps until the height drops to minY,
 * returning the points and the time of the last one.
 */
using System;
using System.Collections.Generic;
using ExternalLibrary;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling
{
    public sealed class ThrowableHookTrajectory
    {
        [Serializable]
        public class TrajectoryData
        {
            public float Duration { get; }

            public Vector3[] Positions { get; }

            public TrajectoryData(float duration, Vector3[] positions)
            {
                Duration = duration;
                Positions = positions;
            }
        }

        private const float _Sin45 = 0.7071f;

        public TrajectoryData CalculateTrajectory(Vector3 startPosition, Quaternion startRotation, float startVelocity, float deltaT, float minY, float xAngleOffset)
        {
            var positions = new List<Vector3>();

            float height = 0;
            // Unity reports eulerAngles.x from 0 to 360, with positive values pitching down.
            // Negating it turns 350 (10 degrees up) into -350, which has the same sine and cosine
            // as +10 degrees.
            float angle = (-startRotation.eulerAngles.x + xAngleOffset) * Mathf.Deg2Rad;

            float gravityAcceleration = Physics.gravity.y;

            int step = 0;
            // The first sample to reach minY is kept. With speed 10, angle 0, deltaT 0.1 and minY
            // -1, heights run 0, -0.05, -0.2, -0.44, -0.79 and -1.23, giving six points and a
            // Duration of 0.5. minY must be below zero, or the loop never runs and an empty array
            // comes back with Duration -deltaT.
            while (height > minY)
            {
                float time = step * deltaT;
                float horizontalDistance = startVelocity * time * Mathf.Cos(angle);
                height = startVelocity * time * Mathf.Sin(angle) - Mathf.Abs(gravityAcceleration) * time * time * 0.5f;

                // Points are built in a plane with x along the throw and y up, then turned about
                // world up by the yaw minus 90 degrees before being offset by the start.
                Vector3 calculatedPosition = VectorMath.Rotate(new Vector3(horizontalDistance, height, 0), Vector3.up, (startRotation.eulerAngles.y - 90) * Mathf.Deg2Rad);
                positions.Add(calculatedPosition + startPosition);

                step++;
            }

            step--;

            return new TrajectoryData(step * deltaT, positions.ToArray());
        }

        public TrajectoryData CalculateThrow(Vector3 startPosition, Vector3 direction, float dynamicShipAngle, float deltaT, float minY)
        {
            if (direction.y >= 0)
            {
                Debug.LogError("This calculation assumes target y pos < start y pos");
                return null;
            }

            var horizontalPositionXZ = new Vector3(direction.x, 0f, direction.z).magnitude;

            Vector3 directionOffseted = VectorMath.Rotate(direction, Vector3.up, -dynamicShipAngle * Mathf.Deg2Rad);

            float horizontalAngle = Vector3.SignedAngle(Vector3.forward, new Vector3(directionOffseted.x, 0, directionOffseted.z), Vector3.up);

            float gravityAcc = -Physics.gravity.y;
            // The launch is fixed at 45 degrees, where reaching horizontal distance x with drop y
            // needs v² = g·x²/(x − y). For x 10, y −5 and g 9.81, v is about 8.09 and the hook
            // arrives after about 1.75 s.
            float initialVelocity = Mathf.Sqrt(gravityAcc * horizontalPositionXZ * horizontalPositionXZ / (horizontalPositionXZ - directionOffseted.y));

            var positions = new List<Vector3>();
            float height = 0;

            int step = 0;
            while (height > minY)
            {
                float time = step * deltaT;

                float horizontalDistance = initialVelocity * time * _Sin45;
                height = initialVelocity * time * _Sin45 - gravityAcc * time * time * 0.5f;

                Vector3 calcualtePosition = VectorMath.Rotate(new Vector3(0, height, horizontalDistance), Vector3.up, horizontalAngle * Mathf.Deg2Rad);

                positions.Add(calcualtePosition + startPosition);

                step++;
            }

            step--;

            return new TrajectoryData(step * deltaT, positions.ToArray());
        }
    }
}
