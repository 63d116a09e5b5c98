// Stand-in for a player's stored map position in the Mercury multiplayer service; nothing reads one (MockMultiplayer answers none).
namespace Mercury.Social
{
    public class MapPosition
    {
    }
}
