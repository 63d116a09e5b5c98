/*
 * On start, asks PackageChecker whether a fixed package is installed, stores the answer in Val and
 * shows a matching status line in DisplayText.
 */
using UnityEngine;
using UnityEngine.UI;

public class PackageCheckTest : MonoBehaviour
{
	public bool Val;
	public Text DisplayText;
	// Use this for initialization
	private void Start ()
	{
		string package = "com.fentaza.dagelancermat";
		
		string AppID = "YOUR_FACEBOOK_APP_ID";
		
		Val = PackageChecker.isPackageInstalled(package, AppID);
		
		string AppDisplayStatus = Val == false ? "Dagelan Cermat in not installed" : "Dagelan Cermat is installed";
		
		DisplayText.text = AppDisplayStatus;

	}
}
