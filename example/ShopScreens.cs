/*
 * Builds the shop flow: an IAPHandler object, then three top-bar buttons that open the gold shop
 * or show gold and money offers. After those come the closed shop window and the closed special
 * offer window. Products and Product build one IAPItem button per product, and each click calls
 * Purchase on the item's id.
 */
using UnityEngine;

public static class ShopScreens
{
    public static void Build(Transform ui)
    {
        new GameObject("IAPHandler").AddComponent<IAPHandler>();

        // The top bar must already exist at this path under ui.
        Transform bar = ui.Find("WorldMapTop/TopBar");
        UIBuilder.Button("OpenShop", bar, "Shop", delegate { UIEvent.OpenIAPDialog(IapItem.IAPItemType.GOLD); });
        UIBuilder.Button("AddGold", bar, "+ gold", delegate { AnnouncementBroker.ShowOffer(IapItem.IAPItemType.GOLD); });
        UIBuilder.Button("AddMoney", bar, "+ money", delegate { AnnouncementBroker.ShowOffer(IapItem.IAPItemType.MONEY); });

        IAPWindowView shop = UIBuilder.Window<IAPWindowView>("Shop", ui, false);
        Transform panel = shop.Dialog.transform;
        // The gold list holds eight products and the money list holds three. Each is a button
        // named after its product.
        shop.goldList = Products("Gold", panel, "10gold", "55gold", "120gold", "250gold", "vip_bronze", "vip_silver2", "vip_gold", "superpack");
        shop.moneyList = Products("Money", panel, "5000money", "30000money", "70000money");
        shop.detailPage = UIBuilder.Object("Detail", panel);
        shop.detailLabel = UIBuilder.Text("Product", shop.detailPage.transform, "");
        // The detail item is given a null id.
        shop.detailItem = Product("Buy", shop.detailPage.transform, null);
        UIBuilder.Button("ShopClose", panel, "Close", shop.Deactivate);

        SpecialOfferUI offer = UIBuilder.Window<SpecialOfferUI>("SpecialOffer", ui, false);
        panel = offer.Dialog.transform;
        offer.OfferImage = UIBuilder.Object<UnityEngine.UI.Image>("OfferImage", panel);
        offer.OriginalItem = UIBuilder.Text("OriginalItem", panel, "");
        offer.OfferedItem = UIBuilder.Text("OfferedItem", panel, "");
        // The format takes three values; the third is printed after a dollar sign.
        offer.itemFormat = "{0} {1} for ${2}";
        UIBuilder.Button("Buy", panel, "Buy", offer.BuyPressed);
        UIBuilder.Button("OfferClose", panel, "Close", offer.ClosePressed);
    }

    /// <summary>
    /// Each button's ItemID is the fixed id prefix followed by the product name, for example that
    /// prefix plus "10gold".
    /// </summary>
    private static GameObject Products(string name, Transform panel, params string[] products)
    {
        GameObject list = UIBuilder.Object(name, panel);
        foreach (string product in products)
        {
            Product(product, list.transform, "com.fentaza.jfchain." + product);
        }
        return list;
    }

    private static IAPItem Product(string name, Transform parent, string pid)
    {
        // The label equals the name, so the button gets a Text. Purchase is added as its only
        // click listener.
        IAPItem item = UIBuilder.Button(name, parent, name, null).gameObject.AddComponent<IAPItem>();
        item.ItemID = pid;
        item.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(item.Purchase);
        return item;
    }
}
