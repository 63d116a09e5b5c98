/*
 * Builds the world map. RegisterPrefabs makes three section prefabs of five stage nodes each, plus
 * the stage number, traveler and photo entry prefabs. Build registers these once. It then creates
 * the orthographic camera and its fitters, and the map canvas with the map, stage select,
 * travelers and player. It hands these to the scene's existing WorldMapStart before adding the
 * bottom bar, the books, the start dialog and the cheat menu. WorldMapStart and WorldMapTop/TopBar
 * must already exist when Build runs.
 */
using Mercury.Event;
using Mercury.Helper;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

/// <summary>
/// Each section's stage nodes sit at its height, where a scene would use a layout group.
/// </summary>
public static class WorldMap
{
    /// <summary>
    /// Three worlds of five stages give fifteen nodes. Each section is 1920 units tall, so the map
    /// is 5760.
    /// </summary>
    private const int c_worlds = 3;
    private const int c_stagesPerWorld = 5;
    private const float c_sectionHeight = 1920f;

    private static void RegisterPrefabs()
    {
        // stage keeps counting across worlds, so node names run from Stage_0 to Stage_14, and
        // world i starts at i*5.
        int stage = 0;
        for (int i = 0; i < c_worlds; i++)
        {
            GameObject section = UIBuilder.Prefab("WorldMap" + i);
            section.AddComponent<LayoutElement>();
            section.AddComponent<MapItem>();
            StagesHolder holder = UIBuilder.Object<StagesHolder>("Stages", section.transform);
            holder.gameObject.AddComponent<CanvasGroup>();
            for (int k = 0; k < c_stagesPerWorld; k++, stage++)
            {
                StageSelectItem item = UIBuilder.Object<StageSelectItem>("Stage_" + stage, holder.transform);
                // x alternates -200, 200 by k. y is (i - 1.5) * 1920 + 320 * (k + 1). For world 0,
                // stage 0 that gives -2880 + 320 = -2560. For world 1, k 2 it gives -960 + 960 =
                // 0.
                item.transform.localPosition = new Vector3(k % 2 == 0 ? -200f : 200f, (i - 1.5f) * c_sectionHeight + 320f * (k + 1), 0f);
                item.gameObject.AddComponent<CanvasRenderer>();
                item.gameObject.AddComponent<Text>();
                item.image = item.gameObject.AddComponent<Image>();
                item.gameObject.AddComponent<Button>().onClick.AddListener(item.OnPressed);
                // Every node shares the same locked and zero- to three-star sprites.
                item.Locked = Resources.Load<Sprite>("stage_locked");
                item.ZeroStar = Resources.Load<Sprite>("stage_star_0");
                item.OneStar = Resources.Load<Sprite>("stage_star_1");
                item.TwoStars = Resources.Load<Sprite>("stage_star_2");
                item.ThreeStars = Resources.Load<Sprite>("stage_star_3");
            }
            // Each section's line renderer is given that section's holder.
            UIBuilder.Object<UILineRenderer>("Line", section.transform).gameObject.AddComponent<StageLineRenderer>().holder = holder;
        }

        UIBuilder.Prefab("StageNumber").AddComponent<Text>();
        GameObject traveler = UIBuilder.Prefab("Traveler");
        traveler.AddComponent<StageTravelerItem>().photo = UIBuilder.Object<Image>("Photo", traveler.transform);
        GameObject entry = UIBuilder.Prefab("PhotoEntry");
        entry.AddComponent<Image>();
        entry.AddComponent<Button>();
    }

    public static void Build(Transform ui)
    {
        // Registration runs only when WorldMap0 cannot be loaded. A later Build reuses the prefabs
        // already registered.
        if (Resources.Load<GameObject>("WorldMap0") == null)
        {
            RegisterPrefabs();
        }
        // Looked up before any object here is created, and filled in at the end of Build.
        WorldMapStart start = Object.FindObjectOfType<WorldMapStart>();
        GameObject cameraObject = new GameObject("MainCamera");
        Camera camera = cameraObject.AddComponent<Camera>();
        camera.orthographic = true;
        CameraFitter2D fitter = cameraObject.AddComponent<CameraFitter2D>();
        fitter.area = new Vector2(1080f, 1920f);
        CameraFitterSwitcher fitterSwitcher = cameraObject.AddComponent<CameraFitterSwitcher>();
        fitterSwitcher.targetFitters = new CameraFitter2D[] { fitter };
        fitterSwitcher.fitWidthWhen = CameraFitterSwitcher.CompareCondition.Lower;
        // 0.5625 is 1080 / 1920, the ratio of the fitter area. The canvas switcher uses the same
        // value.
        fitterSwitcher.fitWidthRatio = 0.5625f;
        CanvasScaleSwitcher scaleSwitcher = ui.gameObject.AddComponent<CanvasScaleSwitcher>();
        scaleSwitcher.targetCanvases = new CanvasScaler[] { ui.gameObject.AddComponent<CanvasScaler>() };
        scaleSwitcher.fitWidthWhen = CanvasScaleSwitcher.CompareCondition.Lower;
        scaleSwitcher.fitWidthRatio = 0.5625f;
        // 960 is half of the area's 1920 height.
        camera.orthographicSize = 960f;

        Transform mapCanvas = UIBuilder.Object<Canvas>("MapCanvas", null).transform;
        RectTransform map = UIBuilder.Object("Map", mapCanvas).GetComponent<RectTransform>();
        // The map is 1080 wide and 1920 * 3 = 5760 tall.
        map.sizeDelta = new Vector2(1080f, c_sectionHeight * c_worlds);
        // The Sky object's Follow targets the camera.
        UIBuilder.Object("Sky", mapCanvas).AddComponent<Follow>().target = cameraObject.transform;
        MapBuilder mapBuilder = map.gameObject.AddComponent<MapBuilder>();
        mapBuilder.mapParent = map;

        StageSelectManager stageSelect = mapCanvas.gameObject.AddComponent<StageSelectManager>();
        stageSelect.TextPrefab = Resources.Load<GameObject>("StageNumber");
        // The stage number texts are built from the registered StageNumber prefab.
        stageSelect.TextsParent = UIBuilder.Object<StageSelectTextHolder>("StageNumbers", mapCanvas).gameObject;
        stageSelect.TextsParent.AddComponent<CanvasGroup>();
        stageSelect.currentStageMarkerImage = UIBuilder.Object<Image>("CurrentStageMarker", mapCanvas);
        stageSelect.currentStageMarker = stageSelect.currentStageMarkerImage.transform;

        StageTravelerView travelerView = UIBuilder.Object<StageTravelerView>("Travelers", mapCanvas);
        // The traveler view and the player controller share the same StageSelectManager.
        travelerView.stageManager = stageSelect;
        travelerView.targetParent = travelerView.transform;
        StageTravelerManager travelers = travelerView.gameObject.AddComponent<StageTravelerManager>();
        travelers.TravelerPrefab = Resources.Load<GameObject>("Traveler");

        // The player's traveler is built directly on the canvas. The other travelers use the
        // registered Traveler prefab.
        GameObject player = UIBuilder.Object("PlayerTraveler", mapCanvas);
        player.AddComponent<CanvasGroup>();
        player.AddComponent<StageTravelerItem>().photo = UIBuilder.Object<Image>("Photo", player.transform);
        player.AddComponent<PlayerTravelerController>().stageManager = stageSelect;

        CameraMovement cameraMovement = cameraObject.AddComponent<CameraMovement>();
        cameraMovement.mapReference = map;
        // These four references are set only after all of them exist.
        start.mapBuilder = mapBuilder;
        start.stageSelect = stageSelect;
        start.travelers = travelers;
        start.cameraMovement = cameraMovement;
        new GameObject("UnlockStageController").AddComponent<UnlockStageController>();

        BuildBottomBar(ui);
        BuildPhotobook(ui);
        BuildStartDialog(ui);
        BuildCheatMenu(ui);
    }

    /// <summary>
    /// Recipes and Photos both start hidden. Only Photos keeps a reference, for its PhotoBook
    /// notification marker and count.
    /// </summary>
    private static void BuildBottomBar(Transform ui)
    {
        BottomBarUI bar = UIBuilder.Object<BottomBarUI>("BottomBar", ui);
        UIBuilder.Button("Recipes", bar.transform, "Recipes", bar.OpenRecipeBook).gameObject.SetActive(false);
        Button photos = UIBuilder.Button("Photos", bar.transform, "Photos", bar.OpenPhotoBook);
        photos.gameObject.SetActive(false);
        NotificationListener marker = photos.gameObject.AddComponent<NotificationListener>();
        marker.eventToListen = new NotificationCenter.NotificationType[] { NotificationCenter.NotificationType.PhotoBook };
        marker.AnimationTarget = photos.gameObject;
        marker.NotificationMarker = UIBuilder.Object("PhotoMarker", photos.transform);
        marker.NotificationCounter = UIBuilder.Text("PhotoCount", marker.NotificationMarker.transform, "");
    }

    /// <summary>
    /// The photo book and the recipe book, each a collection book view.
    /// </summary>
    private static void BuildPhotobook(Transform ui)
    {
        PhotobookUI photobook = UIBuilder.Window<PhotobookUI>("Photobook", ui, false);
        photobook.view = BookView("Photo", photobook.Dialog.transform);
        UIBuilder.Button("ClosePhotobook", photobook.Dialog.transform, "Close", photobook.Deactivate);

        RecipeBookUI recipes = UIBuilder.Window<RecipeBookUI>("RecipeBook", ui, false);
        recipes.view = BookView("Recipe", recipes.Dialog.transform);
        UIBuilder.Button("CloseRecipeBook", recipes.Dialog.transform, "Close", recipes.Deactivate);
    }

    /// <summary>
    /// Names every child from entry, such as PhotoView, Photos and PhotoName. Both books use the
    /// same registered PhotoEntry prefab.
    /// </summary>
    private static CollectionBookView BookView(string entry, Transform panel)
    {
        CollectionBookView view = UIBuilder.Object<CollectionBookView>(entry + "View", panel);
        view.entryPrefab = Resources.Load<GameObject>("PhotoEntry");
        view.entryParent = UIBuilder.Object(entry + "s", panel).transform;
        view.activeEntryName = UIBuilder.Text(entry + "Name", panel, "");
        view.activeEntryImage = UIBuilder.Object<Image>(entry + "Image", panel);
        view.activeEntryDesc = UIBuilder.Text(entry + "Description", panel, "");
        return view;
    }

    /// <summary>
    /// Builds the closed StartGame window. The StageSelectUImanager under ui points at it. The
    /// StartGameConfirmationDialog on the same object gets its play and upgrade MessageSenders, its
    /// texts, three star objects, three prices and three power-up buttons.
    /// </summary>
    private static void BuildStartDialog(Transform ui)
    {
        ConfirmationDialogUIGroup group = UIBuilder.Window<ConfirmationDialogUIGroup>("StartGame", ui, false);
        UIBuilder.Object<StageSelectUImanager>("StageSelectUIManager", ui).UIGroup = group;
        Transform panel = group.Dialog.transform;

        StartGameConfirmationDialog dialog = group.gameObject.AddComponent<StartGameConfirmationDialog>();
        dialog.playMessageSender = group.gameObject.AddComponent<MessageSender>();
        dialog.upgradeMessageSender = group.gameObject.AddComponent<MessageSender>();
        dialog.StageNamePlay = UIBuilder.Text("StageName", panel, "");
        dialog.starScoreText1 = UIBuilder.Text("StarGoal1", panel, "");
        dialog.starScoreText2 = UIBuilder.Text("StarGoal2", panel, "");
        dialog.starScoreText3 = UIBuilder.Text("StarGoal3", panel, "");
        dialog.Stars = new GameObject[] { UIBuilder.Object("Star1", panel), UIBuilder.Object("Star2", panel), UIBuilder.Object("Star3", panel) };
        dialog.ochaPrice = UIBuilder.Text("OchaPrice", panel, "");
        dialog.hourglassPrice = UIBuilder.Text("HourglassPrice", panel, "");
        dialog.botPrice = UIBuilder.Text("BotPrice", panel, "");
        // Each pair joins one Buy button with the power-up type it buys.
        dialog.buyPowerUpBtns = new StartGameConfirmationDialog.ButtonPowerUpPair[]
        {
            PowerUpButton("BuyOcha", panel, PowerUps.PowerUpType.OCHA),
            PowerUpButton("BuyHourglass", panel, PowerUps.PowerUpType.MAGIC_HOURGLASS),
            PowerUpButton("BuyBot", panel, PowerUps.PowerUpType.SERVING_BOT),
        };
        // Send is added first, so a click sends the message before the window deactivates.
        UIBuilder.Button("Play", panel, "Play", dialog.playMessageSender.Send).onClick.AddListener(group.Deactivate);
        UIBuilder.Button("Upgrade", panel, "Upgrade", dialog.upgradeMessageSender.Send).onClick.AddListener(group.Deactivate);
        UIBuilder.Button("CloseStartGame", panel, "Close", group.Deactivate);
    }

    private static StartGameConfirmationDialog.ButtonPowerUpPair PowerUpButton(string name, Transform panel, PowerUps.PowerUpType type)
    {
        StartGameConfirmationDialog.ButtonPowerUpPair pair = new StartGameConfirmationDialog.ButtonPowerUpPair();
        // Each Buy button is created with no click listener.
        pair.button = UIBuilder.Button(name, panel, "Buy", null);
        pair.type = type;
        return pair;
    }

    private static void BuildCheatMenu(Transform ui)
    {
        // Built inactive, with one group of world-map controls and one group of in-game controls.
        CheatMenu cheats = UIBuilder.Object<CheatMenu>("CheatMenu", ui, false);
        cheats.worldMapCheat = UIBuilder.Object("WorldMapCheats", cheats.transform);
        Transform panel = cheats.worldMapCheat.transform;
        UIBuilder.Button("CheatAddMoney", panel, "+1000 money", cheats.AddMoney);
        UIBuilder.Button("CheatSubMoney", panel, "-1000 money", cheats.SubMoney);
        UIBuilder.Button("CheatAddGold", panel, "+10 gold", cheats.AddGold);
        UIBuilder.Button("CheatSubGold", panel, "-10 gold", cheats.SubGold);
        UIBuilder.Button("CheatFullStamina", panel, "Full stamina", cheats.FullStamina);
        UIBuilder.Button("CheatUnlockStages", panel, "Unlock all stages", cheats.UnlockStages);
        UIBuilder.Button("CheatFinishTutorials", panel, "Finish tutorials", cheats.FinishTutorials);
        UIBuilder.Button("CheatSimulateChapter", panel, "Simulate a chapter", cheats.SimulateChapter1);
        cheats.inGameCheat = UIBuilder.Object("InGameCheats", cheats.transform);
        panel = cheats.inGameCheat.transform;
        UIBuilder.Button("CheatAutoServe", panel, "Auto serve", cheats.AutoServe);
        UIBuilder.Button("CheatInstantSkip", panel, "Skip customer", cheats.InstantSkip);
        UIBuilder.Button("CheatInstantWin", panel, "Win", cheats.InstantWin);
        UIBuilder.Button("CheatInstantLose", panel, "Lose", cheats.InstantLose);
        // Close only deactivates the menu object.
        UIBuilder.Button("CloseCheats", cheats.transform, "Close", () => cheats.gameObject.SetActive(false));

        // The top-bar button calls Activate first and then activates the menu object.
        Button open = UIBuilder.Button("Cheats", ui.Find("WorldMapTop/TopBar"), "Cheats", cheats.Activate);
        open.onClick.AddListener(() => cheats.gameObject.SetActive(true));
    }
}
