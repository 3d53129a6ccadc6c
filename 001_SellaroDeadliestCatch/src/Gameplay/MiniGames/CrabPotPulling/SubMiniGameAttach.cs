/*
 * Runs the attach step, where the caught pot is handed to the coiler. Initialize must come before
 * Open to supply the pot and whether the player started the session. Open completes at once when
 * the coiler isn't idle and attaches immediately for sessions the player did not start. Otherwise
 * it shows the attach panel and waits for Attach from input. Attach hides the hook and rope, gives
 * the pot to the coiler and signals completion, and Close hides the panel.
 */
using System;
using Sellaro.DeadliestCatch.Gameplay.Equipment;
using Sellaro.DeadliestCatch.Gameplay.GameEvents;
using Sellaro.DeadliestCatch.GameData.MiniGames.CrabPotPulling;
using Sellaro.DeadliestCatch.UserInterface.Panels;
using Sellaro.Messages;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling
{
    public sealed class SubMiniGameAttach : ISubMiniGame, IMessageSender
    {
        bool _OpenedByPlayer;
        
        readonly SubMiniGameAttachData _Data;
        readonly CrabPotPullingTools _Tools;
        readonly Coiler _Coiler;
        
        ICoilerAttachableComponent _CoilerAttachable;

        public bool IsActive { get; private set; }

        public event EventHandler OnOpen;
        public event EventHandler OnClose;
        /// <summary>
        /// Raised both when a busy coiler skips the step and after a real attach; the args do not
        /// tell these apart.
        /// </summary>
        public event EventHandler OnComplete;

        [Inject]
        public SubMiniGameAttach(Coiler coiler, CrabPotPullingTools tools, SubMiniGameAttachData data)
        {
            _Data = data;
            _Tools = tools;
            _Coiler = coiler;
        }
        public void Initialize(ICoilerAttachableComponent crabPot, bool openedByPlayer)
        {
            _CoilerAttachable = crabPot;
            _OpenedByPlayer = openedByPlayer;
        }
        public void Open()
        {
            IsActive = true;

            // A coiler that is not idle completes the step without attaching this pot, and
            // IsActive stays true.
            if (_Coiler.WorldState != Coiler.WorldStateEnum.Idle)
            {
                Complete();
                return;
            }
            if (!_OpenedByPlayer)
            {
                Attach();
                return;
            }

            OpenPanel();
            OnOpen?.Invoke(this, new OnOpenArgs());
        }
        public void Close()
        {
            IsActive = false;
            
            ClosePanel();
            OnClose?.Invoke(this, new OnCloseArgs());
        }
        public void Complete()
        {
            OnComplete?.Invoke(this, new OnCompleteArgs());
        }

        public void Attach()
        {
            // Input calls this on every tick the recover button is held, so the guard stops it
            // from acting before Open or after Close.
            if (!IsActive) return;

            _Tools.Hook.SetActive(false);
            _Tools.Rope.SetActive(false);

            _Coiler.Attach(_CoilerAttachable.Object);
            
            Complete();
        }

        /// <summary>
        /// Panel visibility is driven through messages rather than a direct panel reference.
        /// </summary>
        void OpenPanel() => this.Signal<SubMiniGameAttachPanel.ShowMessage>(0f);
        void ClosePanel() => this.Signal<SubMiniGameAttachPanel.HideMessage>(0f);

        public sealed class OnOpenArgs : GameEventArgs { }
        public sealed class OnCloseArgs : GameEventArgs { }
        public sealed class OnCompleteArgs : GameEventArgs { }
    }
}
