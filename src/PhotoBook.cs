/*
 * Builds one PhotoBook per entry of the "photo_book" text asset, in asset order, into a static
 * array. GetAll fills it on its first call. Init can also be called directly to reload it. Each
 * entry's fields come from the BaseCollectionBook constructor.
 */
using UnityEngine;
using Mercury.Util;

/// <summary>
/// A photo is unlocked through the DummyCollectionBook entry of the same id.
/// </summary>
public class PhotoBook : BaseCollectionBook
{
    private static PhotoBook[] s_bookList;
    private static bool s_isInitialized;

    private PhotoBook(JSONObject data) : base(data)
    {
    }

    public static PhotoBook[] GetAll()
    {
        if (!s_isInitialized)
        {
            Init();
        }
        return s_bookList;
    }

    public static void Init()
    {
        var data = ResourceManager.Load<TextAsset>("photo_book");
        var json = new JSONObject(data.text);

        s_bookList = new PhotoBook[json.Count];
        for (int i = 0; i < json.Count; i++)
        {
            s_bookList[i] = new PhotoBook(json[i]);
        }

        s_isInitialized = true;
    }
}
