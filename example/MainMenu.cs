/*
 * Builds the main menu window, open from the start, with a CanvasGroup and an intro sound. Its
 * panel holds the logo skeleton and its three defined animations, a hidden confetti object, the
 * Enter button, and a flag button. The flag button's LocalizationController swaps among three flag
 * sprites when clicked.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public static class MainMenu
{
    public static void Build(Transform ui)
    {
        MainMenuUI menu = UIBuilder.Window<MainMenuUI>("MainMenu", ui, true);
        menu.gameObject.AddComponent<CanvasGroup>();
        menu.introSFX = "sfx_intro";
        Transform panel = menu.Dialog.transform;

        SkeletonGraphic logo = UIBuilder.Object<SkeletonGraphic>("Logo", panel);
        // "enter" lasts 1.5 s and carries a "confetti" event at 1 s. "idle" lasts 2 s and "exit"
        // lasts 0.8 s.
        logo.DefineAnimation("enter", 1.5f, new Spine.Event("confetti", 1f));
        logo.DefineAnimation("idle", 2f);
        logo.DefineAnimation("exit", 0.8f);
        // The logo starts on "idle", looping.
        logo.startingAnimation = "idle";
        logo.startingLoop = true;
        menu.logo = logo;

        // Built inactive, under the menu panel.
        menu.confetti = UIBuilder.Object("Confetti", panel, false);
        menu.EnterButton = UIBuilder.Button("Enter", panel, "Enter", menu.EnterGame);

        // A null label means UIBuilder.Button adds no Text. The flag shows only the Image added on
        // the next lines.
        Button flag = UIBuilder.Button("Flag", panel, null, null);
        LocalizationController localization = flag.gameObject.AddComponent<LocalizationController>();
        localization.FlagImage = flag.gameObject.AddComponent<Image>();
        // The sprites are kept in this order: flag_id, flag_en, flag_ja.
        localization.FlagSprites = new Sprite[]
        {
            Resources.Load<Sprite>("flag_id"),
            Resources.Load<Sprite>("flag_en"),
            Resources.Load<Sprite>("flag_ja"),
        };
        flag.onClick.AddListener(localization.ToggleLanguage);
    }
}
