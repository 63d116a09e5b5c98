/*
 * Handler type: takes an EventParam, returns a UniRx Unit observable.
 */
using System;
using UniRx;

namespace CustomEventQueue
{
    public delegate IObservable<Unit> AsyncDelegate(EventParam e);
}
