// Stand-in for a request the Mercury social service delivered to the player: objectId names what is asked for.
namespace Mercury.Social
{
    public class RequestedGift
    {
        public string objectId;
        public string requesterId;
        public string requesterName;
    }
}
