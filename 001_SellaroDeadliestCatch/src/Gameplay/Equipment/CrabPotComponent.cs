/*
 * Connects a crab pot entity to its Unity object. The component subscribes to the entity's events
 * and applies them to the rigidbody, parent, front collider material, cage material, bait object
 * and door animation. Each frame it copies position one way or the other: from entity to transform
 * while on a winch or coiler, and from transform to entity otherwise. It also decides whether a
 * crane may grab the pot, and when a grab is refused it raises an event that carries the first
 * blocking reason. Awake, Start and OnEnable read the entity, so they depend on it already being
 * assigned.
 */
using System;
using System.Collections.Generic;
using HighlightingSystem;
using Sellaro.Core;
using Sellaro.DeadliestCatch.ItemOrganization;
using Sellaro.DeadliestCatch.Gameplay.Bait;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Gameplay.CrabPot;
using Sellaro.DeadliestCatch.Gameplay.Interaction;
using Sellaro.DeadliestCatch.Structure;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.Transpose;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sirenix.OdinInspector;
using UnityEngine;
using Timing = MEC.Timing;
using Object = UnityEngine.Object;
using Transform = UnityEngine.Transform;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    /// <summary>
    /// Awake fetches the Animator and Rigidbody with GetComponent, so both are required on the same
    /// object.
    /// </summary>
    [RequireComponent(typeof(Animator))]
    [RequireComponent(typeof(Rigidbody))]
    public sealed class CrabPotComponent
        : MonoBehaviour, IEntityComponent<CrabPot.CrabPot>, ICoilerAttachableComponent, ICraneAttachableComponent,
            IOrganizableObjectComponent
    {
        #region Events

        /// <summary>
        /// These are the reasons that NotifyFailedToAttach reports. Undefined is sent when none of
        /// that method's checks match.
        /// </summary>
        public enum CraneFailedToAttachResult
        {
            Undefined = 0,
            InUse_OnCoiler = 1,
            InUse_OnWinch = 2,
            InvalidState_BuoysMounted = 3,
            InvalidState_BaitMounted = 4,
            InvalidState_HasCrabs = 5,
            InvalidState_DoorOpen = 6
        }

        /// <summary>
        /// Carries the single reason picked by NotifyFailedToAttach to the event's subscribers.
        /// </summary>
        public sealed class CraneFailedToAttachArgs : GameEventArgs
        {
            public CraneFailedToAttachResult Result { get; }
            public CraneFailedToAttachArgs(CraneFailedToAttachResult result) => Result = result;
        }

        /// <summary>
        /// Raised only by NotifyFailedToAttach. CrabPotComponentNotifications turns each result
        /// into a player notification.
        /// </summary>
        public event EventHandler<CraneFailedToAttachArgs> CraneFailedToAttach;

        #endregion
        
        #region Data

        /// <summary>
        /// Pairs a quality level with the cage material to show at that level.
        /// OnQualityLevelChanged applies the first entry whose level matches.
        /// </summary>
        [Serializable]
        private sealed class DurabilityMaterialEntry
        {
            public QualityLevel QualityLevel;
            
            public Material CageMaterial;
        }

        /// <summary>
        /// The animator parameter is hashed once, so the door coroutine can read and write the
        /// float by ID instead of by string.
        /// </summary>
        private static readonly int _DoorPosition_AnimatorVariable = Animator.StringToHash("CrabPotDoor_Position");

        #endregion

        #region IEntityComponent

        IEntity IEntityComponent.Entity => _Entity;

        #endregion

        #region Exposed

        /// <summary>
        /// Index into the renderer's materials array of the slot that OnQualityLevelChanged
        /// replaces. It has to be a valid index into that array.
        /// </summary>
        [BoxGroup("Cage Materials"), SerializeField]
        private int _CageMaterialToChangeID;
        
        [InfoBox("Drag Materials that should be applied on given cage durability level."), SerializeField]
        private DurabilityMaterialEntry[] _DurabilityMaterialEntries;
        
        /// <summary>
        /// May be left unassigned. The MeshRenderer property then looks it up under the
        /// TransposeLink destination.
        /// </summary>
        [BoxGroup("Cage Renderer"), SerializeField]
        private MeshRenderer _MeshRenderer;
        
        /// <summary>
        /// Parent for the crab objects added by AddCrabInstance. Their positions are local to this
        /// transform.
        /// </summary>
        [BoxGroup("Drag crab holder transform"), SerializeField] 
        private Transform _CrabHolder;

        [SerializeField]
        private EntityTypeList _CanBeAttachedToType;
        
        [SerializeField]
        private Highlighter _Highlighter;

        [SerializeField]
        private BoxCollider _FrontPotCollider;

        /// <summary>
        /// Assigned to the front collider only while the pot is on the ramp. OnWorldStateChanged
        /// clears it on every other state change.
        /// </summary>
        [SerializeField]
        private PhysicMaterial _FrictionlessMaterial;
        
        /// <summary>
        /// Shown while bait is mounted. Its transform is copied to the bait item every frame by
        /// UpdateBaitTransformRoutine.
        /// </summary>
        [SerializeField]
        private GameObject _BaitGameObject;

        #endregion

        #region State

        [ShowInInspector]
        private CrabPot.CrabPot _Entity;

        public CrabPot.CrabPot.DoorStateEnum DoorState => _Entity.DoorState;

        public List<Crab.Crab> Crabs => _Entity.Crabs;

        /// <summary>
        /// Crab GameObjects parented to the crab holder, kept apart from the entity's Crabs data
        /// list. OnRemoveCrabs and RemoveAllCrabInstances empty it.
        /// </summary>
        public List<CrabComponent> StoredCrabs { get; } = new List<CrabComponent>();
        
        public bool CanPick => _Entity.CanPick;

        public bool BaitMounted => _Entity.Bait != null;

        public bool BuoysMounted => _Entity.Buoy != null;

        public bool CanOpenDoor => _Entity.CanOpenDoor;

        public EntityTypeList CanBeAttachedBy => _CanBeAttachedToType;

        public Transform Transform => transform;

        ICoilerAttachable ICoilerAttachableComponent.Object => _Entity;
        
        Vector3 ICoilerAttachableComponent.Position
        {
            get => _Transform.position;
            set => _Transform.position = value;
        }

        Quaternion ICoilerAttachableComponent.Rotation
        {
            // The getter and setter fetch the transform again when the cache is unset or
            // destroyed, using Unity's boolean conversion of Object. Position uses the cache
            // directly.
            get => _Transform ? _Transform.rotation : (_Transform = GetComponent<Transform>()).rotation;
            set => (_Transform ? _Transform : _Transform = GetComponent<Transform>()).rotation = value;
        }

        /// <summary>
        /// A crane may attach only when the pot is not on a coiler or winch, has no buoy, no bait
        /// and no crabs, and its door is closed. NotifyFailedToAttach checks the same conditions to
        /// name the reason.
        /// </summary>
        bool ICraneAttachableComponent.CaBeAttached =>
            _Entity.WorldState != CrabPot.CrabPot.WorldStateEnum.OnCoiler &&
            _Entity.WorldState != CrabPot.CrabPot.WorldStateEnum.OnWinch && !BuoysMounted && !BaitMounted &&
            Crabs.Count == 0 && DoorState == CrabPot.CrabPot.DoorStateEnum.Closed;

        private Transform _Transform;
        private Rigidbody _Rigidbody;
        
        private TransposeLink _TransposeLink;
        private Animator _Animator;
        private Material[] _CageMaterials;

        /// <summary>
        /// The door handle is kept so a new door animation can kill the one already running. The
        /// bait handle is stopped in OnBaitRemoved.
        /// </summary>
        private MEC.CoroutineHandle _DoorCoroutine;
        private MEC.CoroutineHandle _BaitTransformUpdateHandle;

        [Inject]
        private InfiniteWorld _InfiniteWorld;

        [Inject]
        private CrabPotSystem _CrabPots;
        #endregion

        

        /// <summary>
        /// When rebinding, the old entity loses its Component link and this component's listeners
        /// first, so its events no longer reach this object. The new entity is then bound, the
        /// transform is placed at its stored position, and handlers are attached.
        /// </summary>
        void IEntityComponent.Initialize(IEntity entity)
        {
            if (_Entity != null)
            {
                _Entity.Component = null;
                RemoveListeners();
            }

            _Entity = (CrabPot.CrabPot) entity;
            _Entity.Component = this;

            // Cache transform.
            _Transform = GetComponent<Transform>();
            _Transform.position = _Entity.Position;
            AddListeners();
        }

        /// <summary>
        /// Destroying the GameObject leads to OnDestroy, which unhooks the entity listeners.
        /// </summary>
        void IEntityComponent.Dispose() => Destroy(gameObject);

        #region Actions

        /// <summary>
        /// Returns false and changes nothing when bait is already set. Otherwise it stores the bait
        /// on the entity and calls Mount.
        /// </summary>
        public bool TryMountBait(Bait.Bait bait)
        {
            if (BaitMounted == false)
            {
                _Entity.Bait = bait;
                bait.Mount();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Same pattern as TryMountBait: the buoy is stored and mounted only if none is set.
        /// </summary>
        public bool TryMountBuoy(Buoy buoy)
        {
            if (BuoysMounted == false)
            {
                _Entity.Buoy = buoy;
                buoy.Mount();
                
                return true;
            }

            return false;
        }

        /// <summary>
        /// The running door coroutine is killed first so two animations never write the animator
        /// float at once. CancelWith ties the new coroutine to this GameObject.
        /// </summary>
        public void OpenDoor()
        {
            Timing.KillCoroutines(_DoorCoroutine);
            _DoorCoroutine = Timing.RunCoroutine(
                UpdateDoorState(CrabPot.CrabPot.DoorStateEnum.Open, 1.0f).CancelWith(gameObject));
        }

        public void CloseDoor()
        {
            Timing.KillCoroutines(_DoorCoroutine);
            _DoorCoroutine = Timing.RunCoroutine(
                UpdateDoorState(CrabPot.CrabPot.DoorStateEnum.Closed, 1.0f).CancelWith(gameObject));
        }

        // Try-to-call outer API functions.

        public bool TryOpenDoor()
        {
            // Only InvalidOperationException is turned into false. Any other exception still
            // propagates to the caller.
            try { OpenDoor(); }
            catch (InvalidOperationException) { return false; }

            return true;
        }

        public bool TryCloseDoor()
        {
            try { CloseDoor(); }
            catch (InvalidOperationException) { return false; }

            return true;
        }

        #endregion

        #region Handlers

        /// <summary>
        /// Kinematic so physics does not move the pot. It is parented to the ramp transform and
        /// then snapped to that transform's origin.
        /// </summary>
        private void OnPlaceOnRamp(object sender, CrabPot.CrabPot.OnPlaceOnRamp args)
        {
            _Entity.WorldState = CrabPot.CrabPot.WorldStateEnum.OnRamp;
            _Rigidbody.isKinematic = true;
            transform.SetParent(args.Transform);
            ResetLocalPositionAndRotation();
        }

        /// <summary>
        /// Parenting is handed back to the TransposeLink static parent, and physics is re-enabled
        /// so the pot falls.
        /// </summary>
        private void OnThrowToWater(object sender, CrabPot.CrabPot.OnThrowToWater args)
        {
            _Entity.WorldState = CrabPot.CrabPot.WorldStateEnum.ThrowingIntoWater;
            GetComponent<TransposeLink>().SetParentAsStatic();
            _Rigidbody.isKinematic = false;
        }

        /// <summary>
        /// Crab objects are destroyed only when the args ask for it, but the list is cleared either
        /// way. The highlighter is marked dirty because its set of child renderers has changed.
        /// </summary>
        private void OnRemoveCrabs(object sender, CrabPot.CrabPot.RemoveCrabsArgs args)
        {
            if (args.DestroyGameObjects) StoredCrabs.ForEach(x => Object.Destroy(x.gameObject));
            StoredCrabs.Clear();
            _Highlighter.SetDirty();
        }
        
        /// <summary>
        /// Acts only when the pot is currently on the coiler: the buoy reference is dropped and the
        /// pot returns to Idle.
        /// </summary>
        void ICoilerAttachableComponent.OnDetach()
        {
            if (_Entity.WorldState != CrabPot.CrabPot.WorldStateEnum.OnCoiler)
                return;
            
            _Entity.Buoy = null;
            _Entity.WorldState = CrabPot.CrabPot.WorldStateEnum.Idle;
        }

        /// <summary>
        /// A kinematic rigidbody with gravity off lets the crane carry the pot without the physics
        /// engine pulling it down.
        /// </summary>
        void ICraneAttachableComponent.AttachToCrane()
        {
            _Entity.WorldState = CrabPot.CrabPot.WorldStateEnum.OnCrane;
            _Rigidbody.isKinematic = true;
            _Rigidbody.useGravity = false;
            
            _Entity.WorldState = CrabPot.CrabPot.WorldStateEnum.OnCrane;
        }

        /// <summary>
        /// Physics is restored and parenting goes to the static parent. OnTriggerEnter later turns
        /// DroppedByCrane into Idle once the pot touches the main deck.
        /// </summary>
        void ICraneAttachableComponent.DetachFromCrane()
        {
            _Rigidbody.isKinematic = false;
            _Rigidbody.useGravity = true;
            gameObject.Get<TransposeLink>().SetParentAsStatic();
            
            _Entity.WorldState = CrabPot.CrabPot.WorldStateEnum.DroppedByCrane;
        }

        /// <summary>
        /// Coiler and winch states are checked first. Otherwise the first failing condition is
        /// reported, in the order buoy, bait, crabs, open door. For example, a pot with both buoy
        /// and bait reports InvalidState_BuoysMounted. If nothing fails, Undefined is sent.
        /// </summary>
        void ICraneAttachableComponent.NotifyFailedToAttach()
        {
            CraneFailedToAttachResult result = CraneFailedToAttachResult.Undefined;

            switch (_Entity.WorldState)
            {
                case CrabPot.CrabPot.WorldStateEnum.OnCoiler:
                    result = CraneFailedToAttachResult.InUse_OnCoiler;
                    break;
                case CrabPot.CrabPot.WorldStateEnum.OnWinch:
                    result = CraneFailedToAttachResult.InUse_OnWinch;
                    break;
                default:
                {
                    if (BuoysMounted)
                    {
                        result = CraneFailedToAttachResult.InvalidState_BuoysMounted;
                    }
                    else if (BaitMounted)
                    {
                        result = CraneFailedToAttachResult.InvalidState_BaitMounted;
                    }
                    else if (Crabs.Count > 0)
                    {
                        result = CraneFailedToAttachResult.InvalidState_HasCrabs;
                    }
                    else if (DoorState == CrabPot.CrabPot.DoorStateEnum.Open)
                    {
                        result = CraneFailedToAttachResult.InvalidState_DoorOpen;
                    }
                    break;
                }
            }
            
            CraneFailedToAttach?.Invoke(this, new CraneFailedToAttachArgs(result));
        }

        #endregion

        #region Crab instances methods

        /// <summary>
        /// The crab is placed in the crab holder's local space. Its collisions are turned off so it
        /// stays fixed inside the pot and does not push against the cage.
        /// </summary>
        public void AddCrabInstance(CrabComponent crab, Vector3 position, Quaternion rotation)
        {
            var transform = crab.transform;
            transform.SetParent(_CrabHolder);
            transform.localPosition = position;
            transform.localRotation = rotation;
            crab.Rigidbody.detectCollisions = false;
            StoredCrabs.Add(crab);
        }

        /// <summary>
        /// Entries already destroyed compare equal to null under Unity rules and are skipped. The
        /// list is cleared at the end.
        /// </summary>
        public void RemoveAllCrabInstances()
        {
            foreach (var crab in StoredCrabs)
            {
                if (crab != null)
                {
                    Object.Destroy(crab.gameObject);
                }
            }

            StoredCrabs.Clear();
        }

        #endregion
        
        #region MonoBehaviour

        /// <summary>
        /// Uses the serialized renderer if one is set. Otherwise it resolves the renderer from the
        /// child named "CrabPot" under the TransposeLink destination and caches it.
        /// </summary>
        private MeshRenderer MeshRenderer
        {
            get
            {
                if (!_MeshRenderer)
                {
                    _MeshRenderer = GetComponent<TransposeLink>().Destination.Find("CrabPot")
                        .GetComponent<MeshRenderer>();
                }
                
                return _MeshRenderer;
            }
        }

        /// <summary>
        /// Saved in OnAttachedToWinch and restored in OnDetachedFromWinch.
        /// </summary>
        private Transform _LastParentTransform;

        IOrganizableObject IOrganizableObjectComponent.OrganizableObject => _Entity;
        Transform IOrganizableObjectComponent.Transform => _Transform;
        Rigidbody IOrganizableObjectComponent.Rigidbody => _Rigidbody;
        /// <summary>
        /// New pots may be put into an organizer but not taken out, since CanBeTakenFromOrganizer
        /// defaults to false.
        /// </summary>
        bool IOrganizableObjectComponent.CanBePutIntoOrganizer { get; set; } = true;
        bool IOrganizableObjectComponent.CanBeTakenFromOrganizer { get; set; }

        /// <summary>
        /// Caches components and the renderer's materials array, which OnQualityLevelChanged edits
        /// and assigns back as a whole. It also gives the entity a delegate returning this
        /// transform.
        /// </summary>
        private void Awake()
        {
            _Transform = GetComponent<Transform>();
            _Rigidbody = GetComponent<Rigidbody>();
            _Animator = GetComponent<Animator>();

            _CageMaterials = MeshRenderer.materials;
            ((IOrganizableObject) _Entity).GetTransform = GetTransform;
        }

        /// <summary>
        /// Replays the entity's current world, door and quality states through the handlers, so the
        /// visuals match state that was set before this object started.
        /// </summary>
        private void Start()
        {
            OnWorldStateChanged(_Entity, new CrabPot.CrabPot.WorldStateChanged(_Entity.WorldState));
            OnDoorStateChanged(_Entity, new CrabPot.CrabPot.DoorStateChanged(_Entity.DoorState));
            OnQualityLevelChanged(this, new Quality.LevelChangedArgs(_Entity.QualityLevel));
        }

        /// <summary>
        /// Reapplies the door state every time the object becomes active, for example when
        /// OnWorldStateChanged reactivates it for the coiler.
        /// </summary>
        private void OnEnable()
        {
            _TransposeLink = GetComponent<TransposeLink>();
            OnDoorStateChanged(_Entity, new CrabPot.CrabPot.DoorStateChanged(_Entity.DoorState));
        }

        private void Update()
        {
            // Both values are read before the switch. Only the default branch uses them.
            var position = _Transform.position;
            var rotation = _Transform.rotation;
            
            // On winch or coiler, the entity drives the transform. In every other state the
            // transform drives the entity, so the direction of data flow depends on WorldState.
            switch (_Entity.WorldState)
            {
                case CrabPot.CrabPot.WorldStateEnum.OnWinch:
                case CrabPot.CrabPot.WorldStateEnum.OnCoiler:
                    {
                        _Transform.position = _Entity.Position;
                        _Transform.rotation = _Entity.Rotation;
                        break;
                    }

                default:
                {
                    // The global position comes from the TransposeLink destination, converted by
                    // the infinite world. PositionOnVessel keeps this transform's own position.
                    _Entity.Position = _InfiniteWorld.LocalToGlobal(_TransposeLink.Destination.position);
                    _Entity.Rotation = rotation;
                    _Entity.PositionOnVessel = position;
                    _Entity.RotationOnVessel = rotation;
                    break;
                }
            }
        }
        
        private void OnDestroy()
        {
            if (_Entity == null)
                return;

            RemoveListeners();
        }

        /// <summary>
        /// Only a pot dropped by the crane reacts to the main deck trigger. Pots in every other
        /// state ignore it.
        /// </summary>
        private void OnTriggerEnter(Collider other)
        {
            if (other.CompareTag("VesselMainDeck") && _Entity.WorldState == CrabPot.CrabPot.WorldStateEnum.DroppedByCrane)
            {
                _Entity.WorldState = CrabPot.CrabPot.WorldStateEnum.Idle;
            }
        }
        
        #endregion

        #region Private methods

        private Transform GetTransform() => _Transform;

        /// <summary>
        /// Must stay the exact mirror of RemoveListeners, or a handler would remain attached after
        /// rebinding or destroy.
        /// </summary>
        private void AddListeners()
        {
            if (_Entity == null)
                return;

            _Entity.OnPlaceOnRampEvent += OnPlaceOnRamp;
            _Entity.OnThrowToWaterEvent += OnThrowToWater;
            _Entity.OnRemoveCrabsEvent += OnRemoveCrabs;
            _Entity.OnWorldStateChanged += OnWorldStateChanged;
            _Entity.OnDoorStateChanged += OnDoorStateChanged;
            _Entity.OnAttachedToWinch += OnAttachedToWinch;
            _Entity.OnDetachedFromWinch += OnDetachedFromWinch;
            _Entity.QualityLevelChanged += OnQualityLevelChanged;
            _Entity.OnBaitMounted += OnBaitMounted;
            _Entity.OnBaitRemoved += OnBaitRemoved;
        }
        
        private void RemoveListeners()
        {
            if (_Entity == null)
                return;

            _Entity.OnPlaceOnRampEvent -= OnPlaceOnRamp;
            _Entity.OnThrowToWaterEvent -= OnThrowToWater;
            _Entity.OnRemoveCrabsEvent -= OnRemoveCrabs;
            _Entity.OnWorldStateChanged -= OnWorldStateChanged;
            _Entity.OnDoorStateChanged -= OnDoorStateChanged;
            _Entity.OnAttachedToWinch -= OnAttachedToWinch;
            _Entity.OnDetachedFromWinch -= OnDetachedFromWinch;
            _Entity.QualityLevelChanged -= OnQualityLevelChanged;
            _Entity.OnBaitMounted -= OnBaitMounted;
            _Entity.OnBaitRemoved -= OnBaitRemoved;
        }
        
        /// <summary>
        /// Shows the bait object and starts copying its transform into the bait item every frame.
        /// </summary>
        private void OnBaitMounted(object sender, CrabPot.CrabPot.BaitMounted args)
        {
            _BaitGameObject.SetActive(true);

            _BaitTransformUpdateHandle = Timing.RunCoroutine(UpdateBaitTransformRoutine(_Entity.Bait)
                .CancelWith(gameObject));
        }
        
        private void OnBaitRemoved(object sender, CrabPot.CrabPot.BaitRemoved args)
        {
            _BaitGameObject.SetActive(false);
            // Setting IsRunning to false stops the bait coroutine started in OnBaitMounted.
            _BaitTransformUpdateHandle.IsRunning = false;
        }

        /// <summary>
        /// The frictionless material is cleared up front so only the OnRamp case keeps it. InWater
        /// hides the object. OnCoiler shows it again, makes it kinematic, consumes and removes any
        /// bait, and notifies the pot system. Other states only clear the material.
        /// </summary>
        private void OnWorldStateChanged(object sender, CrabPot.CrabPot.WorldStateChanged args)
        {
            _FrontPotCollider.material = null;
            
            switch (args.WorldState)
            {
                case CrabPot.CrabPot.WorldStateEnum.InWater:
                    gameObject.SetActive(false);
                    break;
                case CrabPot.CrabPot.WorldStateEnum.OnRamp:
                    _FrontPotCollider.material = _FrictionlessMaterial;
                    break;
                case CrabPot.CrabPot.WorldStateEnum.OnCoiler:
                    gameObject.SetActive(true);
                    
                    _Rigidbody.isKinematic = true;

                    if (_Entity.Bait != null)
                    {
                        _Entity.Bait.Consume();
                        _Entity.Bait = null;
                    }

                    _CrabPots.OnPotMountedOnCoiler?.Invoke();
                    break;
            }
        }

        /// <summary>
        /// Starts the door animation toward the new state. UpdateDoorState writes the state back to
        /// the entity only when it differs.
        /// </summary>
        private void OnDoorStateChanged(object sender, CrabPot.CrabPot.DoorStateChanged args)
        {
            switch (args.DoorState)
            {
                case CrabPot.CrabPot.DoorStateEnum.Closed:
                    CloseDoor();
                    break;
                case CrabPot.CrabPot.DoorStateEnum.Open:
                    OpenDoor();
                    break;
            }
        }

        /// <summary>
        /// Freezes physics and collisions while the winch drives the pot, and remembers the parent
        /// so detaching can restore it.
        /// </summary>
        private void OnAttachedToWinch(object sender, CrabPot.CrabPot.AttachedToWinch args)
        {
            _Rigidbody.isKinematic = true;
            _Rigidbody.detectCollisions = false;
            _LastParentTransform = Transform.parent;
        }

        private void OnDetachedFromWinch(object sender, CrabPot.CrabPot.DetachedFromWinch args)
        {
            _Rigidbody.isKinematic = false;
            _Rigidbody.detectCollisions = true;
            Transform.parent = _LastParentTransform;
        }
        
        /// <summary>
        /// Does nothing until Awake has cached the materials. It reads the entity's level rather
        /// than the args. If no entry matches, the materials stay unchanged.
        /// </summary>
        private void OnQualityLevelChanged(object sender, Quality.LevelChangedArgs args)
        {
            if (_CageMaterials == null)
                return;

            foreach (DurabilityMaterialEntry durabilityMaterialEntry in _DurabilityMaterialEntries)
            {
                if (_Entity.QualityLevel == durabilityMaterialEntry.QualityLevel)
                {
                    _CageMaterials[_CageMaterialToChangeID] = durabilityMaterialEntry.CageMaterial;
                    MeshRenderer.materials = _CageMaterials;
                    break;
                }
            }
        }

        /// <summary>
        /// Animates the door float toward 1 for Open or 0 for Closed, then writes the state to the
        /// entity. Already at the target, it only syncs the state. A non-positive time snaps the
        /// door at once.
        /// </summary>
        private IEnumerator<float> UpdateDoorState(CrabPot.CrabPot.DoorStateEnum state, float time)
        {
            float from = _Animator.GetFloat(_DoorPosition_AnimatorVariable);
            float to = state == CrabPot.CrabPot.DoorStateEnum.Open ? 1.0f : 0.0f;
            float difference = Mathf.Abs(from - to);

            if (Mathf.Approximately(from, to))
            {
                if (_Entity.DoorState != state) _Entity.DoorState = state;
                yield break;
            }

            if (time <= 0.0f)
            {
                _Animator.SetFloat(_DoorPosition_AnimatorVariable, to);
                if (_Entity.DoorState != state) _Entity.DoorState = state;
                yield break;
            }

            // The step is scaled by the remaining distance, so the duration is time × difference.
            // With time 1, going from 0.5 to 1 gives a difference of 0.5 and takes about 0.5 s,
            // while a full swing from 0 to 1 takes 1 s.
            for (float t = 0.0f; t < 1.0f; t += Time.deltaTime / (time * difference))
            {
                _Animator.SetFloat(_DoorPosition_AnimatorVariable, Mathf.Lerp(from, to, t));
                yield return Timing.WaitForOneFrame;
            }

            // The loop stops with t below 1, so the exact end value is set here.
            _Animator.SetFloat(_DoorPosition_AnimatorVariable, to);
            if (_Entity.DoorState != state) _Entity.DoorState = state;
        }

        /// <summary>
        /// Runs only while the object is active in the hierarchy. Hiding it, for example when it
        /// goes InWater, ends the loop.
        /// </summary>
        private IEnumerator<float> UpdateBaitTransformRoutine(IItem item)
        {
            while (gameObject.activeInHierarchy)
            {
                item.Position = _BaitGameObject.transform.position;
                item.Rotation = _BaitGameObject.transform.rotation;
                yield return Timing.WaitForOneFrame;
            }
        }
        
        /// <summary>
        /// Snaps the pot to its new parent's origin after it is parented to the ramp.
        /// </summary>
        private void ResetLocalPositionAndRotation()
        {
            _Transform.localPosition = Vector3.zero;
            _Transform.localRotation = Quaternion.identity;
        }

        #endregion
    }
}
