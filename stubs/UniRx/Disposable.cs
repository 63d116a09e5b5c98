using System;

namespace UniRx
{
    public static class Disposable
    {
        public static readonly IDisposable Empty;
    }
}
