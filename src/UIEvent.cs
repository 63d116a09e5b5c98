/*
 * A static hub of UI events. Each method raises its event only when it has subscribers, so a call
 * with none does nothing. The main menu and world map Open methods raise their Open event and then
 * the matching Enter event, so Enter subscribers run both on a direct enter and on an open. The
 * loading, window, IAP and popup methods each raise only their own event.
 */
using System;

/// <summary>
/// The parameterless methods may be called by name (AnnouncementItem). Opening a view is
/// followed by entering it.
/// </summary>
public static class UIEvent
{
    /// <summary>
    /// Static events keep their subscribers for the life of the program unless the subscribers
    /// remove themselves.
    /// </summary>
    public static event Action OpenMainMenuE;
    public static event Action EnterMainMenuE;
    public static event Action OpenWorldMapE;
    public static event Action EnterWorldMapE;
    public static event Action<bool, IStage> ChangeTravelerPositionE;
    public static event Action StartLoadingE;
    public static event Action FinishLoadingE;
    public static event Action OpenVaultDialogE;
    public static event Action OpenLuckyDrawDialogE;
    public static event Action OpenSpecialStageE;
    public static event Action OpenPhotobookE;
    public static event Action OpenRecipeWindowE;
    public static event Action OpenAnnouncementE;
    public static event Action OpenMessageWindowE;
    public static event Action<IapItem.IAPItemType> OpenIAPDialogE;
    public static event Action<IapItem> OpenIAPDetailDialogE;
    public static event Action<string, string, bool> OpenPopUpE;

    #region Views

    public static void OpenMainMenu()
    {
        // Every Open handler runs to completion before any Enter handler is called.
        Raise(OpenMainMenuE);
        EnterMainMenu();
    }

    public static void EnterMainMenu()
    {
        Raise(EnterMainMenuE);
    }

    public static void OpenWorldMap()
    {
        Raise(OpenWorldMapE);
        EnterWorldMap();
    }

    public static void EnterWorldMap()
    {
        Raise(EnterWorldMapE);
    }

    /// <summary>
    /// isChanged true moves the player's traveler on from the stage to the next one.
    /// </summary>
    public static void ChangeTravelerPosition(bool isChanged, IStage stage)
    {
        // Events that take parameters are checked inline here because Raise accepts only
        // parameterless actions.
        if (ChangeTravelerPositionE != null)
        {
            ChangeTravelerPositionE(isChanged, stage);
        }
    }

    #endregion

    #region Loading

    public static void StartLoading()
    {
        Raise(StartLoadingE);
    }

    public static void FinishLoading()
    {
        Raise(FinishLoadingE);
    }

    #endregion

    #region Windows

    public static void OpenVaultDialog()
    {
        Raise(OpenVaultDialogE);
    }

    public static void OpenLuckyDrawDialog()
    {
        Raise(OpenLuckyDrawDialogE);
    }

    public static void OpenSpecialStage()
    {
        Raise(OpenSpecialStageE);
    }

    public static void OpenPhotobookWindow()
    {
        Raise(OpenPhotobookE);
    }

    public static void OpenRecipeWindow()
    {
        Raise(OpenRecipeWindowE);
    }

    public static void OpenAnnouncementWindow()
    {
        Raise(OpenAnnouncementE);
    }

    public static void OpenMessageWindow()
    {
        Raise(OpenMessageWindowE);
    }

    public static void OpenIAPDialog(IapItem.IAPItemType type)
    {
        if (OpenIAPDialogE != null)
        {
            OpenIAPDialogE(type);
        }
    }

    public static void OpenIAPDetailDialog(IapItem item)
    {
        if (OpenIAPDetailDialogE != null)
        {
            OpenIAPDetailDialogE(item);
        }
    }

    /// <summary>
    /// showButton defaults to true, so OpenPopUp(title, message) asks for a popup that has its
    /// button.
    /// </summary>
    public static void OpenPopUp(string title, string message, bool showButton = true)
    {
        if (OpenPopUpE != null)
        {
            OpenPopUpE(title, message, showButton);
        }
    }

    #endregion

    /// <summary>
    /// Passing the event as a parameter copies the delegate at call time, so a handler that
    /// unsubscribes while the call is in progress cannot cause a null invoke.
    /// </summary>
    private static void Raise(Action uiEvent)
    {
        if (uiEvent != null)
        {
            uiEvent();
        }
    }
}
