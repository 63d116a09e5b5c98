using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class EngineTests
{
    public EngineTests()
    {
        PlayerLoop.Reset();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "EngineTests", Path.GetRandomFileName());
        Recorder.Log.Clear();
    }

    public class Recorder : MonoBehaviour
    {
        public static readonly List<string> Log = new List<string>();
        public GameObject child;
        public Recorder outside;
        [SerializeField]
        private Recorder m_self;
        private int m_notSerialized;

        public Recorder Self { get { return m_self; } set { m_self = value; } }
        public int NotSerialized { get { return m_notSerialized; } set { m_notSerialized = value; } }

        private void Record(string message) { Log.Add(gameObject.name + "." + message); }
        private void Awake() { Record("Awake"); }
        private void OnEnable() { Record("OnEnable"); }
        private void Start() { Record("Start"); }
        private void Update() { Record("Update"); }
        private void OnDisable() { Record("OnDisable"); }
        private void OnDestroy() { Record("OnDestroy"); }
        private void OnLevelWasLoaded(int level) { Record("OnLevelWasLoaded " + level); }

        public IEnumerator Routine()
        {
            Record("begin " + Time.frameCount);
            yield return null;
            Record("next " + Time.frameCount);
            yield return new WaitForSeconds(0.1f);
            Record("waited " + Time.frameCount);
            yield return Nested();
            Record("end " + Time.frameCount);
        }

        private IEnumerator Nested()
        {
            yield return null;
            Record("nested " + Time.frameCount);
        }
    }

    public class Plate : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IDropHandler
    {
        public void OnBeginDrag(PointerEventData data) { Recorder.Log.Add("begin " + name); }
        public void OnDrag(PointerEventData data) { Recorder.Log.Add("drag " + Input.GetMouseButton(0)); }
        public void OnEndDrag(PointerEventData data) { Recorder.Log.Add("end " + name); }
        public void OnDrop(PointerEventData data) { Recorder.Log.Add("drop " + data.pointerDrag.name + " on " + name); }
    }

    [Fact]
    public void MessagesFollowUnityOrderAndDestroyWaitsForTheEndOfTheFrame()
    {
        GameObject gameObject = new GameObject("a");
        Recorder recorder = gameObject.AddComponent<Recorder>();
        Assert.Equal(new[] { "a.Awake", "a.OnEnable" }, Recorder.Log);

        PlayerLoop.Step();
        Object.Destroy(gameObject);
        Assert.True(gameObject != null);
        PlayerLoop.Step();

        Assert.Equal(new[] { "a.Awake", "a.OnEnable", "a.Start", "a.Update", "a.Update", "a.OnDisable", "a.OnDestroy" }, Recorder.Log);
        Assert.True(gameObject == null);
        Assert.True(recorder == null);
        Assert.False(recorder);
        Assert.NotNull((object)recorder);
    }

    [Fact]
    public void SetActiveCascadesToChildrenAndAwakesLateComponents()
    {
        GameObject parent = new GameObject("parent");
        GameObject child = new GameObject("child");
        child.transform.SetParent(parent.transform);
        parent.SetActive(false);
        child.AddComponent<Recorder>();
        Assert.Empty(Recorder.Log);
        Assert.False(child.activeInHierarchy);

        parent.SetActive(true);
        parent.SetActive(false);

        Assert.Equal(new[] { "child.Awake", "child.OnEnable", "child.OnDisable" }, Recorder.Log);
        Assert.True(child.activeSelf);
        Assert.Same(child.transform, parent.transform.Find("child"));
    }

    [Fact]
    public void InstantiateClonesAPrefabAndPointsInnerReferencesAtTheClones()
    {
        Recorder outside = new GameObject("outside").AddComponent<Recorder>();
        GameObject prefab = new GameObject("prefab");
        Resources.Register("Prefabs/prefab", prefab);
        GameObject child = new GameObject("inner");
        child.transform.SetParent(prefab.transform);
        Recorder recorder = prefab.AddComponent<Recorder>();
        recorder.child = child;
        recorder.outside = outside;
        recorder.Self = recorder;
        recorder.NotSerialized = 7;
        Recorder.Log.Clear();

        Recorder clone = Object.Instantiate(Resources.Load<GameObject>("Prefabs/prefab")).GetComponent<Recorder>();

        Assert.Equal("prefab(Clone)", clone.name);
        Assert.Same(clone.transform.GetChild(0).gameObject, clone.child);
        Assert.Equal("inner", clone.child.name);
        Assert.Same(clone, clone.Self);
        Assert.Same(outside, clone.outside);
        Assert.Equal(0, clone.NotSerialized);
        Assert.Equal(new[] { "prefab(Clone).Awake", "prefab(Clone).OnEnable" }, Recorder.Log);
    }

    [Fact]
    public void CoroutinesWaitFramesScaledSecondsAndNestedRoutines()
    {
        Recorder recorder = new GameObject("c").AddComponent<Recorder>();
        Recorder.Log.Clear();
        Time.timeScale = 0.5f;

        recorder.StartCoroutine(recorder.Routine());
        PlayerLoop.Run(1f);

        // 0.1 s at half speed is 10 frames of 0.02 s.
        Assert.Equal(new[] { "c.begin 0", "c.next 1", "c.waited 11", "c.nested 12", "c.end 12" }, Recorder.Log.FindAll(delegate(string line) { return !line.EndsWith("Update") && !line.EndsWith("Start"); }));
    }

    [Fact]
    public void PlayerPrefsAreKeptPerPersistentDataPath()
    {
        string first = Application.persistentDataPath;
        PlayerPrefs.SetInt("coins", 5);
        PlayerPrefs.SetString("name", "chef");

        Application.persistentDataPath = Path.Combine(first, "other");
        Assert.False(PlayerPrefs.HasKey("coins"));
        Application.persistentDataPath = first;
        PlayerLoop.Reset();

        Assert.Equal(5, PlayerPrefs.GetInt("coins", 0));
        Assert.Equal(0f, PlayerPrefs.GetFloat("name", 0f));
        PlayerPrefs.DeleteAll();
        Assert.Equal("none", PlayerPrefs.GetString("name", "none"));
    }

    [Fact]
    public void ResourcesFindRegisteredAssetsThenDataFilesThenBlankSprites()
    {
        string folder = Path.Combine(System.AppContext.BaseDirectory, "Resources", "EngineTests");
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, "table.json"), "{\"a\":1}");
        try
        {
            Assert.Equal("{\"a\":1}", Resources.Load<TextAsset>("EngineTests/table").text);
            Assert.Equal("table", Resources.Load<TextAsset>("EngineTests/table").name);
            TextAsset registered = new TextAsset("registered");
            Resources.Register("EngineTests/table", registered);
            Assert.Same(registered, Resources.Load<TextAsset>("EngineTests/table"));
            Assert.Null(Resources.Load<TextAsset>("EngineTests/missing"));

            Sprite sprite = Resources.Load<Sprite>("Icons/coin");
            Assert.Equal("coin", sprite.name);
            Assert.Same(sprite, Resources.Load<Sprite>("Icons/coin"));
        }
        finally
        {
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void LoadSceneKeepsDontDestroyOnLoadAndBuildsTheSceneBeforeAwake()
    {
        Recorder kept = null;
        Recorder built = null;
        SceneManager.Register(new[] { "Boot", "Menu" }, delegate(string scene)
        {
            built = new GameObject(scene).AddComponent<Recorder>();
            Recorder.Log.Add(scene + " built");
        });
        SceneManager.LoadScene(0);
        PlayerLoop.Step();
        Recorder boot = built;
        kept = new GameObject("kept").AddComponent<Recorder>();
        Object.DontDestroyOnLoad(kept.gameObject);
        Recorder.Log.Clear();

        SceneManager.LoadScene("Menu");
        PlayerLoop.Step();

        Assert.True(boot == null);
        Assert.True(kept != null);
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Contains("Boot.OnDestroy", Recorder.Log);
        Assert.Equal(new[] { "Menu built", "Menu.Awake", "Menu.OnEnable", "kept.OnLevelWasLoaded 1", "Menu.OnLevelWasLoaded 1" }, Recorder.Log.GetRange(Recorder.Log.IndexOf("Menu built"), 5));
    }

    [Fact]
    public void TypedTouchesReachHandlersUpTheHierarchyWhileAnEventSystemIsEnabled()
    {
        EventSystem eventSystem = new GameObject("EventSystem").AddComponent<EventSystem>();
        GameObject button = new GameObject("Enter", typeof(RectTransform));
        button.AddComponent<Button>().onClick.AddListener(delegate { Recorder.Log.Add("click"); });
        GameObject label = new GameObject("Label", typeof(RectTransform));
        label.transform.SetParent(button.transform);
        label.AddComponent<Text>().text = "Go";
        new GameObject("plate").AddComponent<Plate>();
        new GameObject("customer").AddComponent<Plate>();
        StringWriter output = new StringWriter();

        PlayerLoop.RunCommand("tap Label", output);
        PlayerLoop.RunCommand("drag plate customer", output);
        eventSystem.enabled = false;
        PlayerLoop.RunCommand("tap Enter/Label", output);
        PlayerLoop.RunCommand("look", output);

        Assert.Equal(new[] { "click", "begin plate", "drag True", "drag True", "drag True", "drag True", "drag True", "drop plate on customer", "end plate" }, Recorder.Log);
        Assert.Contains("Enter [button]", output.ToString());
        Assert.Contains("  Label \"Go\"", output.ToString());
    }
}
