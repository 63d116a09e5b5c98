/*
 * Opens the photobook dialog on the open-photobook UI event, fills its view from
 * PhotoBook.GetAll(), and refreshes the photobook notification when closed.
 */
using UnityEngine;
using UnityEngine.UI;

public class PhotobookUI : UIDialogWindow
{
	public AbstractCollectionBookView view;

    private void OnEnable()
    {
        UIEvent.OpenPhotobookE += OnMessageReceived;
    }

    private void OnDisable()
    {
        UIEvent.OpenPhotobookE -= OnMessageReceived;
    }

    protected override void OnMessageReceived()
    {
        this.Activate();

        view.SetData(PhotoBook.GetAll());
    }
    public override void Deactivate()
    {
        // Runs before base.Deactivate, while the window is still active.
        NotificationCenter.UpdateNotification(NotificationCenter.NotificationType.PhotoBook);
        base.Deactivate();
    }
}
