/*
 * Base for game modes. It holds the game state, win state and pausability, which only subclasses
 * may set, and declares the start, pause, resume and end operations they implement. Subclasses
 * call the InvokeOn helpers at the matching moments. Start reports to MercuryGame when one exists,
 * pause and resume only log, and end raises onEnd with the current win state.
 */
using System;
using UnityEngine;

namespace Mercury
{
    /// <summary>
    /// A mode not started yet counts as over, with no winner.
    /// </summary>
    public abstract class BaseGameMode : MonoBehaviour, IGameMode
    {
        private GameState m_gameState = GameState.GameOver;
        private WinState m_winState = WinState.None;
        /// <summary>
        /// False until a subclass sets it.
        /// </summary>
        private bool m_isPausable;

        public event Action<WinState> onEnd;

        public GameState GameState
        {
            get { return m_gameState; }
            protected set { m_gameState = value; }
        }

        public WinState WinState
        {
            get { return m_winState; }
            protected set { m_winState = value; }
        }

        public bool IsPausable
        {
            get { return m_isPausable; }
            protected set { m_isPausable = value; }
        }

        /// <summary>
        /// Whether the mode pauses itself when the app goes to the background.
        /// </summary>
        public virtual bool AutoPause
        {
            get { return true; }
        }

        public abstract string SceneName { get; }
        public abstract float CompletionRatio { get; }
        public abstract string CompletionString { get; }

        public abstract void StartGame(params object[] parameter);
        public abstract void PauseGame();
        public abstract void ResumeGame();
        public abstract void EndGame();

        protected void InvokeOnStart()
        {
            // Without a MercuryGame instance, the start is not reported anywhere.
            if (MercuryGame.Instance != null)
            {
                MercuryGame.Instance.InvokeOnStartGame();
            }
        }

        protected void InvokeOnPause()
        {
            // Logs the object's name, so the log shows which mode paused.
            Debug.Log(name + " paused");
        }

        protected void InvokeOnResume()
        {
            Debug.Log(name + " resumed");
        }

        protected void InvokeOnEnd()
        {
            // Subclasses set WinState before calling this, since listeners receive its current
            // value.
            if (onEnd != null)
            {
                onEnd(WinState);
            }
        }
    }
}
