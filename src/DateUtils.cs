/*
 * Converts between DateTime and Unix timestamps and formats second counts as countdown text. Every
 * conversion measures from a fixed UTC 1970 epoch through SinceEpoch. FormatTime takes int, long
 * or TimeSpan input and sends all of them to the long overload. GetTimeLeft builds on FormatTime,
 * and LocalizedTimeLeft builds its text in its own way from a TimeSpan, optionally with NGUI
 * colour codes.
 */
using System;
using System.Text;

public static class DateUtils
{
    public enum TimeFormat
    {
        DHMS,
        TwoNumbersNoSecondsIfMinuts
    }

    private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    private static TimeSpan SinceEpoch(DateTime date)
    {
        // Only Local values are converted; Unspecified values are taken as UTC as they stand.
        if (date.Kind == DateTimeKind.Local)
        {
            date = date.ToUniversalTime();
        }
        return new DateTime(date.Ticks, DateTimeKind.Utc) - Epoch;
    }

    // Seconds since 1970-01-01 UTC; a local time is converted to UTC first.
    public static int ToUnixTimestamp(this DateTime date)
    {
        // Floor rounds toward earlier times, so a time before the epoch at -0.5 s gives -1.
        return (int)Math.Floor(SinceEpoch(date).TotalSeconds);
    }

    public static long ToUnixTimestampMilliseconds(this DateTime date)
    {
        return (long)Math.Floor(SinceEpoch(date).TotalMilliseconds);
    }

    public static DateTime FromUnixTimestamp(this int timestamp)
    {
        return FromUnixTimestamp((long)timestamp);
    }

    // The result is in UTC.
    public static DateTime FromUnixTimestamp(this long timestamp)
    {
        return Epoch.AddSeconds(timestamp);
    }

    public static string FormatTime(this int seconds, TimeFormat format = TimeFormat.DHMS)
    {
        return FormatTime((long)seconds, format);
    }

    // DHMS: "05:07:09", with days "2d 05:07:09". TwoNumbersNoSecondsIfMinuts: "2d 5h", "5h 7m", "7m", "9s".
    public static string FormatTime(this long seconds, TimeFormat format)
    {
        // A negative count is clamped, so the result shows zero ("00:00:00" or "0s") rather than
        // negative parts.
        if (seconds < 0)
        {
            seconds = 0;
        }
        // For 183729 s: days 2, hours 51 % 24 = 3, minutes 3062 % 60 = 2, secs 9, giving "2d
        // 03:02:09", or "2d 3h" in the short format.
        long days = seconds / 86400;
        long hours = seconds / 3600 % 24;
        long minutes = seconds / 60 % 60;
        long secs = seconds % 60;
        if (format == TimeFormat.TwoNumbersNoSecondsIfMinuts)
        {
            if (days > 0)
            {
                return days + "d " + hours + "h";
            }
            if (hours > 0)
            {
                return hours + "h " + minutes + "m";
            }
            return minutes > 0 ? minutes + "m" : secs + "s";
        }
        var time = string.Format("{0:00}:{1:00}:{2:00}", hours, minutes, secs);
        return days > 0 ? days + "d " + time : time;
    }

    public static string FormatTime(TimeSpan time, TimeFormat format)
    {
        // Floor drops any fraction, so 59.9 s formats as 59 s.
        return FormatTime((long)Math.Floor(time.TotalSeconds), format);
    }

    public static string GetTimeLeft(long endTimestamp, long nowTimestamp, TimeFormat format)
    {
        // An end in the past clamps to 0 rather than showing negative time.
        return FormatTime(Math.Max(0, endTimestamp - nowTimestamp), format);
    }

    // Days and hours, or hours and minutes, or minutes: "2d 5h", "5h 7m", "7m". The numbers are
    // wrapped in NGUI colour codes when a colour is given. onFinish runs when the end has come.
    public static string LocalizedTimeLeft(this DateTime end, DateTime now, string color = null, string unitsColor = null, Action onFinish = null)
    {
        var left = end - now;
        // Once the end has passed, onFinish runs on every call, not just the first.
        if (left <= TimeSpan.Zero)
        {
            left = TimeSpan.Zero;
            if (onFinish != null)
            {
                onFinish();
            }
        }
        var builder = new StringBuilder();
        if (left.Days > 0)
        {
            AppendPart(builder, left.Days, "d", color, unitsColor);
            AppendPart(builder, left.Hours, "h", color, unitsColor);
        }
        else if (left.Hours > 0)
        {
            AppendPart(builder, left.Hours, "h", color, unitsColor);
            AppendPart(builder, left.Minutes, "m", color, unitsColor);
        }
        else
        {
            AppendPart(builder, left.Minutes, "m", color, unitsColor);
        }
        return builder.ToString();
    }

    private static void AppendPart(StringBuilder builder, int value, string unit, string color, string unitsColor)
    {
        // A single space goes only between parts, so the result has no leading space.
        if (builder.Length > 0)
        {
            builder.Append(' ');
        }
        builder.Append(string.IsNullOrEmpty(color) ? value.ToString() : "[" + color + "]" + value + "[-]");
        builder.Append(string.IsNullOrEmpty(unitsColor) ? unit : "[" + unitsColor + "]" + unit + "[-]");
    }
}
