/*
 * Queues each game state listed in the scene's state settings asset for injection. Their Zenject
 * dependencies are filled in once the container resolves, without binding them as services.
 */
using UnityEngine;
using Zenject;

namespace Sellaro.DeadliestCatch.GameData.GameState
{
    public sealed class SceneStateInstaller : MonoInstaller
    {
        #region Editor Fields

        [SerializeField]
        private SceneStateSettings _SceneStates = default;

        #endregion

        #region MonoInstaller implementation
        public override void InstallBindings()
        {
            foreach (var state in _SceneStates._GameStates)
            {
                Container.QueueForInject(state);
            }
        }
        #endregion
    }
}
