/*
 * Tests the AsyncCallManager singleton's queue: queued asynchronous calls run one at a time in
 * order, a call that never completes fails after its timeout and lets the next one start, an
 * event's subscribed calls wait until a held focus is released, and an achievement takes its turn
 * in the same queue. Each test first calls TestState.Fresh, then drives game time with
 * PlayerLoop.Run and PlayerLoop.Step and checks the order of starts and callbacks in a shared log.
 */
using System;
using System.Collections.Generic;
using CustomEventQueue;
using UniRx;
using UnityEngine;
using Xunit;

public class AsyncCallTests
{
    /// <summary>
    /// Records starts and callbacks in the order they happen; xUnit builds a new instance for each
    /// test, so every test begins with an empty log.
    /// </summary>
    private readonly List<string> m_log = new List<string>();

    public AsyncCallTests()
    {
        TestState.Fresh();
    }

    /// <summary>
    /// The call logs its name when started and returns an observable that fires on the next Update
    /// frame, so the tests expect it to finish one PlayerLoop.Step after it starts.
    /// </summary>
    private AsyncDelegate NextFrameCall(string name)
    {
        return delegate(EventParam e)
        {
            m_log.Add(name);
            return Observable.NextFrame(FrameCountType.Update);
        };
    }

    [Fact]
    public void CallsRunOneAtATimeInOrderAndOneThatTimesOutFailsAndLetsTheNextRun()
    {
        AsyncCallManager manager = AsyncCallManager.Instance;
        Dictionary<string, IObserver<Unit>> running = new Dictionary<string, IObserver<Unit>>();
        // This call never completes by itself: it keeps its observer under the parameter's name so
        // the test can finish it by hand, and it hands back an empty disposable.
        AsyncDelegate call = delegate(EventParam e)
        {
            return Observable.Create<Unit>(delegate(IObserver<Unit> observer)
            {
                string name = ((StringParam)e).param;
                m_log.Add("start " + name);
                running[name] = observer;
                return Disposable.Empty;
            });
        };

        // Only a starts at once; b and c wait behind it, and each callback receives whether its
        // call completed.
        manager.QueueAsync(call, new StringParam { param = "a" }, delegate(bool ok) { m_log.Add("a " + ok); }, 1);
        manager.QueueAsync(call, new StringParam { param = "b" }, delegate(bool ok) { m_log.Add("b " + ok); }, 1);
        manager.QueueAsync(call, new StringParam { param = "c" }, delegate(bool ok) { m_log.Add("c " + ok); }, 1);
        Assert.Equal(new[] { "start a" }, m_log);

        // The next call starts before the finished one's callback runs.
        running["a"].OnNext(Unit.Default);
        running["a"].OnCompleted();
        Assert.Equal(new[] { "start a", "start b", "a True" }, m_log);

        // b never answers: after its second of game time it fails and c starts.
        PlayerLoop.Run(0.9f);
        // After 0.9 s the log still holds its three entries, because the one-second timeout has
        // not yet passed.
        Assert.Equal(3, m_log.Count);
        PlayerLoop.Run(0.2f);
        // Another 0.2 s makes 1.1 s, past the timeout: c starts before b's False callback, the
        // same order seen when a finished.
        Assert.Equal(new[] { "start a", "start b", "a True", "start c", "b False" }, m_log);
    }

    [Fact]
    public void AnEventsCallsWaitForTheFocusToBeReleasedThenRunInOrderWithTheCompletionAfterTheLast()
    {
        AsyncCallManager manager = AsyncCallManager.Instance;
        // Two calls subscribe to OnEnterWorldMapQueue; queuing that event later runs both in
        // subscription order.
        manager.Subscribe<OnEnterWorldMapQueue>(NextFrameCall("first"));
        manager.Subscribe<OnEnterWorldMapQueue>(NextFrameCall("second"));

        // The first action runs at once and holds the focus; the queued event and the second
        // TryRunAsync must wait, and a full second of frames does not free them.
        manager.TryRunAsync(delegate { m_log.Add("focus"); });
        manager.QueueEvent(new OnEnterWorldMapQueue(), delegate { m_log.Add("event done"); });
        manager.TryRunAsync(delegate { m_log.Add("second focus"); });
        PlayerLoop.Run(1f);
        Assert.Equal(new[] { "focus" }, m_log);

        // A waiting action goes before the waiting calls and holds the queue in its turn.
        manager.ReleaseAsyncFocus();
        PlayerLoop.Run(1f);
        Assert.Equal(new[] { "focus", "second focus" }, m_log);

        // Releasing the second focus starts the event: its first call runs inside the release
        // itself, its second one frame later when the first call's observable fires, and the
        // completion one frame after that.
        manager.ReleaseAsyncFocus();
        Assert.Equal(new[] { "focus", "second focus", "first" }, m_log);
        PlayerLoop.Step();
        Assert.Equal(new[] { "focus", "second focus", "first", "second" }, m_log);
        PlayerLoop.Step();
        Assert.Equal(new[] { "focus", "second focus", "first", "second", "event done" }, m_log);
    }

    [Fact]
    public void AnAchievementTakesItsTurnInTheQueueAndFreesItAtOnce()
    {
        AsyncCallManager manager = AsyncCallManager.Instance;
        manager.QueueAsync(NextFrameCall("before"));
        // The achievement waits behind 'before'; when 'before' finishes after one frame, the
        // achievement gives the queue up within the same step, so 'after' starts without a frame
        // of its own. Its result callback does not appear in the log during this test.
        KSAcheivementWrapper.TriggerAchievement("achievement_world_1", delegate { m_log.Add("result"); });
        manager.QueueAsync(NextFrameCall("after"));
        Assert.Equal(new[] { "before" }, m_log);

        PlayerLoop.Step();
        Assert.Equal(new[] { "before", "after" }, m_log);
    }
}
