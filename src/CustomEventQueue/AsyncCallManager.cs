using UnityEngine;
using System.Collections;
using UniRx;
using System;
using System.Collections.Generic;
using CustomEventQueue;
using Utilities;
namespace CustomEventQueue
{
		/// <summary>
		/// Runs one async call at a time; calls that arrive while one is running wait in four
		/// parallel queues that must be enqueued and dequeued together.
		/// </summary>
		public class AsyncCallManager : MonoBehaviourSingleton<AsyncCallManager>
		{


				[SerializeField]
				bool isRunningAsyncCall = false;
				Dictionary<string, List<AsyncDelegate>> queueList;

				Queue<AsyncDelegate> AsyncQueue;
				Queue<EventParam> AsyncParamQueue;
				Queue<Action<bool>> CompleteCallbackQueue;
				Queue<int> TimeOutQueue;

				/// <summary>
				/// Plain actions queued by TryRunAsync while the manager is busy; they hold the
				/// busy flag until ReleaseAsyncFocus is called.
				/// </summary>
				Queue<Action> ActionQueue;
		
				void Awake () //Singleton like pattern
				{
						_instance = this;
						isRunningAsyncCall = false;

						DontDestroyOnLoad (gameObject);

						queueList = new Dictionary<string, List<AsyncDelegate>> ();

						AsyncQueue = new Queue<AsyncDelegate> ();
						AsyncParamQueue = new Queue<EventParam> ();
						CompleteCallbackQueue = new Queue<Action<bool>> ();
						TimeOutQueue = new Queue<int> ();
						ActionQueue = new Queue<Action> ();
				}
		
				//Queues an async call with the specific func and params
				public void QueueAsync (AsyncDelegate func, EventParam e = null, Action<bool> completeCallback = null, int timeoutSeconds = 10)
				{
						// While busy, the call and its parameter, callback and timeout are stored
						// at the same position in their queues so they stay matched when dequeued.
						if (isRunningAsyncCall) { //Is running queue method, add to async queue
								Debug.Log ("<color=cyan>Async call is on process queueing</color>");
								AsyncQueue.Enqueue (func);
								AsyncParamQueue.Enqueue (e);
								CompleteCallbackQueue.Enqueue (completeCallback);
								TimeOutQueue.Enqueue (timeoutSeconds);
						} else { //Is not running queue method, run now and set isRunning to true
								isRunningAsyncCall = true;
								Debug.Log ("<color=cyan>Calling async call</color>");			
								// A call that does not finish within timeoutSeconds errors and
								// follows the failure path, so a stalled call cannot block the
								// queue forever.
								func.Invoke (e)
						.Timeout (TimeSpan.FromSeconds (timeoutSeconds))
						.CatchIgnore ((System.Exception obj) => {
										Debug.LogException (obj);
										Debug.LogWarning ("<color=red>func: " + func.ToString () + "</color>");
										Debug.LogWarning ("<color=red>Func method: " + func.Method.Name + "</color>");
										if (e != null)
												Debug.LogWarning ("<color=red>EventParam: " + e.ToString () + "</color>");
										// The next item starts before the callback runs, so the
										// callback may see the manager already busy again.
										ProcessNextInQueue ();
										if (completeCallback != null) {
												Debug.LogWarning ("<color=red>Callback: " + completeCallback.ToString () + "</color>");
												completeCallback (false);
										}
										// Something went wrong.
								})
						.Subscribe (_ => {
										Debug.Log ("<color=cyan>Next Queue</color>");
										// The next item starts on the first value emitted; an
										// observable that completes without a value never frees
										// the queue.
										ProcessNextInQueue ();
										if (completeCallback != null) {
												completeCallback (true);
										}
										// Success.
								});
						}
				}
		
		
				//Subscribes an async call to the specified event param
				public void Subscribe<T> (AsyncDelegate asyncOp) where T : EventParam
				{
						// Subscriptions are keyed by the type name, so two EventParam types with
						// the same name in different namespaces share one list.
						string Eventname = typeof(T).Name;
						if (!queueList.ContainsKey (Eventname)) {
								queueList.Add (Eventname, new List<AsyncDelegate> ());
						}
						queueList [Eventname].Add (asyncOp);
				}
	
				//Unsubscribes an async call from the specific event param
				public void Unsubscribe<T> (AsyncDelegate asyncOp) where T : EventParam
				{
						string Eventname = typeof(T).Name;
						if (!queueList.ContainsKey (Eventname)) {
								return;
						}
						queueList [Eventname].Remove (asyncOp);
				}
	
				//Clears all async calls subscribed to this event param
				public void ClearQueue<T> ()
				{
						string Eventname = typeof(T).Name;
						if (!queueList.ContainsKey (Eventname)) {
								return;
						}
						queueList.Remove (Eventname);
				}
		

				//Queues an event's async operations
				public void QueueEvent<T> (T customEvent, System.Action OnQueueCompleted = null, int timeoutSecondsPerAsyncCall = 10) where T : EventParam
				{
						string Eventname = typeof(T).Name;
						if (queueList.ContainsKey (Eventname) && queueList [Eventname].Count > 0) {
								List<AsyncDelegate> q = queueList [Eventname];
								// Every call but the last gets no callback; only the last one
								// reports that the whole event queue has finished.
								for (int i = 0; i < q.Count - 1; i++) {
										QueueAsync (q [i], customEvent, null, timeoutSecondsPerAsyncCall);
								}

								// OnQueueCompleted runs whether the last call succeeded or failed,
								// because the bool result is ignored.
								QueueAsync (q [q.Count - 1], customEvent, (bool obj) => {
										if (OnQueueCompleted != null)
												OnQueueCompleted ();
										Debug.Log ("<color=orange>" + Eventname + " Event Queue Finished</color>");
								}, timeoutSecondsPerAsyncCall);
						}
			
				}
		
				//Processes the next async call in queue if there is any
				//Otherwise just sets isRunning to false
				void ProcessNextInQueue ()
				{
						isRunningAsyncCall = false;
						// A queued action runs before any queued async call and holds the busy
						// flag, so the queued calls wait, in order, for its ReleaseAsyncFocus.
						if (ActionQueue.Count > 0)
				TryRunAsync (ActionQueue.Dequeue ());

						else if (AsyncQueue.Count > 0) {
								QueueAsync (AsyncQueue.Dequeue (), AsyncParamQueue.Dequeue (), CompleteCallbackQueue.Dequeue (), TimeOutQueue.Dequeue ());
						}
				}
				public void TryRunAsync (Action postAction)
				{
						if (isRunningAsyncCall) {
								ActionQueue.Enqueue (postAction);
						} else {
								isRunningAsyncCall = true;
								postAction ();
						}

				}

				/// <summary>
				/// Must be called once a TryRunAsync action finishes, or the queue stays blocked.
				/// </summary>
				public void ReleaseAsyncFocus ()
				{
						ProcessNextInQueue ();
				}

				private class QueueItem<T>
				{
				
				}
		}

		public class EventParam
		{
		
		}
		public class StringParam : EventParam
		{
				public string param;
		}

		public class QueueParam : EventParam
		{
		

				public QueueParam (System.Action onCompleteCallback)
				{
						OncompleteCallback = onCompleteCallback;
				}

				public System.Action OncompleteCallback { get; private set; }



		}
}
