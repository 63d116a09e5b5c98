using Xunit;

public class GameplayTests
{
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
        plate.Clear();
        Assert.Equal("", plate.ToString());

        // A customer orders within each slot's bounds and only what the player has unlocked.
        for (int i = 0; i < 20; i++)
        {
            wanted.Randomize();
            Assert.Single(wanted.IngredientSlots[0].Content);
            Assert.InRange(wanted.IngredientSlots[1].Content.Length, 1, 2);
            Assert.All(wanted.IngredientSlots[2].Content, ingredient => Assert.True(RecipeBook.GetByIngredientId(ingredient.Id).IsUnlocked));
        }
    }
}
