/*
 * Calls Attach on the attach sub-mini-game on every tick the grappling hook recover button is
 * held, not only on the first press.
 */
using Sellaro.DeadliestCatch.Systems.Input;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling
{
    public sealed class SubMiniGameAttachInput : ITickable
    {
        [Inject] SubMiniGameAttach _Minigame;
        [Inject] GameInput _GameInput;
        
        void ITickable.Tick()
        {
            if (_GameInput.GrapplingHookRecoverButton)
                _Minigame.Attach();
        }
    }
}
