/*
 * Drives an enemy boat through collecting one crab pot: InitAction picks a formation to work or
 * ends at once, then each Process call either moves the boat one step toward
 * EnemyState.CurrentDestination or, once there, tries to pull the current pot. A successful pull
 * returns the pot aboard, may lose it at random, and sorts its crabs into the hold, after which
 * the action raises ActionEnded and hands control to Enemy.MoveToNextAction. All lasting state
 * lives on the Enemy and its EnemyState; the two reference fields are not saved, so FillReferences
 * must run after loading before Process is called.
 */
using MessagePack;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using System;
using System.Linq;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Enemies.EnemyActions
{
    [Serializable]
    [MessagePackObject(true)]
    public sealed class PickUpFormation : IEnemyAction
    {
        public event EventHandler<OnActionStarted> ActionStarted;
        public event EventHandler<OnActionEnded> ActionEnded;


        /// <summary>
        /// Excluded from serialization; set by InitAction or FillReferences, and Process
        /// dereferences it without a null check.
        /// </summary>
        [IgnoreMember]
        private Enemy _Enemy;
        [IgnoreMember]
        private EnemySettings _Settings;

        public void InitAction(Enemy.State state, EnemySettings enemySettings, Enemy enemy, DateTime currentTime)
        {
            _Enemy = enemy;
            _Settings = enemySettings;
            ActionStarted?.Invoke(this, new OnActionStarted(typeof(PickUpFormation)));

            // With no pots in the water there is nothing to collect, so the flag is cleared and
            // the action ends before it is ever processed.
            if (_Enemy.CrabPots.Count == 0)
            {
                _Enemy.EnemyState.HasPotsToPickUp = false;
                ActionEnded?.Invoke(this, new OnActionEnded(typeof(PickUpFormation)));
                _Enemy.MoveToNextAction(currentTime);
                return;
            }

            // Each entry pairs a formation index (ItemA) with a value (ItemB) whose sign picks the
            // branch below; only the first entry is examined here.
            var closestFormation = _Enemy.GetClosestFormation(currentTime);
            if (closestFormation.Count == 0)
            {
                _Enemy.EnemyState.CanReachAnyPickUpSpot = false;
                ActionEnded?.Invoke(this, new OnActionEnded(typeof(PickUpFormation)));
                _Enemy.MoveToNextAction(currentTime);
                return;
            }

            if (closestFormation[0].ItemB >= 0) //Best formation
            {
                _Enemy.EnemyState.FormationIndex = closestFormation[0].ItemA;
                _Enemy.FindFirstPotIndex();
                _Enemy.UnlockBlockers();
                _Enemy.DebugLog("Started pick up formation action (after arrival).", currentTime);
            }
            else if (_Enemy.CanDropFormation)
            {
                // Rather than wait on a soaking formation, the boat drops more pots if it can: this
                // action ends and the next one chosen is the drop.
                ActionEnded?.Invoke(this, new OnActionEnded(typeof(PickUpFormation)));
                _Enemy.MoveToNextAction(currentTime);
            }
            else //Waiting formation
            {
                _Enemy.EnemyState.FormationIndex = closestFormation[0].ItemA;
                _Enemy.FindFirstPotIndex();
                _Enemy.UnlockBlockers();
                _Enemy.DebugLog("Started pick up formation action (waiting).", currentTime);
                // Only the waiting branch clears this flag.
                _Enemy.EnemyState.IsInDutchHarbour = false;
            }
        }

        /// <summary>
        /// Restores the non-serialized references after loading; unlike InitAction it raises no
        /// event and changes no enemy state.
        /// </summary>
        public void FillReferences(Enemy.State state, EnemySettings enemySettings, Enemy enemy)
        {
            _Enemy = enemy;
            _Settings = enemySettings;
        }


        /// <summary>
        /// Serialized through SaveSystem with MessagePack's name-keyed contract, leaving out the
        /// [IgnoreMember] references.
        /// </summary>
        public byte[] Serialize()
        {
            return SaveSystem.Serialize(this);
        }

        public void Deserialize(byte[] data)
        {
            return;
        }


        public void Process(DateTime dateTime)
        {
            // Unity's Vector3 equality is approximate and MoveTowards never overshoots, so the
            // movement branch eventually lands on the destination and this branch is reached.
            if (_Enemy.EnemyState.Position == _Enemy.EnemyState.CurrentDestination) //Arrived
            {
                var list = _Enemy.GetClosestFormation(dateTime);
                if (list.Count != 0)
                {
                    // Orders by ItemB descending, so the largest ItemB wins and may replace the
                    // index InitAction chose: [(2,-1), (5,3), (1,0)] puts (5,3) first and sets
                    // FormationIndex to 5.
                    list = list.OrderBy(i => i.ItemB).Reverse().ToList();
                    _Enemy.EnemyState.FormationIndex = list[0].ItemA;
                }

                // If no pot index is found or the pot has not been in the water long enough, the
                // action stays active and the same check repeats on the next Process call.
                if (_Enemy.FindFirstPotIndex())
                {
                    if (TryToPickUpPot(dateTime))
                    {
                        ActionEnded?.Invoke(this, new OnActionEnded(typeof(PickUpFormation)));
                        _Enemy.MoveToNextAction(dateTime);
                    }
                }
            }
            else //Move
            {
                // Fuel and distance are both per-minute amounts, so each Process call stands for
                // one minute of travel; MoveTowards caps the step at MetersPerMinute.
                _Enemy.EnemyState.CurrentFuel -= _Settings.FuelConsumptionPerMinute;
                _Enemy.EnemyState.Position = Vector3.MoveTowards(_Enemy.EnemyState.Position,
                    _Enemy.EnemyState.CurrentDestination, _Enemy.MetersPerMinute);

                var dir = _Enemy.EnemyState.CurrentDestination - _Enemy.EnemyState.Position;
                // Skipped once the step reaches the destination, since LookRotation needs a
                // non-zero direction.
                if (dir != Vector3.zero)
                {
                    _Enemy.EnemyState.Rotation = Quaternion.LookRotation(dir, Vector3.up);
                }
            }
        }

        /// <summary>
        /// Returns false with no side effects while the pot is too fresh; otherwise pulls it,
        /// updates the pot counts, fills the hold and returns true.
        /// </summary>
        private bool TryToPickUpPot(DateTime currentTime)
        {
            EnemyCrabPot enemyCrabPot = null;
            TimeSpan timeInWater = default;
            try 
            { 
                enemyCrabPot = _Enemy.CrabPots[_Enemy.EnemyState.CurrentPotIndex]; 
                timeInWater = currentTime.Subtract(enemyCrabPot.DroppedIntoWaterDate);
                
            }
            catch
            { 
                Debug.LogError("Tried to pick pot with index: " + _Enemy.EnemyState.CurrentPotIndex + " when maximum pots was: " + _Enemy.CrabPots.Count); 
            }
            
            // Example: MinTimeOfPotsInWater 60 with 45 minutes elapsed gives 15 > 0, so the pot
            // stays; at 60 minutes or more the difference is zero or negative and the pickup goes
            // ahead.
            if (_Settings.MinTimeOfPotsInWater - timeInWater.TotalMinutes > 0) { return false; }

            _Enemy.DebugLog("Bot picked up the pot on position: " + _Enemy.EnemyState.CurrentDestination, currentTime);

            enemyCrabPot.StopCrabPot();
            _Enemy.CrabPots.Remove(enemyCrabPot);
            _Enemy.RemoveCrabPotMarker(enemyCrabPot);
            _Enemy.EnemyState.PotsLeft++;

            // Runs after the increment, so a lost pot cancels it: PotsLeft ends where it started
            // and PotsLost grows by one.
            TryToLosePot(currentTime);

            var picked = SortCrabs(enemyCrabPot);
            _Enemy.DebugLog("Bot caught " + enemyCrabPot.Crabs.Count + " crabs and added " + picked + " to hold.", currentTime);

            return true;
        }

        private void TryToLosePot(DateTime currentTime)
        {
            // PotsLost is the running total, so once it reaches LostPots no further pots are lost.
            if (_Enemy.EnemyState.PotsLost >= _Settings.LostPots)
            {
                return;
            }

            // Random.Range(0f, 1f) includes both ends; with LostPotsProbability 0.1, about one
            // pickup in ten loses the pot.
            if (!(UnityEngine.Random.Range(0f, 1f) <= _Settings.LostPotsProbability))
            {
                return;
            }

            _Enemy.EnemyState.PotsLeft--;
            _Enemy.EnemyState.PotsLost++;
            _Enemy.DebugLog("Bot just lost a pot!", currentTime);
            return;
        }

        /// <summary>
        /// Returns how many crabs were actually added to the hold, which can be fewer than the pot
        /// held.
        /// </summary>
        private int SortCrabs(EnemyCrabPot enemyCrabPot)
        {
            int picked = 0;
            // Drawn once per pot, so every crab in this pot shares the same error rate, somewhere
            // between ChanceOfMistakeInSorting.x and .y.
            float chanceOfMistake = UnityEngine.Random.Range(_Settings.ChanceOfMistakeInSorting.x,
                _Settings.ChanceOfMistakeInSorting.y);

            foreach (var potCrab in enemyCrabPot.Crabs)
            {
                var anyMistake = UnityEngine.Random.Range(0f, 1f) <= chanceOfMistake;

                var validCrab = potCrab.IsValid;
                // A mistake flips the verdict: a valid crab is thrown back and an invalid one is
                // kept.
                if (anyMistake) { validCrab = !validCrab; }

                if (validCrab)
                {
                    // A crab that would overflow the hold is skipped but the loop goes on, so a
                    // lighter one later can still fit: with 950 of 1000 kg used, a 60 kg crab is
                    // skipped and a following 40 kg crab is added.
                    if ((_Enemy.EnemyState.CrabHold + potCrab.Mass).TotalKilograms > _Settings.CrabHold.TotalKilograms)
                    {
                        continue;
                    }

                    _Enemy.EnemyState.CrabHold += potCrab.Mass;
                    _Enemy.Crabs.Add(potCrab);
                    _Enemy.UnsoldCrabs.Add(potCrab);
                    picked++;
                }
                else
                {
                    continue;
                }
            }

            //If is hold full
            if (_Enemy.EnemyState.CrabHold.TotalKilograms >= _Settings.MaxCrabHoldMargin.TotalKilograms)
            {
                // Compared against MaxCrabHoldMargin, a setting separate from the CrabHold
                // capacity used per crab above; this method only ever sets the flag, never clears
                // it.
                _Enemy.EnemyState.HoldFull = true;
            }

            return picked;
        }
    }
}
