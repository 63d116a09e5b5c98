using System;

namespace Mercury
{
    public abstract class BaseGameMode : UnityEngine.MonoBehaviour, Mercury.IGameMode
    {
        public abstract float CompletionRatio { get; }
        public abstract string CompletionString { get; }
        public GameState GameState { get { throw new NotImplementedException(); } protected set { } }
        public bool IsPausable { get { throw new NotImplementedException(); } protected set { } }
        public abstract string SceneName { get; }
        public WinState WinState { get { throw new NotImplementedException(); } protected set { } }
        public abstract void EndGame();
        protected void InvokeOnEnd() { throw new NotImplementedException(); }
        protected void InvokeOnPause() { throw new NotImplementedException(); }
        protected void InvokeOnResume() { throw new NotImplementedException(); }
        protected void InvokeOnStart() { throw new NotImplementedException(); }
        public abstract void PauseGame();
        public abstract void ResumeGame();
        public abstract void StartGame(params object[] parameter);
            public virtual bool AutoPause { get { throw new NotImplementedException(); } }
        public event Action<WinState> onEnd;
    }
}
