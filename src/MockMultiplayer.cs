/*
 * Answers every IMultiplayer call at once without contacting anything: fetches hand their callback
 * null, while score submissions and position updates report success with true.
 */
using System;
using Mercury.Social;
using Leaderboard = Mercury.Social.Leaderboard;

public class MockMultiplayer : IMultiplayer {
    public void FetchLeaderboard(string leaderboardId, Leaderboard.LeaderboardType type,
                    Action<Leaderboard> callback) {
		// A null callback is skipped, so the call then does nothing.
		if (callback != null) {
		    callback(null);
        }
    }

    public void SubmitScore(string leaderboardId, float score, Action<bool> callback) {
		if (callback != null) {
		    callback(true);
        }
    }

    public void FetchMapPosition(string id, System.Action<MapPosition> callback) {
		if (callback != null) {
		    callback(null);
        }
    }

    public void UpdatePosition(string id, int position, Action<bool> callback) {
		if (callback != null) {
		    callback(true);
        }
    }
}
