namespace Mercury.Social
{
    public class RequestedGift
    {
        public string objectId;
        public string requesterId;
        public string requesterName;
    }
}
