using System;

namespace GameUp
{
    public class Leaderboard
    {
        public string LeaderboardId { get { throw new NotImplementedException(); } }
        public string Name { get { throw new NotImplementedException(); } }
    }
}
