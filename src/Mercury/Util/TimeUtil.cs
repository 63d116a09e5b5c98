/*
 * Time helpers: the current Unix time in seconds, a once-per-local-day check stored in
 * PlayerPrefs, and minutes:seconds formatting.
 */
using System;
using UnityEngine;

namespace Mercury.Util
{
    public static class TimeUtil
    {
        private static readonly DateTime s_epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static double CurrentUnix
        {
            get { return (DateTime.UtcNow - s_epoch).TotalSeconds; }
        }

        /// <summary>
        /// True when key has not been marked today (local date); with save, that marks it.
        /// </summary>
        public static bool IsUniqueToday(string key, bool save = true)
        {
            string prefKey = "unique_today_" + key;
            // The stored date string is only compared for equality, so a new local day, or a clock
            // set back to an earlier date, makes the key unique again.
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

        public static string ToMMSS(this float seconds)
        {
            // Fractions are cut off and negative values show as 00:00. Example: 125.9 gives 02:05.
            // Minutes are not capped, so 6000 gives 100:00.
            int total = Math.Max(0, (int)seconds);
            return string.Format("{0:00}:{1:00}", total / 60, total % 60);
        }
    }
}
