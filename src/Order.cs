using System;

public class Order : IOrder
{
    public Order(OrderTemplate template) { throw new NotImplementedException(); }
    public bool AddIngredient(Ingredient ingredient) { throw new NotImplementedException(); }
    public void Clear() { throw new NotImplementedException(); }
    public void Sort() { throw new NotImplementedException(); }
    public IIngredientSlot[] IngredientSlots { get { throw new NotImplementedException(); } }
    public bool Compare(IOrder other) { throw new NotImplementedException(); }
}
