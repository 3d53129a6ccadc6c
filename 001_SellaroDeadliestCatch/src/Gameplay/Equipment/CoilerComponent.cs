/*
 * Drives the visuals of a Coiler. It listens to the coiler's state changes to show or hide a
 * skinned rope mesh and a two-point line rope, and to place the attached object at the start point
 * or the target point. Entering Pulling starts an MEC coroutine with three phases: a start blend
 * animation, a drag of the object toward the target while the rope texture scrolls, and an end
 * animation; the coroutine then sets the coiler to Pulled itself. Awake initializes the component
 * with the injected Coiler and replays its current state at once, so a loaded coiler shows its
 * object in place.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.Systems.Entities;
using Sellaro.DeadliestCatch.Systems.Transpose;
using MEC;
using UnityEngine;
using UnityEngine.Serialization;
using Zenject;
using Sirenix.OdinInspector;

namespace Sellaro.DeadliestCatch.Gameplay.Equipment
{
    [Serializable]
    public sealed class CoilerComponent : MonoBehaviour, IEntityComponent<Coiler>
    {
        /// <summary>
        /// The shader property id is looked up once and shared by all instances.
        /// </summary>
        private static readonly int _Offset = Shader.PropertyToID("_Offset");

        [SerializeField, BoxGroup("Scene")] private SkinnedMeshRenderer _RopeMeshRenderer;
        [SerializeField, BoxGroup("Scene")] private Transform _TargetPlace;
        
        [FormerlySerializedAs("_Rope"), SerializeField, BoxGroup("Rope between coiler and pullable object")] private LineRenderer _RopeRenderer;
        [SerializeField, BoxGroup("Rope between coiler and pullable object")] private Transform _StartRopePoint;
        [SerializeField, BoxGroup("Rope between coiler and pullable object")] private Vector3 _EndRopeOffset;

        [SerializeField] private Transform _StartPullingLocation;

        [Inject, ShowInInspector] private Coiler _Coiler;
        [Inject] private TransposeSystem _TransposeSystem;

        /// <summary>
        /// Taken from the renderer's material property, which gives this renderer its own material
        /// instance; it stays null until Initialize runs.
        /// </summary>
        [CanBeNull] private Material _RopeMaterial;

        IEntity IEntityComponent.Entity => _Coiler;

        void IEntityComponent.Initialize(IEntity entity)
        {
            _Coiler = (Coiler)entity;
            _RopeMaterial = _RopeMeshRenderer.material;

            _Coiler.OnStateChanged += OnCoilerStateChanged;
            OnCoilerStateChanged(_Coiler, new CoilerArgs.StateChange(_Coiler.WorldState));
        }

        void IEntityComponent.Dispose() => Destroy(gameObject);
        /// <summary>
        /// Initializes with the injected coiler; Initialize dereferences it, so the coiler must be
        /// set by the time Awake runs.
        /// </summary>
        private void Awake() => ((IEntityComponent)this).Initialize(_Coiler);
        
        private void OnEnable()
        {
            // Subscribes to quality changes only while the component is enabled, paired with the
            // removal in OnDisable; the null check covers a coiler that was never set.
            if (_Coiler != null)
                ((IHydraulicDevice)_Coiler).QualityLevelChanged += OnQualityLevelChanged;
        }

        private void OnDisable()
        {
            if (_Coiler != null)
                ((IHydraulicDevice)_Coiler).QualityLevelChanged -= OnQualityLevelChanged;
        }

        private void OnDestroy() => _Coiler.OnStateChanged -= OnCoilerStateChanged;

        private void OnCoilerStateChanged(object sender, CoilerArgs.StateChange args)
        {
            switch (args.State)
            {
                case Coiler.WorldStateEnum.Idle:
                    HideRope();
                    break;
                case Coiler.WorldStateEnum.Attached:
                    ICoilerAttachable attached = _Coiler.Attached;
                    if (attached != null)
                    {
                        // Snaps the object to the pulling start point and then draws the line to
                        // it, shifted by _EndRopeOffset.
                        attached.Attach();
                        attached.Position = _StartPullingLocation.position;
                        attached.Rotation = _StartPullingLocation.rotation;
                        
                        ShowRope();
                        UpdateRopePositions(attached.Position - _EndRopeOffset);
                    }
                    
                    break;
                case Coiler.WorldStateEnum.Pulling:
                    ICoilerAttachable attachable = _Coiler.Attached;
                    if (attachable != null)
                    {
                        // CancelWith stops the coroutine if this GameObject goes away, and in that
                        // case the coiler stays in Pulling.
                        Timing.RunCoroutine(Pull(attachable).CancelWith(gameObject));
                    }
                    break;
                case Coiler.WorldStateEnum.Pulled:
                    ICoilerAttachable detach = _Coiler.Attached;
                    if (detach != null)
                    {
                        // Places the object at the target point, which is where a completed pull
                        // ends.
                        detach.Rotation = _StartPullingLocation.rotation;
                        detach.Position = _TargetPlace.position;
                        
                        ShowRope();
                        UpdateRopePositions(detach.Position - _EndRopeOffset);
                    }
                    break;
                default:
                    // Any state not listed above throws.
                    throw new ArgumentOutOfRangeException();
            }
        }

        private IEnumerator<float> Pull(ICoilerAttachable attachable)
        {
            // All three phases share one running texture offset, so the rope keeps scrolling
            // across phase changes.
            float offset = _RopeMaterial.mainTextureOffset.x;
            
            attachable.Position = _StartPullingLocation.position;
            attachable.Rotation = _StartPullingLocation.rotation;
            
            float time = 0;
            // In the start phase step runs from 0 toward 1; with a length of 2 s, the curve is
            // sampled at 0.25 when 0.5 s have passed.
            while (time < _Coiler._Settings.StartRopeAnimLength)
            {
                float step = time / _Coiler._Settings.StartRopeAnimLength;
                        
                SetLineBlend(_Coiler._Settings.EvaluateStartRopeAnim(step));
                AnimateRopeOffset(offset);
                
                yield return Timing.WaitForOneFrame;
                time += Time.deltaTime;
                offset += Time.deltaTime * _Coiler._Settings.RopeOffsetSpeed;
            }

            time = 0;
            
            float distance = Vector3.Distance(_TargetPlace.position, attachable.Position);
            // The object moves at PullSpeed units per second, so a speed of 2 at 0.02 s per frame
            // covers 0.04 units; the loop ends once the object is within PullDistanceBuffer of the
            // target.
            while (distance > float.Epsilon + _Coiler._Settings.PullDistanceBuffer)
            {
                attachable.Position = Vector3.MoveTowards(attachable.Position, _TargetPlace.position, Time.deltaTime * _Coiler._Settings.PullSpeed);
                
                // Wraps every second so the in-move curve loops: at 2.3 s it samples 0.3.
                float step = time % 1;
                
                SetLineBlend(_Coiler._Settings.EvaluateInMoveRopeAnimation(step));
                AnimateRopeOffset(offset);
                UpdateRopePositions(attachable.Position - _EndRopeOffset);
                
                yield return Timing.WaitForOneFrame;
                time += Time.deltaTime;
                offset += Time.deltaTime * _Coiler._Settings.RopeOffsetSpeed;
                distance = Vector3.Distance(attachable.Position, _TargetPlace.position);
            }
            
            time = 0;
            // The end phase only plays the blend curve and no longer moves the object or redraws
            // the line.
            while (time < _Coiler._Settings.EndAnimationLength)
            {
                float step = time / _Coiler._Settings.EndAnimationLength;
                SetLineBlend(_Coiler._Settings.EvaluateEndRopeAnimation(step));

                
                yield return Timing.WaitForOneFrame;
                time += Time.deltaTime;
                offset += Time.deltaTime * _Coiler._Settings.RopeOffsetSpeed;
            }
            
            // Setting Pulled raises the state event, whose handler snaps the object exactly onto
            // the target point.
            _Coiler.WorldState = Coiler.WorldStateEnum.Pulled;
        }

        private void ShowRope()
        {
            _RopeMeshRenderer.enabled = true;
            _RopeRenderer.enabled = true;

            // Two points are needed before UpdateRopePositions writes indices 0 and 1.
            _RopeRenderer.positionCount = 2;
        }
        
        private void HideRope()
        {
            _RopeMeshRenderer.enabled = false;
            _RopeRenderer.enabled = false;
        }

        private void SetLineBlend(float power)
        {
            // Negative power weights shape 0 and positive power weights shape 1, both scaled by
            // 100: -0.4 gives weights of -40 and 0, and 0.7 gives 0 and 70. Values beyond ±1 are
            // clamped.
            float t1 = Mathf.Clamp(power, -1, 0) * 100;
            float t2 = Mathf.Clamp(power, 0, 1) * 100;
            _RopeMeshRenderer.SetBlendShapeWeight(0, t1);
            _RopeMeshRenderer.SetBlendShapeWeight(1, t2);
        }

        private void AnimateRopeOffset(float offset)
        {
            // Sets every component of the stored vector to the running offset each call, since the
            // caller already accumulates it frame over frame.
            _RopeMaterial.SetVector(_Offset, Vector4.one * offset);
        }
        
        private void UpdateRopePositions(Vector3 endPos)
        {
            // Both ends pass through TransposeSystem and are then converted into the line
            // renderer's local space before they are set.
            Vector3 startPos = _RopeRenderer.transform.InverseTransformPoint(_TransposeSystem.SourceToDestinationPoint(_StartRopePoint.position));
            Vector3 endPosition = _RopeRenderer.transform.InverseTransformPoint(_TransposeSystem.SourceToDestinationPoint(endPos));
            _RopeRenderer.SetPosition(0, startPos);
            _RopeRenderer.SetPosition(1, endPosition);
        }

        private void OnQualityLevelChanged(object sender, Quality.LevelChangedArgs args) { }
    }
}
