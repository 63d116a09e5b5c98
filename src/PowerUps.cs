using System;

public static class PowerUps
{
    public static bool Buy(PowerUps.PowerUpType type) { throw new NotImplementedException(); }

    public enum PowerUpType
    {
        MAGIC_HOURGLASS,
        OCHA,
        SERVING_BOT,
    }
}
