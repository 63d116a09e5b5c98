/*
 * Holds the single persistent game object. It forwards each frame's scaled delta to onGameUpdate,
 * tracks the one active game mode and carries a callback across a scene change. ChangeScene stores
 * the callback and its parameters before loading; OnLevelWasLoaded then raises onSceneChanged and
 * starts the callback as a coroutine on this object. StartGame destroys the previous mode's
 * GameObject before it instantiates the new mode and calls its StartGame. Subclasses hook in
 * through Init, which runs on the surviving instance, and through the virtual quit, destroy and
 * reset methods.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Mercury
{
    /// <summary>
    /// The first one woken is Instance and survives scene loads; a later copy destroys itself.
    /// </summary>
    public class MercuryGame : MonoBehaviour
    {
        private static MercuryGame s_instance;

        private BaseGameMode m_activeGameMode;
        private Func<object[], IEnumerator> m_sceneChangedCallback;
        private object[] m_sceneChangedParameter;

        public event Action<float> onGameUpdate;
        public event Action<int> onSceneChanged;
        public event Action onStartGame;

        public static MercuryGame Instance
        {
            get { return s_instance; }
        }

        public IGameMode ActiveGameMode
        {
            // The check uses Unity's object equality, so a mode whose object has been destroyed
            // also comes back as null.
            get { return m_activeGameMode != null ? m_activeGameMode : null; }
        }

        #region Unity Implementation

        private void Awake()
        {
            if (s_instance != null && s_instance != this)
            {
                Destroy(gameObject);
                return;
            }

            s_instance = this;
            DontDestroyOnLoad(gameObject);
            Init();
        }

        private void Update()
        {
            // A duplicate that is about to destroy itself never raises this event.
            if (s_instance == this && onGameUpdate != null)
            {
                onGameUpdate(Time.deltaTime);
            }
        }

        private void OnLevelWasLoaded(int level)
        {
            if (s_instance != this)
            {
                return;
            }

            if (onSceneChanged != null)
            {
                onSceneChanged(level);
            }

            // The callback is cleared before it starts, so a later scene load without ChangeScene
            // does not run it again. The stored parameters stay in place but are only read
            // together with a new callback.
            Func<object[], IEnumerator> callback = m_sceneChangedCallback;
            m_sceneChangedCallback = null;
            if (callback != null)
            {
                StartCoroutine(callback(m_sceneChangedParameter));
            }
        }

        protected virtual void OnApplicationQuit()
        {
        }

        protected virtual void OnDestroy()
        {
            if (s_instance == this)
            {
                s_instance = null;
            }
        }

        #endregion

        protected virtual void Init()
        {
        }

        /// <summary>
        /// Once the scene is built, onSceneChanged goes out, then the callback runs as a coroutine.
        /// </summary>
        public void ChangeScene(string sceneName, Func<object[], IEnumerator> callback, params object[] parameter)
        {
            m_sceneChangedCallback = callback;
            m_sceneChangedParameter = parameter;
            SceneManager.LoadScene(sceneName);
        }

        public void StartGame(BaseGameMode gameMode, params object[] parameter)
        {
            if (m_activeGameMode != null)
            {
                Destroy(m_activeGameMode.gameObject);
            }

            m_activeGameMode = Instantiate(gameMode);
            m_activeGameMode.StartGame(parameter);
        }

        public virtual void ResetData()
        {
            // Deletes every PlayerPrefs key, including the ones TimeUtil.IsUniqueToday writes.
            PlayerPrefs.DeleteAll();
        }

        internal void InvokeOnStartGame()
        {
            if (onStartGame != null)
            {
                onStartGame();
            }
        }
    }
}
