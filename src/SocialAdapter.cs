using System;

public static class SocialAdapter
{
    public static bool IsLogin { get { throw new NotImplementedException(); } }
    public static event Action OnLoggedInE;
    public static void SubmitSpecialStageScore(string stageId, int score, Action<bool> callback) { throw new NotImplementedException(); }
    public static void SubmitStageScore(string stageId, int score, Action<bool> callback) { throw new NotImplementedException(); }
    public static void SumbitWorldScore(int worldMapId) { throw new NotImplementedException(); }
}
