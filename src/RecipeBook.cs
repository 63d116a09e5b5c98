using System;
using UnityEngine;

public class RecipeBook : ICollectionBook
{
    public bool IsUnlocked { get { throw new NotImplementedException(); } }
    public static RecipeBook Get(string id) { throw new NotImplementedException(); }
    public static RecipeBook[] GetAll() { throw new NotImplementedException(); }
    public static RecipeBook GetByIngredientId(string ingredientId) { throw new NotImplementedException(); }
    public static void Init() { throw new NotImplementedException(); }
    public void Unlock() { throw new NotImplementedException(); }
    public void UnloadBigIcon() { throw new NotImplementedException(); }
    public string Id { get { throw new NotImplementedException(); } }
    public string GroupName { get { throw new NotImplementedException(); } }
    public string Name { get { throw new NotImplementedException(); } }
    public string Description { get { throw new NotImplementedException(); } }
    public Sprite Icon { get { throw new NotImplementedException(); } }
    public Sprite BigIcon { get { throw new NotImplementedException(); } }
    public string IconString { get { throw new NotImplementedException(); } }
    public string BigIconString { get { throw new NotImplementedException(); } }
    public bool HasViewed { get { throw new NotImplementedException(); } }
    public void View() { throw new NotImplementedException(); }
}
