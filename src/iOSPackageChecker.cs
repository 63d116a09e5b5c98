using UnityEngine;
using System.Runtime.InteropServices;

		public class iOSPackageChecker :IPackageChecker
		{
				[DllImport ("__Internal")]
				private static extern bool isAppInstalled (string appID);
				#region IPackageChecker implementation

				public iOSPackageChecker ()
				{
				}

				public bool isPackageInstalled (string packageName, string appID)
				{
						bool isInstalled = false;
		
						string URLScheme = appID + "://";
		
						Debug.Log ("URL Scheme = " + URLScheme);
		
						// The native call only exists in the iOS player, so other platforms always
						// get false.
						if (Application.platform == RuntimePlatform.IPhonePlayer) {
								isInstalled = isAppInstalled (URLScheme);
						}
		

						return isInstalled;
				}

				#endregion
		}
