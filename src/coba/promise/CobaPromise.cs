/*
 * Hosts three controllers, subscribing their login handlers in A, B, C order on Start and removing
 * them on destroy. OnLoginCompleted ignores its string and runs every subscribed handler.
 */
using UnityEngine;
using RSG;
namespace coba.promise
{
		public class CobaPromise : MonoBehaviour
		{
				Controller_A ctrl_a = new Controller_A ();
				Controller_B ctrl_b = new Controller_B ();
				Controller_C ctrl_c = new Controller_C ();

				void Start ()
				{
						ctrl_a.OnEnable ();
						ctrl_b.OnEnable ();
						ctrl_c.OnEnable ();
				}

				void OnDestroy ()
				{
						ctrl_a.OnDisable ();
						ctrl_b.OnDisable ();
						ctrl_c.OnDisable ();
				}

				public void OnLoginCompleted (string value)
				{
						PromiseManager.ExecutePromiseSequence ();
				}

		}
}
