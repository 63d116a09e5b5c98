/*
 * Ingredient as seen by orders: an id and an effect sprite.
 */
using UnityEngine;

public interface IIngredient
{
    Sprite Effect { get; }
    string Id { get; }
}
