/*
 * Loads the in-app purchase catalogue from the iap_item resource into a static map by product id
 * on first use. It also hooks IAPManager's success event so that each purchase is counted in ES2.
 * HighestSpending reads those counts to find the highest-priced product ever bought.
 */
using System.Collections.Generic;
using UnityEngine;
using Fentaza.IAP;
using Mercury.Util;

/// <summary>
/// Purchases are counted in ES2 under "&lt;pid&gt;_purchase_count", as IAPHandler counts them.
/// </summary>
public class IapItem
{
    private static Dictionary<string, IapItem> s_items;
    private static bool s_isInitialized;

    private readonly string m_pid;
    private readonly string m_tag;
    private readonly int m_amount;
    private readonly float m_price;

    private IapItem(JSONObject data)
    {
        m_pid = data["pid"].str;
        m_tag = data["tag"].str;
        // The JSON integer is read as a long and narrowed to int.
        m_amount = (int) data["amount"].i;
        m_price = data["price"].f;
    }

    #region Static

    public static IapItem Get(string id)
    {
        if (!s_isInitialized)
        {
            Init();
        }

        IapItem item = null;
        s_items.TryGetValue(id, out item);
        return item;
    }

    public static void Init()
    {
        var data = ResourceManager.Load<TextAsset>("iap_item");
        var json = new JSONObject(data.text);

        s_items = new Dictionary<string, IapItem>();
        for (int i = 0; i < json.Count; i++)
        {
            var item = new IapItem(json[i]);
            // A repeated pid makes Dictionary.Add throw.
            s_items.Add(item.Pid, item);
        }

        // Removing before adding keeps a repeated Init from counting one purchase twice.
        IAPManager.OnPurchaseSuccess -= RecordPurchase;
        IAPManager.OnPurchaseSuccess += RecordPurchase;
        s_isInitialized = true;
    }

    public static float HighestSpending
    {
        get
        {
            if (!s_isInitialized)
            {
                Init();
            }

            float highest = 0f;
            foreach (var item in s_items.Values)
            {
                // Any stored count marks a product as bought. With prices 0.99 and 4.99 and only
                // the first bought, this gives 0.99; with nothing bought it gives 0.
                if (item.m_price > highest && ES2.Exists(PurchaseCountKey(item.m_pid)))
                {
                    highest = item.m_price;
                }
            }
            return highest;
        }
    }

    private static string PurchaseCountKey(string pid)
    {
        return pid + "_purchase_count";
    }

    private static void RecordPurchase(string itemId)
    {
        var key = PurchaseCountKey(itemId);
        // A missing key counts as 0, so the first purchase stores 1.
        int count = ES2.Exists(key) ? ES2.Load<int>(key) : 0;
        ES2.Save<int>(count + 1, key);
    }

    #endregion

    public string Pid
    {
        get { return m_pid; }
    }

    public string Tag
    {
        get { return m_tag; }
    }

    public int Amount
    {
        get { return m_amount; }
    }

    public float Price
    {
        get { return m_price; }
    }

    public enum IAPItemType
    {
        GOLD,
        MONEY,
    }
}
