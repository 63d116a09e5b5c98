// Stand-in for the GameUp SDK's LeaderboardAndRank: built from the JSON object of a leaderboard reply.
using System;

namespace GameUp
{
    public class LeaderboardAndRank
    {
        public LeaderboardAndRank(JsonObject data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
        }
    }
}
