/*
 * Holds all persistent progress in one SaveData object, written through Storage under a single
 * key. Each setter updates that object and calls Changed, which saves at once unless autoSave is
 * off. Callers that batch changes turn autoSave off, set the values, turn it back on and call
 * Save. Stamina regenerates lazily: each read or change first runs Regenerate, which credits whole
 * elapsed periods from the stored timestamp. Dictionary getters return the type's default for
 * unknown keys, so an absent stage or world reads as 0 or false.
 */
using System;
using System.Collections.Generic;
using Mercury.Util;
using Mercury.Util.Storage;

/// <summary>
/// While autoSave is on, every change is written at once.
/// </summary>
public static class SaveGame
{
    private const string SAVE_KEY = "savegame";
    private const int SAVE_VERSION = 1;
    private const int MAX_STAMINA = 5;
    /// <summary>
    /// Length of one regeneration period, in the same unit as TimeUtil.CurrentUnix.
    /// </summary>
    private const double STAMINA_REGEN_DURATION = 600;

    /// <summary>
    /// Starts as a fresh SaveData, so anything read before Load gives the starting values.
    /// </summary>
    private static SaveData s_data = new SaveData();

    /// <summary>
    /// While false, setters change only memory, and nothing is written until Save is called.
    /// </summary>
    public static bool autoSave = true;

    #region Currencies and power-ups

    public static int money
    {
        get { return s_data.money; }
        set
        {
            s_data.money = value;
            Changed();
        }
    }

    public static int gold
    {
        get { return s_data.gold; }
        set
        {
            s_data.gold = value;
            Changed();
        }
    }

    public static int OchaCount
    {
        get { return s_data.ochaCount; }
        set
        {
            s_data.ochaCount = value;
            Changed();
        }
    }

    public static int HourglassCount
    {
        get { return s_data.hourglassCount; }
        set
        {
            s_data.hourglassCount = value;
            Changed();
        }
    }

    public static int BotCount
    {
        get { return s_data.botCount; }
        set
        {
            s_data.botCount = value;
            Changed();
        }
    }

    /// <summary>
    /// The world map id of the stage the player has reached.
    /// </summary>
    public static int latestStage
    {
        get { return s_data.latestStage; }
        set
        {
            s_data.latestStage = value;
            Changed();
        }
    }

    #endregion

    #region Stamina

    public static int maxStamina
    {
        get { return MAX_STAMINA; }
    }

    /// <summary>
    /// Below the maximum a point comes back every STAMINA_REGEN_DURATION seconds of real time.
    /// </summary>
    public static int stamina
    {
        get
        {
            // Reading stamina can itself change the data and save it when whole periods have
            // passed.
            Regenerate();
            return s_data.stamina;
        }
    }

    public static float staminaRegenTime
    {
        get
        {
            Regenerate();
            if (s_data.stamina >= MAX_STAMINA)
            {
                return 0f;
            }
            // The timestamp marks the start of the current period; for example timestamp 1000 at
            // now 1450 gives 1000 + 600 - 1450 = 150 left.
            return (float) (s_data.staminaTimestamp + STAMINA_REGEN_DURATION - TimeUtil.CurrentUnix);
        }
    }

    public static void AddStamina(int amount)
    {
        Regenerate();
        // Nothing caps the sum, and while stamina is at or above MAX_STAMINA, Regenerate does
        // nothing.
        s_data.stamina += amount;
        Changed();
    }

    /// <summary>
    /// Never below 0. Leaving a full stamina starts the countdown to the next point.
    /// </summary>
    public static void UseStamina(int amount)
    {
        Regenerate();
        if (s_data.stamina >= MAX_STAMINA)
        {
            // Set while stamina is still full, before the subtraction, so the countdown starts now
            // and not from an old timestamp.
            s_data.staminaTimestamp = TimeUtil.CurrentUnix;
        }
        s_data.stamina = Math.Max(0, s_data.stamina - amount);
        Changed();
    }

    private static void Regenerate()
    {
        if (s_data.stamina >= MAX_STAMINA)
        {
            return;
        }

        // Counts whole periods since the timestamp; for example stamina 2, timestamp 1000 and now
        // 2300 give floor(1300 / 600) = 2 points.
        var points = (int) Math.Floor((TimeUtil.CurrentUnix - s_data.staminaTimestamp) / STAMINA_REGEN_DURATION);
        if (points > 0)
        {
            s_data.stamina = Math.Min(MAX_STAMINA, s_data.stamina + points);
            // Moves forward by whole periods only, keeping partial progress; in the example above
            // the timestamp becomes 2200, leaving 100 toward the next point.
            s_data.staminaTimestamp += points * STAMINA_REGEN_DURATION;
            Changed();
        }
    }

    #endregion

    #region Stages

    public static int GetStageScore(string stageId)
    {
        return GetValue(s_data.stageScores, stageId);
    }

    /// <summary>
    /// Keeps the best score.
    /// </summary>
    public static void SetStageScore(string stageId, int score)
    {
        // An unknown stage reads as 0, so a first score is stored only when it is positive.
        if (score > GetStageScore(stageId))
        {
            s_data.stageScores[stageId] = score;
            Changed();
        }
    }

    public static int GetStagePlayCount(string stageId)
    {
        return GetValue(s_data.stagePlayCounts, stageId);
    }

    public static void AddStagePlayCount(string stageId, int amount)
    {
        // A stage with no entry counts from 0.
        s_data.stagePlayCounts[stageId] = GetStagePlayCount(stageId) + amount;
        Changed();
    }

    #endregion

    #region Worlds

    public static bool GetWorldStatus(string worldId)
    {
        return GetValue(s_data.worldStatus, worldId);
    }

    public static void SetWorldStatus(string worldId, bool status)
    {
        s_data.worldStatus[worldId] = status;
        Changed();
    }

    /// <summary>
    /// 0 when the world's unlock timer never started.
    /// </summary>
    public static double GetWorldTimestamp(string worldId)
    {
        return GetValue(s_data.worldTimestamps, worldId);
    }

    public static void SetWorldTimestamp(string worldId)
    {
        // Overwrites any earlier start with the current time.
        s_data.worldTimestamps[worldId] = TimeUtil.CurrentUnix;
        Changed();
    }

    public static int GetWorldHelpCount(string worldId)
    {
        return GetValue(s_data.worldHelpCounts, worldId);
    }

    public static void AddWorldHelpCount(string worldId, int amount)
    {
        s_data.worldHelpCounts[worldId] = GetWorldHelpCount(worldId) + amount;
        Changed();
    }

    public static int GetWorldUpgradeLevel(string upgradeId)
    {
        return GetValue(s_data.worldUpgradeLevels, upgradeId);
    }

    public static void SetWorldUpgradeLevel(string upgradeId, int level)
    {
        s_data.worldUpgradeLevels[upgradeId] = level;
        Changed();
    }

    public static int GetIngredientUpgradeLevel(string ingredientId)
    {
        return GetValue(s_data.ingredientUpgradeLevels, ingredientId);
    }

    public static void SetIngredientUpgradeLevel(string ingredientId, int level)
    {
        s_data.ingredientUpgradeLevels[ingredientId] = level;
        Changed();
    }

    #endregion

    #region Storage

    public static void Save()
    {
        // The version is stamped on every write.
        s_data.version = SAVE_VERSION;
        Storage.Serialize(SAVE_KEY, s_data);
    }

    public static void Load()
    {
        // A null result falls back to a fresh SaveData, so a first run starts with full stamina
        // and empty tables.
        s_data = Storage.Deserialize<SaveData>(SAVE_KEY, null) ?? new SaveData();
    }

    public static void Convert()
    {
        var data = Storage.Deserialize<SaveData>(SAVE_KEY, null);
        // Only rewrites the stored version number of an older save; no field is changed and the
        // data in memory is untouched.
        if (data != null && data.version < SAVE_VERSION)
        {
            data.version = SAVE_VERSION;
            Storage.Serialize(SAVE_KEY, data);
        }
    }

    public static void Reset()
    {
        // Replaces the data and writes it at once, whatever autoSave is set to.
        s_data = new SaveData();
        Save();
    }

    private static void Changed()
    {
        if (autoSave)
        {
            Save();
        }
    }

    private static T GetValue<T>(Dictionary<string, T> values, string key)
    {
        T value;
        // On a miss TryGetValue leaves value at default(T): 0, 0.0 or false.
        values.TryGetValue(key, out value);
        return value;
    }

    #endregion

    /// <summary>
    /// A field missing from an older save keeps the starting value set here.
    /// </summary>
    private class SaveData
    {
        public int version;
        public int money;
        public int gold;
        public int ochaCount;
        public int hourglassCount;
        public int botCount;
        public int latestStage;
        /// <summary>
        /// Starts full, so no regeneration happens until stamina is first used.
        /// </summary>
        public int stamina = MAX_STAMINA;
        public double staminaTimestamp;
        public Dictionary<string, int> stageScores = new Dictionary<string, int>();
        public Dictionary<string, int> stagePlayCounts = new Dictionary<string, int>();
        public Dictionary<string, bool> worldStatus = new Dictionary<string, bool>();
        public Dictionary<string, double> worldTimestamps = new Dictionary<string, double>();
        public Dictionary<string, int> worldHelpCounts = new Dictionary<string, int>();
        public Dictionary<string, int> worldUpgradeLevels = new Dictionary<string, int>();
        public Dictionary<string, int> ingredientUpgradeLevels = new Dictionary<string, int>();
    }
}
