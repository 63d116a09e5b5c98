using System;
using System.Collections.Generic;

namespace Mercury.Social
{
    public static class SocialFeature
    {
        public static bool IsLogin { get { throw new NotImplementedException(); } }
        public static void DeleteGift(ReceivedGift gift, Action<bool, string> onComplete) { throw new NotImplementedException(); }
        public static void DeleteRequest(RequestedGift request, Action<bool, string> onComplete) { throw new NotImplementedException(); }
        public static void FetchFriends(Action onComplete, bool forceRefresh) { throw new NotImplementedException(); }
        public static void FetchReceivedGift(string objectId, Action<List<ReceivedGift>> onComplete) { throw new NotImplementedException(); }
        public static void FetchRequestedGift(string objectId, Action<List<RequestedGift>> onComplete) { throw new NotImplementedException(); }
        public static IProfile GetFriend(string id) { throw new NotImplementedException(); }
        public static void SendGift(string title, string message, string objectId, Action<bool, string> onComplete, params string[] recipients) { throw new NotImplementedException(); }
    }
}
