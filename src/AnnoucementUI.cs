/*
 * Responds to the announcement event while enabled and closes through the back-button path.
 */
using UnityEngine;

public class AnnoucementUI : UIDialogWindow
{
	void OnEnable()
	{
		UIEvent.OpenAnnouncementE += OnMessageReceived;
	}

	void OnDisable()
	{
		UIEvent.OpenAnnouncementE -= OnMessageReceived;
	}

	public void CloseButton()
	{
		HandleBackButton();
	}

}
