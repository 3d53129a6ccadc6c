/*
 * Runs the recovery phase of pot pulling, in which the thrown hook is reeled back toward the
 * camera. Open reparents the hook to a static parent and shows the hook and rope. It takes the
 * current hook-to-camera distance as the rope length and shows the panel with that rope data.
 * Recover is meant to be called repeatedly while the phase is active: it hands frame-scaled
 * pulling to the rope data, moves the hook to the resulting length, and raises OnComplete once the
 * length falls below the minimum. Close hides the panel, hook and rope.
 */
using System;
using DG.Tweening;
using Sellaro.DeadliestCatch.GameData.MiniGames.CrabPotPulling;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;

using Sellaro.DeadliestCatch.UserInterface.Panels;
using Sellaro.Messages;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling
{
    public class SubMiniGameRecover : ISubMiniGame, IMessageSender
    {
        public sealed class OnOpenArgs : GameEventArgs
        {
            public OnOpenArgs(float ropeLengthLeft)
            {
                this.RopeLengthLeft = ropeLengthLeft;
            }

            public float RopeLengthLeft { get; }
        }

        public sealed class OnCloseArgs : GameEventArgs
        { }

        public sealed class OnCompleteArgs : GameEventArgs
        { }

        public sealed class OnTickArgs : GameEventArgs
        {
            public OnTickArgs(float ropeLengthLeft)
            {
                this.RopeLengthLeft = ropeLengthLeft;
            }

            public float RopeLengthLeft { get; }
        }

        private readonly SubMiniGameRecoverData _Data;

        private readonly CrabPotPullingTools _Tools;

        private RopeLengthData _RopeLengthData;

        public bool IsActive { get; private set; }

        [Inject]
        public SubMiniGameRecover(CrabPotPullingTools tools, SubMiniGameRecoverData data)
        {
            _Data = data;
            _Tools = tools;
        }

        public void Open()
        {
            IsActive = true;

            _Tools.Hook.transform.SetParent(_Tools.StaticParent);

            _Tools.Hook.SetActive(true);
            _Tools.Rope.SetActive(true);

            // The starting rope length is the straight-line distance, so a hook 12 units from the
            // camera starts with a rope of 12.
            float hookDistanceFromCamera = (_Tools.Hook.transform.position - _Tools.Camera.position).magnitude;
            _RopeLengthData = new RopeLengthData(hookDistanceFromCamera);

            OpenPanel();

            OnOpen?.Invoke(this, new OnOpenArgs(_RopeLengthData.RopeLength));
        }

        public void Close()
        {
            IsActive = false;

            ClosePanel();

            _Tools.Hook.SetActive(false);
            _Tools.Rope.SetActive(false);

            OnClose?.Invoke(this, new OnCloseArgs());
        }

        public void Complete()
        {
            OnComplete?.Invoke(this, new OnCompleteArgs());
        }

        public event EventHandler OnOpen;

        public event EventHandler OnClose;

        public event EventHandler OnComplete;

        public event EventHandler<OnTickArgs> OnTick;

        public void Recover()
        {
            if (!IsActive) return;

            _RopeLengthData.PullRope(Time.deltaTime * _Data.RecoverySpeed);

            // Complete only raises the event and leaves IsActive true, so every later Recover call
            // raises OnComplete again until Close runs.
            if (_RopeLengthData.RopeLength < _Data.MinRopeLength)
            {
                Complete();
                return;
            }

            _Tools.Rope.ScrollTexture(Time.deltaTime * _Data.RopeScrollSpeed);

            // The hook keeps its direction from the camera and is placed at exactly the rope
            // length. With the camera at the origin, the hook at (0, 0, 10) and a rope length now
            // of 9, it moves to (0, 0, 9).
            Vector3 destinationFromCamera = (_Tools.Hook.transform.position - _Tools.Camera.position).normalized * _RopeLengthData.RopeLength;
            _Tools.Hook.transform.position = _Tools.Camera.position + destinationFromCamera;

            OnTick?.Invoke(this, new OnTickArgs(_RopeLengthData.RopeLength));
        }

        private void OpenPanel()
        {
            CrabPotPullingPanelProperties panelProperties = new CrabPotPullingPanelProperties(_RopeLengthData, false);
            this.Signal(new CrabPotPullingPanel.ShowMessage() { Properties = panelProperties });
        }

        private void ClosePanel()
        {
            this.Signal<CrabPotPullingPanel.HideMessage>();
        }
    }
}
