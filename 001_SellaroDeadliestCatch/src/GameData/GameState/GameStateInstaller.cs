/*
 * Registers the game-state services with Zenject: a kernel that forwards frame ticks, and the
 * manager asset chosen in the inspector, so every injected consumer shares that one manager.
 */
namespace Sellaro.DeadliestCatch.GameData.GameState
{
    using DeadliestCatch.Shared;

    public sealed class GameStateInstaller : PreviewInstaller<GameStateManager>
    {
        #region Editor Fields

        [UnityEngine.SerializeField]
        private GameStateManager _GameStateManager = default;

        #endregion

        #region Methods

        public override void Install()
        {
            // Non-lazy, so the kernel is built at startup. Binding its interfaces registers it for
            // Zenject's tick and fixed-tick calls.
            Container.BindInterfacesAndSelfTo<GameStateKernel>().AsSingle().NonLazy();
            Container.BindInstance(_GameStateManager).AsSingle().NonLazy();
        }

        #endregion
    }
}
