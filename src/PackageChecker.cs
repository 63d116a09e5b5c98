using UnityEngine;
using UnityEngine.UI;

		public class PackageChecker
		{
				static IPackageChecker checker;
	
	
				public static bool isPackageInstalled (string bundleID, string facebookAppID)
				{
		
						getChecker ();
						return checker.isPackageInstalled (bundleID, facebookAppID);
			
			
		
				}
	

				static void getChecker ()
				{
						if (checker == null) {
								#if UNITY_ANDROID
								checker = new AndroidPackageChecker ();
								#elif UNITY_IPHONE
				checker = new iOSPackageChecker();
				#elif UNITY_EDITOR
				checker = new EditorPackageChecker ();
				#else
				checker = new EditorPackageChecker();
				#endif
				}
		
		}
}
