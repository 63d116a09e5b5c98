/*
 * Keeps the texts of one language, read from the "localization" resource as JSON, behind the
 * static Get. SetLanguage parses that resource only when no table is cached, builds the current
 * language's map from it and tells onChangeLanguage's listeners. Until SetLanguage or Init has
 * run, Get hands every key back unchanged.
 */
using System;
using System.Collections.Generic;
using Mercury.Util;
using UnityEngine;

/// <summary>
/// A key without a text in the language comes back as the key itself.
/// </summary>
public class Localization
{
    /// <summary>
    /// Parsed once and shared by each language switch until Init clears it.
    /// </summary>
    private static JSONObject s_table;
    private static Localization s_current;

    public readonly string id;
    private readonly Dictionary<string, string> m_texts;

    public static event Action<Localization> onChangeLanguage;

    private Localization(string language, JSONObject table)
    {
        id = language;
        m_texts = new Dictionary<string, string>();
        // Each table entry maps language ids to texts; an entry missing this language, or holding
        // a non-string, is skipped, so Get falls back to its key.
        for (int i = 0; i < table.Count; i++)
        {
            var text = table[i][language];
            if (text != null && text.type == JSONObject.Type.STRING)
            {
                m_texts[table.keys[i]] = text.str;
            }
        }
    }

    public static string Get(string key)
    {
        string text;
        // A null key comes back as null.
        if (s_current == null || key == null || !s_current.m_texts.TryGetValue(key, out text))
        {
            return key;
        }
        return text;
    }

    /// <summary>
    /// Reads the data file again (a downloaded bundle may have replaced it).
    /// </summary>
    public static void Init(string language)
    {
        s_table = null;
        SetLanguage(language);
    }

    public static void SetLanguage(string language)
    {
        if (s_table == null)
        {
            s_table = new JSONObject(ResourceManager.Load<TextAsset>("localization").text);
        }

        s_current = new Localization(language, s_table);
        if (onChangeLanguage != null)
        {
            onChangeLanguage(s_current);
        }
    }
}
