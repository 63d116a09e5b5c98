/*
 * Registers a login handler with PromiseManager while enabled. The handler logs, resolves a new
 * promise immediately and returns it already resolved.
 */
using System;
using RSG;
using UnityEngine;
namespace coba.promise
{
		public class Controller_B
		{
				public void OnEnable ()
				{
						PromiseManager.Subscribe (OnLogin);
				}

				public void OnDisable ()
				{
						PromiseManager.Unsubscribe (OnLogin);
				}
		
		
		
		
				IPromise OnLogin ()
				{
						var promise = new Promise ();
						Debug.Log ("Controller B Do Something On Login: ");
			
						promise.Resolve ();
						Debug.Log ("On Controller B Promise Resolved");
						return promise;
				}
		}
}
