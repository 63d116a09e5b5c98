namespace Mercury.Social
{
    public class ReceivedGift
    {
        public string objectId;
        public string senderId;
        public string senderName;
    }
}
