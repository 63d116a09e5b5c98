/*
 * Loads world definitions from the "world" JSON resource into static lookup tables. Each world
 * combines data fixed at load with progress kept in SaveGame and PlayerPrefs. A world becomes
 * available by waiting out a timer, collecting enough help, or buying it. It is shown as open only
 * after Open has also set a separate PlayerPrefs flag. Each world holds its WorldUpgrade entries,
 * which charge money and gold per level, save the new level, and pick which level-indexed sprite
 * to show. The static accessors call Init lazily on first use.
 */
using System.Collections.Generic;
using UnityEngine;
using Mercury.Util;
using Utilities;


public class World
{
    /// <summary>
    /// Both static tables are built together by Init: s_worlds maps world id to World, and
    /// s_worldList keeps the JSON order.
    /// </summary>
    private static Dictionary<string, World> s_worlds;
    private static World[] s_worldList;
    private static bool s_isInitialized;
    
    private readonly string m_worldId;
    private readonly string m_helpId;
    private readonly string m_gpgsAchievementId;
    private readonly string m_bgm;
    private readonly string m_mapPrefabString;
    private readonly int m_height;
    private readonly int m_price;
    private readonly int m_goldPrice;
    private readonly float m_waitDur;
    private readonly int m_helpReq;
    private readonly WorldUpgrade[] m_upgrades;

    private readonly string m_bgDayAtlasString;
    private readonly string m_bgDayImgString;
    private readonly string m_bgNightAtlasString;
    private readonly string m_bgNightImgString;
    private readonly string m_funAtlasString;
    private readonly string[] m_funImgStrings;
    private readonly string m_acAtlasString;
    private readonly string[] m_acImgStrings;
    private readonly string m_tvAtlasString;
    private readonly string[] m_tvImgStrings;
    private readonly string m_tableAtlasString;
    private readonly string m_tableImgString;
    private readonly string m_kasirAtlasString;
    private readonly string m_kasirImgString;
    private readonly string m_clearAtlasString;
    private readonly string m_clearImgString;

    /// <summary>
    /// m_upgrades must be filled before the fun, ac and tv sprite names are built, because those
    /// steps read the upgrades' MaxUpgradeLevel through GetUpgrade. If an upgrade with the expected
    /// id is missing from the data, GetUpgrade returns null and construction throws.
    /// </summary>
    private World(JSONObject data)
    {
        m_worldId = data["world_id"].str;
        m_helpId = data["help_id"].str;
        m_gpgsAchievementId = data["gpgs_achievement_id"].str;
        m_bgm = data["bgm"].str;
        m_mapPrefabString = data["map_prefab"].str;
        m_height = (int) data["height"].i;
        m_price = (int) data["price"].i;
        m_goldPrice = (int) data["gold_price"].i;
        m_waitDur = data["wait_duration"].f;
        m_helpReq = (int) data["help_req"].i;

        var upgrades = data["world_upgrades"];
        m_upgrades = new WorldUpgrade[upgrades.Count];
        for (int i = 0; i < upgrades.Count; i++)
        {
            m_upgrades[i] = new WorldUpgrade(upgrades[i]);
        }

        // Sprite paths have the form "atlas.image". Splitting on '.' gives the atlas at index 0
        // and the image at index 1, so "a.b" loads slice "b" from atlas "a". A path with no dot
        // makes index 1 throw.
        var spritePath = data["bg_day_img"].str.Split('.');
        m_bgDayAtlasString = spritePath[0];
        m_bgDayImgString = spritePath[1];

        spritePath = data["bg_night_img"].str.Split('.');
        m_bgNightAtlasString = spritePath[0];
        m_bgNightImgString = spritePath[1];

        spritePath = data["fun_img"].str.Split('.');
        m_funAtlasString = spritePath[0];
        // There is one image name for each level from 0 to MaxUpgradeLevel. For a base name "f"
        // and a maximum of 3, the names are f0, f1, f2 and f3, and FunStuff indexes them by the
        // bonus upgrade's current level.
        m_funImgStrings = new string[GetBonusUpgrade().MaxUpgradeLevel + 1];
        for (int i = 0; i < GetBonusUpgrade().MaxUpgradeLevel + 1; i++)
        {
            m_funImgStrings[i] = spritePath[1] + i;
        }

        spritePath = data["ac_img"].str.Split('.');
        m_acAtlasString = spritePath[0];
        // Built the same way as the fun images, but the names follow the patience upgrade's levels
        // and AC indexes them.
        m_acImgStrings = new string[GetPatienceUpgrade().MaxUpgradeLevel + 1];
        for (int i = 0; i < GetPatienceUpgrade().MaxUpgradeLevel + 1; i++)
        {
            m_acImgStrings[i] = spritePath[1] + i;
        }

        spritePath = data["tv_img"].str.Split('.');
        m_tvAtlasString = spritePath[0];
        // These names follow the bonus-time upgrade's levels, and TV indexes them.
        m_tvImgStrings = new string[GetBonusTimeUpgrade().MaxUpgradeLevel + 1];
        for (int i = 0; i < GetBonusTimeUpgrade().MaxUpgradeLevel + 1; i++)
        {
            m_tvImgStrings[i] = spritePath[1] + i;
        }

        spritePath = data["table_img"].str.Split('.');
        m_tableAtlasString = spritePath[0];
        m_tableImgString = spritePath[1];

        spritePath = data["kasir_img"].str.Split('.');
        m_kasirAtlasString = spritePath[0];
        m_kasirImgString = spritePath[1];

        spritePath = data["clear_img"].str.Split('.');
        m_clearAtlasString = spritePath[0];
        m_clearImgString = spritePath[1];
    }

    #region Static
    
    /// <summary>
    /// Reading Count triggers Init on first use, like every static accessor below.
    /// </summary>
    public static int Count
    {
        get
        {
            if (!s_isInitialized)
            {
                Init();
            }
            return s_worldList.Length;
        }
    }

    public static World[] GetAll()
    {
        if (!s_isInitialized)
        {
            Init();
        }
        return s_worldList;
    }

    /// <summary>
    /// Returns null when no world has the given id.
    /// </summary>
    public static World Get(string id)
    {
        if (!s_isInitialized)
        {
            Init();
        }

        World world = null;
        s_worlds.TryGetValue(id, out world);
        return world;
    }

    /// <summary>
    /// Scans the worlds in file order and returns the first whose HelpId matches, or null when none
    /// does.
    /// </summary>
    public static World GetByHelpId(string helpId)
    {
        if (!s_isInitialized)
        {
            Init();
        }

        for (var i = 0; i < s_worldList.Length; i++)
        {
            if (s_worldList[i].HelpId.Equals(helpId))
            {
                return s_worldList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Calling Init again rebuilds every World and its WorldUpgrade objects and rereads the saved
    /// upgrade levels; references held elsewhere keep pointing at the old objects. A duplicate
    /// world_id makes Dictionary.Add throw. The flag is set only after every entry has been parsed,
    /// so a failed load is tried again on the next access.
    /// </summary>
    public static void Init()
    {
        var worldData = ResourceManager.Load<TextAsset>("world");
        var worldJson = new JSONObject(worldData.text);

        s_worlds = new Dictionary<string, World>();
        s_worldList = new World[worldJson.Count];

        for (int i = 0; i < worldJson.Count; i++)
        {
            var world = new World(worldJson[i]);
            s_worlds.Add(world.Id, world);
            s_worldList[i] = world;
        }

        s_isInitialized = true;
    }

    #endregion

    public string Id
    {
        get { return m_worldId; }
    }

    public string HelpId
    {
        get { return m_helpId; }
    }

    public string GPGSAchievementId
    {
        get { return m_gpgsAchievementId; }
    }

    public string BGM
    {
        get { return m_bgm; }
    }

    /// <summary>
    /// Each read loads through ResourceManager again; this property and the sprite properties below
    /// keep no cache.
    /// </summary>
    public GameObject Prefab
    {
        get { return ResourceManager.Load<GameObject>(m_mapPrefabString); }
    }

    public int Height
    {
        get { return m_height; }
    }

    public int Price
    {
        get { return m_price; }
    }

    public int GoldPrice
    {
        get { return m_goldPrice; }
    }

    public int HelpRequired { get { return m_helpReq; } }

    /// <summary>
    /// Read from the save each time, so the value counts help added through AddHelp.
    /// </summary>
    public int CurrentHelp { get { return SaveGame.GetWorldHelpCount(m_worldId); } }

    public Sprite BackgroundDay
    {
        get { return ResourceManager.LoadSpriteSlice(m_bgDayAtlasString, m_bgDayImgString); }
    }

    public Sprite BackgroundNight
    {
        get { return ResourceManager.LoadSpriteSlice(m_bgNightAtlasString, m_bgNightImgString); }
    }

    /// <summary>
    /// The array has MaxUpgradeLevel + 1 entries, so every level from 0 to the maximum has an
    /// image.
    /// </summary>
    public Sprite FunStuff
    {
        get { return ResourceManager.LoadSpriteSlice(m_funAtlasString, m_funImgStrings[GetBonusUpgrade().UpgradeLevel]); }
    }

    public Sprite AC
    {
        get
        {
            return ResourceManager.LoadSpriteSlice(m_acAtlasString, m_acImgStrings[GetPatienceUpgrade().UpgradeLevel]);
        }
    }

    public Sprite TV
    {
        get
        {
            return ResourceManager.LoadSpriteSlice(m_tvAtlasString, m_tvImgStrings[GetBonusTimeUpgrade().UpgradeLevel]);
        }
    }

    public Sprite Table
    {
        get { return ResourceManager.LoadSpriteSlice(m_tableAtlasString, m_tableImgString); }
    }

    public Sprite Kasir
    {
        get { return ResourceManager.LoadSpriteSlice(m_kasirAtlasString, m_kasirImgString); }
    }

    public Sprite ClearImage
    {
        get { return ResourceManager.LoadSpriteSlice(m_clearAtlasString, m_clearImgString); }
    }

    /// <summary>
    /// Seconds left before the unlock timer set by StartUnlock runs out; the value becomes negative
    /// once the wait has passed. With a timestamp of 1000, a wait of 600 and a current time of
    /// 1300, 300 is returned.
    /// </summary>
    public float RemainingTime
    {
        get
        {
            var ts = SaveGame.GetWorldTimestamp(m_worldId) + m_waitDur;
            double dts = ts - TimeUtil.CurrentUnix;
            return (float) dts;
        }
    }

    public bool CanUnlock
    {
        get
        {
            // Unlocking needs a positive score on the stage just before this world's first stage,
            // taking that first stage from the order GetByWorldId returns.
            var stages = Stage.GetByWorldId(m_worldId);
            return stages != null && stages.Count > 0 && stages[0].PrevStage != null &&
                   stages[0].PrevStage.Score > 0;
        }
    }

    /// <summary>
    /// Reports whether the world is unlocked, separately from whether it has been opened.
    /// </summary>
    public bool Status
    {
        get
        {
            // A wait of zero or less means the world needs no unlock, so it counts as unlocked
            // straight away.
            if (m_waitDur <= 0f)
            {
                return true;
            }

            bool status = SaveGame.GetWorldStatus(m_worldId);
            if (status)
            {
                return true;
            }

            var savedTs = SaveGame.GetWorldTimestamp(m_worldId);
            // A saved timestamp of 0 or less means StartUnlock was never called, so the wait
            // cannot have finished.
            if (savedTs > 0)
            {
                double dts = TimeUtil.CurrentUnix - savedTs;
                // With a wait of 600, a saved timestamp of 1000 and a current time of 1700, the
                // elapsed 700 is at least 600, so the unlocked status is saved and later reads
                // return early.
                if (dts >= m_waitDur)
                {
                    SaveGame.SetWorldStatus(m_worldId, true);
                    return true;
                }

                return false;
            }

            return false;
        }
    }

    private bool _IsOpened
    {
        get
        {
            // This flag is kept in PlayerPrefs under the world id plus "_open_status" rather than
            // in SaveGame, and any nonzero value counts as opened.
            return !(0 == PlayerPrefs.GetInt(m_worldId + "_open_status", 0));
        }
    }

    public bool IsOpened
    {
        get
        {
            // The world with id "world_0" counts as open without checking any saved state.
            if (m_worldId.Equals("world_0"))
            {
                return true;
            }
            
            return Status && _IsOpened;
        }
    }

    public List<Stage> GetStages()
    {
        return Stage.GetByWorldId(m_worldId);
    }

    /// <summary>
    /// Records the timestamp that Status and RemainingTime measure the wait from.
    /// </summary>
    public void StartUnlock()
    {
        SaveGame.SetWorldTimestamp(m_worldId);
    }

    /// <summary>
    /// autoSave is turned off so the added count and any status change are written by a single
    /// Save. Both return paths turn it back on and save. The result stays true on every later call
    /// once the total reaches the requirement: with help_req 3 and 2 already counted, AddHelp()
    /// gives 3 and returns true.
    /// </summary>
    public bool AddHelp(int amount = 1)
    {
        SaveGame.autoSave = false;
        SaveGame.AddWorldHelpCount(m_worldId, amount);

        if (SaveGame.GetWorldHelpCount(m_worldId) >= m_helpReq)
        {
            SaveGame.SetWorldStatus(m_worldId, true);

            SaveGame.autoSave = true;
            SaveGame.Save();

            return true;
        }

        SaveGame.autoSave = true;
        SaveGame.Save();

        return false;
    }

    public bool Buy()
    {
        // Buying only happens when the world is still locked and CanUnlock holds; otherwise it
        // returns false without showing an offer.
        if (!Status && CanUnlock)
        {
            // Gold is checked before money, so when both are short only the gold offer appears.
            if (SaveGame.gold < m_goldPrice)
            {
                AnnouncementBroker.ShowOffer(IapItem.IAPItemType.GOLD);
                return false;
            }

            if (SaveGame.money < m_price)
            {
                AnnouncementBroker.ShowOffer(IapItem.IAPItemType.MONEY);
                return false;
            }

            // The status change and both deductions are saved together in one Save.
            SaveGame.autoSave = false;
            SaveGame.SetWorldStatus(m_worldId, true);
            SaveGame.gold -= m_goldPrice;
            SaveGame.money -= m_price;
            SaveGame.autoSave = true;
            SaveGame.Save();
            // Analytics records only the gold amount spent.
            AnalyticsManager.SendGoldUsage(Analytics.GoldSpendingSource.GOLD_UNLOCK_CHP, m_goldPrice);

            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns true only when the flag actually changes, meaning the world is unlocked and has not
    /// been opened yet.
    /// </summary>
    public bool Open()
    {
        if (Status && !_IsOpened)
        {
            PlayerPrefs.SetInt(m_worldId + "_open_status", 1);
            return true;
        }

        return false;
    }

    /// <summary>
    /// A linear search that returns the first upgrade with a matching id, or null.
    /// </summary>
    public WorldUpgrade GetUpgrade(string id)
    {
        for (int i = 0; i < m_upgrades.Length; i++)
        {
            if (m_upgrades[i].Id.Equals(id))
            {
                return m_upgrades[i];
            }
        }

        return null;
    }

    public WorldUpgrade GetPatienceUpgrade()
    {
        // Upgrade ids are the world id plus a fixed suffix, and the bonus and bonus-time helpers
        // below use the same pattern.
        return GetUpgrade(m_worldId + "_patience");
    }

    public WorldUpgrade GetBonusUpgrade()
    {
        return GetUpgrade(m_worldId + "_bonus");
    }

    public WorldUpgrade GetBonusTimeUpgrade()
    {
        return GetUpgrade(m_worldId + "_bonusTime");
    }

    /// <summary>
    /// Returns false both for an unknown id and for an upgrade that refuses to level up.
    /// </summary>
    public bool Upgrade(string id)
    {
        for (int i = 0; i < m_upgrades.Length; i++)
        {
            if (m_upgrades[i].Id.Equals(id))
            {
                return m_upgrades[i].Upgrade();
            }
        }

        return false;
    }

    public bool UpgradePatience()
    {
        return Upgrade(m_worldId + "_patience");
    }

    public bool UpgradeBonus()
    {
        return Upgrade(m_worldId + "_bonus");
    }

    public bool UpgradeBonusTime()
    {
        return Upgrade(m_worldId + "_bonusTime");
    }

    /// <summary>
    /// A single upgrade track for one world. Prices and values come from the JSON entry, and the
    /// current level comes from SaveGame when the object is built.
    /// </summary>
    public class WorldUpgrade : IUpgradable
    {
        private readonly string m_id;
        private readonly string m_name;
        private int m_upgradeLevel;
        private readonly int m_maxUpgradeLevel;
        private readonly int[] m_upgradePrices;
        private readonly int[] m_upgradePricesGold;
        private readonly string m_upgradeString;
        private readonly int m_baseValue;
        private readonly int m_valuePerUpgrade;

        private readonly string m_iconAtlasString;
        private readonly string[] m_iconImgStrings;

        /// <summary>
        /// The price arrays are indexed by the current level and should have at least
        /// MaxUpgradeLevel entries. Icon names follow the same level-suffix pattern as the World
        /// sprites.
        /// </summary>
        public WorldUpgrade(JSONObject data)
        {
            m_id = data["upgrade_id"].str;
            m_name = data["upgrade_name"].str;
            m_upgradeLevel = SaveGame.GetWorldUpgradeLevel(m_id);
            m_maxUpgradeLevel = (int) data["max_upgrade_level"].i;

            var prices = data["upgrade_price"];
            m_upgradePrices = new int[prices.Count];
            for (int i = 0; i < prices.Count; i++)
            {
                m_upgradePrices[i] = (int) prices[i].i;
            }
            
            var pricesGold = data["upgrade_price_gold"];
            m_upgradePricesGold = new int[pricesGold.Count];
            for (int i = 0; i < pricesGold.Count; i++)
            {
                m_upgradePricesGold[i] = (int) pricesGold[i].i;
            }

            m_upgradeString = data["upgrade_string"].str;
            m_baseValue = (int) data["base_value"].i;
            m_valuePerUpgrade = (int) data["value_per_upgrade"].i;

            var imgPath = data["icon"].str.Split('.');
            m_iconAtlasString = imgPath[0];
            m_iconImgStrings = new string[m_maxUpgradeLevel + 1];

            for (int i = 0; i < m_maxUpgradeLevel + 1; i++)
            {
                m_iconImgStrings[i] = imgPath[1] + i;
            }
        }

        /// <summary>
        /// Raised after a successful upgrade with the money and gold that were spent.
        /// </summary>
        public event UpgradeCallback onUpgrade;

        public string Id
        {
            get { return m_id; }
        }

        /// <summary>
        /// Looked up through Localization on every read.
        /// </summary>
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
            get { return GetUpgradePrice(m_upgradeLevel); }
        }

        public int UpgradePriceGold
        {
            get { return GetUpgradePriceGold(m_upgradeLevel); }
        }

        /// <summary>
        /// The localized string is formatted with the current value and the next level's value.
        /// With a base of 10, 5 per upgrade and level 2, the two values are 20 and 25.
        /// </summary>
        public string UpgradeDescription
        {
            get
            {
                var desc = Localization.Get(m_upgradeString);
                return string.Format(desc, GetUpgradedValue(m_upgradeLevel), GetUpgradedValue(m_upgradeLevel + 1));
            }
        }

        public int Value
        {
            get { return GetUpgradedValue(m_upgradeLevel); }
        }

        /// <summary>
        /// Returns 0 at or above the maximum level, so a fully upgraded item shows no price; a
        /// negative level throws.
        /// </summary>
        public int GetUpgradePrice(int upgradeLevel)
        {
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
        /// The value grows linearly from the base, so level 0 gives base_value and each level adds
        /// value_per_upgrade.
        /// </summary>
        public int GetUpgradedValue(int upgradeLevel)
        {
            return m_baseValue + (upgradeLevel * m_valuePerUpgrade);
        }

        public Sprite GetIcon(int upgradeLevel)
        {
            // Clamping lets any level, even one outside the range, map to the nearest icon that
            // exists.
            upgradeLevel = Mathf.Clamp(upgradeLevel, 0, m_iconImgStrings.Length - 1);
            return ResourceManager.LoadSpriteSlice(m_iconAtlasString, m_iconImgStrings[upgradeLevel]);
        }

        public bool Upgrade()
        {
            if (m_upgradeLevel < m_maxUpgradeLevel)
            {
                if (SaveGame.money >= UpgradePrice && SaveGame.gold >= UpgradePriceGold)
                {
                    // The prices are captured before the level goes up, because UpgradePrice and
                    // UpgradePriceGold read the new level afterwards and onUpgrade must receive
                    // what was actually paid.
                    var money = UpgradePrice;
                    var gold = UpgradePriceGold;
                    // The deductions and the new level are saved in one Save while autoSave is
                    // off.
                    SaveGame.autoSave = false;
                    SaveGame.money -= money;
                    SaveGame.gold -= gold;
                    var upgradeLevel = ++m_upgradeLevel;
                    SaveGame.SetWorldUpgradeLevel(m_id, upgradeLevel);
                    SaveGame.autoSave = true;
                    SaveGame.Save();

                    if (onUpgrade != null)
                    {
                        onUpgrade(this, money, gold);
                    }

                    return true;
                }
                
                // After a failed purchase the gold offer takes priority; the money offer appears
                // only when gold is enough.
                if (SaveGame.gold < UpgradePriceGold)
                {
                    AnnouncementBroker.ShowOffer(IapItem.IAPItemType.GOLD);
                }
                else
                {
                    AnnouncementBroker.ShowOffer(IapItem.IAPItemType.MONEY);
                }
                return false;
            }

            // At the maximum level the method returns false without showing an offer.
            return false;
        }
    }
}
