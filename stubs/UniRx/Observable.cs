using System;
using System.Collections.Generic;

namespace UniRx
{
    public static class Observable
    {
        public static IObservable<T> CatchIgnore<T, TException>(this IObservable<T> source, Action<TException> errorAction) where TException : Exception { throw new NotImplementedException(); }
        public static IObservable<T> Create<T>(Func<IObserver<T>, IDisposable> subscribe) { throw new NotImplementedException(); }
        public static IObservable<T> Do<T>(this IObservable<T> source, Action<T> onNext) { throw new NotImplementedException(); }
        public static IObservable<T> DoOnCompleted<T>(this IObservable<T> source, Action onCompleted) { throw new NotImplementedException(); }
        public static IObservable<T> Merge<T>(IEnumerable<IObservable<T>> sources) { throw new NotImplementedException(); }
        public static IObservable<Unit> NextFrame(FrameCountType frameCountType) { throw new NotImplementedException(); }
        public static IObservable<TR> SelectMany<T, TC, TR>(this IObservable<T> source, Func<T, IObservable<TC>> collectionSelector, Func<T, TC, TR> resultSelector) { throw new NotImplementedException(); }
        public static IObservable<T> Timeout<T>(this IObservable<T> source, TimeSpan dueTime) { throw new NotImplementedException(); }
    }
}
