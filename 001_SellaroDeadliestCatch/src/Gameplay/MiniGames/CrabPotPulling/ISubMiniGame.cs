/*
 * Sub-minigame life cycle: Open, Close and Complete, each with a matching event, plus an IsActive
 * flag.
 */
using System;

namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling
{
    public interface ISubMiniGame
    {
        bool IsActive { get; }
        event EventHandler OnOpen;
        event EventHandler OnClose;
        event EventHandler OnComplete;
        public void Open();
        public void Close();
        public void Complete();
    }
}
