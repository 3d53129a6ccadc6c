namespace Sellaro.DeadliestCatch.GameData.GameState
{
    /// <summary>
    /// Each state gets enter and exit calls, with preserveCamera false unless the caller asks to
    /// keep the camera.
    /// </summary>
    public interface IGameState
    {
        /// <summary>
        ///     Current state for game state machine.
        /// </summary>
        GameStates GameState { get; }

        /// <summary>
        ///     Method `EnterState` is executed when game state machine enter in this state.
        /// </summary>
        void EnterState(bool preserveCamera = false);

        /// <summary>
        ///     Method `ExitState` is executed when game state machine exit from this state.
        /// </summary>
        void ExitState(bool preserveCamera = false);

        /// <summary>
        ///     Method `Update` is performed per frame.
        /// </summary>
        void Update();

        /// <summary>
        ///     Method `FixedUpdate` is performed per defined fixed time.
        /// </summary>
        void FixedUpdate();
    }
}
