/*
 * Tests the game's start: TestScene.Boot opens the start scene, optionally after a setup callback
 * that writes save data, prefs or files, and TestScene.Play drives taps, key presses and waits
 * given as text commands and returns the logged text. The tests check the main menu and logo, the
 * world map, the stamina values published to UIContext, the comeback gift, the language flag, the
 * recording of the last play on pause and quit, and the data reset. Scene objects are read through
 * FindObjectOfType and the helper properties below.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using CodeStage.AntiCheat.ObscuredTypes;
using Mercury;
using Mercury.UI;
using Mercury.Util;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class BootTests
{
    /// <summary>
    /// Seconds in a day, used to put last_play that many days in the past.
    /// </summary>
    private const double c_day = 86400;

    /// <summary>
    /// Each helper searches the scene on every call, so it sees objects created after boot.
    /// </summary>
    private static MainMenuUI Menu
    {
        get { return Object.FindObjectOfType<MainMenuUI>(); }
    }

    private static bool WorldMapShown
    {
        // The world map counts as shown when the first child of the WorldMapTopUI object is
        // active.
        get { return Object.FindObjectOfType<WorldMapTopUI>().transform.GetChild(0).gameObject.activeSelf; }
    }

    private static string LogoAnimation
    {
        // Name of the animation on track 0 of the logo: the tests expect idle after boot, exit
        // after Enter and enter after coming back from the map.
        get { return Menu.logo.AnimationState.GetCurrent(0).Animation.name; }
    }

    [Fact]
    public void BootRunsInitInFullThenEachFrameStoresStaminaAndASceneChangeRefreshes()
    {
        // TestScene.Log collects everything logged during the boot, so the assertions below can
        // search it for exceptions and for the store, audio and analytics messages.
        string log = TestScene.Log(delegate
        {
            TestScene.Boot(false, delegate
            {
                // The setup writes a core_data zip holding localization.json with one key in two
                // languages and selects Japanese, so the stamina text can be checked against that
                // key's Japanese entry "Manten".
                using (ZipArchive bundle = ZipFile.Open(Path.Combine(Application.persistentDataPath, "core_data"), ZipArchiveMode.Create))
                using (StreamWriter writer = new StreamWriter(bundle.CreateEntry("localization.json").Open()))
                {
                    writer.Write("{\"ui.full\": {\"en\": \"Full\", \"ja\": \"Manten\"}}");
                }
                PlayerPrefs.SetString("Localization", "ja");
            });
        });

        Assert.DoesNotContain("Exception", log);
        Assert.Contains("IAPManager: no store to fetch localized prices from", log);
        Assert.Contains("AudioController: play music bgm_menu", log);
        // A new player starts at 5 of 5 stamina, and while stamina is full the time text is the
        // localized ui.full entry.
        Assert.Equal(5, UIContext.Get<int>("stamina_global"));
        Assert.Equal(5, UIContext.Get<int>("stamina_max_global"));
        Assert.Equal("Manten", UIContext.Get<string>("stamina_time_global"));

        // After one stamina is used and 0.1 s passes, the count drops to 4 and the time text
        // becomes a countdown from 10:00 down to 09:50, leaving room for the seconds the test
        // itself takes.
        SaveGame.UseStamina(1);
        TestScene.Play("wait 0.1");
        Assert.Equal(4, UIContext.Get<int>("stamina_global"));
        Assert.Matches("^(09:5\\d|10:00)$", UIContext.Get<string>("stamina_time_global"));

        // The change to the world map must keep the same MercuryGame instance, report scene 0 once
        // through onSceneChanged, clear stage_name from UIContext and show the map.
        MercuryGame game = MercuryGame.Instance;
        List<int> scenes = new List<int>();
        game.onSceneChanged += scenes.Add;
        UIContext.Store("stage_name", "stage 1");
        Object.FindObjectOfType<MainMenuManager>().ChangeToWorldMap();
        log += TestScene.Play("wait 0.1");

        Assert.Same(game, MercuryGame.Instance);
        Assert.Equal(new[] { 0 }, scenes);
        Assert.Null(UIContext.Get<string>("stage_name"));
        Assert.True(WorldMapShown);
        // Splitting on a phrase gives one more piece than it has occurrences (two occurrences give
        // three pieces): across both logs the menu music is logged twice, while analytics is
        // initialised only once.
        Assert.Equal(2, log.Split("play music bgm_menu").Length - 1);
        Assert.Equal(1, log.Split("Analytics: init").Length - 1);
    }

    [Fact]
    public void EnterPlaysTheLogoOutThenStartsStage0WithoutAScore()
    {
        TestScene.Boot();
        // Gathers the PrepareSceneChangeMessages sent after this call.
        List<PrepareSceneChangeMessage> sceneChanges = TestScene.Listen<PrepareSceneChangeMessage>();
        Assert.Equal("idle", LogoAnimation);

        // Tapping Enter only starts the logo's exit animation; one second later stage_0 is
        // requested and the world map stays hidden, since this player has no stage score yet.
        TestScene.Play("tap Enter");
        Assert.Equal("exit", LogoAnimation);
        Assert.Empty(sceneChanges);

        TestScene.Play("wait 1");
        Assert.Equal("stage_0", Assert.Single(sceneChanges).stageID);
        Assert.False(WorldMapShown);
    }

    [Fact]
    public void TheBackKeyAsksToQuitOnTheMainMenuAndLeavesTheWorldMapForIt()
    {
        // With a stage_0 score saved, Enter leads to the world map instead of starting stage_0.
        TestScene.Boot(false, delegate { SaveGame.SetStageScore("stage_0", 100); });
        ConfirmationDialogUI confirmation = Object.FindObjectOfType<ConfirmationDialogUI>();

        TestScene.Play("back");
        Assert.True(confirmation.Dialog.activeSelf);
        Assert.Equal("Quit", confirmation.Title.text);
        TestScene.Play("tap No");
        Assert.False(confirmation.Dialog.activeSelf);

        // Two backs open the dialog and close it again without quitting.
        TestScene.Play("back", "back");
        Assert.False(confirmation.Dialog.activeSelf);
        Assert.False(PlayerLoop.QuitRequested);

        // From the world map, back returns to the main menu: the intro sound plays, the menu
        // dialog shows again, the map hides and the logo plays its enter animation.
        TestScene.Play("tap Enter", "wait 1");
        Assert.False(Menu.Dialog.activeSelf);
        Assert.True(WorldMapShown);
        Assert.Contains("AudioController: play sfx_intro", TestScene.Play("back"));
        Assert.True(Menu.Dialog.activeSelf);
        Assert.False(WorldMapShown);
        Assert.Equal("enter", LogoAnimation);

        // Only Yes in the quit dialog sets the loop's quit request.
        TestScene.Play("back", "tap Yes");
        Assert.True(PlayerLoop.QuitRequested);
    }

    /// <summary>
    /// The cases: 13 days away pay 3 gold, 5.9 days pay nothing, and 400 days are capped at 30.
    /// </summary>
    [Theory]
    [InlineData(13, 3)]
    [InlineData(5.9, 0)]
    [InlineData(400, 30)]
    public void TheComebackGiftPaysAGoldPerStartedSixDaysAtMostThirtyOnceAtTheFirstOpening(double daysAway, int paid)
    {
        TestScene.Boot(false, delegate
        {
            SaveGame.SetStageScore("stage_0", 100);
            // last_play holds Unix seconds, so subtracting days times c_day puts the last session
            // that many days back.
            ObscuredPrefs.SetDouble("last_play", TimeUtil.CurrentUnix - daysAway * c_day);
        });
        List<ShowInfoMessage> info = TestScene.Listen<ShowInfoMessage>();
        Assert.Equal(0, SaveGame.gold);

        // The path goes to the world map, back to the menu and to the map again; the gift must be
        // paid only once, with one info message and its text in the pop-up, and the pop-up text
        // stays empty when nothing is paid.
        TestScene.Play("tap Enter", "wait 1", "back", "tap Enter", "wait 1");
        Assert.Equal(paid, SaveGame.gold);
        Assert.Equal(paid == 0 ? 0 : 1, info.Count);
        Assert.Equal(paid == 0 ? "" : "Welcome back! Here is " + paid + " gold for you.", Object.FindObjectOfType<PopUpUI>().Message.text);
    }

    [Fact]
    public void TheFlagCyclesTheLanguagesSavesTheChoiceAndFollowsEveryChange()
    {
        TestScene.Boot();
        LocalizationController controller = Object.FindObjectOfType<LocalizationController>();
        Assert.Equal("flag_en", controller.FlagImage.sprite.name);

        // Each tap moves to the next language, en then ja then id, saves it under the Localization
        // pref and swaps the flag sprite.
        TestScene.Play("tap Flag");
        Assert.Equal("ja", PlayerPrefs.GetString("Localization"));
        Assert.Equal("flag_ja", controller.FlagImage.sprite.name);
        Assert.Equal("終了", Localization.Get("ui.confirm_quit_game_title"));

        TestScene.Play("tap Flag");
        Assert.Equal("id", PlayerPrefs.GetString("Localization"));
        Assert.Equal("flag_id", controller.FlagImage.sprite.name);

        // A change made in code rather than through the flag also updates the flag sprite.
        Localization.SetLanguage("en");
        Assert.Equal("flag_en", controller.FlagImage.sprite.name);
    }

    [Fact]
    public void PauseAndQuitRecordTheLastPlayAndPauseARunningGame()
    {
        TestScene.Boot();
        // Registers a GameObject under a Resources path so that Load<BaseGameMode> can hand back
        // its PausableMode component.
        GameObject prefab = new GameObject("PausableMode");
        Resources.Register("PausableMode", prefab);
        prefab.AddComponent<PausableMode>();
        MercuryGame.Instance.StartGame(Resources.Load<BaseGameMode>("PausableMode"));
        // Clearing last_play to 0 first lets the range checks prove that pause, and later quit,
        // wrote a fresh Unix time within the last minute.
        ObscuredPrefs.SetDouble("last_play", 0);

        TestScene.Play("pause");
        Assert.Equal(GameState.Pause, MercuryGame.Instance.ActiveGameMode.GameState);
        Assert.InRange(ObscuredPrefs.GetDouble("last_play", 0), TimeUtil.CurrentUnix - 60, TimeUtil.CurrentUnix);

        ObscuredPrefs.SetDouble("last_play", 0);
        TestScene.Play("resume", "quit");
        Assert.InRange(ObscuredPrefs.GetDouble("last_play", 0), TimeUtil.CurrentUnix - 60, TimeUtil.CurrentUnix);
    }

    [Fact]
    public void ResetDataClearsThePrefsAndTheSave()
    {
        TestScene.Boot();
        SaveGame.gold = 10;
        PlayerPrefs.SetString("Localization", "ja");
        ObscuredPrefs.SetDouble("last_play", 1);

        // ResetData must delete the plain pref, the ObscuredPrefs value and the saved gold;
        // SaveGame.Load reads the gold back from the save instead of trusting memory.
        MercuryGame.Instance.ResetData();

        Assert.False(PlayerPrefs.HasKey("Localization"));
        Assert.Equal(-1, ObscuredPrefs.GetDouble("last_play", -1));
        SaveGame.Load();
        Assert.Equal(0, SaveGame.gold);
    }

    /// <summary>
    /// A game mode that runs until it is paused, to see the app's pause reach the running game.
    /// </summary>
    public class PausableMode : BaseGameMode
    {
        /// <summary>
        /// The mode loads no scene and reports no progress.
        /// </summary>
        public override string SceneName { get { return string.Empty; } }
        public override float CompletionRatio { get { return 0f; } }
        public override string CompletionString { get { return string.Empty; } }

        /// <summary>
        /// Starting sets the state to Run and marks the mode pausable; the test expects the app's
        /// pause to reach PauseGame here.
        /// </summary>
        public override void StartGame(params object[] parameter)
        {
            GameState = GameState.Run;
            IsPausable = true;
        }

        public override void PauseGame()
        {
            GameState = GameState.Pause;
        }

        public override void ResumeGame()
        {
            GameState = GameState.Run;
        }

        public override void EndGame()
        {
            GameState = GameState.GameOver;
        }
    }
}
