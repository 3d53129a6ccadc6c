/*
 * Calls Recover on the recover sub-mini-game on every tick the grappling hook recover button is
 * held, not only on the first press.
 */
using Sellaro.DeadliestCatch.Systems.Input;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling
{
    public sealed class SubMiniGameRecoverInput : ITickable
    {
        [Inject] SubMiniGameRecover _Minigame;
        [Inject] GameInput _GameInput;
        
        void ITickable.Tick()
        {
            if (_GameInput.GrapplingHookRecoverButton)
                _Minigame.Recover();    
        }
    }
}
