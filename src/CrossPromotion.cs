/*
 * Loads cross promotions from the cross_promotion text asset into a static table keyed by id, each
 * with an image URL and an install URL. Get loads the table on first use and returns null for an
 * unknown id.
 */
using System.Collections.Generic;
using UnityEngine;
using Mercury.Util;

/// <summary>
/// Its id is the id of the more-games reward that pays for installing it.
/// </summary>
public class CrossPromotion
{
    private static Dictionary<string, CrossPromotion> s_promotions;
    private static bool s_isInitialized;

    private readonly string m_id;
    private readonly string m_imgUrl;
    private readonly string m_installUrl;

    private CrossPromotion(JSONObject data)
    {
        m_id = data["promo_id"].str;
        m_imgUrl = data["img_url"].str;
        m_installUrl = data["install_url"].str;
    }

    public static CrossPromotion Get(string id)
    {
        if (!s_isInitialized)
        {
            Init();
        }

        CrossPromotion promotion = null;
        s_promotions.TryGetValue(id, out promotion);
        return promotion;
    }

    /// <summary>
    /// Public, so it can also be called to reload; it replaces the whole table.
    /// </summary>
    public static void Init()
    {
        var data = ResourceManager.Load<TextAsset>("cross_promotion");
        var json = new JSONObject(data.text);

        s_promotions = new Dictionary<string, CrossPromotion>();
        for (int i = 0; i < json.Count; i++)
        {
            var promotion = new CrossPromotion(json[i]);
            // A repeated promo_id makes Dictionary.Add throw before the initialized flag is set,
            // so the next Get tries Init again.
            s_promotions.Add(promotion.m_id, promotion);
        }

        s_isInitialized = true;
    }

    public string ImgUrl
    {
        get { return m_imgUrl; }
    }

    public string InstallUrl
    {
        get { return m_installUrl; }
    }
}
