/*
 * Persists, per world id, the list of received help gifts through Storage, loading it once on
 * Awake and saving again after each added gift.
 */
using Mercury.Social;
using Mercury.Util.Storage;
using System.Collections.Generic;
using Utilities;

public class HelpGiftLogger : MonoBehaviourSingleton<HelpGiftLogger> {
    private const string GiftLogSaveName = "GiftLogSaveName20165468";

    private Dictionary<string, List<ReceivedGift>> giftLog;

    private void Awake() {
        DontDestroyOnLoad(this);
        // Loads the saved dictionary, using an empty one as the default value passed to Storage.
        giftLog = Storage.Deserialize(GiftLogSaveName, new Dictionary<string, List<ReceivedGift>>());
    }

    /// <summary>
    /// Adds to the world's existing list or creates a one-item list, then reserializes the whole
    /// dictionary.
    /// </summary>
    public void SaveGiftLog(string worldMapId, ReceivedGift giftModel) {
        if (giftLog.ContainsKey(worldMapId)) {
            giftLog[worldMapId].Add(giftModel);
        } else {
            List<ReceivedGift> gifts = new List<ReceivedGift>();
            gifts.Add(giftModel);
            giftLog.Add(worldMapId, gifts);
        }

        Storage.Serialize(GiftLogSaveName, giftLog);
    }

    /// <summary>
    /// Returns the stored list itself, not a copy, or null if the world has no gifts logged.
    /// </summary>
    public List<ReceivedGift> GetWorldHelpGifter(string worldMapId) {
        if (giftLog.ContainsKey(worldMapId)) {
            return giftLog[worldMapId];
        }
        return null;
    }
}
