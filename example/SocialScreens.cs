/*
 * Builds the closed announcement window. Its panel holds a single announcement item with a title,
 * a description and a background. Clicking the item calls its OnClick, and the close button calls
 * the window's CloseButton.
 */
using UnityEngine;
using UnityEngine.UI;
using WellaRo;

public static class SocialScreens
{
    public static void Build(Transform ui)
    {
        AnnoucementUI announcement = UIBuilder.Window<AnnoucementUI>("Announcement", ui, false);
        Transform panel = announcement.Dialog.transform;
        AnnouncementItem item = UIBuilder.Object<AnnouncementItem>("AnnouncementItem", panel);
        item.Title = UIBuilder.Text("AnnouncementTitle", item.transform, "");
        item.Description = UIBuilder.Text("AnnouncementDescription", item.transform, "");
        item.Background = UIBuilder.Object<Image>("AnnouncementBackground", item.transform);
        // The Button is added straight onto the item, so the whole item is clickable.
        item.gameObject.AddComponent<Button>().onClick.AddListener(item.OnClick);
        UIBuilder.Button("AnnouncementClose", panel, "Close", announcement.CloseButton);
    }
}
