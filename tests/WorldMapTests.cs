/*
 * Tests the world map scene: map sections and stage nodes, traveler figures and the player's walk,
 * camera dragging and its limits, buying worlds and boosters, the upgrade view, the recipe and
 * photo books, and the cheat panel. Most tests enter the map through RewardsUITests.EnterWorldMap
 * with an action that sets up the save. They then drive the scene with typed commands and read the
 * "look" dump or live components. Positions are compared in world space.
 */
using System;
using System.Linq;
using Mercury.Social;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Xunit;

public class WorldMapTests
{
    /// <summary>
    /// Shorthand for the shared command runner, which returns the console output of the commands.
    /// </summary>
    private static string Run(params string[] commands)
    {
        return RewardsUITests.Run(commands);
    }

    /// <summary>
    /// First throws if no stage item has that name. Node names start at Stage_0, while the label
    /// shows the stage number counted from 1.
    /// </summary>
    private static StageSelectItem Node(string name)
    {
        return UnityEngine.Object.FindObjectOfType<StageSelectManager>().stageItems.First(item => item.name == name);
    }

    [Fact]
    public void MapNumbersAndLocksTheStagesAndMarksTheLatestOneWhileOnTheWorldMap()
    {
        // A score of 250 on stage_0 and latestStage 1 make stage_1 the current stage.
        RewardsUITests.EnterWorldMap(() => { SaveGame.SetStageScore("stage_0", 250); SaveGame.latestStage = 1; });
        MapBuilder map = UnityEngine.Object.FindObjectOfType<MapBuilder>();
        // Sections are listed from the top down, so the last world comes first. Each section is
        // 1920 high.
        Assert.Equal(new[] { "WorldMap2(Clone)", "WorldMap1(Clone)", "WorldMap0(Clone)" }, map.MapItems.Select(item => item.name));
        Assert.Equal(1920f, map.MapItems[0].GetComponent<LayoutElement>().minHeight);

        // 250 on stage_0 shows two stars, and stage_1 is open with none. Stage_4 has display
        // number 5 but an empty label. Stage_5 in world_1 is locked and its button disabled.
        Assert.Equal("stage_star_2", Node("Stage_0").image.sprite.name);
        Assert.Equal("1", Node("Stage_0").text.text);
        Assert.Equal("stage_star_0", Node("Stage_1").image.sprite.name);
        Assert.Equal("2", Node("Stage_1").text.text);
        Assert.Equal(5, Node("Stage_4").DisplayID);
        Assert.Equal("", Node("Stage_4").text.text);
        Assert.Equal("stage_locked", Node("Stage_5").image.sprite.name);
        Assert.False(Node("Stage_5").GetComponent<Button>().interactable);

        StageSelectManager stages = UnityEngine.Object.FindObjectOfType<StageSelectManager>();
        // The marker sits on the latest stage. The line of the world_0 section, MapItems[2], has
        // five points, one per stage, ending on Stage_4.
        Assert.Equal(Node("Stage_1").transform.position, stages.currentStageMarker.position);
        Vector2[] line = map.MapItems[2].GetComponentInChildren<UILineRenderer>().Points;
        Assert.Equal(5, line.Length);
        Assert.Equal((Vector2)Node("Stage_4").transform.position, line[4]);
        // A line renderer moved to local (50, 50) and given the same holder recomputes its points
        // after one step in its own space. Its last point is therefore offset from where the
        // section's own line puts it.
        UILineRenderer moved = UIBuilder.Object<UILineRenderer>("MovedLine", map.MapItems[2].transform);
        moved.transform.localPosition = new Vector3(50f, 50f, 0f);
        moved.gameObject.AddComponent<StageLineRenderer>().holder = map.MapItems[2].holder;
        PlayerLoop.Step();
        Assert.Equal(new Vector2(-250f, -1330f), moved.Points[4]);

        // Opening the main menu fades the sections, stage labels and marker to zero alpha and
        // removes Photos from the dump. Opening the world map restores them.
        UIEvent.OpenMainMenu();
        Assert.Equal(0f, map.MapItems[0].holder.GetComponent<CanvasGroup>().alpha);
        Assert.Equal(0f, stages.TextsParent.GetComponent<CanvasGroup>().alpha);
        Assert.Equal(0f, stages.currentStageMarkerImage.color.a);
        Assert.DoesNotContain("Photos", Run("look"));
        UIEvent.OpenWorldMap();
        Assert.Equal(1f, map.MapItems[0].holder.GetComponent<CanvasGroup>().alpha);
        Assert.Contains("Photos", Run("look"));
    }

    [Fact]
    public void TravelersStandOnTheirStagesAndThePlayerMovesOnAfterAFirstClear()
    {
        // latestStage 1 puts the player on Stage_1. The travelers have scores 2, 3 and 4, and the
        // one with score 2 stands on Stage_2.
        RewardsUITests.EnterWorldMap(() => SaveGame.latestStage = 1);
        StageTravelerView view = UnityEngine.Object.FindObjectOfType<StageTravelerView>();
        Assert.Equal(new[] { 2, 3, 4 }, view.travelers.Select(traveler => traveler.PlayerModel.Score));
        Assert.Equal(Node("Stage_2").transform.position, view.travelers[0].transform.position);
        Transform player = UnityEngine.Object.FindObjectOfType<PlayerTravelerController>().transform;
        Assert.Equal(Node("Stage_1").transform.position, player.position);

        // Reporting a first clear of stage_1 walks the player to Stage_2 within 1.5 seconds.
        UIEvent.ChangeTravelerPosition(true, Stage.Get("stage_1"));
        Run("wait 1.5");
        Assert.Equal(Node("Stage_2").transform.position, player.position);

        // Logging in and adding a friend adds a fourth traveler. The friend is captured here so
        // the test can show that re-entering the map replaces it.
        SocialFeature.LogIn("me", "Me");
        SocialFeature.AddFriend("f1", "Friend", "http://127.0.0.1:9/f1.png");
        Run("wait 0.1");
        StageTravelerItem friend = view.travelers[3];
        // Entering the map again shows the friends anew, in place of those shown before.
        Run("tap VaultClose", "back", "tap Enter", "wait 1");
        SocialFeature.LogOut();
        // After re-entry there are still four travelers, and the friend is a new object with the
        // same name, standing on Stage_0.
        Assert.Equal(4, view.travelers.Count);
        Assert.NotSame(friend, view.travelers[3]);
        Assert.Equal("Friend", view.travelers[3].PlayerModel.PlayerName);
        Assert.Equal(Node("Stage_0").transform.position, view.travelers[3].transform.position);
    }

    [Fact]
    public void AfterAFirstClearTheMapButtonLeadsBackToTheMapWhereThePlayerWalksToTheNextStage()
    {
        TestScene.Boot();
        // Without onMap, the first Enter starts stage_0 directly, and the cheat wins it.
        Run("tap Enter", "wait 3");
        Cheat.InstantWin();
        // After that first win, BackToMap goes straight to the map rather than the main menu.
        // Stage_0 shows three stars and Stage_1 opens. The player starts on Stage_0 and walks to
        // Stage_1.
        string look = Run("tap BackToMap", "wait 0.1", "look");
        Assert.DoesNotContain("MainMenuPanel", look);
        Assert.Contains("Stage_0 [button] <stage_star_3>", look);
        Assert.Contains("Stage_1 [button] <stage_star_0>", look);
        Transform player = UnityEngine.Object.FindObjectOfType<PlayerTravelerController>().transform;
        Assert.Equal(Node("Stage_0").transform.position, player.position);
        Run("wait 1.5");
        Assert.Equal(Node("Stage_1").transform.position, player.position);
    }

    [Fact]
    public void DraggingTheMapMovesTheCameraWhichStaysOnTheMap()
    {
        // A taller 1080x2400 screen. The finally block restores 1080x1920 so later tests see the
        // usual size.
        Screen.SetResolution(1080, 2400, true);
        try
        {
            RewardsUITests.EnterWorldMap(() => SaveGame.latestStage = 7);
            Camera camera = Camera.main;
            // With this screen the camera starts with orthographic size 1200, the scaler matches
            // width, and the view is centred vertically on the latest stage, Stage_7.
            Assert.Equal(1200f, camera.orthographicSize);
            Assert.Equal(0f, UnityEngine.Object.FindObjectOfType<CanvasScaler>().matchWidthOrHeight);
            Assert.Equal(Node("Stage_7").transform.position.y, camera.transform.position.y);
            // A drag that starts on a button leaves the map where it is.
            Run("drag OpenShop 540,1300");
            Assert.Equal(Node("Stage_7").transform.position.y, camera.transform.position.y);

            // After the dialog closes, a 300-pixel drag leaves the camera at y = -300. The camera
            // keeps gliding for about a second to between -900 and -800, then stops.
            Run("tap Stage_7", "tap CloseStartGame", "drag 540,1000 540,1300");
            Assert.Equal(-300f, camera.transform.position.y);
            Run("wait 1");
            float glide = camera.transform.position.y;
            Assert.InRange(glide, -900f, -800f);
            Run("wait 1");
            Assert.Equal(glide, camera.transform.position.y);

            // A long drag is clamped at -2880 + 1200, one orthographic size above -2880, so the
            // view does not pass that edge. The Follow object tracks the camera's height.
            Run("drag 540,400 540,2300");
            Assert.Equal(-2880f + 1200f, camera.transform.position.y);
            Assert.Equal(camera.transform.position.y, GameObject.FindObjectOfType<Follow>().transform.position.y);
        }
        finally
        {
            Screen.SetResolution(1080, 1920, true);
        }
    }

    [Fact]
    public void WorldBoughtShortOfGoldAsksForTheOfferAndOnceBoughtItsFirstSelectionOpensIt()
    {
        // With no gold, Buy fails and opens the IAP detail dialog once. After being given the gold
        // and money prices it succeeds. The world counts as opened only once its first stage is
        // selected after the scene reloads, and the dialog then names Stage 6.
        RewardsUITests.EnterWorldMap(() => { SaveGame.SetStageScore("stage_4", 1); PlayerPrefs.SetInt("has_offered", 1); });
        World world = World.Get("world_1");
        int offers = 0;
        Action<IapItem> onOffer = delegate { offers++; };
        UIEvent.OpenIAPDetailDialogE += onOffer;
        Assert.False(world.Buy());
        UIEvent.OpenIAPDetailDialogE -= onOffer;
        Assert.Equal(1, offers);

        SaveGame.gold = world.GoldPrice;
        SaveGame.money = world.Price;
        Assert.True(world.Buy());
        SceneManager.LoadScene(0);
        Run("wait 1");
        Assert.False(world.IsOpened);
        string dialog = Run("tap Stage_5", "look");
        Assert.True(world.IsOpened);
        Assert.Contains("StageName \"Stage 6\"", dialog);
    }

    [Fact]
    public void StartDialogBuyButtonsSpendNineGoldEachAndAskForTheGoldOfferWhenShort()
    {
        // Twenty gold buys two boosters at 9 each, leaving 2. The hourglass tap then falls short
        // and opens the gold offer once.
        RewardsUITests.EnterWorldMap(() => { SaveGame.gold = 20; PlayerPrefs.SetInt("has_offered", 1); });
        int offers = 0;
        Action<IapItem> onOffer = delegate { offers++; };
        UIEvent.OpenIAPDetailDialogE += onOffer;
        string dialog = Run("tap Stage_0", "tap BuyOcha", "tap BuyBot", "tap BuyHourglass", "look");
        UIEvent.OpenIAPDetailDialogE -= onOffer;

        Assert.Contains("OchaPrice \"9\"", dialog);
        Assert.Equal(2, SaveGame.gold);
        Assert.Equal(1, SaveGame.OchaCount);
        Assert.Equal(1, SaveGame.BotCount);
        Assert.Equal(0, SaveGame.HourglassCount);
        Assert.Equal(1, offers);
    }

    [Fact]
    public void UpgradeButtonLoadsTheWorldsLastTableForUpgradesWithoutStartingAGame()
    {
        // Upgrade from stage_1's dialog loads a table scene without starting a game mode or
        // spending stamina. It plays the menu music, hides the play HUD, and lists five ingredient
        // upgrades plus patience, each with price, level and pay per serving.
        RewardsUITests.EnterWorldMap(() => { SaveGame.SetStageScore("stage_0", 250); SaveGame.money = 1000; });
        int stamina = SaveGame.stamina;
        string log = Run("tap Stage_1", "tap Upgrade", "wait 2", "look");
        InGameUI inGame = UnityEngine.Object.FindObjectOfType<InGameUI>();

        Assert.Null(Mercury.MercuryGame.Instance.ActiveGameMode);
        Assert.Equal(stamina, SaveGame.stamina);
        Assert.Contains("Table <table>", log);
        Assert.DoesNotContain("blocker", log);
        Assert.DoesNotContain("StartGamePanel", log);
        Assert.Contains("AudioController: play music bgm_menu", log);
        Assert.False(inGame.playHud.activeSelf);
        Assert.Contains("Funds \"Money 1000  Gold 0\"", log);
        Assert.Contains("UpgradeIngredient1 [button] \"Bun Lv 0/3: 300 money, 0 gold. Each serving pays 4. Next level: 6.\"", log);
        Assert.Contains("UpgradeIngredient5 [button] \"Tomato", log);
        Assert.DoesNotContain("UpgradeIngredient6", log);
        Assert.Contains("UpgradePatience [button] \"Air Conditioner Lv 0/3", log);

        // Enough money upgrades; short of it asks for the money offer.
        bool offered = false;
        UIEvent.OpenIAPDialogE += delegate { offered = true; };
        // With 1000 money, level 1 of Bun costs 300, leaving 700. The next tap opens the money
        // offer and leaves the level at 1.
        Assert.Contains("Bun Lv 1/3", Run("tap UpgradeIngredient1", "look"));
        Assert.Equal(1, SaveGame.GetIngredientUpgradeLevel("bread"));
        Assert.Equal(700, SaveGame.money);
        Assert.False(offered);
        Run("tap UpgradeIngredient1");
        Assert.True(offered);
        Assert.Equal(1, SaveGame.GetIngredientUpgradeLevel("bread"));

        // Back in play the HUD shows again; after the next map the money it shows is the one kept.
        string play = Run("tap BackToMap", "wait 2", "tap Stage_1", "tap Play", "wait 3", "look");
        // Playing from the map costs one stamina, and the upgrade view is gone during play.
        Assert.Contains("Stamina \"Stamina " + (stamina - 1) + "\"", play);
        Assert.DoesNotContain("UpgradeView", play);
        Assert.DoesNotContain("UpgradePatience", play);
        Assert.Contains("Money \"Money 0\"", Run("tap BackToMap", "wait 2", "tap Stage_1", "tap Play", "wait 3", "look"));
    }

    [Fact]
    public void RecipesListEveryRecipeBook()
    {
        // The book gets one entry per RecipeBook item.
        RewardsUITests.EnterWorldMap(delegate { });
        string book = Run("tap Recipes", "look");
        Assert.Equal(RecipeBook.GetAll().Length, UnityEngine.Object.FindObjectOfType<RecipeBookUI>().view.entryParent.childCount);
        Assert.Contains("RecipeName \"Bun\"", book);
    }

    [Fact]
    public void CheatMenuShowsTheWorldMapPanelAndItsButtonsChangeTheSave()
    {
        // Starting from 500 money, 15 gold and two stamina used: AddMoney adds 1000, SubGold takes
        // 10, FullStamina refills to the maximum, and UnlockStages gives stage_14 a score of 1 and
        // starts world_2's timer, which is at most 28800 seconds.
        RewardsUITests.EnterWorldMap(() => { SaveGame.money = 500; SaveGame.gold = 15; SaveGame.UseStamina(2); });
        string menu = Run("tap Cheats", "look");
        Assert.Contains("WorldMapCheats", menu);
        Assert.DoesNotContain("InGameCheats", menu);

        Run("tap CheatAddMoney", "tap CheatSubGold", "tap CheatFullStamina", "tap CheatUnlockStages");
        Assert.Equal(1500, SaveGame.money);
        Assert.Equal(5, SaveGame.gold);
        Assert.Equal(SaveGame.maxStamina, SaveGame.stamina);
        Assert.Equal(1, Stage.Get("stage_14").Score);
        Assert.InRange(World.Get("world_2").RemainingTime, 1f, 28800f);
    }

    [Fact]
    public void SimulateChapterClearsTheFirstUnfinishedWorldWithThreeStarsAndStartsTheNextOnesTimer()
    {
        // On a fresh save, SimulateChapter gives every world_0 stage three stars, claims their
        // star rewards, raises the patience upgrade to 3, and ends with 0 money. It starts
        // world_1's 14400-second timer without opening the world.
        RewardsUITests.EnterWorldMap(() => { });
        Run("tap Cheats", "tap CheatSimulateChapter");
        World first = World.Get("world_0");
        World next = World.Get("world_1");
        Assert.All(first.GetStages(), stage => Assert.Equal(3, stage.TotalStar));
        Assert.Equal(RewardValidity.AlreadyClaim, Rewards.StarRewards["stage_0"][2].Validity);
        Assert.Equal(3, first.GetPatienceUpgrade().UpgradeLevel);
        Assert.Equal(0, SaveGame.money);
        Assert.False(next.Status);
        Assert.InRange(next.RemainingTime, 14390f, 14400f);

        // Holding world_1's GoldPrice in gold, a second run opens world_1 and clears it with three
        // stars.
        SaveGame.gold = next.GoldPrice;
        Run("tap CheatSimulateChapter");
        Assert.True(next.Status);
        Assert.All(next.GetStages(), stage => Assert.Equal(3, stage.TotalStar));
    }

    [Fact]
    public void PhotoBookShowsTheChosenPhotoAndClearsItsMarkerOnClose()
    {
        // With two photos unlocked the map shows a count of 2. The book opens on the first photo's
        // big image and shows locked photo_world_2 as not interactable. Selecting photo_world_1
        // shows its description, and closing the book removes the marker.
        RewardsUITests.EnterWorldMap(() => { PhotoBook.GetAll()[0].Unlock(); PhotoBook.GetAll()[1].Unlock(); });
        Assert.Contains("PhotoCount \"2\"", Run("look"));

        string first = Run("tap Photos", "look");
        string second = Run("tap photo_world_1", "look");
        string closed = Run("tap ClosePhotobook", "look");

        Assert.Contains("PhotoName \"" + PhotoBook.GetAll()[0].Name + "\"", first);
        Assert.Contains("PhotoImage <photo_world_0_big>", first);
        Assert.Contains("photo_world_2 [button, not interactable]", first);
        Assert.Contains("PhotoDescription \"" + PhotoBook.GetAll()[1].Description + "\"", second);
        Assert.Contains("PhotoImage <photo_world_1_big>", second);
        Assert.DoesNotContain("PhotoMarker", closed);
    }
}
