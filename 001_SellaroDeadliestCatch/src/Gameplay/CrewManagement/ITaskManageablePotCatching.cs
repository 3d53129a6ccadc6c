/*
 * Catching and pulling a crab pot: TryCatch takes the pot, a local position and a recovery Speed,
 * TryPull takes a Speed, and Interrupt takes no arguments.
 */
using System;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    public interface ITaskManageablePotCatching
    {
        public void Interrupt();
        public bool TryPull(Speed speed);
        public bool TryCatch(CrabPot.CrabPot crabPot, Vector3 localPosition, Speed recoverySpeed);
        /// <summary>
        /// Catching and pulling each have start and end events; pulling splits its end into
        /// interrupted and completed.
        /// </summary>
        public event EventHandler CatchingStarted;
        public event EventHandler CatchingEnded;
        public event EventHandler PullStarted;
        public event EventHandler PullInterrupted;
        public event EventHandler PullCompleted;
    }
}
