/*
 * The contract a running game mode exposes: its state, its pause rules, how it ends and the event
 * raised at the end.
 */
using System;

namespace Mercury
{
    public interface IGameMode
    {
        GameState GameState { get; }
        bool IsPausable { get; }
        bool AutoPause { get; }
        event Action<WinState> onEnd;
        void PauseGame();
        void EndGame();
    }
}
