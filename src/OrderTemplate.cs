using System;
using UnityEngine;

public class OrderTemplate
{
    public IIngredientSlot[] IngredientSlots { get { throw new NotImplementedException(); } }
    public GameObject Plate { get { throw new NotImplementedException(); } }
    public static OrderTemplate Get(string id) { throw new NotImplementedException(); }
    public static void Init() { throw new NotImplementedException(); }
}
