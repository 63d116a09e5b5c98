/*
 * Fills a list of collection book entries from data and shows one of them in the active view.
 * SetData replaces all earlier entries with buttons built from entryPrefab, and each button shows
 * its book when pressed. The first unlocked book is then shown at once. Subclasses draw the active
 * view in UpdateActiveView.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A locked entry shows no icon and cannot be pressed; a shown entry is marked viewed.
/// </summary>
public abstract class AbstractCollectionBookView : MonoBehaviour
{
    public GameObject entryPrefab;
    public Transform entryParent;

    protected ICollectionBook m_activeEntry;

    private readonly List<GameObject> m_entries = new List<GameObject>();

    public void SetData(ICollectionBook[] data)
    {
        // Clears the entries of an earlier call so they do not pile up.
        foreach (GameObject entry in m_entries)
        {
            Destroy(entry);
        }
        m_entries.Clear();

        ICollectionBook first = null;
        foreach (ICollectionBook book in data)
        {
            // A per-iteration copy for the click lambda to capture.
            ICollectionBook entryBook = book;
            GameObject entry = Instantiate(entryPrefab);
            entry.name = book.Id;
            entry.transform.SetParent(entryParent);
            entry.GetComponent<Image>().sprite = book.IsUnlocked ? book.Icon : null;

            Button button = entry.GetComponent<Button>();
            button.interactable = book.IsUnlocked;
            button.AddOnClickListener(() => ShowEntry(entryBook));
            m_entries.Add(entry);

            if (first == null && book.IsUnlocked)
            {
                first = book;
            }
        }

        // Gets null if no book is unlocked, and View is then skipped.
        ShowEntry(first);
    }

    protected abstract void UpdateActiveView(ICollectionBook data);

    private void ShowEntry(ICollectionBook data)
    {
        UpdateActiveView(data);
        if (data != null)
        {
            data.View();
        }
    }
}
