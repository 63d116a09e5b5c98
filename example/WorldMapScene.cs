/*
 * Builds the whole scene from code at runtime. Build first creates the root objects: the event
 * system, the audio controller, the game object with its settings and proxy, and three listener or
 * starter objects. It then makes one canvas named UI and hands its transform to each screen
 * builder in turn. Every screen becomes a child of that canvas in the order called, and the
 * loading overlay is added last.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The stages play in this scene too. Later children of the UI canvas draw on top.
/// </summary>
public static class WorldMapScene
{
    public static void Build()
    {
        BuildRootObjects();
        UpdateObjects.Build();

        Transform ui = UIBuilder.Object<Canvas>("UI", null).transform;
        GameScene.Build(ui);
        MainMenu.Build(ui);
        WorldMapScreens.Build(ui);
        RewardScreens.Build(ui);
        SocialScreens.Build(ui);
        SpecialStageScreens.Build(ui);
        ShopScreens.Build(ui);
        WorldMap.Build(ui);
        Dialogs.Build(ui);
        // Called last so the loading overlay is the canvas's last child.
        BuildLoading(ui);
    }

    private static void BuildRootObjects()
    {
        new GameObject("EventSystem").AddComponent<EventSystem>();

        AudioController audio = new GameObject("AudioController").AddComponent<AudioController>();
        audio.musicCrossFadeTime = 1f;

        GameObject game = new GameObject("JFCGame");
        JFCGame jfcGame = game.AddComponent<JFCGame>();
        jfcGame.menuBGM = "bgm_menu";
        // The menu and main scene share index 0, as both live in this scene.
        jfcGame.menuSceneIndex = 0;
        jfcGame.mainSceneIndex = 0;
        jfcGame.bannerMinimumRatio = 0.6f;
        jfcGame.stageForReview = "stage_5";
        jfcGame.reviewUsTitle = "Enjoying the game?";
        jfcGame.reviewUsMessage = "Would you rate it in the store?";
        game.AddComponent<MercuryGameProxy>();

        new GameObject("RestartListener").AddComponent<RestartListener>();
        new GameObject("MainMenuManager").AddComponent<MainMenuManager>();
        new GameObject("WorldMapStart").AddComponent<WorldMapStart>();
    }

    private static void BuildLoading(Transform ui)
    {
        LoadingUI loading = UIBuilder.Object<LoadingUI>("Loading", ui);
        loading.animationDuration = 0.5f;
        loading.loadingScreen = UIBuilder.Object<CanvasGroup>("LoadingScreen", loading.transform, false);
        UIBuilder.Text("LoadingLabel", loading.loadingScreen.transform, "Loading...");
    }
}
