/*
 * Polls game input every tick and forwards a press of the grappling hook exit button to the
 * controller as an exit request.
 */
using Sellaro.DeadliestCatch.Systems.Input;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling
{
    public sealed class CrabPotPullingInput : ITickable
    {
        [Inject] GameInput _GameInput;
        [Inject] CrabPotPullingController _Controller;
        
        public void Tick()
        {
            if (_GameInput.GrapplingHookExitButtonDown)
                _Controller.OnExitRequested();
        }
    }
}
