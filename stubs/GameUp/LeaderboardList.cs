// Stand-in for the GameUp SDK's LeaderboardList: the leaderboards one request returned.
namespace GameUp
{
    public class LeaderboardList
    {
        private readonly Leaderboard[] m_leaderboards;

        internal LeaderboardList(Leaderboard[] leaderboards)
        {
            m_leaderboards = leaderboards;
        }

        public Leaderboard[] Leaderboards
        {
            get { return m_leaderboards; }
        }
    }
}
