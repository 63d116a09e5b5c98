// Stand-in for UniRx's Observable: the factories and operators the game uses, over System.Reactive; time and frames are the player loop's.
using System;
using System.Collections.Generic;
using Rx = System.Reactive.Linq.Observable;

namespace UniRx
{
    public static class Observable
    {
        /// <summary>
        /// The error is handed to errorAction and the sequence then completes without it.
        /// </summary>
        public static IObservable<T> CatchIgnore<T, TException>(this IObservable<T> source, Action<TException> errorAction) where TException : Exception
        {
            return Rx.Catch<T, TException>(source, error =>
            {
                errorAction(error);
                return Rx.Empty<T>();
            });
        }

        public static IObservable<T> Create<T>(Func<IObserver<T>, IDisposable> subscribe)
        {
            return Rx.Create<T>(subscribe);
        }

        public static IObservable<T> Do<T>(this IObservable<T> source, Action<T> onNext)
        {
            return Rx.Do(source, onNext);
        }

        public static IObservable<T> DoOnCompleted<T>(this IObservable<T> source, Action onCompleted)
        {
            return Rx.Do(source, value => { }, onCompleted);
        }

        public static IObservable<T> Merge<T>(IEnumerable<IObservable<T>> sources)
        {
            return Rx.Merge(sources);
        }

        /// <summary>
        /// frameCountType is ignored here, so every kind waits the same way, unlike UniRx, where it
        /// picks Update, FixedUpdate or end-of-frame timing.
        /// </summary>
        public static IObservable<Unit> NextFrame(FrameCountType frameCountType)
        {
            return Rx.Create<Unit>(observer => MainThreadDispatcher.NextFrame(() =>
            {
                observer.OnNext(Unit.Default);
                observer.OnCompleted();
            }));
        }

        public static IObservable<TR> SelectMany<T, TC, TR>(this IObservable<T> source, Func<T, IObservable<TC>> collectionSelector, Func<T, TC, TR> resultSelector)
        {
            return Rx.SelectMany(source, collectionSelector, resultSelector);
        }

        public static IObservable<T> Timeout<T>(this IObservable<T> source, TimeSpan dueTime)
        {
            return Rx.Timeout(source, dueTime, MainThreadDispatcher.Scheduler);
        }
    }
}
