using System;

namespace GameUp
{
    public class Client
    {
        public const int PORT = default;  // TODO
        public const string SCHEME = default;  // TODO
        public static string ApiServer { get { throw new NotImplementedException(); } }
        public static void Leaderboards(Client.LeaderboardsCallback success, Client.ErrorCallback error) { throw new NotImplementedException(); }

        public delegate void ErrorCallback(int status, string reason);

        public delegate void LeaderboardsCallback(LeaderboardList leaderboards);

        public delegate void RequestRawCallback(string data);
    }
}
