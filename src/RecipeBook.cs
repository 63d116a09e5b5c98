/*
 * Loads recipe books from the "recipe_book" text asset. Init fills an id-keyed table and an array
 * in asset order together, and Get and GetAll call it on first use. GetByIngredientId scans that
 * array in order. It returns the first book whose ingredient id matches, or null when none does.
 */
using System.Collections.Generic;
using UnityEngine;
using Mercury.Util;

/// <summary>
/// The serving table offers an ingredient only once its recipe is unlocked.
/// </summary>
public class RecipeBook : BaseCollectionBook
{
    private static Dictionary<string, RecipeBook> s_books;
    private static RecipeBook[] s_bookList;
    private static bool s_isInitialized;

    private readonly string m_ingredientId;

    private RecipeBook(JSONObject data) : base(data)
    {
        m_ingredientId = data["ingredient_id"].str;
    }

    public static RecipeBook Get(string id)
    {
        if (!s_isInitialized)
        {
            Init();
        }

        RecipeBook book = null;
        s_books.TryGetValue(id, out book);
        return book;
    }

    public static RecipeBook[] GetAll()
    {
        if (!s_isInitialized)
        {
            Init();
        }
        return s_bookList;
    }

    public static RecipeBook GetByIngredientId(string ingredientId)
    {
        var books = GetAll();
        for (int i = 0; i < books.Length; i++)
        {
            if (books[i].m_ingredientId.Equals(ingredientId))
            {
                return books[i];
            }
        }
        return null;
    }

    public static void Init()
    {
        var data = ResourceManager.Load<TextAsset>("recipe_book");
        var json = new JSONObject(data.text);

        s_books = new Dictionary<string, RecipeBook>();
        s_bookList = new RecipeBook[json.Count];
        for (int i = 0; i < json.Count; i++)
        {
            var book = new RecipeBook(json[i]);
            // A repeated id makes Add throw before the flag is set, so the next lookup retries the
            // whole load.
            s_books.Add(book.Id, book);
            s_bookList[i] = book;
        }

        s_isInitialized = true;
    }
}
