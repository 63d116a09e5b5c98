using System;

public static class UIEvent
{
    public static event Action<bool, IStage> ChangeTravelerPositionE;
    public static event Action EnterMainMenuE;
    public static event Action EnterWorldMapE;
    public static event Action OpenAnnouncementE;
    public static event Action OpenLuckyDrawDialogE;
    public static event Action OpenMainMenuE;
    public static event Action OpenPhotobookE;
    public static event Action OpenSpecialStageE;
    public static event Action OpenVaultDialogE;
    public static event Action OpenWorldMapE;
    public static void FinishLoading() { throw new NotImplementedException(); }
    public static void OpenAnnouncementWindow() { throw new NotImplementedException(); }
    public static void OpenIAPDetailDialog(IapItem item) { throw new NotImplementedException(); }
    public static void OpenIAPDialog(IapItem.IAPItemType type) { throw new NotImplementedException(); }
    public static void OpenLuckyDrawDialog() { throw new NotImplementedException(); }
    public static void OpenMainMenu() { throw new NotImplementedException(); }
    public static void OpenMessageWindow() { throw new NotImplementedException(); }
    public static void OpenPhotobookWindow() { throw new NotImplementedException(); }
    public static void OpenPopUp(string title, string message, bool showButton = true) { throw new NotImplementedException(); }
    public static void OpenRecipeWindow() { throw new NotImplementedException(); }
    public static void OpenVaultDialog() { throw new NotImplementedException(); }
    public static void OpenWorldMap() { throw new NotImplementedException(); }
    public static void StartLoading() { throw new NotImplementedException(); }
}
