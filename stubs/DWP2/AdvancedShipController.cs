// Stand-in for DWP2's AdvancedShipController and Rudder; they store what is set, no water physics.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DWP2.ShipController
{
    public class AdvancedShipController : MonoBehaviour
    {
        public List<Rudder> rudders = new List<Rudder>();

        private Rigidbody _Rigidbody;

        public bool IsActive { get; set; } = true;

        public int Gear { get; set; }

        /// <summary>Speed in m/s: the ship's rigidbody speed.</summary>
        public float Speed => _Rigidbody != null ? _Rigidbody.velocity.magnitude : 0f;

        public void InitController() => _Rigidbody = GetComponent<Rigidbody>();
    }

    [Serializable]
    public class Rudder
    {
        /// <summary>Current rudder angle as a share of its maximum angle.</summary>
        public float AnglePercent { get; set; }
    }
}
