/*
 * Static front for gift and help traffic, with each static method forwarding to the hidden
 * singleton instance. Fetch methods go through SocialFeature and first check login. Daily send and
 * request history is keyed by concatenating an object id with a friend id and goes through
 * TimeUtil.IsUniqueToday. Claimed help is recorded as a flag in ObscuredPrefs under the help id
 * plus the helper id. The parameterless GetHelpRequests fans out one request per world and merges
 * the results before calling back.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Mercury.Social;
using Mercury.Util;
using UnityEngine;
using Utilities;

public class GiftingManager : HiddenSingleton<GiftingManager> {
    public const string HEARTS_ID = "YOUR_HEARTS_OBJECT_ID";

    /// <summary>
    /// Keeps the manager alive across scene loads, so the static calls still reach an instance.
    /// </summary>
    private void Awake() {
        DontDestroyOnLoad(this);
    }

    public static void GetLifeGifts(System.Action<List<ReceivedGift>> onComplete) {
        Instance._GetLifeGifts(onComplete);
    }

    public static void GetLifeRequest(System.Action<List<RequestedGift>> onComplete) {
        Instance._GetLifeRequest(onComplete);
    }

    public static void LogGiftTransaction(string objectId, List<string> friendIds) {
        Instance._LogGiftTransaction(objectId, friendIds);
    }

    public static bool IsAlreadySentToday(string friendId, string giftId) {
        return Instance._IsAlreadySentToday(friendId, giftId);
    }

    public static void LogRequestTransaction(string objectId, List<string> friendIds) {
        Instance._LogRequestTransaction(objectId, friendIds);
    }

    public static bool IsAlreadyRequestedToday(string friendId, string requestId) {
        return Instance._IsAlreadyRequestedToday(friendId, requestId);
    }

    public static void LogClaimedHelp(string helpId, string helperId) {
        Instance._LogClaimedHelp(helpId, helperId);
    }

    public static bool IsAlreadyHelp(string helpId, string helperId) {
        return Instance._IsAlreadyHelp(helpId, helperId);
    }

    public static void GetHelpGifts(string helpId, System.Action<List<ReceivedGift>> onComplete) {
        Instance._GetHelpGifts(helpId, onComplete);
    }

    /// <summary>
    /// Starts one fetch per world. Each callback adds any non-empty result to mergedList and
    /// increments count. Once count reaches the world count, onComplete gets the merged list. For
    /// example, with 3 worlds that return 2, null and 1 items, the third callback delivers a 3-item
    /// list.
    /// </summary>
    public static void GetHelpRequests(System.Action<List<RequestedGift>> onComplete) {
        World[] worlds = World.GetAll();
        List<RequestedGift> mergedList = new List<RequestedGift>();
        int exptectedCount = worlds.Length;
        int count = 0;

        for(int i = 0; i < worlds.Length; i++) {
            Instance._GetHelpRequests(worlds[i].HelpId, (requestedGift) => {
                // Null or empty results still count toward completion, so a world with nothing to
                // report doesn't hold up the merged callback.
                if (requestedGift != null && requestedGift.Count > 0) { 
                    mergedList.AddRange(requestedGift);
                }
                count++;

                if(count >= exptectedCount) {
                    if(onComplete != null) {
                        onComplete.Invoke(mergedList);
                    }
                }
            });
        }
    }

    public static void GetHelpRequests(string helpId, System.Action<List<RequestedGift>> onComplete) {
        Instance._GetHelpRequests(helpId, onComplete);
    }

    /// <summary>
    /// Records each recipient under objectId + friendID by calling IsUniqueToday with its default
    /// second argument.
    /// </summary>
    private void _LogGiftTransaction(string objectId, List<string> friendIds) {
        foreach (string friendID in friendIds) {
            string trId = objectId + friendID;
            TimeUtil.IsUniqueToday(trId);
        }
    }

    /// <summary>
    /// The key uses the same order, gift id then friend id, as the logging method, so the two
    /// match. The check passes false, unlike the logging call.
    /// </summary>
    private bool _IsAlreadySentToday(string friendID, string giftId) {
        string trId = giftId + friendID;
        return !TimeUtil.IsUniqueToday(trId, false);
    }

    /// <summary>
    /// The "_request" suffix keeps request keys apart from gift keys that share the same object and
    /// friend ids.
    /// </summary>
    private void _LogRequestTransaction(string objectId, List<string> friendIds) {
        foreach (string friendID in friendIds) {
            string trId = objectId + friendID + "_request";
            TimeUtil.IsUniqueToday(trId);
        }
    }

    private bool _IsAlreadyRequestedToday(string friendId, string requestId) {
        string trId = requestId + friendId + "_request";
        return !TimeUtil.IsUniqueToday(trId, false);
    }

    /// <summary>
    /// Unlike the daily checks, this flag has no day boundary and stays set until the prefs are
    /// cleared.
    /// </summary>
    private void _LogClaimedHelp(string helpId, string helperId) {
        string trId = helpId + helperId;
        ObscuredPrefs.SetBool(trId, true);
    }

    private bool _IsAlreadyHelp(string helpId, string helperId) {
        string trId = helpId + helperId;
        return ObscuredPrefs.GetBool(trId);
    }

    /// <summary>
    /// When not logged in, onComplete gets null right away and nothing is fetched. A null result
    /// from the fetch is logged as a count of 0 and still passed on as null.
    /// </summary>
    private void _GetLifeGifts(System.Action<List<ReceivedGift>> onComplete) {
        Debug.Log("<color=orange>Fetching gift notification</color>");
        if (!SocialFeature.IsLogin) {
            if (onComplete != null) {
                onComplete.Invoke(null);
            }
            return;
        }
        SocialFeature.FetchReceivedGift(HEARTS_ID, (data) => {
            Debug.Log("<color=orange>Fetching gift notification complete</color>");
            if (onComplete != null) {
                Debug.Log("<color=orange>Gift life count : " + (data != null ? data.Count : 0) + "</color>");
                onComplete.Invoke(data);
            }
        });
    }

    private void _GetLifeRequest(System.Action<List<RequestedGift>> onComplete) {
        Debug.Log("<color=orange>Fetching request notification</color>");
        if (!SocialFeature.IsLogin) {
            if (onComplete != null) {
                onComplete.Invoke(null);
            }
            return;
        }
        SocialFeature.FetchRequestedGift(HEARTS_ID, (data) => {
            Debug.Log("<color=orange>Fetching request notification complete</color>");
            if (onComplete != null) {
                Debug.Log("<color=orange>Request life count : " + (data != null ? data.Count : 0) + "</color>");
                onComplete.Invoke(data);
            }
        });
    }

    /// <summary>
    /// Same flow as the life fetch, but queried by the given help id instead of HEARTS_ID.
    /// </summary>
    private void _GetHelpGifts(string helpId, System.Action<List<ReceivedGift>> onComplete) {
        Debug.Log("<color=orange>Fetching gift notification</color>");
        if (!SocialFeature.IsLogin) {
            if (onComplete != null) {
                onComplete.Invoke(null);
            }
            return;
        }
        SocialFeature.FetchReceivedGift(helpId, (data) => {
            Debug.Log("<color=orange>Fetching gift notification complete</color>");
            if (onComplete != null) {
                Debug.Log("<color=orange>Gift help count : " + (data != null ? data.Count : 0) + "</color>");
                onComplete.Invoke(data);
            }
        });
    }

    private void _GetHelpRequests(string helpId, System.Action<List<RequestedGift>> onComplete) {
        Debug.Log("<color=orange>Fetching request notification</color>");
        if (!SocialFeature.IsLogin) {
            if (onComplete != null) {
                onComplete.Invoke(null);
            }
            return;
        }
        SocialFeature.FetchRequestedGift(helpId, (data) => {
            Debug.Log("<color=orange>Fetching request notification complete</color>");
            if (onComplete != null) {
                Debug.Log("<color=orange>Request help count : " + (data != null ? data.Count : 0) + "</color>");
                onComplete.Invoke(data);
            }
        });
    }
}
