/*
 * Connects a Launcher entity to the Unity scene in both directions. Trigger colliders feed the
 * entity: objects on the blocking layers pause its movement until they leave, launchable entities
 * get placed on it, and the exit of a tagged collider while the crane carries an item releases its
 * launchable. Launcher events drive the animator height parameter, the safe collider, the throw
 * animation and the start/stop UnityEvents. Animation or inspector callbacks report back through
 * OnActionComplete and OnThrowContentOut.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Sellaro.Core;
using Sellaro.DeadliestCatch.Gameplay.CrewManagement;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Events;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment {
    [Serializable]
    public sealed class LauncherComponent :
        MonoBehaviour,
        IEntityComponent<Launcher>
    {
        [SerializeField] private UnityEvent _OnStartWorking;
        [SerializeField] private UnityEvent _OnStopWorking;
        [SerializeField] private Animator   _Animator;
        [SerializeField] private LayerMask  _BlockingMask;
        [SerializeField] private Transform  _LaunchableHolder;
        [SerializeField] private GameObject _SafeCollider;
        /// <summary>
        /// Only colliders carrying one of these tags count when leaving the trigger; entering does
        /// not check tags.
        /// </summary>
        [SerializeField] private List<string> _TriggeringTags = new List<string> { "Launchable" };

        /// <summary>
        /// Injected and reassigned in Initialize. OnEnable subscribes to it, so it has to be set
        /// before the component is enabled.
        /// </summary>
        [Inject, ShowInInspector]
        private Launcher _Entity;
        
        /// <summary>
        /// Animator parameter IDs are hashed once so that each call avoids hashing the string
        /// again.
        /// </summary>
        private static readonly int _LauncherPosition = Animator.StringToHash("Launcher_position");
        private static readonly int _CrabDropping = Animator.StringToHash("Creb_Droping");
        
        /// <summary>
        /// Set while the crane carries an item. The enter and exit notifications reach the launcher
        /// only then.
        /// </summary>
        private ICraneAttachable _CurrentCraneItem;

        IEntity IEntityComponent.Entity => _Entity;
        public Launcher Entity => _Entity;
        
        /// <summary>
        /// Replays the current state as a change from Down, plus the current height, so the safe
        /// collider and animator match the entity without waiting for a real event.
        /// </summary>
        void IEntityComponent.Initialize(IEntity entity) {
            _Entity = (Launcher) entity;
            LauncherOnStateChanged(_Entity, new Launcher.StateChangedArgs(Launcher.WorldState.Down, _Entity.CurrentState));
            LauncherOnHeightChanged(_Entity, new Launcher.HeightChangedArgs(_Entity.NormalizedHeight));
        }

        public void Dispose() {
        }
        
        public void InformAboutItemPicked(ICraneAttachable item) {
            _CurrentCraneItem = item;
        }

        public void InformAboutItemDropped() {
            _CurrentCraneItem = null;
        }

        /// <summary>
        /// Runs the same sync when the scene starts, using the injected entity.
        /// </summary>
        private void Start() {
            ((IEntityComponent) this).Initialize(_Entity);
        }

        private void OnEnable() {
            _Entity.LaunchablePlaced += LauncherOnLaunchablePlaced;
            _Entity.StateChanged += LauncherOnStateChanged;
            _Entity.HeightChanged += LauncherOnHeightChanged;
            _Entity.MoveStarted += LauncherOnMoveStarted;
            _Entity.MoveStopped += LauncherOnMoveStopped;

            if (_Entity is IHydraulicDevice hydraulicDevice) {
                hydraulicDevice.QualityLevelChanged += OnQualityLevelChanged;
            }
        }

        /// <summary>
        /// Mirrors OnEnable, so a disabled component receives no launcher events.
        /// </summary>
        private void OnDisable() {
            _Entity.LaunchablePlaced -= LauncherOnLaunchablePlaced;
            _Entity.StateChanged -= LauncherOnStateChanged;
            _Entity.HeightChanged -= LauncherOnHeightChanged;
            _Entity.MoveStarted -= LauncherOnMoveStarted;
            _Entity.MoveStopped -= LauncherOnMoveStopped;
            
            if (_Entity is IHydraulicDevice hydraulicDevice) {
                hydraulicDevice.QualityLevelChanged -= OnQualityLevelChanged;
            }
        }
        
        private void OnTriggerEnter(Collider other) {
            
            // Blocking-layer objects return early and are never treated as launchables.
            if (_BlockingMask.Includes(other.gameObject.layer)) {
                AddBlockingObject(other.gameObject);
                return;
            }
            
            if (_CurrentCraneItem != null && !_Entity.HasLaunchable) {
                _Entity.LaunchableEnterTrigger();
            }

            // Placement happens only for a collider whose entity is an ILaunchable that
            // CanPlaceLaunchable accepts; a wrong state, another occupant or a non-placeable
            // object leaves the ramp unchanged.
            if (other.GetComponent<IEntityComponent>() != null) {
                if (other.GetComponent<IEntityComponent>().Entity is ILaunchable launchable && _Entity.CanPlaceLaunchable(launchable)) {
                    _Entity.Place(launchable);
                }
            }
        }

        private void OnTriggerExit(Collider other) {
            if (_BlockingMask.Includes(other.gameObject.layer)) {
                RemoveBlockingObject(other.gameObject);
                return;
            }

            var isTriggeringTag = false;
            foreach (var tag in _TriggeringTags) {
                if (other.CompareTag(tag)) {
                    isTriggeringTag = true;
                    break;
                }
            }
            // Requiring HasLaunchable keeps LaunchableExitTrigger from reaching Take on an empty
            // ramp, where it would throw.
            if (_CurrentCraneItem != null && _Entity.HasLaunchable && isTriggeringTag) {
                _Entity.LaunchableExitTrigger();
            }
        }
        
        /// <summary>
        /// Each enter adds an entry and each exit removes one, so an object that entered twice
        /// keeps blocking until it has left twice.
        /// </summary>
        private readonly List<GameObject> _BlockingObjects = new List<GameObject>();

        private void AddBlockingObject(GameObject blockingObject) {
            _BlockingObjects.Add(blockingObject);
            UpdateBlockingObjects();
        }

        private void RemoveBlockingObject(GameObject blockingObject) {
            _BlockingObjects.Remove(blockingObject);
            UpdateBlockingObjects();
        }

        /// <summary>
        /// Pauses while any blocking object is inside and resumes once the list is empty. Pause and
        /// Resume do nothing unless the launcher is moving, so this also reruns on every height
        /// change, and a move started while blocked is paused on its first step.
        /// </summary>
        private void UpdateBlockingObjects() {
            if (_BlockingObjects.Count > 0) {
                if (!_Entity.IsPaused) {
                    _Entity.Pause();
                }
            }
            else {
                if (_Entity.IsPaused) {
                    _Entity.Resume();
                }
            }
        }
        
        private void LauncherOnHeightChanged(object sender, Launcher.HeightChangedArgs args) {
            _Animator.SetFloat(_LauncherPosition, args.Height);
            UpdateBlockingObjects();
        }

        private void LauncherOnStateChanged(object sender, Launcher.StateChangedArgs args) {
            // The safe collider stays active in every state except Down.
            _SafeCollider.SetActive(args.CurrentState != Launcher.WorldState.Down);

            if (args.CurrentState != Launcher.WorldState.Action) {
                return;
            }
            
            // Clearing any pending trigger first means only one throw animation is queued each
            // time Action is entered.
            _Animator.ResetTrigger(_CrabDropping);
            _Animator.SetTrigger(_CrabDropping);
        }

        private void LauncherOnMoveStarted(object sender, Launcher.MoveStartedArgs args) {
            _OnStartWorking.Invoke();
        }

        private void LauncherOnMoveStopped(object sender, Launcher.MoveStoppedArgs args) {
            _OnStopWorking.Invoke();
        }

        private void LauncherOnLaunchablePlaced(object sender, Launcher.LaunchablePlacedArgs args) {
            // Passes the ramp's holder transform to the launchable so it can place itself there.
            args.Launchable.PlaceOnRamp(_LaunchableHolder);
        }

        private void OnQualityLevelChanged(object sender, Quality.LevelChangedArgs args) {
        }

        /// <summary>
        /// Wired up in the inspector. It ends Action and returns the launcher to Middle.
        /// </summary>
        [UsedInInspector, UsedImplicitly]
        public void OnActionComplete() {
            _Entity.ActionComplete();
        }

        [UsedInInspector, UsedImplicitly]
        public void OnThrowContentOut() {
            _Entity.ThrowContentOutComplete();
        }
    }
}
