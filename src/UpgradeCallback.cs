/// <summary>
/// Takes an upgradable item together with a money amount and a gold amount.
/// </summary>
public delegate void UpgradeCallback(IUpgradable upgradable, int money, int gold);
