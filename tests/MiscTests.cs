/*
 * Tests assorted components: CobaPromise's login chain, the secure types and package check
 * screens, the pointer, text, index, sound and VR cursor helpers, and the layout, property,
 * orientation and persistence utilities. Each fact clears shared state with TestState.Fresh first.
 * Frames are advanced with PlayerLoop.Step, and scripted input goes through TestScene.Play, whose
 * returned text the assertions search.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using coba.promise;
using RSG;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Xunit;

public class MiscTests
{
    /// <summary>
    /// Logs pointer enter and exit, so the test can check that the VR cursor's trigger contact
    /// raises them.
    /// </summary>
    public class Hover : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        public readonly List<string> log = new List<string>();
        public void OnPointerEnter(PointerEventData data) { log.Add("enter"); }
        public void OnPointerExit(PointerEventData data) { log.Add("exit"); }
    }

    /// <summary>
    /// Calls a non-public instance method by name through reflection. It is used to deliver trigger
    /// callbacks that the cursor declares privately.
    /// </summary>
    private static void Message(Component component, string method, params object[] arguments)
    {
        component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(component, arguments);
    }

    [Fact]
    public void CobaPromiseRunsEverySubscribedPromiseInOrderOnceItsControllersRegistered()
    {
        TestState.Fresh();
        Promise pending = new Promise();
        // This subscribed promise is never resolved.
        PromiseManager.Subscribe(delegate { Console.WriteLine("first, left pending"); return pending; });
        CobaPromise coba = new GameObject("CobaPromise").AddComponent<CobaPromise>();

        // Before the first frame only the subscribed promise's line is logged; controllers A to C
        // join only after a step has run.
        Assert.Equal("first, left pending\n", TestScene.Log(delegate { coba.OnLoginCompleted("before Start"); }).Replace("\r", ""));
        PlayerLoop.Step();
        string log = TestScene.Log(delegate { coba.OnLoginCompleted("logged in"); }).Replace("\r", "");

        // The subscribed promise runs first, then A, B and C in turn, each logging its login line
        // and then its resolve line. All of this happens while the first promise is still pending.
        Assert.Equal("first, left pending\nController A Do Something On Login: \nOn Controller A Promise Resolved\n"
            + "Controller B Do Something On Login: \nOn Controller B Promise Resolved\n"
            + "Controller C Do Something On Login: \nOn Controller C Promise Resolved\n", log);
        Assert.Equal(PromiseState.Pending, pending.CurState);

        // A new component's controllers take the place of the destroyed one's.
        UnityEngine.Object.Destroy(coba.gameObject);
        // The replacement component produces exactly the same log, so the destroyed component's
        // controllers do not run a second time.
        CobaPromise again = new GameObject("CobaPromise").AddComponent<CobaPromise>();
        PlayerLoop.Step();
        Assert.Equal(log, TestScene.Log(delegate { again.OnLoginCompleted("logged in"); }).Replace("\r", ""));
    }

    [Fact]
    public void SecureTypesScreenShowsAndChangesItsValuesThroughLookAndTap()
    {
        TestState.Fresh();
        new GameObject("SecureTypesTest").AddComponent<SecureTypesTest>();
        PlayerLoop.Step();
        // securedInteger starts at 600.
        Assert.Contains("(GUI) \"securedInteger: 600\"", TestScene.Play("look"));

        // securedPrefsString is tapped twice and unSecuredPrefsString once, so they end as "++"
        // and "+". securedInteger goes from 600 to 601.
        string look = TestScene.Play("tap securedInteger++", "tap securedFloat++", "tap securedString++", "tap securedPrefsString++",
            "tap unSecuredPrefsString++", "tap securedPrefsString++", "look");

        Assert.Contains("(GUI) \"unSecuredInteger: 500\"", look);
        Assert.Contains("(GUI) \"securedInteger: 601\"", look);
        // The sum is worked out in float, so the expected text is formatted the same way the
        // screen formats its value.
        Assert.Contains("(GUI) \"securedFloat: " + (2.5f + 0.1f) + "\"", look);
        Assert.Contains("(GUI) \"securedString: secureString1\"", look);
        Assert.Contains("(GUI) \"securedPrefsString: ++\"", look);
        // After the restart, SecurePrefs still returns "++", while PlayerPrefs has nothing under
        // that key. The secured value is therefore not kept as plain PlayerPrefs text, unlike the
        // unsecured one.
        PlayerLoop.Reset();
        Assert.Equal("++", SecurePrefs.GetString("securedPrefsString"));
        Assert.Equal("", PlayerPrefs.GetString("securedPrefsString"));
        Assert.Equal("+", PlayerPrefs.GetString("unSecuredPrefsString"));
    }

    [Fact]
    public void PackageCheckScreenShowsWhetherTheAppIsInstalled()
    {
        TestState.Fresh();
        // The package starts out uninstalled, and the finally block uninstalls it again so other
        // tests see the same starting point.
        AndroidJavaObject.UninstallPackage("com.fentaza.dagelancermat");
        try
        {
            Text notInstalled = new GameObject("DisplayText").AddComponent<Text>();
            new GameObject("PackageCheckTest").AddComponent<PackageCheckTest>().DisplayText = notInstalled;
            // Each screen checks at its first frame, so the first one runs before the install and
            // the second one after it.
            PlayerLoop.Step();
            AndroidJavaObject.InstallPackage("com.fentaza.dagelancermat");
            Text installed = new GameObject("DisplayText").AddComponent<Text>();
            new GameObject("PackageCheckTest").AddComponent<PackageCheckTest>().DisplayText = installed;
            PlayerLoop.Step();

            Assert.Equal("Dagelan Cermat in not installed", notInstalled.text);
            Assert.Equal("Dagelan Cermat is installed", installed.text);
        }
        finally
        {
            AndroidJavaObject.UninstallPackage("com.fentaza.dagelancermat");
        }
    }

    [Fact]
    public void UiHelpersRelayPointerEventsPickTextsAndIndexesPlaySoundsAndMoveTheVRCursor()
    {
        TestState.Fresh();
        // A fixed seed makes the random picks below the same on every run.
        UnityEngine.Random.InitState(7);
        VRInputModule.cursorPosition = Vector3.zero;
        new GameObject("EventSystem").AddComponent<EventSystem>();
        List<string> events = new List<string>();
        GameObject plate = new GameObject("Plate");
        Image image = plate.AddComponent<Image>();
        GraphicNotifier notifier = plate.AddComponent<GraphicNotifier>();
        notifier.onPointerDown += delegate(Graphic graphic, PointerEventData data) { events.Add("down " + (graphic == image)); };
        notifier.onBeginDrag += delegate(Graphic graphic, PointerEventData data) { events.Add("begin"); };
        notifier.onDrag += delegate(Graphic graphic, PointerEventData data) { events.Add("drag"); };
        notifier.onPointerUp += delegate(Graphic graphic, PointerEventData data) { events.Add("up"); };
        notifier.onEndDrag += delegate(Graphic graphic, PointerEventData data) { events.Add("end " + (graphic == image)); };
        // One drag produces down, begin, five drags, up and end, and the Image is the graphic
        // passed to the handlers.
        TestScene.Play("drag Plate 300,400");
        Assert.Equal(new[] { "down True", "begin", "drag", "drag", "drag", "drag", "drag", "up", "end True" }, events);

        GameObject textObject = new GameObject("Tip");
        // The object stays inactive while target and texts are set, so the pick made on activation
        // already sees them.
        textObject.SetActive(false);
        TextRandomizer randomizer = textObject.AddComponent<TextRandomizer>();
        randomizer.target = textObject.AddComponent<Text>();
        randomizer.texts = new[] { "a", "b", "c" };
        textObject.SetActive(true);
        Assert.Contains(randomizer.target.text, randomizer.texts);
        // With isLocalized set, the chosen entry is treated as a key, and ui.full becomes "Full".
        randomizer.texts = new[] { "ui.full" };
        randomizer.isLocalized = true;
        randomizer.Randomize();
        Assert.Equal("Full", randomizer.target.text);

        PlaySound sound = new GameObject("Sound").AddComponent<PlaySound>();
        sound.audioId = "click";
        sound.Play();
        // Playing creates a child named "AudioObject click" under the AudioController.
        Assert.NotNull(AudioController.Instance.transform.Find("AudioObject click"));

        Animator animator = new GameObject("Chef").AddComponent<Animator>();
        IndexRandomizer index = new IndexRandomizer();
        // With min 2 and max 5, every one of 20 draws falls in 2 to 4, so max is exclusive, as in
        // Unity's integer Random.Range.
        index.min = 2;
        index.max = 5;
        for (int i = 0; i < 20; i++)
        {
            index.OnStateEnter(animator, default(AnimatorStateInfo), 0);
            Assert.InRange(animator.GetInteger("index"), 2, 4);
        }

        VRCursor cursor = new GameObject("Cursor").AddComponent<VRCursor>();
        cursor.transform.position = new Vector3(0f, 0f, 2f);
        cursor.xSens = 0.01f;
        cursor.ySens = 0.02f;
        GameObject panel = new GameObject("Panel");
        Collider collider = panel.AddComponent<Collider>();
        Hover hover = panel.AddComponent<Hover>();
        int clicks = 0;
        panel.AddComponent<Button>().onClick.AddListener(delegate { clicks++; });
        // Only the drag made between the enter and exit messages clicks the panel's button, so
        // clicks ends at 1 and the hover log holds one enter and one exit.
        Message(cursor, "OnTriggerEnter", collider);
        TestScene.Play("drag 100,100 600,200");
        Message(cursor, "OnTriggerExit", collider);
        TestScene.Play("drag 100,100 600,200");
        Assert.Equal(new[] { "enter", "exit" }, hover.log);
        Assert.Equal(1, clicks);
        Assert.True(new Vector3(6f, 3f, 2f) == cursor.transform.position);
        // After both drags the cursor sits at (6, 3, 2), keeping its z of 2, and
        // VRInputModule.cursorPosition mirrors its position.
        Assert.True(VRInputModule.cursorPosition == cursor.transform.position);
    }

    [Fact]
    public void LayoutHelpersOrientationAndPersistentObjects()
    {
        TestState.Fresh();
        Screen.orientation = ScreenOrientation.Portrait;
        GameObject canvas = new GameObject("Canvas", typeof(RectTransform));
        RectTransform from = new GameObject("From", typeof(RectTransform)).GetComponent<RectTransform>();
        RectTransform to = new GameObject("To", typeof(RectTransform)).GetComponent<RectTransform>();
        from.SetParent(canvas.transform);
        to.SetParent(new GameObject("Holder", typeof(RectTransform)).transform);
        to.parent.SetParent(canvas.transform);
        ((RectTransform)to.parent).anchoredPosition = new Vector2(-200f, 50f);
        from.anchoredPosition = new Vector2(120f, 340f);
        to.pivot = new Vector2(0f, 1f);
        // switchToRectTransform gives the anchoredPosition that puts to at from's world position,
        // even though their parents differ and to's pivot is (0, 1).
        to.anchoredPosition = from.switchToRectTransform(to);
        Assert.True(from.position == to.position);

        Color color = Color.white;
        // Each setter returns false and leaves the field alone when the new value equals the old
        // one, including null to null. Otherwise it assigns the value and returns true.
        Assert.False(SetPropertyUtility.SetColor(ref color, Color.white));
        Assert.True(SetPropertyUtility.SetColor(ref color, Color.black) && color.Equals(Color.black));
        string text = null;
        Assert.False(SetPropertyUtility.SetClass(ref text, null));
        Assert.True(SetPropertyUtility.SetClass(ref text, "a") && text == "a");
        int number = 1;
        Assert.False(SetPropertyUtility.SetStruct(ref number, 1));
        Assert.True(SetPropertyUtility.SetStruct(ref number, 2) && number == 2);

        List<string> items = new List<string> { "a", "b", "c", "d" };
        // The item at index 2, "c", moves to the front and the rest keep their order.
        items.MoveItemAtIndexToFront(2);
        Assert.Equal(new[] { "c", "a", "b", "d" }, items);

        new GameObject("Essentials").AddComponent<Essentials>();
        new GameObject("Music").AddComponent<PersistentObject>();
        // Portrait is the orientation in force at this first frame, and resume restores it.
        PlayerLoop.Step();
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        TestScene.Play("pause");
        // Pausing leaves the orientation changed, while resuming puts Portrait back.
        Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
        TestScene.Play("resume");
        Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);

        // Loading Gameplay creates an object named Gameplay. The look shows that Music, which has
        // a PersistentObject, survives the scene change and Essentials does not.
        SceneManager.Register(new[] { "Menu", "Gameplay" }, delegate(string scene) { new GameObject(scene); });
        SceneManager.LoadScene("Gameplay");
        PlayerLoop.Step();
        string look = TestScene.Play("look");
        Assert.Contains("Music", look);
        Assert.Contains("Gameplay", look);
        Assert.DoesNotContain("Essentials", look);
    }
}
