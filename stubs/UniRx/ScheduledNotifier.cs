using System;

namespace UniRx
{
    public class ScheduledNotifier<T> : System.IObservable<T>, System.IProgress<T>
    {
        public ScheduledNotifier() { throw new NotImplementedException(); }
        public IDisposable Subscribe(IObserver<T> observer) { throw new NotImplementedException(); }
        public void Report(T value) { throw new NotImplementedException(); }
    }
}
