using System;
using Sellaro.DeadliestCatch.GameData.MiniGames.CrabPotPulling;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.UserInterface.Panels;
using Sellaro.Messages;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling
{
    /// <summary>
    /// Reels a caught pot in toward the camera. Each Pull call shortens the rope, and Complete
    /// fires once the rope is shorter than MinRopeLength. The hook and rope stay visible after
    /// Close, because the attach step hides them.
    /// </summary>
    public sealed class SubMiniGamePull : ISubMiniGame, IMessageSender
    {
        public sealed class OnOpenArgs : GameEventArgs
        {
            public OnOpenArgs(float ropeLengthLeft)
            {
                RopeLengthLeft = ropeLengthLeft;
            }

            public float RopeLengthLeft { get; }
        }

        public sealed class OnCloseArgs : GameEventArgs
        { }

        public sealed class OnCompleteArgs : GameEventArgs
        { }

        private readonly SubMiniGamePullData _Data;

        private readonly CrabPotPullingTools _Tools;

        private RopeLengthData _RopeLengthData;

        public bool IsActive { get; private set; }

        public event EventHandler OnOpen;

        public event EventHandler OnClose;

        public event EventHandler OnComplete;

        [Inject]
        public SubMiniGamePull(CrabPotPullingTools tools, SubMiniGamePullData data)
        {
            _Data = data;
            _Tools = tools;
        }

        public void Open()
        {
            IsActive = true;

            // The throw phase left the hook under the camera; it is moved to the static parent so
            // camera motion no longer drags it while reeling.
            _Tools.Hook.transform.SetParent(_Tools.StaticParent);

            _Tools.Hook.SetActive(true);
            _Tools.Rope.SetActive(true);

            // The starting rope length is the straight-line distance from the camera to the caught
            // pot's hook.
            float hookDistanceFromCamera = (_Tools.Hook.transform.position - _Tools.Camera.position).magnitude;
            _RopeLengthData = new RopeLengthData(hookDistanceFromCamera);

            this.Signal(new CrabPotPullingPanel.ShowMessage() { Properties = new CrabPotPullingPanelProperties(_RopeLengthData, true) });

            OnOpen?.Invoke(this, new OnOpenArgs(_RopeLengthData.RopeLength));
        }

        public void Close()
        {
            IsActive = false;

            this.Signal<CrabPotPullingPanel.HideMessage>();

            OnClose?.Invoke(this, new OnCloseArgs());
        }

        public void Complete()
        {
            OnComplete?.Invoke(this, new OnCompleteArgs());
        }

        /// <summary>
        /// Meant to run once per frame while the pull button is held, because the pull scales with
        /// Time.deltaTime; e.g. PullingSpeed 7 at deltaTime 0.02 shortens the rope by 0.14.
        /// </summary>
        public void Pull()
        {
            if (!IsActive) return;

            _RopeLengthData.PullRope(Time.deltaTime * _Data.PullingSpeed);

            // On the completing call the hook is not moved any more.
            if (_RopeLengthData.RopeLength < _Data.MinRopeLength)
            {
                Complete();
                return;
            }

            _Tools.Rope.ScrollTexture(Time.deltaTime * _Data.RopeScrollSpeed);

            // The hook keeps its line from the camera and only its distance changes; the caught
            // pot follows the hook's control point.
            Vector3 destinationFromCamera = (_Tools.Hook.transform.position - _Tools.Camera.position).normalized * _RopeLengthData.RopeLength;
            _Tools.Hook.transform.position = _Tools.Camera.position + destinationFromCamera;
        }
    }
}
