// Stand-in for the Unity engine's Social API: no platform is signed in here, so achievement progress is logged and not reported.
using System;

namespace UnityEngine
{
    public static class Social
    {
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Debug.Log("Social: not signed in, progress " + progress + " of " + achievementID + " not reported");
            if (callback != null)
            {
                callback(false);
            }
        }
    }
}
