/*
 * Rebuilds the scene objects for every saved crab pot when the scene starts. Start first empties
 * the organizer, then creates a component for each pot in the CrabPotSystem and switches on the
 * pot's WorldState. Pots that were idle, dropped or on the crane go back into the organizer at
 * their saved spot on the vessel. Pots on the coiler, winch or ramp are handed back to that
 * machine. Pots in the water are sunk and get new crabs. Crabs and buoys are rebuilt wherever the
 * saved pot data lists them.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.GameData.Crab;
using Sellaro.DeadliestCatch.ItemOrganization;
using Sellaro.DeadliestCatch.Presenters;
using Sellaro.DeadliestCatch.Structure;
using Sellaro.DeadliestCatch.Systems;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay
{
    public sealed class CrabPotRuntimeGenerator : MonoBehaviour
    {
        /// <summary>
        /// Gives the offset and rotation for each crab slot in a cage. RecreateCrabsInCage reads
        /// Entries by crab index, so it needs at least as many entries as the largest crab count a
        /// pot can hold.
        /// </summary>
        [SerializeField, BoxGroup("Crab Placement")] private CrabPlacement _CrabPlacement;

        [Inject] private ObjectOrganizer _Organizer;
        [Inject] private GameObjectFactory _Factory;
        [Inject] private CrabPotSystem _CrabPots;
        [Inject] private CrabSpawner _CrabSpawner;
        [Inject] private Crane _Crane;
        [Inject] private Coiler _Coiler;
        [Inject] private WinchHook _WinchHook;
        [Inject] private Launcher _Launcher;
        [Inject] private CrabGenerator _CrabGenerator;
        [Inject] private GameData.Calendar.IGameDateTimeInfo _GameDateTime;

        private void Start()
        {
            // Calls Take with no argument until LeftCapacity reaches MaxCapacity, so the organizer
            // is empty before the saved pots are put back into it.
            while (_Organizer.LeftCapacity < _Organizer.MaxCapacity)
            {
                _Organizer.Take();
            }

            for (var index = 0; index < _CrabPots.All.Count; index++)
            {
                var crabPot = _CrabPots.All[index];

                var crabPotComponent = (CrabPotComponent) _Factory.Create(crabPot);
                // Each new component starts inactive. Every Put method except PutInWater switches
                // it back on.
                crabPotComponent.gameObject.SetActive(false);
                switch (crabPot.WorldState)
                {
                    // Idle and DroppedByCrane take the same path, so a dropped pot is loaded as
                    // Idle with its door closed.
                    case CrabPot.CrabPot.WorldStateEnum.Idle:
                        PutInOrganizer(crabPot, crabPotComponent);
                        break;

                    case CrabPot.CrabPot.WorldStateEnum.DroppedByCrane:
                        PutInOrganizer(crabPot, crabPotComponent);
                        break;

                    // A pot on the crane is shown and then put in the organizer, and
                    // PutInOrganizer rewrites its WorldState to Idle.
                    case CrabPot.CrabPot.WorldStateEnum.OnCrane:
                        PutOnCrane(crabPot, crabPotComponent);
                        break;

                    case CrabPot.CrabPot.WorldStateEnum.OnCoiler:
                        PutOnCoiler(crabPot, crabPotComponent);
                        break;

                    case CrabPot.CrabPot.WorldStateEnum.OnWinch:
                        PutOnWinch(crabPot, crabPotComponent);
                        break;

                    case CrabPot.CrabPot.WorldStateEnum.OnRamp:
                        PutOnRamp(crabPot, crabPotComponent);
                        break;

                    case CrabPot.CrabPot.WorldStateEnum.InWater:
                        PutInWater(crabPot, crabPotComponent);
                        break;

                    // A state with no case throws here, which stops Start and leaves every later
                    // pot in _CrabPots.All uncreated.
                    default: throw new ArgumentOutOfRangeException();
                }
            }
        }

        private void PutInOrganizer(CrabPot.CrabPot crabPot, CrabPotComponent crabPotComponent)
        {
            RecreateCrabPot(crabPot, crabPotComponent);

            crabPot.WorldState = CrabPot.CrabPot.WorldStateEnum.Idle;
            crabPot.DoorState = CrabPot.CrabPot.DoorStateEnum.Closed;

            // A pot flagged as organized is taken out by its organizable object before it is put
            // in again. The casts throw if the component does not implement
            // IOrganizableObjectComponent.
            if (crabPot.IsOrganized)
            {
                _Organizer.Take(((IOrganizableObjectComponent) crabPotComponent).OrganizableObject);
            }

            _Organizer.Put(((IOrganizableObjectComponent) crabPotComponent).OrganizableObject);
        }

        private void PutOnCrane(CrabPot.CrabPot crabPot, CrabPotComponent crabPotComponent)
        {
            crabPotComponent.gameObject.SetActive(true);
            PutInOrganizer(crabPot, crabPotComponent);
        }

        private void PutOnCoiler(CrabPot.CrabPot crabPot, CrabPotComponent crabPotComponent)
        {
            crabPotComponent.gameObject.SetActive(true);
            _Coiler.Restore(crabPot);

            // Crab instances are rebuilt only when the pot's saved crab list is not empty. The
            // winch and ramp paths follow the same rule.
            if (crabPotComponent.Crabs.Count > 0)
            {
                RecreateCrabsInCage(crabPotComponent);
            }
        }

        private void PutOnWinch(CrabPot.CrabPot crabPot, CrabPotComponent crabPotComponent)
        {
            crabPotComponent.gameObject.SetActive(true);
            _WinchHook.Restore(crabPot);

            if (crabPotComponent.Crabs.Count > 0)
            {
                RecreateCrabsInCage(crabPotComponent);
            }
        }

        public void PutOnRamp(CrabPot.CrabPot crabPot, CrabPotComponent crabPotComponent)
        {
            crabPotComponent.gameObject.SetActive(true);
            _Launcher.RestoreCrabPot(crabPot);

            // Buoys on a ramp pot are rebuilt inactive, while PutInWater rebuilds them active.
            if (crabPotComponent.BuoysMounted)
            {
                RecreateBuoys(crabPotComponent, false);
            }

            if (crabPotComponent.Crabs.Count > 0)
            {
                RecreateCrabsInCage(crabPotComponent);
            }
        }

        public void RecreateCrabPot(CrabPot.CrabPot crabPot, CrabPotComponent crabPotComponent)
        {
            crabPotComponent.gameObject.SetActive(true);
            // The saved pose is written to the world-space position and rotation, not the local
            // ones.
            crabPotComponent.transform.position = crabPot.PositionOnVessel;
            crabPotComponent.transform.rotation = crabPot.RotationOnVessel;
        }

        private void PutInWater(CrabPot.CrabPot crabPot, CrabPotComponent crabPotComponent)
        {
            // The pot's own object stays inactive here. Instead, the TransposeLink's destination
            // transform keeps its x and z and is moved down to y = -10.
            var container = crabPotComponent.GetComponent<Systems.Transpose.TransposeLink>().Destination;

            var position = container.position;
            position.y = -10f;
            container.position = position;
            RecreateBuoys(crabPotComponent, true);
            // New crabs are generated for the pot using the current game date from
            // IGameDateTimeInfo.
            _CrabGenerator.GenerateCrab(crabPot, _GameDateTime.Current);
        }

        private void RecreateBuoys(CrabPotComponent crabPotComponent, bool active)
        {
            crabPotComponent.GetComponentInChildren<CrabPotBuoyHolderPresenter>(true).CreateBuoys(active);
        }

        private void RecreateCrabsInCage(CrabPotComponent crabPotComponent)
        {
            // Existing crab instances are cleared first, so calling this again does not stack
            // duplicates.
            crabPotComponent.RemoveAllCrabInstances();
            for (var i = 0; i < crabPotComponent.Crabs.Count; i++)
            {
                var crabPlacement = _CrabPlacement.Entries[i];

                var crabComponent = _CrabSpawner.CreateCrab(crabPotComponent.Crabs[i]);
                // The placement position is negated before it is passed as the crab's offset.
                crabPotComponent.AddCrabInstance(crabComponent, -crabPlacement.Position, crabPlacement.Rotation);
            }
        }
    }
}
