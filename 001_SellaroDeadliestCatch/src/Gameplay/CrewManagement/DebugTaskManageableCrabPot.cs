/*
 * Exposes a crab pot model in the scene so its bait, buoy, door and crane states can be changed
 * from the inspector. Zenject injects a nested TaskManageableCrabPot into the component. Odin
 * inspector buttons call the model's Try methods, which set boolean flags and raise matching
 * events. Start subscribes to the model's crane attach and detach events and OnDestroy
 * unsubscribes, so attach or detach calls made on the model from anywhere are logged to the
 * console. Initialize can swap the model for an entity passed in, but the Start subscriptions stay
 * on whichever model was held when Start ran.
 */
using System;
using System.Collections.Generic;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.ItemOrganization;
using Sellaro.DeadliestCatch.Structure;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.SaveSystem;
using UnityEngine;
using Zenject;
using GetTransform = Sellaro.DeadliestCatch.ItemOrganization.GetTransform;
using Object = UnityEngine.Object;

namespace Sellaro.DeadliestCatch.Gameplay.CrewManagement
{
    [Serializable]
    public class DebugTaskManageableCrabPot : MonoBehaviour, ILaunchable, IEntityComponent<DebugTaskManageableCrabPot.TaskManageableCrabPot>
    {

        /// <summary>
        /// Zenject fills this by field injection, and Initialize can overwrite it. Start,
        /// OnDestroy, every button and the Entity property all read this one field, so they all act
        /// on the same model instance.
        /// </summary>
        [Inject] private TaskManageableCrabPot _TaskManageableCrabPot;



        /// <summary>
        /// Subscribes to the model held at this moment. If injection has not filled the field yet,
        /// the += throws a NullReferenceException.
        /// </summary>
        private void Start()
        {
            _TaskManageableCrabPot.OnAttachedToCrane += OnAttachedToCrane;
            _TaskManageableCrabPot.OnDetachedFromCrane += OnDetachedFromCrane;
        }

        /// <summary>
        /// Removes the same two handlers so the model keeps no reference to this component after it
        /// is destroyed.
        /// </summary>
        private void OnDestroy()
        {
            _TaskManageableCrabPot.OnAttachedToCrane -= OnAttachedToCrane;
            _TaskManageableCrabPot.OnDetachedFromCrane -= OnDetachedFromCrane;
        }

        /// <summary>
        /// Both handlers only write to the Unity console; sender and args are not read.
        /// </summary>
        private void OnAttachedToCrane(object sender, EventArgs e)
        {
            Debug.Log("Debug cage was attached.");
        }
        
        private void OnDetachedFromCrane(object sender, EventArgs e)
        {
            Debug.Log("Debug cage was detached.");
        }
        
        
        
        #region Bait

        [Sirenix.OdinInspector.Button]
        private void DebugMountBait()
        {
            // Null is passed because the model's TryMountBait does not read its argument; the
            // mount is still reported as herring bait.
            _TaskManageableCrabPot.TryMountBait(null);
        }

        [Sirenix.OdinInspector.Button]
        private void DebugRemoveBait()
        {
            _TaskManageableCrabPot.TryRemoveBait();
        }
        
        #endregion
        
        #region Buoy
        
        [Sirenix.OdinInspector.Button]
        private void DebugMountBuoy()
        {
            // The null buoy reaches MountBuoy, which does not read it and raises BuoyMounted with
            // no data.
            _TaskManageableCrabPot.TryMountBuoy(null);
        }

        [Sirenix.OdinInspector.Button]
        private void DebugRemoveBuoy()
        {
            _TaskManageableCrabPot.TryRemoveBuoy();
        }

        #endregion
        
        #region Door


        [Sirenix.OdinInspector.Button]
        private void DebugCloseDoor()
        {
            // Return values are dropped here; the model's Try methods return true in every case.
            _TaskManageableCrabPot.TryCloseDoor();
        }

        [Sirenix.OdinInspector.Button]
        private void DebugOpenDoor()
        {
            _TaskManageableCrabPot.TryOpenDoor();
        }

        #endregion
        
        
        
        /// <summary>
        /// These get-only auto-properties are never assigned, so the flags read false and Crabs
        /// reads null.
        /// </summary>
        public bool CanThrowOut { get; }
        public bool CanThrowToWater { get; }
        public bool CanPlaceOnRamp { get; }
        public List<Crab.Crab> Crabs { get; }
        public bool CaBeAttached => throw new NotImplementedException();

        public void RemoveCrabs(bool destroyGameObjects)
        {
            throw new NotImplementedException();
        }

        public void PlaceOnRamp(Transform launchableHolder)
        {
            throw new NotImplementedException();
        }

        public void ThrowToWater()
        {
            throw new NotImplementedException();
        }
        
        public void AttachToCrane()
        {
            throw new NotImplementedException();
        }

        public void DetachFromCrane()
        {
            throw new NotImplementedException();
        }


        /// <summary>
        /// Hands out the nested model, so code that works through the entity reaches the same
        /// object the buttons drive.
        /// </summary>
        public IEntity Entity => _TaskManageableCrabPot;
        public bool WasAtLeastOnceOrganized { get; set; }
        public Transform Transform => transform;

        /// <summary>
        /// The cast throws InvalidCastException for any entity that is not a TaskManageableCrabPot.
        /// A swap after Start leaves the log handlers attached to the previous model.
        /// </summary>
        public void Initialize(IEntity entity)
        {
            _TaskManageableCrabPot = (TaskManageableCrabPot)entity;
        }

        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an IEntityComponent
        /// reference. Unity's Destroy removes the whole GameObject at the end of the frame, not
        /// just this component.
        /// </summary>
        void IEntityComponent.Dispose()
        {
            Destroy(gameObject);
        }
        

        #region Internal classes

        /// <summary>
        /// Plain C# model of a pot. Each state property has a private setter and changes only
        /// through the Try methods and the crane calls below. HasCrabs and CrabsCount are never
        /// assigned in this class, so they stay false and 0.
        /// </summary>
        public class TaskManageableCrabPot : ITaskManageableCrabPot, ILaunchable, ICraneAttachable, IOrganizableObject, IEntity, ISaveable
        {
            

            #region Events

            /// <summary>
            /// All events are raised with ?.Invoke, so raising one with no subscribers does
            /// nothing.
            /// </summary>
            public event EventHandler<CrabPot.CrabPot.DoorStateChanged> OnDoorStateChanged;
            public event EventHandler<CrabPot.CrabPot.BaitMounted> OnBaitMounted;
            public event EventHandler<CrabPot.CrabPot.BaitRemoved> OnBaitRemoved;
            public event EventHandler<CrabPot.CrabPot.BuoyMounted> OnBuoyMounted;
            public event EventHandler<CrabPot.CrabPot.BuoyRemoved> OnBuoyRemoved;
            public event EventHandler OnAttachedToCrane;
            public event EventHandler OnDetachedFromCrane;
            
            
            #endregion
            
            #region Implementation of ITaskManageableCrabPot

            public bool IsBaitMounted { get; private set; }

            public bool IsBuoyMounted { get; private set; }

            public bool IsDoorOpen { get; private set; }

            public bool HasCrabs { get; private set; }

            public int CrabsCount { get; private set; }

            public bool IsAttached { get; private set; }

            #region Actions

            /// <summary>
            /// Never assigned, so it always reads false.
            /// </summary>
            public bool CanPick { get; }

            /// <summary>
            /// The bait argument is not read, and the event always carries EntityType.HerringBait.
            /// None of the Try methods check the current state: each returns true, and repeating a
            /// call raises its event again.
            /// </summary>
            public bool TryMountBait(Bait.Bait bait)
            {
                MountBait(EntityType.HerringBait);
                return true;
            }

            public bool TryMountBuoy(Buoy buoy)
            {
                MountBuoy(buoy);
                return true;
            }

            public bool TryOpenDoor()
            {
                OpenDoor();
                return true;
            }

            public bool TryRemoveBait()
            {
                RemoveBait();
                return true;
            }

            public bool TryRemoveBuoy()
            {
                RemoveBuoy();
                return true;
            }

            public bool TryCloseDoor()
            {
                CloseDoor();
                return true;
            }
            

            /// <summary>
            /// The flag is set before the event fires, so a handler that reads IsDoorOpen sees the
            /// new state; the other mount, remove and door methods use the same order.
            /// </summary>
            private void OpenDoor()
            {
                Debug.Log("Door opened.");
                IsDoorOpen = true;
                
                OnDoorStateChanged?.Invoke(this, new CrabPot.CrabPot.DoorStateChanged(CrabPot.CrabPot.DoorStateEnum.Open));
            }
            private void CloseDoor()
            {
                Debug.Log("Door closed.");
                IsDoorOpen = false;
                
                OnDoorStateChanged?.Invoke(this, new CrabPot.CrabPot.DoorStateChanged(CrabPot.CrabPot.DoorStateEnum.Closed));
            }
            /// <summary>
            /// The entity type chosen by the caller is passed into the BaitMounted payload.
            /// </summary>
            private void MountBait(EntityType type)
            {
                Debug.Log("Bait mounted.");
                IsBaitMounted = true;
                
                OnBaitMounted?.Invoke(this, new CrabPot.CrabPot.BaitMounted(type));
            }
            private void RemoveBait()
            {
                Debug.Log("Bait removed.");
                IsBaitMounted = false;
                
                OnBaitRemoved?.Invoke(this, new CrabPot.CrabPot.BaitRemoved());
            }
            /// <summary>
            /// The buoy parameter is not read, so passing null is accepted.
            /// </summary>
            private void MountBuoy(Buoy buoy)
            {
                Debug.Log("Buoy mounted.");
                IsBuoyMounted = true;
                
                OnBuoyMounted?.Invoke(this, new CrabPot.CrabPot.BuoyMounted());
            }
            private void RemoveBuoy()
            {
                Debug.Log("Buoy removed.");
                IsBuoyMounted = false;
                
                OnBuoyRemoved?.Invoke(this, new CrabPot.CrabPot.BuoyRemoved());
            }
            
            #endregion
            

            #endregion

            #region Implementation of ILaunchable

            /// <summary>
            /// These get-only auto-properties are never assigned, so the flags read false and Crabs
            /// reads null.
            /// </summary>
            public bool CanThrowOut { get; }
            public bool CanThrowToWater { get; }
            public bool CanPlaceOnRamp { get; }
            public List<Crab.Crab> Crabs { get; }

            public void RemoveCrabs(bool destroyGameObjects)
            {
                throw new NotImplementedException();
            }

            public void PlaceOnRamp(Transform launchableHolder)
            {
                throw new NotImplementedException();
            }

            public void ThrowToWater()
            {
                throw new NotImplementedException();
            }

            #endregion

            #region Implementation of IEntity

            public IEntityState State => throw new NotImplementedException();
            public EntityType Type => throw new NotImplementedException();
            public Type SerializationType => throw new NotImplementedException();

            public void Initialize(IEntityState state)
            {
                throw new NotImplementedException();
            }

            public byte[] Serialize()
            {
                throw new NotImplementedException();
            }

            public void Deserialize(byte[] data)
            {
                throw new NotImplementedException();
            }


            #endregion

            #region Implementation of ICraneAttachable

            /// <summary>
            /// Subscribers receive null instead of an EventArgs instance. The outer component's
            /// handlers ignore their args, but any other subscriber must tolerate null.
            /// </summary>
            public void AttachToCrane()
            {
                IsAttached = true;
                OnAttachedToCrane?.Invoke(this, null);
            }

            public void DetachFromCrane()
            {
                IsAttached = false;
                OnDetachedFromCrane?.Invoke(this, null);
            }

            #endregion
            
            #region Implementation of IOrganizableObject

            /// <summary>
            /// Position is never assigned and reads Vector3.zero. IsOrganized and
            /// OccupiedOrganizerSlotIndex are plain stores that start at false and 0.
            /// </summary>
            public Vector3 Position { get; }
            public bool IsOrganized { get; set; }
            public int OccupiedOrganizerSlotIndex { get; set; }
            public GetTransform GetTransform { get; set; }

            public void AttachToSlot(ISlot slot)
            {
                throw new NotImplementedException();
            }
            

            #endregion

        }

        #endregion
        
    }
}
