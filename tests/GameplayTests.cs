/*
 * Plays stages end to end: OpenGame boots a new player with a fixed random seed and a reset
 * TimeManager, Play sends PlayStageMessage and waits out the loading, and Serve builds an ordering
 * customer's burger by tapping ingredient slots and dragging the plate onto the customer. The
 * tests cover order matching, stage start, paying and leaving customers, saving a win and stamina,
 * perfect mode with its revive and book notifications, revive offers, pause and quit, and the
 * no-stamina dialog. Time passes only through text commands given to TestScene.Play, so waits are
 * in game seconds and objects are found by their names in the scene.
 */
using System;
using System.Linq;
using Mercury;
using Mercury.Event;
using Mercury.UI;
using UnityEngine;
using Xunit;

public class GameplayTests
{
    /// <summary>
    /// A new player in the start's scene; with cleared, stage_0 is already cleared.
    /// </summary>
    private static void OpenGame(bool cleared)
    {
        // The setup seeds Unity's random generator with 3 and resets the TimeManager so that
        // customers and orders come the same way on every run.
        TestScene.Boot(false, delegate
        {
            Mercury.Helper.TimeManager.Reset();
            UnityEngine.Random.InitState(3);
            if (cleared)
            {
                SaveGame.SetStageScore("stage_0", 150);
            }
        });
    }

    private static string Run(params string[] commands)
    {
        return TestScene.Play(commands);
    }

    private static JFCGameMode Game
    {
        // Null when no game mode runs; a running mode of another type makes the cast throw.
        get { return (JFCGameMode)MercuryGame.Instance.ActiveGameMode; }
    }

    /// <summary>
    /// Plays the stage through PlayStageMessage and waits out the loading and the start delay.
    /// </summary>
    private JFCGameMode Play(string stageId)
    {
        Messenger.Instance.TriggerMessage(new PlayStageMessage { stageId = stageId });
        Run("wait 2.2");
        return Game;
    }

    private static CustomerBehavior Ordering()
    {
        // The first customer in the shared list whose order is open, or null when none is
        // ordering.
        return CustomerBehavior.customerList.FirstOrDefault(c => c.IsOrdering);
    }

    private CustomerBehavior WaitForOrder()
    {
        // Polls in 0.2 s steps for at most 100 tries, 20 s of game time, then fails the test if
        // still no one orders.
        for (int i = 0; i < 100 && Ordering() == null; i++)
        {
            Run("wait 0.2");
        }
        Assert.NotNull(Ordering());
        return Ordering();
    }

    /// <summary>
    /// Waits for a customer who orders, puts its order on the plate and drops the plate on it.
    /// </summary>
    private CustomerBehavior Serve()
    {
        CustomerBehavior customer = WaitForOrder();
        // Taps the slot of every ingredient in every slot of the order, in the order's own
        // sequence, then drops the plate on the customer by its parent/name path.
        foreach (IIngredient ingredient in customer.Order.IngredientSlots.SelectMany(slot => slot.Content))
        {
            Run("tap Containers/slot_" + ingredient.Id);
        }
        Run("drag BurgerPlate(Clone) " + customer.transform.parent.name + "/" + customer.name);
        return customer;
    }

    [Fact]
    public void AnOrderTakesOnlyWhatItsSlotsAllowAndMatchesWhateverTheOrderOfPutting()
    {
        // Works on the catalogues directly with no scene: the plate takes one bread, a patty,
        // lettuce and cheese, while a second bread and bacon are refused.
        TestState.Fresh();
        OrderTemplate burger = OrderTemplate.Get("food_0");
        Order plate = new Order(burger);
        Assert.True(plate.AddIngredient(Ingredient.Get("cheese")));
        Assert.True(plate.AddIngredient(Ingredient.Get("patty")));
        Assert.True(plate.AddIngredient(Ingredient.Get("bread")));
        Assert.False(plate.AddIngredient(Ingredient.Get("bread")));
        Assert.True(plate.AddIngredient(Ingredient.Get("lettuce")));
        Assert.False(plate.AddIngredient(Ingredient.Get("bacon")));
        // Sort puts the contents in slot order, so a plate filled as cheese, patty, bread, lettuce
        // reads bread patty lettuce cheese.
        plate.Sort();
        Assert.Equal("bread patty lettuce cheese", plate.ToString());

        Order wanted = new Order(burger);
        foreach (string id in new[] { "bread", "patty", "lettuce", "cheese" })
        {
            wanted.AddIngredient(Ingredient.Get(id));
        }
        // Compare matches the sorted plate against an order built in slot order; one extra patty
        // on the plate breaks the match.
        Assert.True(wanted.Compare(plate));
        plate.AddIngredient(Ingredient.Get("patty"));
        Assert.False(wanted.Compare(plate));

        // A customer orders within each slot's bounds and only what the player has unlocked.
        for (int i = 0; i < 20; i++)
        {
            // Twenty draws give the randomness room to break a bound.
            wanted.Randomize();
            Assert.Single(wanted.IngredientSlots[0].Content);
            Assert.InRange(wanted.IngredientSlots[1].Content.Length, 1, 2);
            Assert.All(wanted.IngredientSlots[2].Content, ingredient => Assert.True(RecipeBook.GetByIngredientId(ingredient.Id).IsUnlocked));
        }
    }

    [Fact]
    public void AStageChosenOnTheMapPlaysAfterTheLoadingWithItsTableAndCustomers()
    {
        OpenGame(true);
        Messenger.Instance.TriggerMessage(new PlayStageMessage { stageId = "stage_3" });
        Run("wait 1");
        // The PlayStageMessage for stage_3 starts no game mode within a second; the stage that
        // plays is the one chosen on the map below.
        Assert.Null(MercuryGame.Instance.ActiveGameMode);

        // Enter leads to the map; tapping Stage_1 shows its goals, with 450 on the third star's
        // label, before Play starts it.
        Assert.Contains("StarGoal3 \"450\"", Run("tap Enter", "wait 3", "tap Stage_1", "look"));
        Run("tap Play", "wait 1.1");
        Assert.IsType<NormalGameMode>(Game);
        // Starting costs one stamina: 5 becomes 4.
        Assert.Equal(4, SaveGame.stamina);
        string look = Run("look");
        // The look output lists cheese's slot followed by <cheese_container>, the onion slot
        // without one, an empty recipe text and the displayed stage name Stage 2.
        Assert.Contains("slot_cheese [button] <cheese_container>", look);
        Assert.Contains("slot_onion [button]\n", look);
        Assert.Contains("Recipe \"\"", look);
        Assert.Contains("StageName \"Stage 2\"", look);

        // Customers come only after the start delay and the spawn's first delay.
        Run("wait 2.9");
        // 2.9 s in, no customer has come; 0.2 s more brings the first one.
        Assert.Empty(CustomerBehavior.customerList);
        Run("wait 0.2");
        Assert.Single(CustomerBehavior.customerList);
    }

    [Fact]
    public void ServedCustomersPayAWrongPlateIsShownAndTheImpatientLeave()
    {
        OpenGame(true);
        Play("stage_1");
        // The first served customer leaves, money rises above zero, the served count total_ops
        // becomes 1 and the recipe text is emptied for the next plate.
        CustomerBehavior first = Serve();
        Assert.True(first.IsLeaving);
        Assert.True(UIContext.Get<int>("money") > 0);
        Assert.Equal(1, UIContext.Get<int>("total_ops"));
        Assert.Contains("Recipe \"\"", Run("look"));

        Serve();
        // A bread put on and cleared leaves the recipe text empty again.
        Run("tap Containers/slot_bread", "tap Clear");
        Assert.Contains("Recipe \"\"", Run("look"));

        int left = 0;
        // Counts every customer that leaves from here on.
        Messenger.Instance.Subscribe<CustomerLeaveMessage>(m => { left++; return false; });
        CustomerBehavior waiting = WaitForOrder();
        // Dropping the empty plate on an ordering customer shows its wrong sign; 30 s later at
        // least one customer has run out of patience and left.
        Run("drag BurgerPlate(Clone) " + waiting.transform.parent.name + "/" + waiting.name);
        Assert.True(waiting.wrongSign.activeSelf);
        Run("wait 30");
        Assert.True(left > 0);
    }

    [Fact]
    public void AWinSavesTheResultOnceAndTheFirstStage0PlayIsFree()
    {
        OpenGame(false);
        // Without a stage_0 score, Enter goes straight into stage_0; at most ten customers are
        // served, stopping once money reaches 100.
        Run("tap Enter", "wait 3");
        for (int i = 0; i < 10 && UIContext.Get<int>("money") < 100; i++)
        {
            Serve();
        }
        JFCGameMode game = Game;
        // Sixty seconds of waiting let the stage end with a win.
        Run("wait 60");
        Assert.Equal(WinState.Win, game.WinState);
        // Stamina stays 5 because the first stage_0 play is free; the saved score equals the money
        // earned, only the first star's reward becomes claimable, latestStage moves to 1 and a
        // screenshot is kept in UIContext.
        Assert.Equal(5, SaveGame.stamina);
        Assert.Equal(UIContext.Get<int>("money"), SaveGame.GetStageScore("stage_0"));
        Assert.True(UIContext.Get<bool>("first_clear"));
        Assert.Equal(RewardValidity.ValidToClaim, UIContext.Get<RewardValidity>("gain_star_reward_0"));
        Assert.Equal(RewardValidity.InvalidToClaim, UIContext.Get<RewardValidity>("gain_star_reward_1"));
        Assert.Equal(1, SaveGame.latestStage);
        Assert.NotNull(UIContext.Get<Texture2D>("screen_shot"));
        game.EndGame();
        Assert.Equal(1, Stage.Get("stage_0").PlayCount);

        // Later plays cost stamina and a win gives it back; the cheat wins with the third star.
        Play("stage_0");
        // This time 5 becomes 4, and InstantWin brings it back to 5 with all three stars and no
        // first-clear flag.
        Assert.Equal(4, SaveGame.stamina);
        Cheat.InstantWin();
        Assert.Equal(5, SaveGame.stamina);
        Assert.Equal(3, Stage.Get("stage_0").TotalStar);
        Assert.False(UIContext.Get<bool>("first_clear"));
    }

    [Fact]
    public void PerfectModeLosesOnMaxFailRevivesAndWinsOnServedCustomersUnlockingBooksOnce()
    {
        OpenGame(true);
        // With a stage_3 score set, stage_4 plays as PerfectGameMode; 20 gold is enough for one
        // revive.
        SaveGame.SetStageScore("stage_3", 1);
        SaveGame.gold = 20;
        Assert.IsType<PerfectGameMode>(Play("stage_4"));
        Run("tap Enter", "wait 1", "tap Cheats");
        // Skipping three ordering customers ends the run and offers a revive by gold only, as no
        // rewarded video has been made ready.
        for (int i = 0; i < 3; i++)
        {
            WaitForOrder();
            Run("tap CheatInstantSkip", "wait 0.1");
        }
        Assert.Contains("ReviveGold", Run("look"));
        Assert.DoesNotContain("ReviveAds", Run("look"));
        // The revive costs 15 gold, so 20 becomes 5, and play goes on.
        Run("tap ReviveGold");
        Assert.Equal(5, SaveGame.gold);
        Assert.Equal(GameState.Run, Game.GameState);

        // Serves each ordering customer with the auto-serve cheat, else waits, for at most 1000
        // rounds, until the game is over.
        for (int i = 0; i < 1000 && Game.GameState != GameState.GameOver; i++)
        {
            Run(Ordering() != null ? "tap CheatAutoServe" : "wait 0.2");
        }
        Assert.Equal(WinState.Win, Game.WinState);
        Assert.True(RecipeBook.Get("recipe_onion").IsUnlocked);
        // The notifications then show one entry per OK tap: onion first, then egg, then a third
        // entry that is closed without being checked.
        Run("wait 1");
        Assert.Contains("CollectionName \"" + RecipeBook.Get("recipe_onion").Name, Run("look"));
        Run("tap CollectionOK", "wait 1");
        Assert.Contains("CollectionName \"" + RecipeBook.Get("recipe_egg").Name, Run("look"));
        Run("tap CollectionOK", "wait 1", "tap CollectionOK", "wait 1");

        // A second win on stage_4 unlocks nothing new, so no notification panel appears.
        Play("stage_4");
        Run("tap CheatInstantWin", "wait 2");
        Assert.DoesNotContain("CollectionBookNotificationPanel", Run("look"));

        // An entry that comes while the last one disappears waits for the animation's end.
        HeldAnimation held = new HeldAnimation();
        // HeldAnimation stores the disappear callback instead of calling it, so the first window
        // stays mid-disappearance until end is invoked by hand.
        UnityEngine.Object.FindObjectOfType<CollectionBookNotificationUI>().windowAnimation = held;
        Messenger.Instance.TriggerMessage(new ShowCollectionBookEntryMessage { entry = RecipeBook.Get("recipe_onion") });
        Run("tap CollectionOK");
        Messenger.Instance.TriggerMessage(new ShowCollectionBookEntryMessage { entry = RecipeBook.Get("recipe_egg") });
        // Ending the held animation lets the waiting egg entry show.
        held.end();
        Assert.Contains("CollectionName \"" + RecipeBook.Get("recipe_egg").Name, Run("look"));
    }

    /// <summary>
    /// Appearing and playing do nothing and never call back, disappearing only stores its callback
    /// in end, and both events ignore their subscribers.
    /// </summary>
    private class HeldAnimation : IWindowAnimation
    {
        public Action end;
        public event Action onAnimationStart { add { } remove { } }
        public event Action onAnimationEnd { add { } remove { } }
        public void DoAppearAnimation(GameObject target, Action onCompleteCallback) { }
        public void DoDisappearAnimation(GameObject target, Action onCompleteCallback) { end = onCompleteCallback; }
        public void PlayAnimation(string animationName, Action onCompleteCallback) { }
    }

    [Fact]
    public void ReviveCostsGoldGivesTimeBackOnceAndWaitsForTheGoldOfferElseSkips()
    {
        OpenGame(true);
        SaveGame.gold = 20;
        Play("stage_1");
        // With 20 gold the gold revive costs 15, leaving 5, sets the remaining time to 15 s and
        // runs time at normal speed; after 16 s the stage is lost with no second revive offer.
        Cheat.InstantLose();
        Run("wait 0.1", "tap ReviveGold");
        Assert.Equal(5, SaveGame.gold);
        Assert.Equal(15f, Game.CustomerManager.RemainingTime, 1);
        Assert.Equal(1f, Time.timeScale);
        Run("wait 16");
        Assert.Equal(WinState.Lose, Game.WinState);
        Assert.DoesNotContain("RevivePanel", Run("look"));

        // With a video ready, the panel offers the video revive.
        AdsManager.SetRewardedVideoReady(true);
        Play("stage_1");
        Cheat.InstantLose();
        Assert.Contains("ReviveAds", Run("wait 0.1", "look"));
        AdsManager.SetRewardedVideoReady(false);
        // With 5 gold left, ReviveGold cannot pay the 15, and the panel is still open 6 s later.
        Assert.Contains("RevivePanel", Run("tap ReviveGold", "wait 6", "look"));
        // Opening and then closing the gold shop ends the wait for the gold offer: 5.1 s later the
        // game is over.
        UIEvent.OpenIAPDialog(IapItem.IAPItemType.GOLD);
        Run("tap ShopClose", "wait 5.1");
        Assert.Equal(GameState.GameOver, Game.GameState);

        // A revive by video hears only its own video.
        AdsManager.SetRewardedVideoReady(true);
        Play("stage_1");
        Cheat.InstantLose();
        Assert.Contains("source=revive state=AD_WATCHED", Run("wait 0.1", "tap ReviveAds", "wait 0.1"));
        Run("tap Continue");
        Assert.Equal(GameState.Run, Game.GameState);
        AdsManager.SetRewardedVideoReady(true);
        // A video shown later, outside the revive, must not log source=revive again.
        AdsManager.ShowVideoAds(true);
        Assert.DoesNotContain("source=revive", Run("wait 0.1"));
    }

    [Fact]
    public void BackPausesAndResumesThePlateSnapsBackAndQuitEndsAsAQuit()
    {
        OpenGame(true);
        Play("stage_1");
        // Back pauses the stage and sets the time scale to 0; a second back resumes it.
        Run("back", "wait 0.1");
        Assert.Equal(GameState.Pause, Game.GameState);
        Assert.Equal(0f, Time.timeScale);
        Transform plate = ServingTable.Instance.ServingPlate.transform;
        // The plate is moved to the scene root while paused; resuming must put it back under
        // PlateRoot.
        plate.SetParent(plate.root);
        Run("back", "wait 0.1");
        Assert.Equal(GameState.Run, Game.GameState);
        Assert.Equal("PlateRoot", plate.parent.name);
        // Waits up to 20 s for two customers in the queue, then taps bread eight times before
        // pausing.
        for (int i = 0; i < 100 && Game.CustomerManager.CustomerOnQueue < 2; i++)
        {
            Run("wait 0.2");
        }
        for (int i = 0; i < 8; i++)
        {
            Run("tap Containers/slot_bread");
        }
        Run("back", "wait 0.1");
        Assert.Equal(GameState.Pause, Game.GameState);

        // The quit comes before the in-play screenshots that the ingredients scheduled.
        string log = Run("tap Quit", "wait 1");
        Assert.DoesNotContain("Exception", log);
        Assert.Equal(WinState.None, Game.WinState);
        Assert.Equal(1, Stage.Get("stage_1").PlayCount);
        Assert.Equal(0, Stage.Get("stage_1").Score);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void WithoutStaminaTheDialogOpensAndClosingItWithStaminaBackRetriesOnce()
    {
        OpenGame(true);
        // Using all five stamina makes the play request open the NoStamina dialog; closing it
        // while stamina is still empty starts nothing.
        SaveGame.UseStamina(5);
        Messenger.Instance.TriggerMessage(new PlayStageMessage { stageId = "stage_1" });
        Assert.Contains("NoStamina", Run("wait 0.1", "look"));
        Run("tap AddStaminaClose", "wait 1.1");
        Assert.Null(MercuryGame.Instance.ActiveGameMode);

        Messenger.Instance.TriggerMessage(new PlayStageMessage { stageId = "stage_1" });
        Run("wait 0.1");
        // With stamina refilled while the dialog is open, closing it retries the stage once, which
        // spends one stamina: 5 becomes 4.
        Cheat.FullStamina();
        Run("tap AddStaminaClose", "wait 1.1");
        Assert.Equal(4, SaveGame.stamina);
        Assert.NotNull(MercuryGame.Instance.ActiveGameMode);
    }
}
