/*
 * A dialog that shows one of three pages: the gold list, the money list or one product's detail.
 * It responds to UI events only while enabled and raises a static event when deactivated. IAPItem
 * sends a purchase message through the Messenger.
 */
using System;
using Mercury.Event;
using UnityEngine;
using UnityEngine.UI;

public class IAPWindowView : UIDialogWindow
{
    public static event Action onIAPWindowClosed;

    public GameObject goldList;
    public GameObject moneyList;
    public GameObject detailPage;
    public IAPItem detailItem;
    public Text detailLabel;

    private void OnEnable()
    {
        // Handlers attach on enable and detach on disable, so a disabled window ignores open
        // requests.
        UIEvent.OpenIAPDialogE += OpenDialog;
        UIEvent.OpenIAPDetailDialogE += OpenDetailDialog;
    }

    private void OnDisable()
    {
        UIEvent.OpenIAPDialogE -= OpenDialog;
        UIEvent.OpenIAPDetailDialogE -= OpenDetailDialog;
    }

    private void OpenDialog(IapItem.IAPItemType type)
    {
        // Any type other than GOLD shows the money list.
        ShowPage(type == IapItem.IAPItemType.GOLD ? goldList : moneyList);
    }

    private void OpenDetailDialog(IapItem item)
    {
        detailItem.ItemID = item.Pid;
        detailLabel.text = item.Pid;
        ShowPage(detailPage);
    }

    private void ShowPage(GameObject page)
    {
        // Exactly one page ends up active, the one passed in.
        goldList.SetActive(page == goldList);
        moneyList.SetActive(page == moneyList);
        detailPage.SetActive(page == detailPage);
        Activate();
    }

    public override void Deactivate()
    {
        base.Deactivate();
        if (onIAPWindowClosed != null)
        {
            // Static, so listeners hear about a close from any instance.
            onIAPWindowClosed();
        }
    }
}

public class IAPItem : MonoBehaviour
{
    public string ItemID;

    public void Purchase()
    {
        // The message carries this component, so the receiver reads ItemID from it.
        Messenger.Instance.TriggerMessage(new TriggerIAPPurchaseMessage() { item = this });
    }
}
