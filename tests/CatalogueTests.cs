/*
 * Tests the game's catalogues: every id that stages look up must resolve, collection books keep
 * their unlocked and viewed state across reloads, ingredient upgrades spend currency and keep the
 * level, and the highest purchase price is kept. NewPlayer resets the state and initialises each
 * catalogue before a test reads it, and re-running a catalogue's Init reads its state back from
 * the save.
 */
using Fentaza.IAP;
using Xunit;

public class CatalogueTests
{
    /// <summary>
    /// Runs each catalogue's Init after the reset, so every lookup below starts from a new player's
    /// data.
    /// </summary>
    private static void NewPlayer()
    {
        TestState.Fresh();
        Customer.Init();
        Ingredient.Init();
        OrderTemplate.Init();
        RecipeBook.Init();
        PhotoBook.Init();
        DummyCollectionBook.Init();
        IapItem.Init();
        VIP.Init();
    }

    [Fact]
    public void CataloguesHoldEveryIdThatStagesAndTheirSpawnTablesLookUpAndEveryVIPTierIsASubscription()
    {
        NewPlayer();

        // For each stage the order template, every customer id in its spawn table, each book to
        // unlock and each valid ingredient's recipe entry must exist.
        foreach (var stage in Stage.GetAll())
        {
            Assert.NotNull(stage.OrderTemplate);
            Assert.All(stage.Spawn.spawnTable, id => Assert.NotNull(Customer.Get(id)));
            Assert.All(stage.BookToUnlock, book => Assert.NotNull(book));
            foreach (var slot in stage.OrderTemplate.IngredientSlots)
            {
                Assert.All(slot.ValidIngredients, ingredient => Assert.NotNull(RecipeBook.GetByIngredientId(ingredient.Id)));
            }
        }
        // Each VIP tier's product must carry the vipSub tag in the IAP catalogue.
        Assert.All(VIP.GetAll(), vip => Assert.Equal("vipSub", IapItem.Get(vip.Pid).Tag));
    }

    [Fact]
    public void CollectionBookStateIsSavedAndAStageEntryUnlocksItsPhoto()
    {
        NewPlayer();
        Assert.False(RecipeBook.Get("recipe_onion").IsUnlocked);
        var photo = PhotoBook.GetAll()[0];
        Assert.False(photo.IsUnlocked);

        // Unlocking stage_4's books and viewing the first photo, then re-running Init for both
        // books, shows the state was saved: the onion recipe and the first photo stay unlocked and
        // viewed, while the second photo stays locked.
        foreach (var book in Stage.Get("stage_4").BookToUnlock)
        {
            book.Unlock();
        }
        photo.View();
        RecipeBook.Init();
        PhotoBook.Init();

        Assert.True(RecipeBook.GetByIngredientId("onion").IsUnlocked);
        Assert.True(PhotoBook.GetAll()[0].IsUnlocked);
        Assert.True(PhotoBook.GetAll()[0].HasViewed);
        Assert.False(PhotoBook.GetAll()[1].IsUnlocked);
    }

    [Fact]
    public void IngredientUpgradeSpendsMoneyAndGoldAndSavesTheLevel()
    {
        NewPlayer();
        var patty = Ingredient.Get("patty");
        // 299 money is one short of the first upgrade's 300, so the upgrade fails.
        SaveGame.money = 299;
        Assert.False(patty.Upgrade());

        SaveGame.money = 5000;
        SaveGame.gold = 2;
        // With 5000 money and 2 gold, two upgrades cost 300 then 900 money and no gold; the third
        // fails with money left over, and succeeds only once gold is 3, which it spends entirely.
        Assert.True(patty.Upgrade());
        Assert.True(patty.Upgrade());
        Assert.False(patty.Upgrade());
        Assert.Equal(5000 - 300 - 900, SaveGame.money);
        Assert.Equal(2, SaveGame.gold);

        SaveGame.gold = 3;
        Assert.True(patty.Upgrade());
        Assert.Equal(0, SaveGame.gold);
        // No upgrade follows the third; reloading the save and the catalogue gives level 3, and
        // GetUpgradedValue(3) is 8 + 3 × 2 = 14.
        Assert.False(patty.Upgrade());
        SaveGame.Load();
        Ingredient.Init();
        Assert.Equal(3, Ingredient.Get("patty").UpgradeLevel);
        Assert.Equal(8 + 3 * 2, Ingredient.Get("patty").GetUpgradedValue(3));
    }

    [Fact]
    public void HighestSpendingIsTheHighestPriceAmongRecordedPurchases()
    {
        NewPlayer();
        Assert.Equal(0f, IapItem.HighestSpending);

        // Two test purchases, the 55-gold pack then the 10-gold one, leave the highest at 4.99,
        // and that value survives a reload of the IAP catalogue.
        IAPManager.ApprovePurchaseForTest("com.fentaza.jfchain.55gold");
        IAPManager.ApprovePurchaseForTest("com.fentaza.jfchain.10gold");
        Assert.Equal(4.99f, IapItem.HighestSpending);

        IapItem.Init();
        Assert.Equal(4.99f, IapItem.HighestSpending);
    }
}
