// Stand-in for the GameUp SDK's Client (Heroic Labs' leaderboard server): the server's leaderboards are held in memory and answered on the player loop.
using System.Collections.Generic;
using UnityEngine;

namespace GameUp
{
    public class Client
    {
        public const int PORT = 443;
        public const string SCHEME = "https";

        private static readonly List<Leaderboard> s_leaderboards = new List<Leaderboard>();
        private static int s_failureStatus;
        private static string s_failureReason;

        public static string ApiServer
        {
            get { return "api.gameup.io"; }
        }

        public static void Leaderboards(Client.LeaderboardsCallback success, Client.ErrorCallback error)
        {
            int status = s_failureStatus;
            string reason = s_failureReason;
            Leaderboard[] leaderboards = s_leaderboards.ToArray();
            PlayerLoop.Post(() =>
            {
                if (status != 0)
                {
                    error(status, reason);
                }
                else
                {
                    success(new LeaderboardList(leaderboards));
                }
            });
        }

        #region Stand-in extras

        public static void AddLeaderboard(string leaderboardId, string name)
        {
            s_leaderboards.Add(new Leaderboard(leaderboardId, name));
        }

        public static void FailRequests(int status, string reason)
        {
            s_failureStatus = status;
            s_failureReason = reason;
        }

        public static void ResetServer()
        {
            s_leaderboards.Clear();
            s_failureStatus = 0;
            s_failureReason = null;
        }

        #endregion

        public delegate void ErrorCallback(int status, string reason);

        public delegate void LeaderboardsCallback(LeaderboardList leaderboards);

        public delegate void RequestRawCallback(string data);
    }
}
