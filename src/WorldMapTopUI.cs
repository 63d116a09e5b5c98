/*
 * Shows this window when the world map is entered and hides it when the main menu is entered,
 * holding back-button focus while shown. A back press while it holds focus calls
 * UIEvent.OpenMainMenu.
 */
using UnityEngine;
using UnityEngine.UI;


public class WorldMapTopUI : UIWindow, IBackButtonResponder {
    private void OnDisable()
    {        
        UIEvent.EnterWorldMapE    -= Open;
        UIEvent.EnterMainMenuE    -= Close;
    }
    
    private void OnEnable()
    {
        UIEvent.EnterWorldMapE    += Open;
        UIEvent.EnterMainMenuE    += Close;
    }

    private void Open()
    {
        Activate();
        WCUIManager.RequestBackButtonInputFocus(this);
    }  
    
    private void Close()
    {
        Deactivate();
        WCUIManager.ReleaseBackButtonInputFocus(this);
    }
    
    #region IBackButtonResponder implementation
    
    public void OnBackButtonPressed()
    {
        UIEvent.OpenMainMenu();
    }
    
    #endregion
}
