// Stand-in for the Mercury multiplayer service's interface (leaderboards and map positions).
using System;

namespace Mercury.Social
{
    public interface IMultiplayer
    {
        void FetchLeaderboard(string leaderboardId, Leaderboard.LeaderboardType type, Action<Leaderboard> callback);
        void FetchMapPosition(string id, Action<MapPosition> callback);
        void SubmitScore(string leaderboardId, float score, Action<bool> callback);
        void UpdatePosition(string id, int position, Action<bool> callback);
    }
}
