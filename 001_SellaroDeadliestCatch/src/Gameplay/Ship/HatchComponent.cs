/*
 * Animates the hatch model and keeps the injected Hatch state in step with it. Open first raises
 * the hatch by the waypoint's Y offset while spinning it to the configured Y angle, then slides it
 * by the Z offset. Close plays the same steps backwards: Z first, then Y down while spinning back
 * to zero. When a full animation finishes, OnAnimationComplete flips the Hatch state and raises
 * WasOpen or WasClosed. Start calls Open(true) to put an already open hatch into place with no
 * state change or events.
 */
using System;
using DG.Tweening;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Events;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.Ship
{
    public sealed class HatchComponent : MonoBehaviour
    {
        public event Action WasOpen;
        public event Action WasClosed;

        /// <summary>
        /// Only the Y and Z parts of this offset are used; X is ignored.
        /// </summary>
        [SerializeField, BoxGroup("Tween settings"), Header("Specify offset from default hatch position - in this position hatch will end Open-tween")] private Vector3 _UnscrewTransitionWaypoint;
        /// <summary>
        /// Duration of each of the two tween stages, so a full open or close takes twice this.
        /// </summary>
        [SerializeField, BoxGroup("Tween settings")] private float _TransitionSequencePartTime = 2f;
        [SerializeField, BoxGroup("Tween settings")] private float _OpenCloseRotateAngle = 720f;
        
        [SerializeField] private UnityEvent _OnStartMoving;
        [SerializeField] private UnityEvent _OnStopMoving;

        [Inject] private Hatch _Hatch;

        private Transform _Transform;
        private bool _IsAnimating = false;

        public void Toggle()
        {
            if (_Hatch.IsOpen)
                Close();
            else
                Open();
        }

        public void Open(bool onStart = false)
        {
            if (_IsAnimating)
                return;

            // A zero duration makes the start-up open snap into place.
            float time = onStart ? 0 : _TransitionSequencePartTime;
            
            if (onStart == false)
                _OnStartMoving?.Invoke();
            _Transform.DOLocalMoveY(_Transform.localPosition.y + _UnscrewTransitionWaypoint.y, time).OnStart(() =>
            {
                _IsAnimating = true;
                _Transform.DORotate(new Vector3(_Transform.eulerAngles.x, _OpenCloseRotateAngle, _Transform.eulerAngles.z), time);
            }).OnComplete(() =>
            {
                _Transform.DOLocalMoveZ(_Transform.localPosition.z + _UnscrewTransitionWaypoint.z, time).OnComplete(() =>
                {
                    // A start-up open only clears the busy flag, because the Hatch is already open
                    // and must not be flipped closed.
                    if (onStart == false)
                        OnAnimationComplete();
                    else
                        _IsAnimating = false;
                });
            });
        }

        public void Close()
        {
            if (_IsAnimating)
                return;
            
            _OnStartMoving?.Invoke();
            // Offsets are applied to the current local position, so closing assumes the hatch sits
            // where Open left it.
            _Transform.DOLocalMoveZ(_Transform.localPosition.z - _UnscrewTransitionWaypoint.z, _TransitionSequencePartTime).OnStart(() =>{
                _IsAnimating = true;
            }).OnComplete(()=>{
                _Transform.DOLocalMoveY(_Transform.localPosition.y - _UnscrewTransitionWaypoint.y, _TransitionSequencePartTime).OnComplete(OnAnimationComplete);
                // Runs alongside the Y move with the same duration.
                _Transform.DORotate(new Vector3(_Transform.eulerAngles.x, 0, _Transform.eulerAngles.z), _TransitionSequencePartTime);
            });
        }

        private void Awake()
        {
            _Transform = transform;
        }

        private void Start()
        {
            if (_Hatch.IsOpen)
                Open(true);
        }

        private void OnAnimationComplete()
        {
            _IsAnimating = false;
            _OnStopMoving?.Invoke();
            // Flips the model state, so it must run only after a full Open or Close and never
            // after the start-up open.
            if (_Hatch.IsOpen)
            {
                _Hatch.Close();
                WasClosed?.Invoke();
            }
            else
            {
                _Hatch.Open();
                WasOpen?.Invoke();
            }
        }
    }
}
