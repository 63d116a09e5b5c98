using System;
using UnityEngine;

namespace Mercury.Util
{
    public static class TimeUtil
    {
        private static readonly DateTime s_epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Seconds since 1970-01-01 UTC.
        /// </summary>
        public static double CurrentUnix
        {
            get { return (DateTime.UtcNow - s_epoch).TotalSeconds; }
        }

        /// <summary>
        /// True when key has not been marked on today's local date. With save, a true answer also
        /// marks it, so the next call today answers false. Marks are kept in PlayerPrefs.
        /// </summary>
        public static bool IsUniqueToday(string key, bool save = true)
        {
            string prefKey = "unique_today_" + key;
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            if (PlayerPrefs.GetString(prefKey, string.Empty) == today)
            {
                return false;
            }

            if (save)
            {
                PlayerPrefs.SetString(prefKey, today);
            }
            return true;
        }

        /// <summary>
        /// Whole minutes and seconds, e.g. 125.7 gives "02:05"; negative times show "00:00".
        /// </summary>
        public static string ToMMSS(this float seconds)
        {
            int total = Math.Max(0, (int)seconds);
            return string.Format("{0:00}:{1:00}", total / 60, total % 60);
        }
    }
}
