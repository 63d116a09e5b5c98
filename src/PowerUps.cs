/// <summary>
/// Buys a power-up for GOLD_PRICE gold. With autoSave off, the gold deduction and the count
/// increase go out in a single Save rather than separate writes. A type value outside the three
/// listed cases still costs gold but adds nothing.
/// </summary>
public static class PowerUps
{
    public const int GOLD_PRICE = 9;

    /// <summary>
    /// Short of gold it spends nothing and returns false.
    /// </summary>
    public static bool Buy(PowerUps.PowerUpType type)
    {
        if (SaveGame.gold < GOLD_PRICE)
        {
            return false;
        }

        SaveGame.autoSave = false;
        SaveGame.gold -= GOLD_PRICE;
        switch (type)
        {
            case PowerUpType.OCHA:
                SaveGame.OchaCount += 1;
                break;
            case PowerUpType.MAGIC_HOURGLASS:
                SaveGame.HourglassCount += 1;
                break;
            case PowerUpType.SERVING_BOT:
                SaveGame.BotCount += 1;
                break;
        }
        SaveGame.autoSave = true;
        SaveGame.Save();

        return true;
    }

    public enum PowerUpType
    {
        MAGIC_HOURGLASS,
        OCHA,
        SERVING_BOT,
    }
}
