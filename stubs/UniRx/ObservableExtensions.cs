using System;

namespace UniRx
{
    public static class ObservableExtensions
    {
        public static IDisposable Subscribe<T>(this IObservable<T> source) { throw new NotImplementedException(); }
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext) { throw new NotImplementedException(); }
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError) { throw new NotImplementedException(); }
    }
}
