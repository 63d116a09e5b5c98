/*
 * Tests the tutorial system in three settings: the vault tutorial on the real world map,
 * hand-built groups of steps with If and Loop modules under a TutorialController, and the drag
 * prompt's looping finger with its surrogate drag targets. The nested Step and Looper classes
 * record what runs in the shared s_log. Each test that reads s_log clears it first, and the group
 * test checks the exact order of its entries.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class TutorialTests
{
    /// <summary>
    /// Static so the nested classes can write to it. Because all tests share it, it is cleared
    /// before each test that checks it.
    /// </summary>
    private static readonly List<string> s_log = new List<string>();

    private class Step : AbstractTutorial
    {
        /// <summary>
        /// Logs the controller's Param, which prints empty for plain steps and holds the pass
        /// number for looped ones.
        /// </summary>
        protected override void _StartTutorial() { s_log.Add("start " + Controller.Param); }
        protected override void _EndTutorial() { s_log.Add("end " + Controller.Param); }
    }

    /// <summary>
    /// Keeps the loop going while fewer than three passes are done, and passes the current pass
    /// number to the looped step through the controller's Param.
    /// </summary>
    private class Looper : ILooper
    {
        private Loop m_loop;
        private int m_pass;
        public bool CheckLoopCondition() { return m_pass < 3; }
        public void Init(Loop loopTutorial) { m_loop = loopTutorial; }
        public void DeInit() { s_log.Add("deinit"); }
        public void Next() { m_pass++; }
        public void SetLoopParam() { m_loop.Controller.Param = m_pass; }
    }

    [Fact]
    public void TheVaultTutorialWaitsUntilNoRewardWaitsAndIsThenClosedForGood()
    {
        // Claiming a reward starts the vault tutorial. Once the lucky draw and chest claims leave
        // nothing waiting, the tutorial logs its closing. A new group built for the same id then
        // reports done, so the done state outlives the group instance.
        RewardsUITests.EnterWorldMap(delegate { });
        var tutorial = TutorialController.Instance.GetTutorial("tutorial_vault");

        RewardsUITests.Run("tap Claim#2", "wait 0.1");
        Assert.True(tutorial.IsStarted);
        Assert.Contains("Tutorial tutorial_vault closed", RewardsUITests.Run("tap LuckyDrawItem(Clone)/Claim", "tap ChestL", "wait 0.1"));
        Assert.True(new TutorialGroup("tutorial_vault", true).IsDone);
    }

    [Fact]
    public void GroupsRunStepsThroughIfAndLoopAndFinishAllTutorialEndsAndClosesThem()
    {
        TestState.Fresh();
        VIP.Init();
        Rewards.Init();
        s_log.Clear();
        var first = new Step();
        var looped = new Step();
        // The step inside the If adds nothing to the expected log below. The looped step is a
        // single instance that is run again for each pass.
        var running = new TutorialGroup("tutorial_a", true, first, new If(new RewardEmptyChecker(), new Step()), new Loop(new Looper(), looped));
        new GameObject("Tutorial").AddComponent<TutorialController>().modules = new[] { running, new TutorialGroup("tutorial_b", false) };
        // One loop step lets the controller start the first step of the running group.
        PlayerLoop.Step();

        // Ending the first step leads through the If to pass 0 of the loop, and ending that pass
        // starts pass 1. FinishAllTutorial then ends the open step, deinitialises the looper, and
        // marks both groups done, including tutorial_b, which never ran.
        first.EndTutorial();
        looped.EndTutorial();
        Cheat.FinishAllTutorial();
        Assert.Equal(new[] { "start ", "end ", "start 0", "end 0", "start 1", "end 1", "deinit" }, s_log);
        Assert.True(new TutorialGroup("tutorial_a", true).IsDone && new TutorialGroup("tutorial_b", false).IsDone);
    }

    [Fact]
    public void DragPromptLoopsItsFingerAndArrowAndItsSurrogatesPassTheDragOn()
    {
        TestState.Fresh();
        s_log.Clear();
        new GameObject("EventSystem").AddComponent<EventSystem>();
        // The prompt is assembled by hand: a finger child, an arrow whose width grows in steps of
        // arrowStepSize, an animator, and the two surrogates that stand in for the real drag and
        // drop targets.
        var prompt = new GameObject("DragPrompt").AddComponent<DragPrompt>();
        var finger = new GameObject("Finger").transform;
        finger.SetParent(prompt.transform);
        prompt.arrow = new GameObject("Arrow", typeof(RectTransform)).GetComponent<RectTransform>();
        prompt.arrowStepSize = 40;
        prompt.animator = prompt.gameObject.AddComponent<Animator>();
        prompt.dragSurrogate = new GameObject("DragSurrogate").AddComponent<UIDragSurrogate>();
        prompt.dropSurrogate = new GameObject("DropSurrogate").AddComponent<UIDropSurrogate>();
        var plate = new GameObject("Plate", typeof(Image)).AddComponent<GraphicNotifier>();
        plate.onEndDrag += (graphic, data) => s_log.Add("dragged");
        var customer = new GameObject("Customer").AddComponent<SendMessageOnDrop>();
        customer.messageSender = customer.GetComponent<Mercury.Event.MessageSender>();
        customer.scaleOnExit = Vector3.zero;

        // The path runs from (0,0) to (1.3,0). After 0.5 s the finger is about halfway (0.6 to
        // 0.7) and the arrow about 60 wide. After another 0.6 s the finger has looped back near
        // the start.
        prompt.SetTarget(plate, customer, Vector2.zero, new Vector2(1.3f, 0));
        PlayerLoop.Run(0.5f);
        Assert.InRange(finger.position.x, 0.6f, 0.7f);
        Assert.InRange(prompt.arrow.rect.width, 55f, 65f);
        PlayerLoop.Run(0.6f);
        Assert.InRange(finger.position.x, 0f, 0.2f);
        // Dragging one surrogate onto the other passes the end of the drag to the plate and the
        // drop to the customer. The customer then applies its scaleOnExit of zero.
        RewardsUITests.Run("drag DragSurrogate DropSurrogate");
        Assert.Equal(new[] { "dragged" }, s_log);
        Assert.Equal(Vector3.zero, customer.transform.localScale);

        // After ClearTarget the finger returns to its local origin and a surrogate drag no longer
        // reaches the plate, so the log keeps its single entry.
        prompt.ClearTarget();
        PlayerLoop.Run(0.5f);
        RewardsUITests.Run("drag DragSurrogate DropSurrogate");
        Assert.Equal(Vector3.zero, finger.localPosition);
        Assert.Single(s_log);
    }
}
