/*
 * Shows collection-book entries in a notification dialog, one at a time. Entries that arrive while
 * one is on screen wait in a queue. When the window's disappear animation ends, or at once when
 * there is no animation, AutoDisplayNextEntry shows the next queued entry or hides the dialog.
 */
using System.Collections.Generic;

using Mercury.Event;

using UnityEngine;
using UnityEngine.UI;


public class CollectionBookNotificationUI : UIDialogWindow
{
  public Image icon;
  public Text collectionName;

  /// <summary>
  /// Stays non-null while an entry is shown, and this is what sends new messages to the queue
  /// instead of the screen.
  /// </summary>
  private ICollectionBook m_displayedEntry = null;
  private Queue<ICollectionBook> m_collectionQueue = new Queue<ICollectionBook>();

  #region Unity Implementation

  private void OnEnable()
  {
    Messenger.Instance.Subscribe<ShowCollectionBookEntryMessage>(OnMessageReceived);
  }

  private void OnDisable()
  {
    if (Messenger.Instance != null)
    {
      Messenger.Instance.Unsubscribe<ShowCollectionBookEntryMessage>(OnMessageReceived);
    }
  }

  #endregion


  #region Private Methods

  private void AutoDisplayNextEntry()
  {
    // Cleared only once the disappear animation ends, so an entry that arrives while it plays
    // waits in the queue and DisplayEntry accepts the next one dequeued here.
    m_displayedEntry = null;
    if (m_collectionQueue.Count > 0)
    {
      DisplayEntry(m_collectionQueue.Dequeue());
    }
    else
    {
      Dialog.SetActive(false);
    }
  }

  private void DisplayEntry(ICollectionBook entry)
	{
    // The guard stops a call from replacing a visible entry, so callers must clear this field
    // first.
    if (m_displayedEntry == null)
    {
      m_displayedEntry = entry;

      icon.sprite = entry.BigIcon;
      collectionName.text = entry.Name;

      Activate();
    }
	}

  #endregion


  #region UIDialogWindow Implementation

  protected override bool OnMessageReceived(Mercury.Event.BaseMessage message)
  {
    var collectionMessage = (ShowCollectionBookEntryMessage)(message);

    if (m_displayedEntry != null)
    {
      m_collectionQueue.Enqueue(collectionMessage.entry);
    }
    else
    {
      DisplayEntry(collectionMessage.entry);
    }

    return false;
  }

  protected override void DisappearAnimation()
  {
    if (windowAnimation != null)
    {
      windowAnimation.DoDisappearAnimation(
          Dialog, AutoDisplayNextEntry);
    }
    else
    {
      // With no animation set, the queue still advances right away in the same order.
      AutoDisplayNextEntry();
    }
  }

  #endregion
}
