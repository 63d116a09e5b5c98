using System;

namespace GameUp
{
    public class LeaderboardAndRank
    {
        public LeaderboardAndRank(JsonObject data) { throw new NotImplementedException(); }
    }
}
