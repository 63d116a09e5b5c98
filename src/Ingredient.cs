/*
 * Ingredient data loaded from the ingredient resource into a static map by id on the first lookup.
 * Each entry carries images, a sound, a value per level and a saved upgrade level. Image fields
 * hold a sheet and slice pair split on the dot, and they are resolved through ResourceManager each
 * time a sprite is read. Upgrade checks the level cap, then gold, then money. On success it
 * deducts both, stores the new level, saves once and then raises onUpgrade.
 */
using System.Collections.Generic;
using UnityEngine;
using Mercury.Util;

/// <summary>
/// Its upgrade is priced and saved like a world upgrade.
/// </summary>
public class Ingredient : IIngredient, IUpgradable
{
    private static Dictionary<string, Ingredient> s_ingredients;
    private static bool s_isInitialized;

    private readonly string m_id;
    private readonly string m_slotName;
    private readonly string m_audio;
    private readonly string[] m_containerImg;
    private readonly string[] m_tableImg;
    private readonly string[] m_effectImg;

    private readonly string m_name;
    /// <summary>
    /// The only field that changes after construction. It is read from SaveGame when the ingredient
    /// is built and then kept in step by Upgrade.
    /// </summary>
    private int m_upgradeLevel;
    private readonly int m_maxUpgradeLevel;
    private readonly int[] m_upgradePrices;
    private readonly int[] m_upgradePricesGold;
    private readonly string m_upgradeString;
    private readonly int m_baseValue;
    private readonly int m_valuePerUpgrade;
    private readonly string[] m_iconImg;

    private Ingredient(JSONObject data)
    {
        m_id = data["ingredient_id"].str;
        m_slotName = data["slot_name"].str;
        m_audio = data["audio"].str;
        // A value such as "sheet.slice" splits into two parts; the sprite getters use element 0 as
        // the sheet and element 1 as the slice.
        m_containerImg = data["container_img"].str.Split('.');
        m_tableImg = data["table_img"].str.Split('.');
        m_effectImg = data["effect_img"].str.Split('.');

        m_name = data["name"].str;
        m_upgradeLevel = SaveGame.GetIngredientUpgradeLevel(m_id);
        m_maxUpgradeLevel = (int) data["max_upgrade_level"].i;
        // Both price arrays are indexed by the current level, so they need an entry for each level
        // below the maximum.
        m_upgradePrices = ToIntArray(data["upgrade_price"]);
        m_upgradePricesGold = ToIntArray(data["upgrade_price_gold"]);
        m_upgradeString = data["upgrade_string"].str;
        m_baseValue = (int) data["base_value"].i;
        m_valuePerUpgrade = (int) data["value_per_upgrade"].i;
        m_iconImg = data["icon"].str.Split('.');
    }

    private static int[] ToIntArray(JSONObject list)
    {
        // Narrows each JSON integer to int, keeping the list order.
        var values = new int[list.Count];
        for (int i = 0; i < list.Count; i++)
        {
            values[i] = (int) list[i].i;
        }
        return values;
    }

    #region Static

    public static Ingredient Get(string id)
    {
        if (!s_isInitialized)
        {
            Init();
        }

        Ingredient ingredient = null;
        s_ingredients.TryGetValue(id, out ingredient);
        return ingredient;
    }

    public static void Init()
    {
        var data = ResourceManager.Load<TextAsset>("ingredient");
        var json = new JSONObject(data.text);

        s_ingredients = new Dictionary<string, Ingredient>();
        for (int i = 0; i < json.Count; i++)
        {
            var ingredient = new Ingredient(json[i]);
            // A repeated ingredient_id makes Dictionary.Add throw.
            s_ingredients.Add(ingredient.Id, ingredient);
        }

        s_isInitialized = true;
    }

    #endregion

    public event UpgradeCallback onUpgrade;

    public string Id
    {
        get { return m_id; }
    }

    /// <summary>
    /// The name of the serving-table container, slot and image objects that show it.
    /// </summary>
    public string SlotName
    {
        get { return m_slotName; }
    }

    public string Audio
    {
        get { return m_audio; }
    }

    public Sprite ContainerImage
    {
        get { return ResourceManager.LoadSpriteSlice(m_containerImg[0], m_containerImg[1]); }
    }

    public Sprite TableImage
    {
        get { return ResourceManager.LoadSpriteSlice(m_tableImg[0], m_tableImg[1]); }
    }

    public Sprite Effect
    {
        get { return ResourceManager.LoadSpriteSlice(m_effectImg[0], m_effectImg[1]); }
    }

    #region IUpgradable

    public string Name
    {
        get { return Localization.Get(m_name); }
    }

    public int UpgradeLevel
    {
        get { return m_upgradeLevel; }
    }

    public int MaxUpgradeLevel
    {
        get { return m_maxUpgradeLevel; }
    }

    public int UpgradePrice
    {
        // Gives 0 once the ingredient is at its maximum level.
        get { return GetUpgradePrice(m_upgradeLevel); }
    }

    public int UpgradePriceGold
    {
        get { return GetUpgradePriceGold(m_upgradeLevel); }
    }

    public string UpgradeDescription
    {
        get
        {
            var desc = Localization.Get(m_upgradeString);
            // {0} is the value at the current level and {1} the value at the next. With base 10, 5
            // per upgrade and level 2 these are 20 and 25.
            return string.Format(desc, GetUpgradedValue(m_upgradeLevel), GetUpgradedValue(m_upgradeLevel + 1));
        }
    }

    public int GetUpgradePrice(int upgradeLevel)
    {
        // At or past the cap this returns 0 instead of indexing past the array.
        if (upgradeLevel >= m_maxUpgradeLevel)
        {
            return 0;
        }
        return m_upgradePrices[upgradeLevel];
    }

    public int GetUpgradePriceGold(int upgradeLevel)
    {
        if (upgradeLevel >= m_maxUpgradeLevel)
        {
            return 0;
        }
        return m_upgradePricesGold[upgradeLevel];
    }

    /// <summary>
    /// The money this ingredient earns in an order at that level.
    /// </summary>
    public int GetUpgradedValue(int upgradeLevel)
    {
        // For example, base 10, 5 per upgrade and level 3 give 25.
        return m_baseValue + (upgradeLevel * m_valuePerUpgrade);
    }

    public Sprite GetIcon(int upgradeLevel)
    {
        // The level is not used, so every level shows the same icon.
        return ResourceManager.LoadSpriteSlice(m_iconImg[0], m_iconImg[1]);
    }

    /// <summary>
    /// False at max level or when money or gold is short, which asks for its offer (gold first).
    /// </summary>
    public bool Upgrade()
    {
        if (m_upgradeLevel >= m_maxUpgradeLevel)
        {
            return false;
        }

        var money = UpgradePrice;
        var gold = UpgradePriceGold;
        // Gold is checked first, so a player short of both sees only the gold offer.
        if (SaveGame.gold < gold)
        {
            AnnouncementBroker.ShowOffer(IapItem.IAPItemType.GOLD);
            return false;
        }
        if (SaveGame.money < money)
        {
            AnnouncementBroker.ShowOffer(IapItem.IAPItemType.MONEY);
            return false;
        }

        SaveGame.autoSave = false;
        SaveGame.money -= money;
        SaveGame.gold -= gold;
        // The pre-increment stores the new level, not the old one.
        SaveGame.SetIngredientUpgradeLevel(m_id, ++m_upgradeLevel);
        SaveGame.autoSave = true;
        SaveGame.Save();

        if (onUpgrade != null)
        {
            // Handlers receive the money and gold actually spent on this upgrade.
            onUpgrade(this, money, gold);
        }

        return true;
    }

    #endregion
}
