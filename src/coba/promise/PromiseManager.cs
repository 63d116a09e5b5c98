/*
 * Keeps a static list of promise-returning handlers and runs all of them, in subscription order,
 * when ExecutePromiseSequence is called.
 */
using RSG;
using System;
using System.Collections.Generic;
using UnityEngine;
namespace coba.promise
{
		public class PromiseManager
		{
				/// <summary>
				/// Static list, so subscriptions live across scenes until their owners unsubscribe.
				/// </summary>
				static List<delegatePromise> subscribedPromise = new List<delegatePromise> ();

				public static void Subscribe (delegatePromise promiseMethod)
				{
						subscribedPromise.Add (promiseMethod);
				}

				public static void Unsubscribe (delegatePromise promiseMethod)
				{
						// Removes the first equal delegate only, so a handler subscribed twice
						// needs two unsubscribes.
						subscribedPromise.Remove (promiseMethod);
				}

				public static void ExecutePromiseSequence ()
				{
						Func<IPromise>[] promiseArray = new Func<IPromise>[subscribedPromise.Count];
			
						int i = 0;
						foreach (delegatePromise promise in subscribedPromise) {
								promiseArray [i] = () => {
										return promise ();
								};
								i++;
						}
			
						// Running from the copied array means a handler that subscribes or
						// unsubscribes during the run does not break enumeration of the list.
						foreach (Func<IPromise> promise in promiseArray) {
								promise ();
						}
			
			
				}
		}
}
