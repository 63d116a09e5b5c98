using System.IO;
using System.Linq;
using Mercury;
using Mercury.Event;
using Mercury.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameplayTests
{
    private readonly StringWriter m_output = new StringWriter();

    /// <summary>
    /// A new player in the start's scene; with cleared, stage_0 is already cleared.
    /// </summary>
    private static void OpenGame(bool cleared)
    {
        TestState.Fresh();
        Mercury.Helper.TimeManager.Reset();
        UnityEngine.Random.InitState(3);
        if (cleared)
        {
            SaveGame.SetStageScore("stage_0", 150);
        }
        PlayerBuild.Register();
        SceneManager.LoadScene(0);
        PlayerLoop.Step();
    }

    private string Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            PlayerLoop.RunCommand(command, m_output);
        }
        return m_output.ToString();
    }

    private static JFCGameMode Game
    {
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
        return CustomerBehavior.customerList.FirstOrDefault(c => c.IsOrdering);
    }

    /// <summary>
    /// Waits for a customer who orders, puts its order on the plate and drops the plate on it.
    /// </summary>
    private CustomerBehavior Serve()
    {
        while (Ordering() == null)
        {
            Run("wait 0.2");
        }
        CustomerBehavior customer = Ordering();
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
        TestState.Fresh();
        OrderTemplate burger = OrderTemplate.Get("food_0");
        Order plate = new Order(burger);
        Assert.True(plate.AddIngredient(Ingredient.Get("cheese")));
        Assert.True(plate.AddIngredient(Ingredient.Get("patty")));
        Assert.True(plate.AddIngredient(Ingredient.Get("bread")));
        Assert.False(plate.AddIngredient(Ingredient.Get("bread")));
        Assert.True(plate.AddIngredient(Ingredient.Get("lettuce")));
        Assert.False(plate.AddIngredient(Ingredient.Get("bacon")));
        plate.Sort();
        Assert.Equal("bread patty lettuce cheese", plate.ToString());

        Order wanted = new Order(burger);
        foreach (string id in new[] { "bread", "patty", "lettuce", "cheese" })
        {
            wanted.AddIngredient(Ingredient.Get(id));
        }
        Assert.True(wanted.Compare(plate));
        plate.AddIngredient(Ingredient.Get("patty"));
        Assert.False(wanted.Compare(plate));

        // A customer orders within each slot's bounds and only what the player has unlocked.
        for (int i = 0; i < 20; i++)
        {
            wanted.Randomize();
            Assert.Single(wanted.IngredientSlots[0].Content);
            Assert.InRange(wanted.IngredientSlots[1].Content.Length, 1, 2);
            Assert.All(wanted.IngredientSlots[2].Content, ingredient => Assert.True(RecipeBook.GetByIngredientId(ingredient.Id).IsUnlocked));
        }
    }

    [Fact]
    public void PlayingAStageLoadsItsGameModeTableAndCustomers()
    {
        OpenGame(true);
        Messenger.Instance.TriggerMessage(new PlayStageMessage { stageId = "stage_3" });
        Run("wait 1");
        Assert.Null(MercuryGame.Instance.ActiveGameMode);

        Messenger.Instance.TriggerMessage(new PlayStageMessage { stageId = "stage_1" });
        Run("wait 1.1");
        Assert.IsType<NormalGameMode>(Game);
        Assert.Equal(4, SaveGame.stamina);
        string look = Run("look");
        Assert.Contains("slot_cheese [button] <cheese_container>", look);
        Assert.Contains("slot_onion [button]\n", look);
        Assert.Contains("BurgerPlate(Clone) [drag]", look);
        Assert.Equal("Stage 2", UIContext.Get<string>("stage_name"));

        // Customers come only after the start delay and the spawn's first delay.
        Run("wait 2.9");
        Assert.Empty(CustomerBehavior.customerList);
        Run("wait 0.2");
        Assert.Single(CustomerBehavior.customerList);
    }

    [Fact]
    public void ServedCustomersPayAWrongPlateIsShownAndTheImpatientLeave()
    {
        OpenGame(true);
        Play("stage_1");
        CustomerBehavior first = Serve();
        Assert.True(first.IsLeaving);
        Assert.True(UIContext.Get<int>("money") > 0);
        Assert.Equal(1, UIContext.Get<int>("total_ops"));
        Assert.Contains("Recipe \"\"", Run("look"));

        CustomerBehavior second = Serve();
        Run("tap Containers/slot_bread", "tap Clear");
        Assert.Contains("Recipe \"\"", Run("look"));

        int left = 0;
        Messenger.Instance.Subscribe<CustomerLeaveMessage>(m => { left++; return false; });
        while (Ordering() == null)
        {
            Run("wait 0.2");
        }
        CustomerBehavior waiting = Ordering();
        Run("drag BurgerPlate(Clone) " + waiting.transform.parent.name + "/" + waiting.name);
        Assert.True(waiting.wrongSign.activeSelf);
        Run("wait 30");
        Assert.True(left > 0);
    }
}
