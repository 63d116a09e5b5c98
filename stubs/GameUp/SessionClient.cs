namespace GameUp
{
    public class SessionClient
    {

        public delegate void LeaderboardAndRankCallback(LeaderboardAndRank leaderboardAndRank);
    }
}
