using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Mercury;
using Mercury.Event;
using Mercury.Helper;
using Mercury.UI;
using Mercury.Util;
using Mercury.Social;
using Mercury.StatSystem;
using UniRx;
using RSG;
using CustomScoreBoard;
using Utilities;
using WellaRo;
using CustomEventQueue;
using DaikonForge.Tween;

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
