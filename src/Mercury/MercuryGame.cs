using System;
using System.Collections;

namespace Mercury
{
    public class MercuryGame : UnityEngine.MonoBehaviour
    {
        public static MercuryGame Instance { get { throw new NotImplementedException(); } }
        public IGameMode ActiveGameMode { get { throw new NotImplementedException(); } }
        public event Action<float> onGameUpdate;
        public event Action<int> onSceneChanged;
        public event Action onStartGame;
        public void ChangeScene(string sceneName, Func<object[], IEnumerator> callback, params object[] parameter) { throw new NotImplementedException(); }
        protected virtual void Init() { throw new NotImplementedException(); }
        protected virtual void OnApplicationQuit() { throw new NotImplementedException(); }
        protected virtual void OnDestroy() { throw new NotImplementedException(); }
        public virtual void ResetData() { throw new NotImplementedException(); }
        public void StartGame(BaseGameMode gameMode, params object[] parameter) { throw new NotImplementedException(); }
    }
}
