/// <summary>
/// A slot of an order: its contents and the ingredients allowed.
/// </summary>
public interface IIngredientSlot
{
    IIngredient[] Content { get; }
    IIngredient[] ValidIngredients { get; }
}
