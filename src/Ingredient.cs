using System;
using UnityEngine;

public class Ingredient : IIngredient
{
    public string Audio { get { throw new NotImplementedException(); } }
    public Sprite ContainerImage { get { throw new NotImplementedException(); } }
    public string Id { get { throw new NotImplementedException(); } }
    public string SlotName { get { throw new NotImplementedException(); } }
    public Sprite TableImage { get { throw new NotImplementedException(); } }
    public static Ingredient Get(string id) { throw new NotImplementedException(); }
    public static void Init() { throw new NotImplementedException(); }
    public bool Upgrade() { throw new NotImplementedException(); }
    public Sprite Effect { get { throw new NotImplementedException(); } }
}
