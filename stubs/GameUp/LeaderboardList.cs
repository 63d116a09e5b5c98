using System;

namespace GameUp
{
    public class LeaderboardList
    {
        public Leaderboard[] Leaderboards { get { throw new NotImplementedException(); } }
    }
}
