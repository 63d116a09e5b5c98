using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using CodeStage.AntiCheat.ObscuredTypes;
using Mercury;
using Mercury.Event;
using Mercury.UI;
using Mercury.Util;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// The boot and the main menu, in the scene the start builds, driven by typed commands.
/// </summary>
public class BootTests : IDisposable
{
    private const double c_day = 86400;

    private readonly TextWriter m_console = Console.Out;
    private readonly StringWriter m_log = new StringWriter();
    private readonly List<Action> m_unsubscribe = new List<Action>();

    public BootTests()
    {
        TestState.ClearMessenger();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "jfc-tests", Path.GetRandomFileName());
        Application.systemLanguage = SystemLanguage.English;
        foreach (FieldInfo uiEvent in typeof(UIEvent).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
        {
            uiEvent.SetValue(null, null);
        }
        typeof(MainMenuUI).GetField("isShown", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
        typeof(AnnouncementBroker).GetField("s_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        SaveGame.autoSave = true;
        SaveGame.Load();
        Console.SetOut(m_log);
    }

    public void Dispose()
    {
        Console.SetOut(m_console);
        m_unsubscribe.ForEach(delegate(Action unsubscribe) { unsubscribe(); });
    }

    #region Helpers

    private static void Boot()
    {
        PlayerBuild.Register();
        SceneManager.LoadScene(0);
        PlayerLoop.Step();
        PlayerLoop.Step();
    }

    private static void Play(params string[] commands)
    {
        foreach (string command in commands)
        {
            PlayerLoop.RunCommand(command, TextWriter.Null);
        }
    }

    private List<T> Listen<T>() where T : BaseMessage
    {
        List<T> received = new List<T>();
        Func<BaseMessage, bool> handler = delegate(BaseMessage message) { received.Add((T)message); return false; };
        Messenger.Instance.Subscribe<T>(handler);
        m_unsubscribe.Add(delegate { Messenger.Instance.Unsubscribe<T>(handler); });
        return received;
    }

    private static MainMenuUI Menu
    {
        get { return Object.FindObjectOfType<MainMenuUI>(); }
    }

    private static bool WorldMapShown
    {
        get { return Object.FindObjectOfType<WorldMapTopUI>().transform.GetChild(0).gameObject.activeSelf; }
    }

    private static string LogoAnimation
    {
        get { return Menu.logo.AnimationState.GetCurrent(0).Animation.name; }
    }

    #endregion

    [Fact]
    public void BootRunsInitInFullThenEachFrameStoresStaminaAndASceneChangeRefreshes()
    {
        using (ZipArchive bundle = ZipFile.Open(Path.Combine(Application.persistentDataPath, "core_data"), ZipArchiveMode.Create))
        using (StreamWriter writer = new StreamWriter(bundle.CreateEntry("localization.json").Open()))
        {
            writer.Write("{\"ui.full\": {\"en\": \"Full\", \"ja\": \"Manten\"}}");
        }
        PlayerPrefs.SetString("Localization", "ja");

        Boot();

        string log = m_log.ToString();
        Assert.DoesNotContain("Exception", log);
        Assert.Contains("IAPManager: no store to fetch localized prices from", log);
        Assert.Contains("Analytics: init", log);
        Assert.Contains("AudioController: play music bgm_menu", log);
        Assert.NotNull(IapItem.Get("com.fentaza.jfchain.10gold"));
        Assert.Equal(5, UIContext.Get<int>("stamina_global"));
        Assert.Equal(5, UIContext.Get<int>("stamina_max_global"));
        Assert.Equal("Manten", UIContext.Get<string>("stamina_time_global"));

        SaveGame.UseStamina(1);
        Play("wait 0.1");
        Assert.Equal(4, UIContext.Get<int>("stamina_global"));
        Assert.Matches("^(09:5\\d|10:00)$", UIContext.Get<string>("stamina_time_global"));

        MercuryGame game = MercuryGame.Instance;
        List<int> scenes = new List<int>();
        game.onSceneChanged += scenes.Add;
        UIContext.Store("stage_name", "stage 1");
        Object.FindObjectOfType<MainMenuManager>().ChangeToWorldMap();
        Play("wait 0.1");

        Assert.Same(game, MercuryGame.Instance);
        Assert.Equal(new[] { 0 }, scenes);
        Assert.Null(UIContext.Get<string>("stage_name"));
        Assert.Equal(2, m_log.ToString().Split("play music bgm_menu").Length - 1);
        Assert.Equal(1, m_log.ToString().Split("Analytics: init").Length - 1);
    }

    [Fact]
    public void EnterPlaysTheLogoOutThenStartsStage0WithoutAScore()
    {
        List<PrepareSceneChangeMessage> sceneChanges = Listen<PrepareSceneChangeMessage>();
        Boot();
        Assert.Equal("idle", LogoAnimation);

        Play("tap Enter");
        Assert.Equal("exit", LogoAnimation);
        Assert.Empty(sceneChanges);

        Play("wait 1");
        Assert.Equal("stage_0", Assert.Single(sceneChanges).stageID);
        Assert.False(WorldMapShown);
    }

    [Fact]
    public void EnterOpensTheWorldMapOnceStage0HasAScoreAndALaterStartGoesStraightThere()
    {
        SaveGame.SetStageScore("stage_0", 100);
        Boot();
        Assert.True(Menu.Dialog.activeSelf);
        Assert.False(WorldMapShown);

        Play("tap Enter", "wait 1");
        Assert.False(Menu.Dialog.activeSelf);
        Assert.True(WorldMapShown);

        Object.FindObjectOfType<MainMenuManager>().ChangeToWorldMap();
        Play("wait 0.1");
        Assert.False(Menu.Dialog.activeSelf);
        Assert.True(WorldMapShown);
    }

    [Fact]
    public void TheBackKeyAsksToQuitOnTheMainMenuAndLeavesTheWorldMapForIt()
    {
        SaveGame.SetStageScore("stage_0", 100);
        Boot();
        ConfirmationDialogUI confirmation = Object.FindObjectOfType<ConfirmationDialogUI>();

        Play("back");
        Assert.True(confirmation.Dialog.activeSelf);
        Assert.Equal("Quit", confirmation.Title.text);
        Play("tap No");
        Assert.False(confirmation.Dialog.activeSelf);

        Play("back", "back");
        Assert.False(confirmation.Dialog.activeSelf);
        Assert.False(PlayerLoop.QuitRequested);

        Play("tap Enter", "wait 1", "back");
        Assert.True(Menu.Dialog.activeSelf);
        Assert.False(WorldMapShown);
        Assert.Equal("enter", LogoAnimation);
        Assert.Contains("AudioController: play sfx_intro", m_log.ToString());

        Play("back", "tap Yes");
        Assert.True(PlayerLoop.QuitRequested);
    }

    [Fact]
    public void AComebackAfterThirteenDaysPaysThreeGoldOnceAtTheFirstOpening()
    {
        SaveGame.SetStageScore("stage_0", 100);
        ObscuredPrefs.SetDouble("last_play", TimeUtil.CurrentUnix - 13 * c_day);
        int gold = SaveGame.gold;
        List<ShowInfoMessage> info = Listen<ShowInfoMessage>();
        Boot();
        Assert.Equal(gold, SaveGame.gold);

        Play("tap Enter", "wait 1");
        Assert.Equal(gold + 3, SaveGame.gold);
        Assert.Equal("Welcome back! Here is 3 gold for you.", Assert.Single(info).message);

        Play("back", "tap Enter", "wait 1");
        Assert.Equal(gold + 3, SaveGame.gold);
        Assert.Single(info);
    }

    [Theory]
    [InlineData(5.9, 0)]
    [InlineData(400, 30)]
    public void TheComebackGiftNeedsMoreThanSixDaysAndPaysAtMostThirty(double daysAway, int paid)
    {
        SaveGame.SetStageScore("stage_0", 100);
        ObscuredPrefs.SetDouble("last_play", TimeUtil.CurrentUnix - daysAway * c_day);
        int gold = SaveGame.gold;
        Boot();

        Play("tap Enter", "wait 1");
        Assert.Equal(gold + paid, SaveGame.gold);
    }

    [Fact]
    public void TheFlagCyclesTheLanguagesSavesTheChoiceAndFollowsEveryChange()
    {
        Boot();
        LocalizationController controller = Object.FindObjectOfType<LocalizationController>();
        Assert.Equal("flag_en", controller.FlagImage.sprite.name);

        Play("tap Flag");
        Assert.Equal("ja", PlayerPrefs.GetString("Localization"));
        Assert.Equal("flag_ja", controller.FlagImage.sprite.name);
        Assert.Equal("終了", Localization.Get("ui.confirm_quit_game_title"));

        Play("tap Flag");
        Assert.Equal("id", PlayerPrefs.GetString("Localization"));
        Assert.Equal("flag_id", controller.FlagImage.sprite.name);

        Localization.SetLanguage("en");
        Assert.Equal("flag_en", controller.FlagImage.sprite.name);
    }

    [Fact]
    public void PauseAndQuitRecordTheLastPlayAndPauseARunningGame()
    {
        Boot();
        GameObject prefab = new GameObject("PausableMode");
        Resources.Register("PausableMode", prefab);
        prefab.AddComponent<PausableMode>();
        MercuryGame.Instance.StartGame(Resources.Load<BaseGameMode>("PausableMode"));
        ObscuredPrefs.SetDouble("last_play", 0);

        Play("pause");
        Assert.Equal(GameState.Pause, MercuryGame.Instance.ActiveGameMode.GameState);
        Assert.InRange(ObscuredPrefs.GetDouble("last_play", 0), TimeUtil.CurrentUnix - 60, TimeUtil.CurrentUnix);

        ObscuredPrefs.SetDouble("last_play", 0);
        Play("resume", "quit");
        Assert.InRange(ObscuredPrefs.GetDouble("last_play", 0), TimeUtil.CurrentUnix - 60, TimeUtil.CurrentUnix);
    }

    [Fact]
    public void ResetDataClearsThePrefsAndTheSave()
    {
        int gold = SaveGame.gold;
        Boot();
        SaveGame.gold = gold + 10;
        PlayerPrefs.SetString("Localization", "ja");
        ObscuredPrefs.SetDouble("last_play", 1);

        MercuryGame.Instance.ResetData();

        Assert.False(PlayerPrefs.HasKey("Localization"));
        Assert.Equal(-1, ObscuredPrefs.GetDouble("last_play", -1));
        SaveGame.Load();
        Assert.Equal(gold, SaveGame.gold);
    }

    /// <summary>
    /// A game mode that runs until it is paused, to see the app's pause reach the running game.
    /// </summary>
    public class PausableMode : BaseGameMode
    {
        public override string SceneName { get { return string.Empty; } }
        public override float CompletionRatio { get { return 0f; } }
        public override string CompletionString { get { return string.Empty; } }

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
