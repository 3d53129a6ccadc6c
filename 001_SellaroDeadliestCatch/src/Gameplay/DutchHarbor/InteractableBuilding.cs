/*
 * A clickable harbour building that moves the view to its own Cinemachine camera when used. Using
 * it raises the camera's priority and broadcasts a lock request that deactivates every other
 * building. It then fires OnClickEvent after the brain's default blend time. ExitInteraction
 * lowers the priority, waits the same time and broadcasts an unlock that returns every building to
 * the active state it had at Awake. A building is active only when both the inspector flag and the
 * story flag are set, and focus events fire only while it is active and not marked focused.
 */
using Sellaro.DeadliestCatch.GameData.Equipment;
using Sellaro.DeadliestCatch.Systems.Interaction;
using UnityEngine;
using UnityEngine.Events;
using JetBrains.Annotations;
using MEC;
using Zenject;
using Sirenix.OdinInspector;
using System.Collections.Generic;
using Cinemachine;
using Sellaro.DeadliestCatch.GameData.SystemsOfMeasurement;
using Sellaro.DeadliestCatch.Gameplay.Story;
using Sellaro.Messages;

namespace Sellaro.DeadliestCatch.Gameplay.DutchHarbor
{
    public sealed class InteractableBuilding : MonoBehaviour, IInteractionEventHandler, IStoryComponentActivator, IMessageSender
    {
        #region Serialized Fields

        /// <summary>
        /// Lock messages overwrite this at runtime, and unlocks restore the copy that Awake saved
        /// in _StartActive.
        /// </summary>
        [FoldoutGroup("Raycast Target Settings"), SerializeField] private bool _IsActive = true;
        [FoldoutGroup("Raycast Target Settings"), SerializeField] private bool _IsBlocking;
        [SerializeField] private DescriptionIcon _DescriptionIcon;
        [SerializeField] private string _BuildingName;
        [SerializeField] private Sprite _ImageIcon;
        
        /// <summary>
        /// Cinemachine shows the live virtual camera with the highest Priority, so this value must
        /// beat the competing cameras. OnUse does nothing when it equals the inactive value.
        /// </summary>
        [TitleGroup("Cinemachine Blend Settings"), FoldoutGroup("Cinemachine Blend Settings/Priority"), SerializeField] private int _CameraPriorityOnActive = 11;
        [TitleGroup("Cinemachine Blend Settings"), FoldoutGroup("Cinemachine Blend Settings/Priority"), SerializeField] private int _CameraPriorityOnInactive = 8;
        [TitleGroup("Cinemachine Blend Settings"), FoldoutGroup("Cinemachine Blend Settings/Building Camera"), SerializeField] private CinemachineVirtualCamera _VirtualCamera;
        [TitleGroup("Cinemachine Blend Settings"), FoldoutGroup("Cinemachine Blend Settings/Building Camera"), SerializeField] private CinemachineVirtualCamera _CinemachineMainCamera;
        [TitleGroup("Cinemachine Blend Settings"), FoldoutGroup("Cinemachine Blend Settings/Building Camera"), SerializeField] private CinemachineBrain _CinemachineBrain;

        #endregion

        [UsedImplicitly] public UnityEvent OnFocusInEvent;
        [UsedImplicitly] public UnityEvent OnFocusOutEvent;
        [UsedImplicitly] public UnityEvent OnClickEvent;
        public bool IsFocused;

        /// <summary>
        /// Read from the brain's default blend in OnEnable and used as the wait in both coroutines,
        /// so the events line up with the end of the camera blend.
        /// </summary>
        private float _CameraBlendTime;
        /// <summary>
        /// Set from OnUse until the exit coroutine finishes, which blocks a second use while the
        /// camera is in or blending out of the building view.
        /// </summary>
        private bool _IsInteractionActive;
        private string _BuildingId;
        private CoroutineHandle _UseCOHandle;
        private CoroutineHandle _ExitCOHandle;
        private bool _StartActive=false;
        #region Getters

        
        [ShowInInspector]
        private bool _IsActiveByStory = true;
        
        public bool IsActive => _IsActive && _IsActiveByStory;
        public bool IsBlocking => _IsBlocking;
        #endregion

        #region IInteractionEventHandler implementation
        /// <summary>
        /// OnFocusIn runs before the flag is set because it returns early when IsFocused is already
        /// true; swapping the order would swallow the event.
        /// </summary>
        public void ExternalFocusIn()
        {
            OnFocusIn();
            IsFocused = true;
        }
        public void ExternalFocusOut()
        {
            // The flag is cleared first for the same reason, so OnFocusOut's IsFocused check lets
            // the event through.
            IsFocused = false;
            OnFocusOut();
        }
        
        /// <summary>
        /// Changes only the flag and raises no focus events.
        /// </summary>
        public void SetFocus(bool value)
        {
            IsFocused = value;
        }
        public void OnFocusIn()
        {
            if (!IsActive || IsFocused) return;
            OnFocusInEvent?.Invoke();
        }
        
        public void OnFocusOut()
        {
            // Like OnFocusIn, this fires only when IsFocused is false, so External calls are the
            // path that keeps the flag and the events consistent.
            if (!IsActive || IsFocused) return;
            OnFocusOutEvent?.Invoke();
        }

        public void OnUse()
        {
            if (!IsActive) return;
            if (_CameraPriorityOnActive == _CameraPriorityOnInactive) return;
            if (_IsInteractionActive) return;

            _VirtualCamera.Priority = _CameraPriorityOnActive;
            // The guard above ensures the flag was false, so this toggle always sets it to true.
            _IsInteractionActive = !_IsInteractionActive;
            
            // The request carries this building's name. BlockInteractionsMessage deactivates every
            // registered building with a different name, and a building with this name only gets
            // its start state back.
            var request=this.Allocate<InteractableBuildingLockRequest>();
            request.BuildingId = _BuildingName;
            request.LockAll = true;
            this.Signal(request);
            
            // A new blend wait starts only when the previous use coroutine is no longer running.
            if (!_UseCOHandle.IsRunning)
            {
                _UseCOHandle = Timing.RunCoroutine(OnUseWaitForCamBlendingDone());
            }
        }
            

        [UsedImplicitly]
        public void ExitInteraction()
        {
            // This has no guard on _IsInteractionActive, so it always drops the building camera
            // back to the inactive priority.
            _VirtualCamera.Priority = _CameraPriorityOnInactive;

            if (!_ExitCOHandle.IsRunning)
            {
                _ExitCOHandle = Timing.RunCoroutine(OnExitWaitForCamBlendingDone());
            }
        }

        #endregion

        #region IStoryComponentActivator implementation

        void IStoryComponentActivator.Activate()
        {
            // Story activation is stored apart from _IsActive, so lock messages never undo a story
            // deactivation and the story never undoes a lock.
            _IsActiveByStory = true;
        }

        void IStoryComponentActivator.Deactivate()
        {
            _IsActiveByStory = false;
        }

        #endregion

        #region MonoBehaviour

        private void Awake()
        {
            var model = new DescriptionIcon.Model
            {
                Icon = _ImageIcon
            };
            _DescriptionIcon.Construct(model);
            // This snapshot is the value every unlock message and every name-matched lock
            // restores.
            _StartActive = _IsActive;
        }

        private void Start()
        {
            _DescriptionIcon.Show();
        }

        private void OnEnable()
        {
            MessageDispatcher.Register(this);
            
            // Every enable starts with the building camera at the inactive priority, and the blend
            // time is read again in case the brain's default blend has changed.
            _VirtualCamera.Priority = _CameraPriorityOnInactive;
            _DescriptionIcon.Show();
            _CameraBlendTime = _CinemachineBrain.m_DefaultBlend.m_Time;
        }

        private void OnDisable()
        {
            MessageDispatcher.Unregister(this);
            _DescriptionIcon.Hide();
        }

        private IEnumerator<float> OnUseWaitForCamBlendingDone()
        {
            _IsInteractionActive = true;
            // The click event fires only after the camera has had the blend time to reach the
            // building view.
            yield return Timing.WaitForSeconds(_CameraBlendTime);
            OnClickEvent?.Invoke();
        }

        private IEnumerator<float> OnExitWaitForCamBlendingDone()
        {
            yield return Timing.WaitForSeconds(_CameraBlendTime);
            // The flag is cleared only after the blend back, so OnUse cannot restart while the
            // camera is still leaving.
            _IsInteractionActive = false;
            
            var request=this.Allocate<InteractableBuildingLockRequest>();
            request.BuildingId = _BuildingName;
            request.LockAll = false;
            this.Signal(request);
        }
        #endregion

        [MessageSlot(DispatchMethod.Async)]
        private void BlockInteractionsMessage(InteractableBuildingLockRequest message)
        {
            // An unlock ignores BuildingId, so every registered building returns to its Awake
            // state at once.
            if (!message.LockAll)
            {
                _IsActive = _StartActive;
                return;
            }
            
            // For example, a lock naming "Bar" makes a building named "Dock" inactive, while the
            // building named "Bar" keeps its start state. Buildings that share a name never lock
            // each other.
            if (message.BuildingId.CompareTo(_BuildingName)!=0)
            {
                _IsActive = false;
            }
            else
            {
                _IsActive = _StartActive;
            }
        }

        [System.Serializable]
        private sealed class InteractableBuildingLockRequest
        {
            public string BuildingId;
            public bool LockAll;
        }
    }
}
