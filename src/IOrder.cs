/// <summary>
/// An order built from ingredient slots, comparable with another order.
/// </summary>
public interface IOrder
{
    IIngredientSlot[] IngredientSlots { get; }
    bool Compare(IOrder other);
}
