/*
 * Holds one collection book entry read from a JSON object: its id, group, text keys and icon
 * paths. Name and Description go through Localization on each read. Icon loads its sprite on each
 * read, while BigIcon keeps the sprite it loaded. An entry counts as unlocked if the data said so
 * or Unlock has run, and View records that it was seen.
 */
using UnityEngine;
using Mercury.Util;

/// <summary>
/// Unlocked and viewed states are saved in PlayerPrefs by entry id, so entries of different
/// books with one id share them.
/// </summary>
public abstract class BaseCollectionBook : ICollectionBook
{
    private readonly string m_id;
    private readonly string m_group;
    private readonly string m_name;
    private readonly string m_desc;
    private readonly string m_iconString;
    private readonly string m_bigIconString;
    private readonly bool m_isUnlockedAtStart;
    private Sprite m_bigIcon;

    protected BaseCollectionBook(JSONObject data)
    {
        m_id = data["book_id"].str;
        m_group = data["group"].str;
        m_name = data["name"].str;
        m_desc = data["desc"].str;
        m_iconString = data["icon"].str;
        m_bigIconString = data["big_icon"].str;
        // A missing unlocked key gives false rather than reading b on null.
        var unlocked = data["unlocked"];
        m_isUnlockedAtStart = unlocked != null && unlocked.b;
    }

    public string Id
    {
        get { return m_id; }
    }

    public string GroupName
    {
        get { return m_group; }
    }

    public string Name
    {
        get { return Localization.Get(m_name); }
    }

    public string Description
    {
        get { return Localization.Get(m_desc); }
    }

    public Sprite Icon
    {
        get { return ResourceManager.Load<Sprite>(m_iconString); }
    }

    /// <summary>
    /// Loaded on first use and kept until UnloadBigIcon.
    /// </summary>
    public Sprite BigIcon
    {
        get
        {
            if (m_bigIcon == null)
            {
                m_bigIcon = ResourceManager.Load<Sprite>(m_bigIconString);
            }
            return m_bigIcon;
        }
    }

    public string IconString
    {
        get { return m_iconString; }
    }

    public string BigIconString
    {
        get { return m_bigIconString; }
    }

    public bool IsUnlocked
    {
        // The flag from the data cannot be turned off; the PlayerPrefs key can only add to it.
        get { return m_isUnlockedAtStart || PlayerPrefs.GetInt(m_id + "_unlocked", 0) == 1; }
    }

    public bool HasViewed
    {
        get { return PlayerPrefs.GetInt(m_id + "_viewed", 0) == 1; }
    }

    public void Unlock()
    {
        PlayerPrefs.SetInt(m_id + "_unlocked", 1);
    }

    public void UnloadBigIcon()
    {
        // Only drops the cached reference; the next BigIcon read loads the sprite again.
        m_bigIcon = null;
    }

    public void View()
    {
        PlayerPrefs.SetInt(m_id + "_viewed", 1);
    }
}
