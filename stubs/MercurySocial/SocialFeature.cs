// Stand-in for the Mercury social service (sign-in, friends, gifts and requests between friends): logged out until a test or the player logs in; the session's friends, gifts and requests are held in memory and answered on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mercury.Social
{
    public static class SocialFeature
    {
        private class Profile : IProfile
        {
            public string Id { get; set; }
            public string Name { get; set; }
            public string PhotoUrl { get; set; }
        }

        private static Profile s_me;
        private static readonly List<IProfile> s_friends = new List<IProfile>();
        private static List<IProfile> s_loadedFriends;
        private static readonly List<ReceivedGift> s_receivedGifts = new List<ReceivedGift>();
        private static readonly List<RequestedGift> s_requestedGifts = new List<RequestedGift>();
        private static readonly List<KeyValuePair<string, ReceivedGift>> s_sentGifts = new List<KeyValuePair<string, ReceivedGift>>();

        public static event Action OnLoggedIn;

        public static bool IsLogin
        {
            get { return s_me != null; }
        }

        public static IProfile Me
        {
            get { return s_me; }
        }

        /// <summary>
        /// The friends loaded by the last FetchFriends; empty before it answers.
        /// </summary>
        public static List<IProfile> Friends
        {
            get { return s_loadedFriends ?? new List<IProfile>(); }
        }

        #region Stand-in extras

        /// <summary>
        /// Stand-in extra: the player signs in; the session starts with no friends, gifts or requests.
        /// </summary>
        public static void LogIn(string id, string name)
        {
            LogOut();
            s_me = new Profile { Id = id, Name = name };
            Debug.Log("SocialFeature: logged in as " + name);
            if (OnLoggedIn != null)
            {
                OnLoggedIn();
            }
        }

        /// <summary>
        /// Stand-in extra: ends the session and forgets its friends, gifts and requests.
        /// </summary>
        public static void LogOut()
        {
            s_me = null;
            s_friends.Clear();
            s_loadedFriends = null;
            s_receivedGifts.Clear();
            s_requestedGifts.Clear();
            s_sentGifts.Clear();
        }

        /// <summary>
        /// Stand-in extra: a friend on the server; the game sees it after its next FetchFriends.
        /// </summary>
        public static void AddFriend(string id, string name, string photoUrl)
        {
            s_friends.Add(new Profile { Id = id, Name = name, PhotoUrl = photoUrl });
        }

        /// <summary>
        /// Stand-in extra: a gift that someone sent to the player under objectId.
        /// </summary>
        public static ReceivedGift AddReceivedGift(string objectId, string senderId, string senderName)
        {
            ReceivedGift gift = new ReceivedGift { objectId = objectId, senderId = senderId, senderName = senderName };
            s_receivedGifts.Add(gift);
            return gift;
        }

        /// <summary>
        /// Stand-in extra: a request that someone sent to the player under objectId.
        /// </summary>
        public static RequestedGift AddRequestedGift(string objectId, string requesterId, string requesterName)
        {
            RequestedGift request = new RequestedGift { objectId = objectId, requesterId = requesterId, requesterName = requesterName };
            s_requestedGifts.Add(request);
            return request;
        }

        /// <summary>
        /// Stand-in extra: the gifts the player has sent to recipientId, as that friend receives them.
        /// </summary>
        public static List<ReceivedGift> GetSentGifts(string recipientId)
        {
            List<ReceivedGift> gifts = new List<ReceivedGift>();
            foreach (KeyValuePair<string, ReceivedGift> sent in s_sentGifts)
            {
                if (sent.Key == recipientId)
                {
                    gifts.Add(sent.Value);
                }
            }
            return gifts;
        }

        #endregion

        /// <summary>
        /// Answers null when logged out.
        /// </summary>
        public static void FetchReceivedGift(string objectId, Action<List<ReceivedGift>> onComplete)
        {
            List<ReceivedGift> gifts = IsLogin ? s_receivedGifts.FindAll(delegate(ReceivedGift gift) { return gift.objectId == objectId; }) : null;
            PlayerLoop.Post(() => onComplete(gifts));
        }

        public static void FetchRequestedGift(string objectId, Action<List<RequestedGift>> onComplete)
        {
            List<RequestedGift> requests = IsLogin ? s_requestedGifts.FindAll(delegate(RequestedGift request) { return request.objectId == objectId; }) : null;
            PlayerLoop.Post(() => onComplete(requests));
        }

        public static void DeleteGift(ReceivedGift gift, Action<bool, string> onComplete)
        {
            Answer(onComplete, IsLogin && s_receivedGifts.Remove(gift), "gift not found");
        }

        public static void DeleteRequest(RequestedGift request, Action<bool, string> onComplete)
        {
            Answer(onComplete, IsLogin && s_requestedGifts.Remove(request), "request not found");
        }

        public static void SendGift(string title, string message, string objectId, Action<bool, string> onComplete, params string[] recipients)
        {
            if (IsLogin)
            {
                foreach (string recipient in recipients)
                {
                    s_sentGifts.Add(new KeyValuePair<string, ReceivedGift>(recipient, new ReceivedGift { objectId = objectId, senderId = s_me.Id, senderName = s_me.Name }));
                }
                Debug.Log("SocialFeature: sent \"" + title + "\" to " + string.Join(", ", recipients));
            }
            Answer(onComplete, IsLogin, null);
        }

        /// <summary>
        /// Loads the server's friends, unless they are loaded and forceRefresh is false. Logged out,
        /// no friends are loaded.
        /// </summary>
        public static void FetchFriends(Action onComplete, bool forceRefresh)
        {
            PlayerLoop.Post(() =>
            {
                if (!IsLogin)
                {
                    s_loadedFriends = null;
                }
                else if (s_loadedFriends == null || forceRefresh)
                {
                    s_loadedFriends = new List<IProfile>(s_friends);
                }
                if (onComplete != null)
                {
                    onComplete();
                }
            });
        }

        /// <summary>
        /// Only a loaded friend is found.
        /// </summary>
        public static IProfile GetFriend(string id)
        {
            return Friends.Find(delegate(IProfile friend) { return friend.Id == id; });
        }

        private static void Answer(Action<bool, string> onComplete, bool success, string failure)
        {
            string message = success ? "" : (IsLogin ? failure : "not logged in");
            PlayerLoop.Post(() => onComplete(success, message));
        }
    }
}
