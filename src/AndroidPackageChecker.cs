/*
 * Reports whether an Android package is installed by asking the current Unity activity's
 * PackageManager for that package's launch intent. A null intent, or any exception from the Java
 * call, counts as not installed. The appID argument is not used here.
 */
using System;
using UnityEngine;

		public class AndroidPackageChecker :IPackageChecker
		{
				public AndroidPackageChecker ()
				{
				}

				#region IPackageChecker implementation

				public bool isPackageInstalled (string packageName, string appID)
				{
						AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
						AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");
						AndroidJavaObject packageMng = currentActivity.Call<AndroidJavaObject> ("getPackageManager");
						AndroidJavaObject launchIntent = null;
						try {
								
								launchIntent = packageMng.Call<AndroidJavaObject> ("getLaunchIntentForPackage", packageName);
				
						} catch (Exception ex) {
								Debug.Log ("exception" + ex.Message);
						}
						if (launchIntent == null) {
								return false;
						} else{
								return true;
						}
				}
		}
			#endregion
