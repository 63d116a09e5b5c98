// Stand-in for UniRx's Disposable: the subscription that holds nothing to release.
using System;

namespace UniRx
{
    public static class Disposable
    {
        public static readonly IDisposable Empty = System.Reactive.Disposables.Disposable.Empty;
    }
}
