using System;

public static class SaveGame
{
    public static bool autoSave;
    public static int BotCount;
    public static int gold;
    public static int HourglassCount;
    public static int latestStage;
    public static int maxStamina;
    public static int money;
    public static int OchaCount;
    public static int stamina;
    public static float staminaRegenTime;
    public static void AddStagePlayCount(string stageId, int amount) { throw new NotImplementedException(); }
    public static void AddStamina(int amount) { throw new NotImplementedException(); }
    public static void AddWorldHelpCount(string worldId, int amount) { throw new NotImplementedException(); }
    public static void Convert() { throw new NotImplementedException(); }
    public static int GetStagePlayCount(string stageId) { throw new NotImplementedException(); }
    public static int GetStageScore(string stageId) { throw new NotImplementedException(); }
    public static int GetWorldHelpCount(string worldId) { throw new NotImplementedException(); }
    public static bool GetWorldStatus(string worldId) { throw new NotImplementedException(); }
    public static double GetWorldTimestamp(string worldId) { throw new NotImplementedException(); }
    public static int GetWorldUpgradeLevel(string upgradeId) { throw new NotImplementedException(); }
    public static int GetIngredientUpgradeLevel(string ingredientId) { throw new NotImplementedException(); }
    public static void Load() { throw new NotImplementedException(); }
    public static void Reset() { throw new NotImplementedException(); }
    public static void Save() { throw new NotImplementedException(); }
    public static void SetStageScore(string stageId, int score) { throw new NotImplementedException(); }
    public static void SetWorldStatus(string worldId, bool status) { throw new NotImplementedException(); }
    public static void SetWorldTimestamp(string worldId) { throw new NotImplementedException(); }
    public static void SetWorldUpgradeLevel(string upgradeId, int level) { throw new NotImplementedException(); }
    public static void SetIngredientUpgradeLevel(string ingredientId, int level) { throw new NotImplementedException(); }
    public static void UseStamina(int amount) { throw new NotImplementedException(); }
}
