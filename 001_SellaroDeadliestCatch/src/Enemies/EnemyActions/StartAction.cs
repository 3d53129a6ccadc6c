/*
 * Runs at the start of an enemy's action sequence: the first Process call refreshes the EnemyState
 * decision flags (free pots, free and reachable drop spots, pots to collect, full hold, reachable
 * pickup formations), then ends itself and moves the enemy on. InitAction only stores references
 * and announces the start, so nothing waits across calls.
 */
using MessagePack;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using System;

namespace Sellaro.DeadliestCatch.Enemies.EnemyActions
{
    [Serializable]
    [MessagePackObject(true)]
    public sealed class StartAction : IEnemyAction
    {
        public event EventHandler<OnActionStarted> ActionStarted;
        public event EventHandler<OnActionEnded> ActionEnded;


        /// <summary>
        /// Not serialized; FillReferences restores it after loading.
        /// </summary>
        [IgnoreMember]
        private Enemy _Enemy;
        [IgnoreMember] 
        private EnemySettings _Settings;

        public void InitAction(Enemy.State state, EnemySettings enemySettings, Enemy enemy, DateTime currentTime)
        {
            _Enemy = enemy;
            _Settings = enemySettings;
            ActionStarted?.Invoke(this, new OnActionStarted(typeof(StartAction)));
        }

        public void FillReferences(Enemy.State state, EnemySettings enemySettings, Enemy enemy)
        {
            _Enemy = enemy;
            _Settings = enemySettings;
        }

        byte[] IEnemyAction.Serialize()
        {
            return SaveSystem.Serialize(this);
        }

        void IEnemyAction.Deserialize(byte[] data)
        {
            return;
        }

        public void Process(DateTime dateTime)
        {
            _Enemy.EnemyState.HasFreePots = _Enemy.EnemyState.PotsLeft > 0;
            _Enemy.EnemyState.HasPotsToPickUp = _Enemy.EnemyState.CrabPots.Count > 0 && _Enemy.EnemyState.HasFreePots;

            var freeSpots = _Enemy.FindFreeSpot();
            _Enemy.EnemyState.HasFreeSpots = freeSpots.Count > 0;

            // Integer Random.Range excludes its upper bound, and the draw is capped by pots
            // aboard: with PotsInFormations (5, 10) and 7 pots left, a draw of 9 becomes 7, and
            // with no pots left it becomes 0.
            int _AvailableSlotsForPots =
                UnityEngine.Mathf.Clamp(UnityEngine.Random.Range(_Settings.PotsInFormations.x,
                    _Settings.PotsInFormations.y), 0, _Enemy.EnemyState.PotsLeft);

            var route = _Enemy.FindPossibleRoute(freeSpots, _AvailableSlotsForPots, dateTime);
            _Enemy.EnemyState.CanReachAnySpots = route.ItemA.Count > 0;

            _Enemy.UnlockBlockers();

            // Replaces the value computed above, so the flag ends up depending only on whether any
            // pot is in the water, not on free pots.
            _Enemy.EnemyState.HasPotsToPickUp = _Enemy.CrabPots.Count > 0;
            _Enemy.EnemyState.HoldFull = _Enemy.EnemyState.CrabHold.TotalKilograms >= _Settings.MaxCrabHoldMargin.TotalKilograms;
            _Enemy.EnemyState.CanReachAnyPickUpSpot = _Enemy.GetClosestFormation(dateTime).Count > 0;

            // Every flag is written before MoveToNextAction, so the choice of the next action sees
            // fresh values.
            ActionEnded?.Invoke(this, new OnActionEnded(typeof(StartAction)));
            _Enemy.MoveToNextAction(dateTime);
        }
    }
}
