/*
 * Converts second and millisecond counts into short display strings and computes the seconds left
 * until a daily reset hour. Public formatters split their input with LongToTime or MsToMinSec and
 * pick a pattern by the largest non-zero unit, so at most the top two units appear. Float
 * overloads take seconds, truncate them to whole milliseconds and forward to the int versions.
 */
using System;

namespace tool
{
    public class TimeTool
    {
        /// <summary>
        /// Splits a second count into days, hours, minutes and seconds by removing each unit in
        /// turn; 90061 gives 1, 1, 1, 1. The value is cast to int before splitting.
        /// </summary>
        private static void LongToTime(long sec, out int days, out int hours, out int mins, out int seconds)
        {
            int leftSec = (int)sec;
            days = hours = mins = seconds = 0;
            days = leftSec / 86400;
            leftSec -= 86400 * days;
            hours = leftSec / 3600;
            leftSec -= 3600 * hours;
            mins = leftSec / 60;
            leftSec -= 60 * mins;
            seconds = leftSec;
        }

        /// <summary>
        /// Unlike LongToTime, seconds stays the total second count and is not reduced below 60, so
        /// callers take seconds % 60 when minutes are shown; ms is the remainder under 1000.
        /// Example: 75250 gives mins 1, seconds 75, ms 250.
        /// </summary>
        private static void MsToMinSec(int totalMs, out int mins, out int seconds, out int ms)
        {
            mins = seconds = ms = 0;
            seconds = totalMs / 1000;
            mins = seconds / 60;
            ms = totalMs - seconds * 1000;
        }

        /// <summary>
        /// Returns seconds from now until the next occurrence of the given local hour: at 06:00
        /// with hour 5, today's 05:00 is 3600 s behind, so tomorrow's 05:00 is used and 82800 is
        /// returned.
        /// </summary>
        public static long RefreshTime(int updateTime = 5)
        {
            updateTime %= 24;
            var sec = (long)(DateTime.Today.AddHours(updateTime) - DateTime.Now).TotalSeconds;
            if (sec < 0)
            {
                sec = (long)(DateTime.Today.AddHours(24 + updateTime) - DateTime.Now).TotalSeconds;
            }

            return sec;
        }

        /// <summary>
        /// 3725 s becomes 1 h 2 m 5 s, so the hours branch returns "01h 02m"; the seconds are
        /// dropped once hours are shown.
        /// </summary>
        public static string ToTimeStr(long timeText)
        {
            LongToTime(timeText, out int days, out int hours, out int mins, out int seconds);

            if (days > 0)
            {
                return String.Format("{0:D2}d {1:D2}h", days, hours);
            }
            else if (hours > 0)
            {
                return String.Format("{0:D2}h {1:D2}m", hours, mins);
            }
            else if (mins > 0)
            {
                return String.Format("{0:D2}m {1:D2}s", mins, seconds);
            }
            return String.Format("{0:D2}s", seconds);
        }

        /// <summary>
        /// Same branches as ToTimeStr but with colon pairs, so days:hours and hours:minutes look
        /// alike; only the under-a-minute case keeps an "s" suffix.
        /// </summary>
        public static string ToTimeStrSimple(long timeText)
        {
            LongToTime(timeText, out int days, out int hours, out int mins, out int seconds);

            if (days > 0)
            {
                return String.Format("{0:D2}:{1:D2}", days, hours);
            }
            else if (hours > 0)
            {
                return String.Format("{0:D2}:{1:D2}", hours, mins);
            }
            else if (mins > 0)
            {
                return String.Format("{0:D2}:{1:D2}", mins, seconds);
            }
            return String.Format("{0:D2}s", seconds);
        }

        public static string MsToTimeStrSimple(float totalSec)
        {
            int totalMs = (int)(totalSec * 1000);
            return MsToTimeStrSimple(totalMs);
        }

        private static string MsToTimeStrSimple(int totalMs)
        {
            MsToMinSec(totalMs, out int mins, out int seconds, out int ms);

            if (mins > 0)
            {
                return String.Format("{0:D2}:{1:D2}", mins, seconds % 60);
            }
            else if (seconds > 0)
            {
                // Under a minute the second field is hundredths, so 1500 ms gives "01:50".
                return String.Format("{0:D2}:{1:D2}", seconds, ms / 10);
            }
            return $"{String.Format("{0:D3}", ms)}ms";
        }

        public static string MsToTimeStr(float totalSec)
        {
            int totalMs = (int)(totalSec * 1000);
            return MsToTimeStr(totalMs);
        }

        private static string MsToTimeStr(int totalMs)
        {
            MsToMinSec(totalMs, out int mins, out int seconds, out int ms);

            if (mins > 0)
            {
                return String.Format("{0:D2}m:{1:D2}s", mins, seconds % 60);
            }
            else if (seconds > 0)
            {
                return String.Format("{0:D2}s:{1:D3}ms", seconds, ms);
            }
            return $"{String.Format("{0:D3}", ms)}ms";
        }

        public static string SecToSecTimeSimple(float totalSec)
        {
            int totalMs = (int)(totalSec * 1000);
            return MsToSecTimeSimple(totalMs);
        }

        private static string MsToSecTimeSimple(int totalMs)
        {
            MsToMinSec(totalMs, out int mins, out int seconds, out int ms);
            
            // seconds is the total count here, so 75250 ms gives "75:25" rather than wrapping at a
            // minute.
            return String.Format("{0:D2}:{1:D2}", seconds, ms / 10);
        }
        
        public static string SecToSecTime(float totalSec)
        {
            int totalMs = (int)(totalSec * 1000);
            return MsToSecTime(totalMs);
        }

        public static string MsToSecTime(int totalMs)
        {
            MsToMinSec(totalMs, out int mins, out int seconds, out int ms);
            
            return String.Format("{0:D2}s:{1:D3}ms", seconds, ms);
        }
        
        /// <summary>
        /// Local system time, read fresh on every access.
        /// </summary>
        public static DateTime CurTime =>  DateTime.Now; 
    }
}
