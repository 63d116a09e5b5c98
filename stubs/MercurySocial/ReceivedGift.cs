// Stand-in for a gift the Mercury social service delivered to the player: objectId names what it is (lives or a world's help id).
namespace Mercury.Social
{
    public class ReceivedGift
    {
        public string objectId;
        public string senderId;
        public string senderName;
    }
}
