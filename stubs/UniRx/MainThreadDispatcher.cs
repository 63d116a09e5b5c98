// Stand-in for UniRx's MainThreadDispatcher and MainThreadScheduler: a hidden component whose Update runs work that is due by the player loop's frames and game time.
using System;
using System.Collections.Generic;
using System.Reactive.Concurrency;
using UnityEngine;

namespace UniRx
{
    internal sealed class MainThreadDispatcher : MonoBehaviour
    {
        private static readonly IScheduler s_scheduler = new MainThreadScheduler();
        private static MainThreadDispatcher s_instance;

        private readonly List<WorkItem> m_work = new List<WorkItem>();

        /// <summary>
        /// Time-based operators run on this, so a timeout counts scaled game time, not wall-clock time.
        /// </summary>
        public static IScheduler Scheduler
        {
            get { return s_scheduler; }
        }

        public static IDisposable NextFrame(Action action)
        {
            return Schedule(TimeSpan.Zero, action);
        }

        /// <summary>
        /// Runs in a later frame once Time.time has reached dueTime from now.
        /// </summary>
        public static IDisposable Schedule(TimeSpan dueTime, Action action)
        {
            if (!s_instance)
            {
                GameObject dispatcher = new GameObject("MainThreadDispatcher");
                DontDestroyOnLoad(dispatcher);
                s_instance = dispatcher.AddComponent<MainThreadDispatcher>();
            }
            WorkItem item = new WorkItem(Time.frameCount + 1, Time.time + (float)dueTime.TotalSeconds, action);
            s_instance.m_work.Add(item);
            return item;
        }

        private void Update()
        {
            foreach (WorkItem item in m_work.ToArray())
            {
                if (item.cancelled)
                {
                    m_work.Remove(item);
                }
                else if (Time.frameCount >= item.frame && Time.time >= item.time)
                {
                    m_work.Remove(item);
                    try
                    {
                        item.action();
                    }
                    catch (Exception exception)
                    {
                        Debug.LogException(exception);
                    }
                }
            }
        }

        private sealed class WorkItem : IDisposable
        {
            public readonly int frame;
            public readonly float time;
            public readonly Action action;
            public bool cancelled;

            public WorkItem(int frame, float time, Action action)
            {
                this.frame = frame;
                this.time = time;
                this.action = action;
            }

            public void Dispose()
            {
                cancelled = true;
            }
        }

        private sealed class MainThreadScheduler : IScheduler
        {
            public DateTimeOffset Now
            {
                // Game time from the Unix epoch, so absolute due times follow Time.time; UniRx's
                // scheduler reports the current UTC clock instead.
                get { return DateTimeOffset.UnixEpoch.AddSeconds(Time.time); }
            }

            public IDisposable Schedule<TState>(TState state, Func<IScheduler, TState, IDisposable> action)
            {
                return Schedule(state, TimeSpan.Zero, action);
            }

            public IDisposable Schedule<TState>(TState state, TimeSpan dueTime, Func<IScheduler, TState, IDisposable> action)
            {
                return MainThreadDispatcher.Schedule(dueTime, () => action(this, state));
            }

            public IDisposable Schedule<TState>(TState state, DateTimeOffset dueTime, Func<IScheduler, TState, IDisposable> action)
            {
                return Schedule(state, dueTime - Now, action);
            }
        }
    }
}
