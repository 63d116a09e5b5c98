/*
 * Fallback checker that reports every package as not installed, whatever arguments it gets.
 */
using UnityEngine;

		public class EditorPackageChecker : IPackageChecker
		{


				#region IPackageChecker implementation

				public bool isPackageInstalled (string packageName, string appID)
				{
						return false;
				}

				#endregion
		}
