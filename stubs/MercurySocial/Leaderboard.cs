namespace Mercury.Social
{
    public class Leaderboard
    {

        public enum LeaderboardType
        {
        }
    }
}
