/*
 * Sends score and map-position submissions to a multiplayer backend, but only while SocialFeature
 * reports a login. It also passes SocialFeature's login event on as OnLoggedInE. Stage scores go
 * to the leaderboard id of the stage looked up by that id.
 */
using System;
using Mercury.Social;

/// <summary>
/// Only while logged in; logged out, a score's callback answers false.
/// </summary>
public static class SocialAdapter
{
    /// <summary>
    /// Every submission here goes through this one MockMultiplayer instance.
    /// </summary>
    private static readonly IMultiplayer s_multiplayer = new MockMultiplayer();

    public static event Action OnLoggedInE;

    static SocialAdapter()
    {
        // Subscribed once, in the static constructor; the null check skips the call when nobody is
        // listening.
        SocialFeature.OnLoggedIn += () =>
        {
            if (OnLoggedInE != null)
            {
                OnLoggedInE();
            }
        };
    }

    public static bool IsLogin
    {
        get { return SocialFeature.IsLogin; }
    }

    public static void SubmitStageScore(string stageId, int score, Action<bool> callback)
    {
        SubmitScore(Stage.Get(stageId).LeaderboardId, score, callback);
    }

    public static void SubmitSpecialStageScore(string stageId, int score, Action<bool> callback)
    {
        SubmitScore(SpecialStage.Get(stageId).LeaderboardId, score, callback);
    }

    public static void SumbitWorldScore(int worldMapId)
    {
        if (IsLogin)
        {
            // When logged out, the position update is dropped and nothing reports back.
            s_multiplayer.UpdatePosition(SocialFeature.Me.Id, worldMapId, null);
        }
    }

    private static void SubmitScore(string leaderboardId, int score, Action<bool> callback)
    {
        if (IsLogin)
        {
            s_multiplayer.SubmitScore(leaderboardId, score, callback);
        }
        else if (callback != null)
        {
            callback(false);
        }
    }
}
