/*
 * Builds every dummy collection book from the dummy_collection_book resource on the first lookup
 * and keeps them in a static map by id.
 */
using System.Collections.Generic;
using UnityEngine;
using Mercury.Util;

/// <summary>
/// Stands in for the photo of the same id, whose unlocked state it shares.
/// </summary>
public class DummyCollectionBook : BaseCollectionBook
{
    private static Dictionary<string, DummyCollectionBook> s_books;
    private static bool s_isInitialized;

    private DummyCollectionBook(JSONObject data) : base(data)
    {
    }

    public static DummyCollectionBook Get(string id)
    {
        if (!s_isInitialized)
        {
            Init();
        }

        DummyCollectionBook book = null;
        // An unknown id gives null.
        s_books.TryGetValue(id, out book);
        return book;
    }

    /// <summary>
    /// Calling Init again rebuilds the map from the resource.
    /// </summary>
    public static void Init()
    {
        var data = ResourceManager.Load<TextAsset>("dummy_collection_book");
        var json = new JSONObject(data.text);

        s_books = new Dictionary<string, DummyCollectionBook>();
        for (int i = 0; i < json.Count; i++)
        {
            var book = new DummyCollectionBook(json[i]);
            // Dictionary.Add throws on a repeated id, so the resource's ids must be unique.
            s_books.Add(book.Id, book);
        }

        s_isInitialized = true;
    }
}
