/*
 * Empty or single-flag EventParam subclasses. AsyncCallManager keys subscriptions by the subclass
 * type name, so each type names one event.
 */
using UnityEngine;
namespace CustomEventQueue
{
		public class AutoLoginEventQueue :EventParam
		{
				public bool success;
		}

		public class InitCompleteQueue :EventParam
		{
		}

		public class OnLoggedInQueue : EventParam
		{
				public bool success;
		}

		public class OnEnterWorldMapQueue : EventParam
		{
		}

		public class AutoLoginFailedEvent : EventParam
		{

		}
}
