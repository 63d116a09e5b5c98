/*
 * The outcome a game mode passes through IGameMode.onEnd.
 */
namespace Mercury
{
    public enum WinState
    {
        None,
        Win,
        Lose,
    }
}
