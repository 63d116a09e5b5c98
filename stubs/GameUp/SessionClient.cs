// Stand-in for the GameUp SDK's SessionClient: only its callback type is named by the game.
namespace GameUp
{
    public class SessionClient
    {
        public delegate void LeaderboardAndRankCallback(LeaderboardAndRank leaderboardAndRank);
    }
}
