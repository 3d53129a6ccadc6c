/*
 * Models a crab sorting table that can be driven from the inspector. The nested
 * TaskManageableCrabsSorting keeps four crab lists. Crabs enter the main pile, move one at a time
 * from its front to the middle pile (the table), and move from there into the good or bad pile.
 * Each move starts a MEC coroutine that raises ReadyForNextAction one second later, and no method
 * reads the immediately flag. Odin buttons raise SortingStarted and SortingEnded and add random
 * crabs to the main pile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using MEC;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Gameplay.CrabsSorting;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;
using Random = UnityEngine.Random;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    [Serializable]
    public class DebugTaskManageableCrabsSorting : MonoBehaviour
    {

        /// <summary>
        /// Odin shows the injected instance in the inspector, so its piles and buttons can be used
        /// at runtime.
        /// </summary>
        [Inject, UsedImplicitly, ShowInInspector] private ITaskManageableCrabsSorting _TaskManageableCrabsSorting;
        
        
        
        
        



        #region Internal classes

        [Serializable]
        public class TaskManageableCrabsSorting : ITaskManageableCrabsSorting
        {

            #region Events
            
            public event EventHandler<SortingTable.SortingStartedArgs> SortingStarted;
            public event EventHandler<SortingTable.SortingEndedArgs> SortingEnded;
            public event EventHandler<GameEvents.SortingTableArgs.CrabAddedToPile> CrabAddedToPile;
            public event EventHandler<SortingTable.ReadyForNextActionArgs> ReadyForNextAction;
            public event System.EventHandler<SortingTable.CrabsRemovedFromTableArgs> CrabsRemovedFromTable;
            
            
            #endregion

            #region Implementation of ITaskManageableCrabsSorting

            /// <summary>
            /// The four piles are the only sorting state. A crab sits in one pile at a time as long
            /// as moves go main to middle to good or bad.
            /// </summary>
            [ShowInInspector]
            private List<Gameplay.Crab.Crab> _MainPile = new List<Gameplay.Crab.Crab>();
            [ShowInInspector]
            private List<Gameplay.Crab.Crab> _MiddlePile = new List<Gameplay.Crab.Crab>();
            [ShowInInspector]
            private List<Gameplay.Crab.Crab> _GoodPile = new List<Gameplay.Crab.Crab>();
            [ShowInInspector]
            private List<Gameplay.Crab.Crab> _BadPile = new List<Gameplay.Crab.Crab>();

            public int MainPileCrabAmount => _MainPile.Count;
            /// <summary>
            /// Counts crabs still waiting for sorting, excluding the good and bad piles. For
            /// example, 3 in main and 1 on the table gives 4.
            /// </summary>
            public int MainPlusTablePileCrabAmount => _MainPile.Count + _MiddlePile.Count;


            public int CrabsOnTableAmount => _MiddlePile.Count;

            /// <summary>
            /// Returns false and starts no coroutine when the main pile is empty. Otherwise it
            /// moves the oldest added crab; First and Remove both hit index 0.
            /// </summary>
            public bool TryMoveCrabFromMainToTable(bool immediately)
            {
                if (_MainPile.Count <= 0)
                    return false;

                var crab = _MainPile.First();

                _MainPile.Remove(crab);
                _MiddlePile.Add(crab);

                // Runs without waiting, so true is returned at once and ReadyForNextAction follows
                // a second later. Two calls within that second produce two signals.
                Timing.RunCoroutine(WaitOperation(1f));
                
                return true;
            }

            /// <summary>
            /// Reads the first crab without removing it. Calling this twice returns the same crab
            /// until TryMoveToGood or TryMoveToBad takes it off the table.
            /// </summary>
            public bool TryGetFirstFromMiddle(out Gameplay.Crab.Crab crab)
            {
                if (_MiddlePile.Count <= 0)
                {
                    crab = null;
                    return false;
                }
                
                crab = _MiddlePile.First();
                
                Timing.RunCoroutine(WaitOperation(1f));

                return true;
            }
            
            /// <summary>
            /// If the crab is not in the middle pile, List.Remove does nothing and the crab is
            /// still added to the bad pile. A null crab is added the same way.
            /// </summary>
            public bool TryMoveToBad(Gameplay.Crab.Crab crab, bool immediately)
            {
                _MiddlePile.Remove(crab);
                _BadPile.Add(crab);
                
                Timing.RunCoroutine(WaitOperation(1f));

                return true;
            }

            public bool TryMoveToGood(Gameplay.Crab.Crab crab, bool immediately)
            {
                _MiddlePile.Remove(crab);
                _GoodPile.Add(crab);
                
                Timing.RunCoroutine(WaitOperation(1f));

                return true;
            }
            

            /// <summary>
            /// Returns true for any count; the argument is not read.
            /// </summary>
            public bool TestForCrabs(int crabs)
            {
                return true;
            }

            [Button]
            private void StartSorting()
            {
                SortingStarted?.Invoke(this, new SortingTable.SortingStartedArgs());
            }

            [Button]
            private void StopSorting()
            {
                SortingEnded?.Invoke(this, new SortingTable.SortingEndedArgs());
            }
            
            [Button]
            private void AddCrabToMainPile()
            {
                // Each generated crab is alive, and its gender and maturity checks each pass with
                // roughly even odds from Random.value.
                var crab = new Gameplay.Crab.Crab { IsAlive = true, IsGenderCorrect = Random.value > .5f, IsMaturityCorrect = Random.value > .5f };
                _MainPile.Add(crab);
                CrabAddedToPile?.Invoke(this, new GameEvents.SortingTableArgs.CrabAddedToPile(SortingTable.Pile.Main, crab));
            }

            /// <summary>
            /// MEC coroutine: it waits the given seconds, then signals that the table can take the
            /// next action.
            /// </summary>
            private IEnumerator<float> WaitOperation(float duration)
            {
                yield return Timing.WaitForSeconds(duration);
                
                ReadyForNextAction?.Invoke(this, new SortingTable.ReadyForNextActionArgs());
            }
            
            public void ResetAction()
            {

            }

            #endregion
        }

        #endregion
        
        
    }
}
