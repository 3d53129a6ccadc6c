using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using MEC;
using Sellaro.DeadliestCatch.Gameplay.Crab;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Systems;
using Sirenix.OdinInspector;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.CrabsSorting
{
    using Crab = Sellaro.DeadliestCatch.Gameplay.Crab.Crab;
    using CrabContainer = Sellaro.DeadliestCatch.Gameplay.CrabContainer.CrabContainer;
    using Pile = SortingTable.Pile;
    using Anim = SortingTable.TableAnimationArgs.Anim;
    using AnimState = SortingTable.TableAnimationArgs.State;

    /// <summary>
    /// Scene side of the sorting table: moves the table top between its closed and opened poses,
    /// lays out the crab objects of the four piles and turns the player's and the crew's sorting
    /// actions into SortingTable calls. The model's lists decide where each crab is; this
    /// component only places the objects to match.
    /// </summary>
    public sealed class SortingTableComponent : MonoBehaviour, Systems.Entities.IEntityComponent<SortingTable>
    {
        public enum RotateAxis
        {
            Xy,
            Xz
        }

        #region Inspector

        [SerializeField, BoxGroup("Table")]
        [Tooltip("The part that slides toward the launcher; crabs on the table ride on it. This object when empty.")]
        private Transform _MovingPart;

        [SerializeField, BoxGroup("Table")]
        private Transform _ClosedPose;

        [SerializeField, BoxGroup("Table")]
        private Transform _OpenedPose;

        [SerializeField, BoxGroup("Table"), Tooltip("Seconds for a full move at full hydraulic efficiency.")]
        private float _MovementTime = 2.0f;

        [SerializeField, BoxGroup("Piles")]
        private Transform _MainPileAnchor;

        [SerializeField, BoxGroup("Piles")]
        private Transform _GoodPileAnchor;

        [SerializeField, BoxGroup("Piles")]
        private Transform _BadPileAnchor;

        [SerializeField, BoxGroup("Piles"), Tooltip("Height each crab adds to its pile.")]
        private float _PileCrabHeight = 0.04f;

        [SerializeField, BoxGroup("Piles"), Tooltip("Centre of the free table area; X and Z of its local frame.")]
        private Transform _TableArea;

        [SerializeField, BoxGroup("Piles")]
        private Vector2 _TableAreaSize = new Vector2(0.8f, 0.5f);

        [SerializeField, BoxGroup("Examination"), Tooltip("Where an examined crab is held; its forward points away from the camera.")]
        private Transform _ExaminationPoint;

        [SerializeField, BoxGroup("Examination"), Tooltip("The sorting camera; when empty the examination point's axes stand in for it.")]
        private Transform _ExaminationView;

        [SerializeField, BoxGroup("Examination"), Tooltip("How far zoom may move the crab from the examination point.")]
        private float _ZoomLimit = 0.3f;

        #endregion

        #region Injected

        [Inject, UsedImplicitly] private SortingTable _SortingTable;
        [Inject, UsedImplicitly] private SortingTableSettings _Settings;
        [Inject, UsedImplicitly] private SortingTableGameplaySettings _GameplaySettings;
        [Inject, UsedImplicitly] private CrabSpawner _CrabSpawner;
        [Inject, UsedImplicitly] private ObjectFactory _ObjectFactory;
        [Inject, UsedImplicitly] private GameObjectFactory _GameObjectFactory;
        [Inject, UsedImplicitly] private ItemsSystem _ItemsSystem;

        #endregion

        #region State

        /// <summary>
        /// Crab objects this table placed, by crab; objects whose crab left the model are removed.
        /// </summary>
        private readonly Dictionary<Crab, CrabComponent> _CrabObjects = new Dictionary<Crab, CrabComponent>();

        private readonly Dictionary<CrabComponent, CoroutineHandle> _Animations = new Dictionary<CrabComponent, CoroutineHandle>();

        /// <summary>
        /// Player pile choices of this session, newest last.
        /// </summary>
        private readonly List<KeyValuePair<Crab, Pile>> _UndoHistory = new List<KeyValuePair<Crab, Pile>>();

        private CrabComponent _HeldCrab;
        private Vector3 _HeldCrabGrabPosition;

        private CrabComponent _ExaminedCrab;
        private float _ZoomOffset;
        private float _GenderProgress;
        private float _SizeProgress;
        private bool _GenderShown;
        private bool _SizeShown;

        private CoroutineHandle _MovementHandle;

        #endregion

        #region Public State

        [ShowInInspector, ReadOnly]
        public bool SortingActive { get; private set; }

        [ShowInInspector, ReadOnly]
        public bool InExaminePhase { get; private set; }

        public bool CrabInHold => _HeldCrab != null;

        /// <summary>
        /// The crab following the cursor, or null.
        /// </summary>
        public CrabComponent CrabInMoving => _HeldCrab;

        /// <summary>
        /// True while the table top is moving.
        /// </summary>
        public bool IsBusy => _SortingTable.IsBusy;

        public SortingTable.SortingTableState State => _SortingTable.State;

        /// <summary>
        /// The table's entity, for what reads the object's entity (its description's durability).
        /// </summary>
        Systems.Entities.IEntity Systems.Entities.IEntityComponent.Entity => _SortingTable;

        void Systems.Entities.IEntityComponent.Initialize(Systems.Entities.IEntity entity) => _SortingTable = (SortingTable)entity;

        void Systems.Entities.IEntityComponent.Dispose() => Destroy(gameObject);

        #endregion

        #region Table Movement

        /// <summary>
        /// Slides the table toward the launcher so a pot can be emptied onto it. Refused while
        /// sorting, while moving, when already open, or when the hydraulics are damaged.
        /// </summary>
        public void Open()
        {
            if (SortingActive || IsBusy || State == SortingTable.SortingTableState.Open || Efficiency <= 0f)
            {
                return;
            }

            StartMovement(SortingTable.SortingTableState.Open, _OpenedPose);
        }

        /// <summary>
        /// Slides an open table back to its sorting place.
        /// </summary>
        public void Close()
        {
            if (IsBusy || State != SortingTable.SortingTableState.Open || Efficiency <= 0f)
            {
                return;
            }

            StartMovement(SortingTable.SortingTableState.Close, _ClosedPose);
        }

        private float Efficiency => ((IHydraulicDevice) _SortingTable).Efficiency;

        private void StartMovement(SortingTable.SortingTableState target, Transform pose)
        {
            _SortingTable.IsBusy = true;
            _SortingTable.InvokeTableAnimation(AnimState.Start, Anim.Movement);
            _MovementHandle = Timing.RunCoroutine(MovementRoutine(target, pose).CancelWith(gameObject));
        }

        /// <summary>
        /// The state changes only when the move ends, so while opening the table still reports
        /// Close or Idle and IsBusy. A slower, worn table takes longer: efficiency 0.8 stretches 2 s
        /// to 2.5 s.
        /// </summary>
        private IEnumerator<float> MovementRoutine(SortingTable.SortingTableState target, Transform pose)
        {
            var part = MovingPart;
            var fromPosition = part.position;
            var fromRotation = part.rotation;
            var progress = 0f;

            while (pose != null && progress < 1f)
            {
                progress = _MovementTime <= 0f ? 1f : Mathf.Min(1f, progress + Time.deltaTime * Efficiency / _MovementTime);
                part.position = Vector3.Lerp(fromPosition, pose.position, progress);
                part.rotation = Quaternion.Slerp(fromRotation, pose.rotation, progress);

                if (progress < 1f)
                {
                    yield return Timing.WaitForOneFrame;
                }
            }

            _SortingTable.IsBusy = false;
            _SortingTable.State = target;
            _SortingTable.InvokeTableAnimation(AnimState.End, Anim.Movement);
        }

        #endregion

        #region Sorting Session

        /// <summary>
        /// Ends the session: an examined crab goes back to the table, a held crab is laid down and
        /// the undo history is dropped.
        /// </summary>
        public void ExitSorting()
        {
            if (!SortingActive)
            {
                return;
            }

            if (InExaminePhase)
            {
                ExitExaminationState();
            }

            ReleaseCrab(false);

            SortingActive = false;
            _UndoHistory.Clear();
            _SortingTable.InvokeSortingEnded();
        }

        private void StartSorting()
        {
            if (SortingActive)
            {
                return;
            }

            SortingActive = true;
            _UndoHistory.Clear();
            SyncCrabObjects();
            _SortingTable.InvokeSortingStarted();
        }

        #endregion

        #region Player Actions

        /// <summary>
        /// Takes the top crab of the main pile into the cursor; it counts as on the table from now
        /// on. Refused when the table already holds MaxCrabsOnTable crabs.
        /// </summary>
        public void TakeCrabOutOfMainPile()
        {
            if (!SortingActive || InExaminePhase || CrabInHold)
            {
                return;
            }

            if (_SortingTable.MainPileCrabAmount == 0 || _SortingTable.CrabsOnTableAmount >= _Settings.MaxCrabsOnTable)
            {
                return;
            }

            var crab = _SortingTable._MainPileCrabs[^1];
            var component = GetOrSpawnObject(crab);
            StopAnimation(component);

            _SortingTable.MoveCrabFromMainToTable(crab);
            Hold(component);
        }

        /// <summary>
        /// Picks a crab lying on the table into the cursor.
        /// </summary>
        public void GrabCrab(CrabComponent crab)
        {
            if (!SortingActive || InExaminePhase || CrabInHold || !IsOnTable(crab))
            {
                return;
            }

            Hold(crab);
        }

        /// <summary>
        /// Moves the held crab to a world X/Z point on the table surface.
        /// </summary>
        public void MoveCrab(Vector2 worldXz)
        {
            if (_HeldCrab == null)
            {
                return;
            }

            var parent = CrabsParent;
            var local = parent.InverseTransformPoint(new Vector3(worldXz.x, parent.position.y, worldXz.y));
            local.y = 0f;

            _HeldCrab.transform.localPosition = local;
            _SortingTable.UpdateCrabPosition(_HeldCrab.Crab, local);
        }

        /// <summary>
        /// Lays the held crab down where it is. With randomiseIfNotMoved, a crab that moved less
        /// than MaxMovementToNotRandomisePosition since it was picked (a plain click on the pile)
        /// goes to a random free spot instead.
        /// </summary>
        public void ReleaseCrab(bool randomiseIfNotMoved)
        {
            if (_HeldCrab == null)
            {
                return;
            }

            var component = _HeldCrab;
            var crab = component.Crab;
            _HeldCrab = null;

            var local = component.transform.localPosition;
            var moved = (local - _HeldCrabGrabPosition).magnitude;

            if (randomiseIfNotMoved && moved < _Settings.MaxMovementToNotRandomisePosition)
            {
                _SortingTable.UpdateCrabPosition(crab, RandomTablePosition());
                _SortingTable.UpdateCrabRotation(crab, RandomTableRotation());
            }
            else
            {
                local.y = 0f;
                _SortingTable.UpdateCrabPosition(crab, local);
                _SortingTable.UpdateCrabRotation(crab, component.transform.localRotation);
            }

            MoveToTablePose(component, false, null);
        }

        /// <summary>
        /// Sends a crab to the good or bad pile: the examined crab first, then the held crab, then
        /// the given crab if it lies on the table. The choice can be undone.
        /// </summary>
        public void ChooseCrabPile(Pile pile, CrabComponent crab = null)
        {
            if (!SortingActive || pile == Pile.Main)
            {
                return;
            }

            CrabComponent target;
            if (InExaminePhase)
            {
                target = _ExaminedCrab;
                EndExamination();
            }
            else if (_HeldCrab != null)
            {
                target = _HeldCrab;
                _HeldCrab = null;
            }
            else
            {
                target = IsOnTable(crab) ? crab : null;
            }

            if (target == null || !_SortingTable._OnTableCrabs.Contains(target.Crab))
            {
                return;
            }

            _UndoHistory.Add(new KeyValuePair<Crab, Pile>(target.Crab, pile));
            MoveToPile(target, pile, false, null);
        }

        /// <summary>
        /// Turns a crab over (belly up or back up): the examined crab, the held crab, or the given
        /// crab on the table.
        /// </summary>
        public void FlipCrab(CrabComponent crab = null)
        {
            if (!SortingActive)
            {
                return;
            }

            var target = InExaminePhase ? _ExaminedCrab : _HeldCrab != null ? _HeldCrab : IsOnTable(crab) ? crab : null;
            if (target == null || target.Crab.IsAnimatedBySortingTable)
            {
                return;
            }

            var transformToFlip = target.transform;
            var flipped = transformToFlip.localRotation * Quaternion.AngleAxis(180f, Vector3.forward);

            if (!InExaminePhase)
            {
                _SortingTable.UpdateCrabRotation(target.Crab, flipped);
            }

            _SortingTable.InvokeTableAnimation(AnimState.Start, Anim.RotateCrab);
            Animate(target, transformToFlip.parent, transformToFlip.localPosition, flipped, transformToFlip.localScale,
                _Settings.FlipCrabAnimSpeed, false,
                () => _SortingTable.InvokeTableAnimation(AnimState.End, Anim.RotateCrab));
        }

        /// <summary>
        /// Brings the held crab, or the given crab on the table, close to the camera. Its gender
        /// shows after it is held belly to the camera for GenderLoadingSpeed seconds, its size after
        /// belly or back faces the camera with the head up or down for SizeLoadingSpeed seconds.
        /// </summary>
        public void TakeCrabToExamination(CrabComponent crab = null)
        {
            if (!SortingActive || InExaminePhase)
            {
                return;
            }

            var target = _HeldCrab != null ? _HeldCrab : IsOnTable(crab) ? crab : null;
            if (target == null)
            {
                return;
            }

            if (_HeldCrab == target)
            {
                // The held crab keeps the spot it was dragged to for when it comes back.
                ReleaseHeldInPlace();
            }

            _ExaminedCrab = target;
            InExaminePhase = true;
            _ZoomOffset = 0f;
            _GenderProgress = 0f;
            _SizeProgress = 0f;
            _GenderShown = false;
            _SizeShown = false;
            _SortingTable.InvokeUpdateGenderReference(0f);
            _SortingTable.InvokeUpdateSizeReference(0f);

            // The crab keeps its world orientation and only travels to the examination point.
            var rotation = Quaternion.Inverse(ExaminationPoint.rotation) * target.transform.rotation;

            _SortingTable.InvokeTableAnimation(AnimState.Start, Anim.EnterExamination);
            Animate(target, ExaminationPoint, Vector3.zero, rotation,
                ScaleFor(target.Crab, _Settings.ExaminationCrabSizeReducer), _Settings.ExaminationEnterExitAnimSpeed, false,
                () => _SortingTable.InvokeTableAnimation(AnimState.End, Anim.EnterExamination));
        }

        /// <summary>
        /// Puts the examined crab back at its table spot.
        /// </summary>
        public void ExitExaminationState()
        {
            if (!InExaminePhase)
            {
                return;
            }

            var crab = _ExaminedCrab;
            EndExamination();

            _SortingTable.InvokeTableAnimation(AnimState.Start, Anim.ExitExamination);
            Animate(crab, CrabsParent, _SortingTable.GetTablePosition(crab.Crab), _SortingTable.GetTableRotation(crab.Crab),
                ScaleFor(crab.Crab, _Settings.OnTableCrabSizeReducer), _Settings.ExaminationEnterExitAnimSpeed, false,
                () => _SortingTable.InvokeTableAnimation(AnimState.End, Anim.ExitExamination));
        }

        /// <summary>
        /// Turns the examined crab by a mouse delta: Xy about the view's X and Y axes, Xz about
        /// its X and Z axes. Ignored outside examination.
        /// </summary>
        public void RotateCrab(Vector2 delta, RotateAxis axis)
        {
            if (!InExaminePhase || _ExaminedCrab == null || _ExaminedCrab.Crab.IsAnimatedBySortingTable)
            {
                return;
            }

            var view = ViewTransform;
            var speed = _Settings.ExaminationRotationSpeed;
            var crabTransform = _ExaminedCrab.transform;
            var secondAxis = axis == RotateAxis.Xy ? view.up : view.forward;

            crabTransform.rotation = Quaternion.AngleAxis(delta.y * speed, view.right)
                                     * Quaternion.AngleAxis(-delta.x * speed, secondAxis)
                                     * crabTransform.rotation;
        }

        /// <summary>
        /// Positive input brings the examined crab closer to the camera, up to ZoomLimit.
        /// </summary>
        public void ZoomCrab(float axis)
        {
            if (!InExaminePhase || _ExaminedCrab == null || _ExaminedCrab.Crab.IsAnimatedBySortingTable)
            {
                return;
            }

            _ZoomOffset = Mathf.Clamp(_ZoomOffset - axis * _Settings.ZoomSpeed, -_ZoomLimit, _ZoomLimit);
            _ExaminedCrab.transform.localPosition = new Vector3(0f, 0f, _ZoomOffset);
        }

        /// <summary>
        /// Returns the newest pile choice whose crab is still in that pile back to its table spot.
        /// Choices whose crab has since been taken away are skipped.
        /// </summary>
        public void Undo()
        {
            if (!SortingActive || InExaminePhase || CrabInHold)
            {
                return;
            }

            if (_SortingTable.CrabsOnTableAmount >= _Settings.MaxCrabsOnTable)
            {
                return;
            }

            while (_UndoHistory.Count > 0)
            {
                var entry = _UndoHistory[^1];
                _UndoHistory.RemoveAt(_UndoHistory.Count - 1);

                if (!PileList(entry.Value).Contains(entry.Key))
                {
                    continue;
                }

                var component = GetOrSpawnObject(entry.Key);
                _SortingTable.ReturnFromPileToTable(entry.Value, entry.Key);
                MoveToTablePose(component, false, null);
                RestackPile(entry.Value);
                _SortingTable.InvokeOnUndo();
                return;
            }
        }

        #endregion

        #region Adding And Taking Crabs

        /// <summary>
        /// Puts a crab object (e.g. one spilled from a pot) on top of the main pile. The caller
        /// checks CanAddMoreCrabs first; the model does not refuse.
        /// </summary>
        public void AddCrab(CrabComponent component, bool immediately = false)
        {
            var crab = component.Crab;

            // The object's scale at arrival is its original scale, restored when it leaves the
            // table.
            _SortingTable.AddCrabToMainPile(crab, component.transform.localScale);
            AttachToTable(component);

            var index = _SortingTable._MainPileCrabs.Count - 1;
            PilePose(Pile.Main, index, out var position, out var rotation);
            Animate(component, CrabsParent, position, rotation, ScaleFor(crab, _Settings.OnTableCrabSizeReducer),
                _Settings.MoveCrabsFromCageSpeed, immediately, null);
        }

        /// <summary>
        /// Spawns a new crab with the given traits above the main pile and adds it; ignored when
        /// the table is full.
        /// </summary>
        public void AddCrab(bool isGenderCorrect, bool isMaturityCorrect, bool immediately, bool isAlive)
        {
            if (!_SortingTable.CanAddMoreCrabs(1))
            {
                return;
            }

            var component = _CrabSpawner.CreateCrab(isGenderCorrect, isMaturityCorrect);
            component.Crab.IsAlive = isAlive;

            var anchor = AnchorOf(Pile.Main);
            component.transform.position = anchor.position + anchor.up * (_PileCrabHeight * (_SortingTable.MainPileCrabAmount + 10));
            AddCrab(component, immediately);
        }

        /// <summary>
        /// Takes the top crab of the good or bad pile out as a pickable crab item; null for the
        /// main pile or an empty pile. The item joins the vessel's items.
        /// </summary>
        public CrabItemComponent GetSingleCrab(Pile pile)
        {
            if (pile == Pile.Main || PileList(pile).Count == 0)
            {
                return null;
            }

            var crab = PileList(pile)[^1];
            var crabObject = GetOrSpawnObject(crab);
            var originalScale = _SortingTable.GetOriginalScale(crab);

            DetachFromTable(crab, crabObject);
            crabObject.transform.localScale = originalScale;
            _SortingTable.RemoveCrabFromPile(pile, crab);

            var item = _ObjectFactory.Create<CrabItem>(typeof(CrabItem));
            item.Position = crabObject.transform.position;
            item.Rotation = crabObject.transform.rotation;

            var itemComponent = (CrabItemComponent) _GameObjectFactory.Create(item);
            itemComponent.transform.SetPositionAndRotation(item.Position, item.Rotation);
            _ItemsSystem.Add(item, itemComponent);

            // Connecting after the item object exists lets it take the crab object as its child.
            item.Crab = crab;

            RestackPile(pile);
            return itemComponent;
        }

        /// <summary>
        /// Moves crabs from the top of the good or bad pile into the container until it is full or
        /// the pile is empty.
        /// </summary>
        public void MoveCrabsToContainer(Pile pile, CrabContainer container)
        {
            if (pile == Pile.Main)
            {
                return;
            }

            var crabs = PileList(pile);
            for (var i = crabs.Count - 1; i >= 0 && !container.IsFull(); i--)
            {
                var crab = crabs[i];
                _CrabObjects.TryGetValue(crab, out var crabObject);
                DetachFromTable(crab, crabObject);

                if (!container.Add(crab))
                {
                    if (crabObject != null)
                    {
                        AttachToTable(crabObject);
                    }

                    break;
                }

                _SortingTable.RemoveCrabFromPile(pile, crab);
            }

            RestackPile(pile);
        }

        #endregion

        #region Crew Actions

        private void OnOuterActionMoveFromMainPileToTable(object sender, SortingTable.OuterActionMoveFromMainPileToTableArgs args)
        {
            var crab = _SortingTable._MainPileCrabs[^1];
            var component = GetOrSpawnObject(crab);

            _SortingTable.MoveCrabFromMainToTable(crab);
            _SortingTable.UpdateCrabPosition(crab, RandomTablePosition());
            _SortingTable.UpdateCrabRotation(crab, RandomTableRotation());

            MoveToTablePose(component, args.Immediately, _SortingTable.ActionIsDone);
        }

        private void OnOuterActionMoveCrabToPile(object sender, SortingTable.OuterActionMoveCrabToPileArgs args)
        {
            MoveToPile(GetOrSpawnObject(args.Crab), args.Pile, args.Immediately, _SortingTable.ActionIsDone);
        }

        #endregion

        #region Unity Lifecycle

        private void OnEnable()
        {
            _SortingTable.SignalOpen += OnSignalOpen;
            _SortingTable.SignalClose += OnSignalClose;
            _SortingTable.TriggerStartSorting += OnTriggerStartSorting;
            _SortingTable.OuterActionMoveFromMainPileToTable += OnOuterActionMoveFromMainPileToTable;
            _SortingTable.OuterActionMoveCrabToPile += OnOuterActionMoveCrabToPile;
            _SortingTable.CrabAddedToPile += OnCrabAddedToPile;
        }

        private void OnDisable()
        {
            _SortingTable.SignalOpen -= OnSignalOpen;
            _SortingTable.SignalClose -= OnSignalClose;
            _SortingTable.TriggerStartSorting -= OnTriggerStartSorting;
            _SortingTable.OuterActionMoveFromMainPileToTable -= OnOuterActionMoveFromMainPileToTable;
            _SortingTable.OuterActionMoveCrabToPile -= OnOuterActionMoveCrabToPile;
            _SortingTable.CrabAddedToPile -= OnCrabAddedToPile;
        }

        private void Start()
        {
            // A loaded table starts in its saved pose.
            var pose = State == SortingTable.SortingTableState.Open ? _OpenedPose : _ClosedPose;
            if (pose != null)
            {
                MovingPart.SetPositionAndRotation(pose.position, pose.rotation);
            }

            SyncCrabObjects();
        }

        private void Update()
        {
            // A load replaces the model's crabs; crabs laid on the table raise no event then.
            if (_CrabObjects.Count != TotalCrabs)
            {
                SyncCrabObjects();
            }

            if (InExaminePhase)
            {
                EvaluateExamination(Time.deltaTime);
            }
        }

        private void OnDestroy()
        {
            Timing.KillCoroutines(_MovementHandle);
        }

        #endregion

        #region Event Handlers

        private void OnSignalOpen(object sender, SortingTable.SignalOpenArgs args) => Open();

        private void OnSignalClose(object sender, SortingTable.SignalCloseArgs args) => Close();

        private void OnTriggerStartSorting(object sender, SortingTable.TriggerStartSortingArgs args) => StartSorting();

        private void OnCrabAddedToPile(object sender, SortingTableArgs.CrabAddedToPile args)
        {
            // Crabs restored from a save arrive without an object.
            if (args.Crab.Component == null)
            {
                SyncCrabObjects();
            }
        }

        #endregion

        #region Examination

        private void EvaluateExamination(float deltaTime)
        {
            if (_ExaminedCrab == null || _ExaminedCrab.Crab.IsAnimatedBySortingTable)
            {
                return;
            }

            var crabTransform = _ExaminedCrab.transform;
            var view = ViewTransform;
            var toCamera = _ExaminationView != null
                ? (view.position - crabTransform.position).normalized
                : -view.forward;

            // +1 is back to the camera, -1 belly to the camera.
            var backFacing = Vector3.Dot(crabTransform.up, toCamera);
            var bellyToCamera = backFacing <= -1f + _GameplaySettings.FrontBackMargin;
            var backToCamera = backFacing >= 1f - _GameplaySettings.FrontBackMargin;
            var headUpOrDown = Mathf.Abs(Vector3.Dot(crabTransform.forward, view.up)) >= 1f - _GameplaySettings.UpDownMargin;

            if (!_GenderShown && bellyToCamera)
            {
                _GenderProgress = Advance(_GenderProgress, _GameplaySettings.GenderLoadingSpeed, deltaTime);
                _SortingTable.InvokeUpdateGenderReference(_GenderProgress);

                if (_GenderProgress >= 1f)
                {
                    _GenderShown = true;
                    _SortingTable.InvokeGenderDetermined(_ExaminedCrab.Crab.IsGenderCorrect);
                }
            }

            if (!_SizeShown && (bellyToCamera || backToCamera) && headUpOrDown)
            {
                _SizeProgress = Advance(_SizeProgress, _GameplaySettings.SizeLoadingSpeed, deltaTime);
                _SortingTable.InvokeUpdateSizeReference(_SizeProgress);

                if (_SizeProgress >= 1f)
                {
                    _SizeShown = true;
                    _SortingTable.InvokeSizeDetermined(_ExaminedCrab.Crab.IsMaturityCorrect);
                }
            }
        }

        /// <summary>
        /// Adds one frame to a reveal that takes the given seconds; zero seconds reveals at once.
        /// </summary>
        private static float Advance(float progress, float seconds, float deltaTime)
            => seconds <= 0f ? 1f : Mathf.Min(1f, progress + deltaTime / seconds);

        private void EndExamination()
        {
            InExaminePhase = false;
            _ExaminedCrab = null;
        }

        #endregion

        #region Crab Objects

        private Transform MovingPart => _MovingPart != null ? _MovingPart : transform;

        private Transform CrabsParent => MovingPart;

        private Transform ExaminationPoint => _ExaminationPoint != null ? _ExaminationPoint : MovingPart;

        private Transform ViewTransform => _ExaminationView != null ? _ExaminationView : ExaminationPoint;

        private int TotalCrabs => _SortingTable._MainPileCrabs.Count + _SortingTable._OnTableCrabs.Count
                                  + _SortingTable._GoodPileCrabs.Count + _SortingTable._BadPileCrabs.Count;

        private List<Crab> PileList(Pile pile)
        {
            switch (pile)
            {
                case Pile.Good:
                    return _SortingTable._GoodPileCrabs;
                case Pile.Bad:
                    return _SortingTable._BadPileCrabs;
                default:
                    return _SortingTable._MainPileCrabs;
            }
        }

        private Transform AnchorOf(Pile pile)
        {
            var anchor = pile == Pile.Good ? _GoodPileAnchor : pile == Pile.Bad ? _BadPileAnchor : _MainPileAnchor;
            return anchor != null ? anchor : CrabsParent;
        }

        private bool IsOnTable(CrabComponent crab)
            => crab != null && !crab.Crab.IsAnimatedBySortingTable && _SortingTable._OnTableCrabs.Contains(crab.Crab);

        private void Hold(CrabComponent component)
        {
            _HeldCrab = component;
            _HeldCrabGrabPosition = component.transform.localPosition;
        }

        /// <summary>
        /// Stores where the held crab lies now, without moving it.
        /// </summary>
        private void ReleaseHeldInPlace()
        {
            var local = _HeldCrab.transform.localPosition;
            local.y = 0f;
            _SortingTable.UpdateCrabPosition(_HeldCrab.Crab, local);
            _SortingTable.UpdateCrabRotation(_HeldCrab.Crab, _HeldCrab.transform.localRotation);
            _HeldCrab = null;
        }

        private Vector3 RandomTablePosition()
        {
            var area = _TableArea != null ? _TableArea : CrabsParent;
            var point = new Vector3(UnityEngine.Random.Range(-_TableAreaSize.x, _TableAreaSize.x) * 0.5f, 0f,
                UnityEngine.Random.Range(-_TableAreaSize.y, _TableAreaSize.y) * 0.5f);
            var local = CrabsParent.InverseTransformPoint(area.TransformPoint(point));
            local.y = 0f;
            return local;
        }

        private static Quaternion RandomTableRotation() => Quaternion.Euler(0f, UnityEngine.Random.Range(0f, 360f), 0f);

        private Vector3 ScaleFor(Crab crab, float reducer)
            => _SortingTable.GetOriginalScale(crab) / (reducer > 0f ? reducer : 1f);

        /// <summary>
        /// Pose of the index-th crab of a pile, in the crabs parent's space; each crab sits one
        /// PileCrabHeight above the one below.
        /// </summary>
        private void PilePose(Pile pile, int index, out Vector3 position, out Quaternion rotation)
        {
            var anchor = AnchorOf(pile);
            position = CrabsParent.InverseTransformPoint(anchor.position + anchor.up * (_PileCrabHeight * index));
            rotation = Quaternion.Inverse(CrabsParent.rotation) * anchor.rotation;
        }

        private void MoveToPile(CrabComponent component, Pile pile, bool immediately, Action onCompleted)
        {
            var crab = component.Crab;
            if (pile == Pile.Good)
            {
                _SortingTable.MoveCrabToGoodPile(crab);
            }
            else
            {
                _SortingTable.MoveCrabToBadPile(crab);
            }

            PilePose(pile, PileList(pile).Count - 1, out var position, out var rotation);

            _SortingTable.InvokeTableAnimation(AnimState.Start, Anim.MoveCrabToPile, pile);
            Animate(component, CrabsParent, position, rotation, ScaleFor(crab, _Settings.OnTableCrabSizeReducer),
                _Settings.MoveToPileAnimSpeed, immediately, () =>
                {
                    _SortingTable.InvokeTableAnimation(AnimState.End, Anim.MoveCrabToPile, pile);
                    onCompleted?.Invoke();
                });
        }

        private void MoveToTablePose(CrabComponent component, bool immediately, Action onCompleted)
        {
            var crab = component.Crab;

            _SortingTable.InvokeTableAnimation(AnimState.Start, Anim.MoveCrabToPosition);
            Animate(component, CrabsParent, _SortingTable.GetTablePosition(crab), _SortingTable.GetTableRotation(crab),
                ScaleFor(crab, _Settings.OnTableCrabSizeReducer), _Settings.MoveToPositionAnimSpeed, immediately, () =>
                {
                    _SortingTable.InvokeTableAnimation(AnimState.End, Anim.MoveCrabToPosition);
                    onCompleted?.Invoke();
                });
        }

        private void RestackPile(Pile pile)
        {
            var crabs = PileList(pile);
            for (var i = 0; i < crabs.Count; i++)
            {
                if (!_CrabObjects.TryGetValue(crabs[i], out var component) || crabs[i].IsAnimatedBySortingTable)
                {
                    continue;
                }

                PilePose(pile, i, out var position, out var rotation);
                component.transform.localPosition = position;
                component.transform.localRotation = rotation;
            }
        }

        /// <summary>
        /// Moves a crab object to a pose under a parent over 1 / speed seconds, e.g. speed 2 takes
        /// half a second. A new move on the same crab replaces the running one.
        /// </summary>
        private void Animate(CrabComponent component, Transform parent, Vector3 localPosition, Quaternion localRotation,
            Vector3 localScale, float speed, bool immediately, Action onCompleted)
        {
            StopAnimation(component);
            var crabTransform = component.transform;

            if (immediately || speed <= 0f)
            {
                crabTransform.SetParent(parent, false);
                crabTransform.localPosition = localPosition;
                crabTransform.localRotation = localRotation;
                crabTransform.localScale = localScale;
                onCompleted?.Invoke();
                return;
            }

            crabTransform.SetParent(parent, true);
            component.Crab.IsAnimatedBySortingTable = true;
            _Animations[component] = Timing.RunCoroutine(
                AnimationRoutine(component, localPosition, localRotation, localScale, speed, onCompleted)
                    .CancelWith(component.gameObject));
        }

        private IEnumerator<float> AnimationRoutine(CrabComponent component, Vector3 localPosition, Quaternion localRotation,
            Vector3 localScale, float speed, Action onCompleted)
        {
            var crabTransform = component.transform;
            var fromPosition = crabTransform.localPosition;
            var fromRotation = crabTransform.localRotation;
            var fromScale = crabTransform.localScale;
            var progress = 0f;

            while (progress < 1f)
            {
                progress = Mathf.Min(1f, progress + Time.deltaTime * speed);
                crabTransform.localPosition = Vector3.Lerp(fromPosition, localPosition, progress);
                crabTransform.localRotation = Quaternion.Slerp(fromRotation, localRotation, progress);
                crabTransform.localScale = Vector3.Lerp(fromScale, localScale, progress);

                if (progress < 1f)
                {
                    yield return Timing.WaitForOneFrame;
                }
            }

            component.Crab.IsAnimatedBySortingTable = false;
            _Animations.Remove(component);
            onCompleted?.Invoke();
        }

        private void StopAnimation(CrabComponent component)
        {
            if (_Animations.TryGetValue(component, out var handle))
            {
                Timing.KillCoroutines(handle);
                _Animations.Remove(component);
            }

            component.Crab.IsAnimatedBySortingTable = false;
        }

        private CrabComponent GetOrSpawnObject(Crab crab)
        {
            if (crab.Component != null)
            {
                if (!_CrabObjects.ContainsKey(crab))
                {
                    AttachToTable(crab.Component);
                }

                return crab.Component;
            }

            var component = _CrabSpawner.CreateCrab(crab);
            AttachToTable(component);
            return component;
        }

        /// <summary>
        /// Crabs on the table are kinematic and ride with the moving part.
        /// </summary>
        private void AttachToTable(CrabComponent component)
        {
            _CrabObjects[component.Crab] = component;
            component.transform.SetParent(CrabsParent, true);

            var body = component.Rigidbody;
            if (body != null)
            {
                body.isKinematic = true;
                body.useGravity = false;
            }
        }

        private void DetachFromTable(Crab crab, CrabComponent component)
        {
            _CrabObjects.Remove(crab);

            if (component == null)
            {
                return;
            }

            StopAnimation(component);
            component.transform.SetParent(null, true);
        }

        /// <summary>
        /// Gives every crab in the model an object in its place, and removes objects whose crab
        /// is no longer on the table.
        /// </summary>
        private void SyncCrabObjects()
        {
            var stale = new List<Crab>();
            foreach (var crab in _CrabObjects.Keys)
            {
                if (!_SortingTable._MainPileCrabs.Contains(crab) && !_SortingTable._OnTableCrabs.Contains(crab)
                    && !_SortingTable._GoodPileCrabs.Contains(crab) && !_SortingTable._BadPileCrabs.Contains(crab))
                {
                    stale.Add(crab);
                }
            }

            foreach (var crab in stale)
            {
                var component = _CrabObjects[crab];
                DetachFromTable(crab, component);
                if (component != null && component != _HeldCrab && component != _ExaminedCrab)
                {
                    Destroy(component.gameObject);
                }
            }

            SyncPile(Pile.Main);
            SyncPile(Pile.Good);
            SyncPile(Pile.Bad);

            foreach (var crab in _SortingTable._OnTableCrabs)
            {
                if (!_CrabObjects.ContainsKey(crab))
                {
                    MoveToTablePose(GetOrSpawnObject(crab), true, null);
                }
            }
        }

        private void SyncPile(Pile pile)
        {
            var added = false;
            foreach (var crab in PileList(pile))
            {
                if (!_CrabObjects.ContainsKey(crab))
                {
                    var component = GetOrSpawnObject(crab);
                    component.transform.localScale = ScaleFor(crab, _Settings.OnTableCrabSizeReducer);
                    added = true;
                }
            }

            if (added)
            {
                RestackPile(pile);
            }
        }

        #endregion
    }
}
