/*
 * Fills the detail panel from a collection-book entry, or blanks it for null. It also frees the
 * big icon of the entry it replaces.
 */
using UnityEngine;
using UnityEngine.UI;


public class CollectionBookView : AbstractCollectionBookView
{
  #region Public Properties

  public Text activeEntryName;
  public Image activeEntryImage;
  public Text activeEntryDesc;

  #endregion


  #region AbstractCollectionBookView Implementation

  protected override void UpdateActiveView(ICollectionBook data)
  {
    if (data != null)
    {
      activeEntryName.text = data.Name;
      activeEntryImage.sprite = data.BigIcon;
      activeEntryDesc.text = data.Description;

      // The old icon is freed only when a different entry takes its place, so showing the same
      // entry again keeps its sprite loaded.
      if (m_activeEntry != null && m_activeEntry != data)
      {
        m_activeEntry.UnloadBigIcon();
      }
    }
    else
    {
      activeEntryName.text = null;
      activeEntryImage.sprite = null;
      activeEntryDesc.text = null;

      if (m_activeEntry != null)
      {
        m_activeEntry.UnloadBigIcon();
      }
    }

    m_activeEntry = data;
  }

  #endregion
}
