// Stand-in for the Unity player's main loop (not a Unity API): a single-threaded frame loop with a fixed step.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// A frame lasts FrameStep of unscaled time: posted work, Start, Update, coroutines, LateUpdate,
    /// OnGUI, then the frame's Destroy calls and a requested scene load.
    /// </summary>
    public static class PlayerLoop
    {
        public const float FrameStep = 0.02f;

        internal static readonly List<Transform> s_roots = new List<Transform>();
        private static readonly List<Component> s_components = new List<Component>();
        private static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        private static readonly List<Object> s_pendingDestroy = new List<Object>();
        private static readonly ConcurrentQueue<Action> s_posted = new ConcurrentQueue<Action>();
        private static int s_pendingScene = -1;
        private static bool s_buildingScene;
        private static bool s_quitRequested;
        private static bool s_quitSent;

        /// <summary>
        /// True once Application.Quit was called; every live object gets OnApplicationQuit at the frame's end.
        /// </summary>
        public static bool QuitRequested
        {
            get { return s_quitRequested; }
        }

        internal static List<Component> Components
        {
            get { return s_components; }
        }

        public static void Step()
        {
            Time.Advance(FrameStep);
            Action action;
            while (s_posted.TryDequeue(out action))
            {
                try
                {
                    action();
                }
                catch (Exception exception)
                {
                    Debug.LogException(exception);
                }
            }
            foreach (Component component in s_components.ToArray())
            {
                if (component.m_enableSent && !component.m_started)
                {
                    component.m_started = true;
                    ScriptMessages.Send(component, "Start");
                }
            }
            // No FixedUpdate is ever sent here, and OnGUI goes out once a frame, while Unity sends
            // FixedUpdate on its own fixed timestep and OnGUI once per GUI event, several times a
            // frame.
            SendToStarted("Update");
            foreach (Coroutine coroutine in s_coroutines.ToArray())
            {
                if (coroutine.IsDue)
                {
                    coroutine.MoveNext();
                }
            }
            s_coroutines.RemoveAll(delegate(Coroutine coroutine) { return coroutine.m_done; });
            SendToStarted("LateUpdate");
            SendToStarted("OnGUI");
            DestroyPending();
            if (s_pendingScene >= 0)
            {
                LoadPendingScene();
            }
            if (s_quitRequested)
            {
                // Only OnApplicationQuit is sent; this loop follows it with no OnDisable or
                // OnDestroy, while Unity disables and destroys every object after that message
                // when it quits.
                SendQuit();
            }
            Input.EndFrame();
        }

        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Ceiling(seconds / FrameStep - 1e-4));
            for (int i = 0; i < frames; i++)
            {
                Step();
            }
        }

        /// <summary>
        /// Work finished on another thread runs at the start of the next frame.
        /// </summary>
        public static void Post(Action action)
        {
            s_posted.Enqueue(action);
        }

        /// <summary>
        /// For tests: destroys every object and clears all engine state but persistentDataPath.
        /// </summary>
        public static void Reset()
        {
            for (int round = 0; round < 3 && s_roots.Count > 0; round++)
            {
                foreach (Transform root in s_roots.ToArray())
                {
                    DestroyNow(root.gameObject);
                }
                DestroyPending();
            }
            foreach (Component component in s_components)
            {
                component.m_destroyed = true;
                component.gameObject.m_destroyed = true;
            }
            s_roots.Clear();
            s_components.Clear();
            s_coroutines.Clear();
            s_pendingDestroy.Clear();
            Action ignored;
            while (s_posted.TryDequeue(out ignored))
            {
            }
            s_pendingScene = -1;
            s_buildingScene = false;
            s_quitRequested = false;
            s_quitSent = false;
            Time.Reset();
            Input.Reset();
            Resources.Reset();
            SceneManagement.SceneManager.Reset();
            EventSystems.EventSystem.current = null;
            Application.Reset();
            PlayerPrefs.Reset();
            CommandDriver.Reset();
            GUILayout.Reset();
        }

        public static void RunCommands(TextReader input, TextWriter output)
        {
            CommandDriver.RunCommands(input, output);
        }

        /// <summary>
        /// Runs one typed command; false once the game has quit.
        /// </summary>
        public static bool RunCommand(string line, TextWriter output)
        {
            return CommandDriver.RunCommand(line, output);
        }

        #region Objects

        internal static void AddRoot(Transform root)
        {
            s_roots.Add(root);
        }

        internal static void RegisterComponent(Component component)
        {
            s_components.Add(component);
        }

        internal static void AddCoroutine(Coroutine coroutine)
        {
            s_coroutines.Add(coroutine);
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine running in s_coroutines)
            {
                if (running.m_owner == (object)owner)
                {
                    running.m_done = true;
                }
            }
        }

        internal static List<GameObject> Hierarchy(GameObject root)
        {
            List<GameObject> result = new List<GameObject>();
            AddHierarchy(root.transform, result);
            return result;
        }

        private static void AddHierarchy(Transform transform, List<GameObject> result)
        {
            result.Add(transform.gameObject);
            foreach (Transform child in transform.m_children)
            {
                AddHierarchy(child, result);
            }
        }

        internal static List<GameObject> LiveObjects()
        {
            List<GameObject> result = new List<GameObject>();
            foreach (Transform root in s_roots)
            {
                AddHierarchy(root, result);
            }
            return result.FindAll(delegate(GameObject gameObject) { return gameObject.IsLive; });
        }

        /// <summary>
        /// Applies a change to the hierarchy below a GameObject, then sends Awake/OnEnable to what
        /// became live and OnDisable to what stopped being live (its coroutines stop).
        /// </summary>
        internal static void ChangeHierarchy(GameObject root, Action change)
        {
            List<GameObject> objects = Hierarchy(root);
            bool[] wasLive = new bool[objects.Count];
            for (int i = 0; i < objects.Count; i++)
            {
                wasLive[i] = objects[i].IsLive;
            }
            change();
            for (int i = 0; i < objects.Count; i++)
            {
                bool isLive = objects[i].IsLive;
                if (wasLive[i] && !isLive)
                {
                    foreach (Component component in objects[i].m_components.ToArray())
                    {
                        Deactivate(component);
                        StopCoroutines(component as MonoBehaviour);
                    }
                }
                else if (!wasLive[i] && isLive)
                {
                    ActivateObject(objects[i]);
                }
            }
        }

        internal static void ActivateObject(GameObject gameObject)
        {
            foreach (Component component in gameObject.m_components.ToArray())
            {
                Activate(component);
            }
        }

        /// <summary>
        /// Awake once, then OnEnable if enabled, for a component of a live object; held back while a
        /// scene is being built (the scene's objects get them once it is complete).
        /// </summary>
        internal static void Activate(Component component)
        {
            if (s_buildingScene || component.m_destroyed || !component.gameObject.IsLive)
            {
                return;
            }
            if (!component.m_awoken)
            {
                component.m_awoken = true;
                ScriptMessages.Send(component, "Awake");
            }
            Behaviour behaviour = component as Behaviour;
            if (!component.m_enableSent && (behaviour == null || behaviour.enabled) && !component.m_destroyed && component.gameObject.IsLive)
            {
                component.m_enableSent = true;
                ScriptMessages.Send(component, "OnEnable");
            }
        }

        internal static void Deactivate(Component component)
        {
            if (component.m_enableSent)
            {
                component.m_enableSent = false;
                ScriptMessages.Send(component, "OnDisable");
            }
        }

        internal static void MakeAsset(GameObject gameObject)
        {
            if (gameObject.transform.m_parent == null)
            {
                ChangeHierarchy(gameObject, delegate
                {
                    s_roots.Remove(gameObject.transform);
                    gameObject.m_isAsset = true;
                });
            }
        }

        internal static void ScheduleDestroy(Object obj)
        {
            if (!obj.m_destroyed && !s_pendingDestroy.Contains(obj))
            {
                s_pendingDestroy.Add(obj);
            }
        }

        private static void DestroyPending()
        {
            while (s_pendingDestroy.Count > 0)
            {
                Object[] pending = s_pendingDestroy.ToArray();
                s_pendingDestroy.Clear();
                foreach (Object obj in pending)
                {
                    DestroyNow(obj);
                }
            }
        }

        private static void DestroyNow(Object obj)
        {
            if (obj.m_destroyed)
            {
                return;
            }
            GameObject gameObject = obj as GameObject;
            Component single = obj as Component;
            if (single is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                return;
            }
            List<Component> components = new List<Component>();
            // An Object that is neither a GameObject nor a component is just marked destroyed and
            // gets no OnDisable or OnDestroy, unlike a Unity ScriptableObject, which receives
            // both.
            List<GameObject> objects = gameObject != null ? Hierarchy(gameObject) : new List<GameObject>();
            if (single != null)
            {
                components.Add(single);
            }
            foreach (GameObject member in objects)
            {
                components.AddRange(member.m_components);
            }
            foreach (Component component in components)
            {
                Deactivate(component);
            }
            foreach (Component component in components)
            {
                if (component.m_awoken && !component.m_destroyed)
                {
                    ScriptMessages.Send(component, "OnDestroy");
                }
            }
            if (gameObject != null)
            {
                gameObject.transform.Siblings.Remove(gameObject.transform);
            }
            else if (single != null)
            {
                single.gameObject.m_components.Remove(single);
            }
            foreach (GameObject member in objects)
            {
                member.m_destroyed = true;
            }
            foreach (Component component in components)
            {
                component.m_destroyed = true;
                StopCoroutines(component as MonoBehaviour);
            }
            obj.m_destroyed = true;
            s_components.RemoveAll(delegate(Component component) { return component.m_destroyed; });
        }

        #endregion

        #region Messages, scenes and quitting

        private static void SendToStarted(string message)
        {
            foreach (Component component in s_components.ToArray())
            {
                if (component.m_started && component.m_enableSent && !component.m_destroyed)
                {
                    ScriptMessages.Send(component, message);
                }
            }
        }

        internal static void SendToAll(string message, params object[] argument)
        {
            foreach (Component component in s_components.ToArray())
            {
                if (component.m_enableSent && !component.m_destroyed)
                {
                    ScriptMessages.Send(component, message, argument);
                }
            }
        }

        internal static void RequestScene(int buildIndex)
        {
            s_pendingScene = buildIndex;
        }

        private static void LoadPendingScene()
        {
            int buildIndex = s_pendingScene;
            s_pendingScene = -1;
            foreach (Transform root in s_roots.ToArray())
            {
                if (!root.gameObject.m_dontDestroyOnLoad)
                {
                    DestroyNow(root.gameObject);
                }
            }
            DestroyPending();
            SceneManagement.SceneManager.SetActiveScene(buildIndex);
            s_buildingScene = true;
            try
            {
                SceneManagement.SceneManager.BuildScene(buildIndex);
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
            finally
            {
                s_buildingScene = false;
            }
            foreach (GameObject gameObject in LiveObjects())
            {
                ActivateObject(gameObject);
            }
            SendToAll("OnLevelWasLoaded", buildIndex);
        }

        internal static void RequestQuit()
        {
            s_quitRequested = true;
        }

        internal static void SendQuit()
        {
            s_quitRequested = true;
            if (!s_quitSent)
            {
                s_quitSent = true;
                SendToAll("OnApplicationQuit");
            }
        }

        #endregion
    }
}
