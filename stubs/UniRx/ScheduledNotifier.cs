// Stand-in for UniRx's ScheduledNotifier: a progress receiver whose reports go to its subscribers (over System.Reactive's Subject).
using System;
using System.Reactive.Subjects;

namespace UniRx
{
    public class ScheduledNotifier<T> : System.IObservable<T>, System.IProgress<T>
    {
        private readonly Subject<T> m_subject = new Subject<T>();

        public IDisposable Subscribe(IObserver<T> observer)
        {
            return m_subject.Subscribe(observer);
        }

        public void Report(T value)
        {
            m_subject.OnNext(value);
        }
    }
}
