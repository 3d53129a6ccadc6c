// Stand-in for DWP2's AdvancedShipController and Rudder: plain kinematics, speed from the gear, heading from the rudder.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DWP2.ShipController
{
    public class AdvancedShipController : MonoBehaviour
    {
        public List<Rudder> rudders = new List<Rudder> { new Rudder() };

        /// <summary>Speed in m/s that each gear adds, and the most the ship makes either way.</summary>
        public float speedPerGear = 2f;
        public float maxSpeed = 10f;

        /// <summary>While active, the rudders follow the ShipHorizontal action of player 0.</summary>
        public bool IsActive { get; set; } = true;

        public int Gear { get; set; }

        /// <summary>Speed in m/s, ahead or astern.</summary>
        public float Speed => Mathf.Abs(_Velocity);

        private float _Velocity;

        public void InitController()
        {
        }

        private void FixedUpdate()
        {
            float dt = Time.fixedDeltaTime;
            _Velocity = Mathf.Clamp(Gear * speedPerGear, -maxSpeed, maxSpeed);
            foreach (var rudder in rudders)
            {
                if (IsActive)
                {
                    rudder.AnglePercent = Mathf.Clamp(Rewired.ReInput.players.GetPlayer(0).GetAxis("ShipHorizontal"), -1f, 1f);
                }
                transform.rotation = Quaternion.Euler(0f, rudder.AnglePercent * rudder.turnPerMeter * _Velocity * dt, 0f) * transform.rotation;
            }
            transform.position += transform.forward * (_Velocity * dt);
        }
    }

    [Serializable]
    public class Rudder
    {
        /// <summary>Current rudder angle as a share of its maximum angle.</summary>
        public float AnglePercent { get; set; }

        /// <summary>Heading change in degrees per metre travelled at full rudder.</summary>
        public float turnPerMeter = 1f;
    }
}
