/*
 * Maps throw input to the throw sub-mini-game each tick. A press starts charging, holding adds the
 * frame's delta time, release throws, and the cancel button cancels. The checks are independent,
 * so one tick can trigger several of them.
 */
using Sellaro.DeadliestCatch.Systems.Input;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Gameplay.MiniGames.CrabPotPulling
{
    public sealed class SubMiniGameThrowInput : ITickable
    {
        [Inject] SubMiniGameThrow _Minigame;
        [Inject] GameInput _GameInput;
        
        void ITickable.Tick()
        {
            if (_GameInput.GrapplingHookThrowButtonDown) _Minigame.StartCharging();
            if (_GameInput.GrapplingHookThrowButton) _Minigame.Charge(Time.deltaTime);
            if (_GameInput.GrapplingHookThrowButtonUp) _Minigame.Throw();
            if (_GameInput.GrapplingHookCancelThrowButtonDown) _Minigame.Cancel();
        }
    }
}
