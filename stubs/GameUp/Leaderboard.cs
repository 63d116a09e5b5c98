// Stand-in for the GameUp SDK's Leaderboard: one leaderboard of the in-memory server.
namespace GameUp
{
    public class Leaderboard
    {
        private readonly string m_leaderboardId;
        private readonly string m_name;

        internal Leaderboard(string leaderboardId, string name)
        {
            m_leaderboardId = leaderboardId;
            m_name = name;
        }

        public string LeaderboardId
        {
            get { return m_leaderboardId; }
        }

        public string Name
        {
            get { return m_name; }
        }
    }
}
