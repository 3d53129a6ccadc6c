/*
 * Defines a tickable debug source that raises the pause event when Escape is pressed, along with
 * the Zenject installer that registers it.
 */
using System;
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.Debug
{
    public class PauseInputDebug : ITickable, IPauseButtonInput
    {
        #region IPuaseButtonInput implementation

        public event Action OnPauseButtonDown;

        #endregion

        #region ITicklable implementation

        public void Tick()
        {
            // Zenject calls Tick each frame because the class is bound as an ITickable. If nothing
            // is subscribed, the event is skipped.
            if (UnityEngine.Input.GetKeyDown(KeyCode.Escape))
            {
                OnPauseButtonDown?.Invoke();
            }
        }

        #endregion
    }

    internal sealed class PauseInputDebugInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            // Binds the class as a single non-lazy instance under all its interfaces and its own
            // type. That makes it created at install time, ticked every frame and injectable as
            // IPauseButtonInput.
            Container.BindInterfacesAndSelfTo<PauseInputDebug>().AsSingle().NonLazy();
        }
    }
}
