using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using Mercury;
using Mercury.Event;
using Mercury.UI;

using Mercury.Util;

/// <summary>
/// Has no behaviour; both Unity callbacks are empty.
/// </summary>
public class CancelConfirmationDialogMessage : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {

	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
