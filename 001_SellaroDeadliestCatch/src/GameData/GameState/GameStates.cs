/*
 * Enumerates the game state machine's states, with None as the default zero value.
 */
namespace Sellaro.DeadliestCatch.GameData.GameState
{
    public enum GameStates
    {
        None,
        MainMenu,
        Pause,
        CharacterMovement,
        ShipSteering,
        DutchHarbor,
        ShipConsole,
        CrabSorting,
        CraneSteering,
        GrapplingHookMinigame,
        ManualState,
        MapState,
        TabletState,
    }
}
