/*
 * Forwards Zenject's per-frame Tick and per-physics-step FixedTick to whichever state handler the
 * manager currently holds. This lets the active state run its Update and FixedUpdate without being
 * a MonoBehaviour itself.
 */
namespace Sellaro.DeadliestCatch.GameData.GameState
{
    using JetBrains.Annotations;
    using Zenject;

    public sealed class GameStateKernel : IFixedTickable, ITickable
    {
        #region Fields

        private readonly GameStateManager _GameStateManager;

        #endregion

        #region Constructors

        [UsedImplicitly]
        public GameStateKernel(GameStateManager gameStateManager)
        {
            _GameStateManager = gameStateManager;
        }

        #endregion

        #region Implementation of IFixedTickable

        void IFixedTickable.FixedTick()
        {
            // Null-conditional because no handler exists until the first ChangeState, and the
            // manager resets it to null after deserialization.
            _GameStateManager.CurrentStateHandler?.FixedUpdate();
        }        
        
        void ITickable.Tick()
        {
            _GameStateManager.CurrentStateHandler?.Update();
        }

        #endregion
    }
}
