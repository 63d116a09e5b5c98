// Stand-in for a Mercury multiplayer leaderboard; nothing reads one (MockMultiplayer answers none).
namespace Mercury.Social
{
    public class Leaderboard
    {
        public enum LeaderboardType
        {
        }
    }
}
