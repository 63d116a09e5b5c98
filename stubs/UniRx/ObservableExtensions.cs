using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UniRx
{
    public static class ObservableExtensions
    {
        public static IDisposable Subscribe<T>(this IObservable<T> source) { throw new NotImplementedException(); }
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext) { throw new NotImplementedException(); }
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError) { throw new NotImplementedException(); }
    }
}
