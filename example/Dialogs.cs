/*
 * Builds two closed dialog windows under ui. One is a yes/no confirmation whose title and message
 * start empty and whose buttons call YesPressed and NoPressed. The other is a pop-up whose OK
 * button deactivates it.
 */
using UnityEngine;

public static class Dialogs
{
    public static void Build(Transform ui)
    {
        ConfirmationDialogUI confirmation = UIBuilder.Window<ConfirmationDialogUI>("ConfirmationDialog", ui, false);
        Transform panel = confirmation.Dialog.transform;
        confirmation.Title = UIBuilder.Text("Title", panel, "");
        confirmation.Message = UIBuilder.Text("Message", panel, "");
        UIBuilder.Button("Yes", panel, "Yes", confirmation.YesPressed);
        UIBuilder.Button("No", panel, "No", confirmation.NoPressed);

        // panel is reused here and now points at the pop-up's own Dialog. The confirmation's
        // children are already attached by this point.
        PopUpUI popUp = UIBuilder.Window<PopUpUI>("PopUp", ui, false);
        panel = popUp.Dialog.transform;
        popUp.Title = UIBuilder.Text("PopUpTitle", panel, "");
        popUp.Message = UIBuilder.Text("PopUpMessage", panel, "");
        // OkButton holds the button's GameObject, not the Button component.
        popUp.OkButton = UIBuilder.Button("OK", panel, "OK", popUp.Deactivate).gameObject;
    }
}
