using System;

namespace Mercury
{
    public interface IGameMode
    {
        bool AutoPause { get; }
        GameState GameState { get; }
        bool IsPausable { get; }
        event Action<WinState> onEnd;
        void EndGame();
        void PauseGame();
    }
}
