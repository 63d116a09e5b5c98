/*
 * Phases that a game mode reports through IGameMode.GameState.
 */
namespace Mercury
{
    public enum GameState
    {
        GameOver,
        Run,
        Pause,
    }
}
