using System;
using System.Text;

/// <summary>
/// Time, version and random-string helpers. Unix times are in seconds unless a unit is given.
/// </summary>
public static class CLMath
{
    private static readonly Random mRandom = new Random();

    /// <summary>
    /// Current Unix time in 1/x seconds: 1 gives seconds, 10 tenths of a second (the 0.1 s coin
    /// ticker), 1000 milliseconds.
    /// </summary>
    public static long GetUnixTime(int x = 1)
    {
        return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() * x / 1000;
    }

    /// <summary>
    /// A span of seconds as "hh:mm:ss" (hours may pass 24); a negative span shows "00:00:00".
    /// </summary>
    public static string GetSpanTime(long seconds)
    {
        if (seconds < 0) seconds = 0;
        return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds / 60 % 60, seconds % 60);
    }

    /// <summary>
    /// The time left until the Unix time endUnix, as "hh:mm:ss".
    /// </summary>
    public static string GetSpanTimeByEnd(long endUnix)
    {
        return GetSpanTime(endUnix - GetUnixTime());
    }

    /// <summary>
    /// True while the Unix time endUnix lies in the future.
    /// </summary>
    public static bool IsCountDown(long endUnix)
    {
        return endUnix > GetUnixTime();
    }

    /// <summary>
    /// Formats a Unix time in seconds as local time.
    /// </summary>
    public static string LongDateTimeToDateTimeString(long unix, string format = "yyyy-MM-dd HH:mm:ss")
    {
        return DateTimeOffset.FromUnixTimeSeconds(unix).LocalDateTime.ToString(format);
    }

    /// <summary>
    /// Compares dotted versions part by part as numbers: greater than 0 when remote is newer, 0
    /// when equal, less than 0 when local is newer. A missing part counts as 0.
    /// </summary>
    public static int CompareVersion(string local, string remote)
    {
        var a = (local ?? "").Trim().Split('.');
        var b = (remote ?? "").Trim().Split('.');
        for (int i = 0; i < Math.Max(a.Length, b.Length); i++)
        {
            long x = i < a.Length ? ParsePart(a[i]) : 0;
            long y = i < b.Length ? ParsePart(b[i]) : 0;
            if (x != y) return y > x ? 1 : -1;
        }
        return 0;
    }

    /// <summary>
    /// The leading digits of a version part ("3b" is 3); none is 0.
    /// </summary>
    private static long ParsePart(string s)
    {
        long v = 0;
        foreach (var c in s)
        {
            if (c < '0' || c > '9') break;
            v = v * 10 + (c - '0');
        }
        return v;
    }

    /// <summary>
    /// A random string of length characters drawn from the chosen sets (digits, lower case, upper
    /// case, special characters) plus the characters of custom; empty when no set is chosen.
    /// </summary>
    public static string GetRandomString(int length, bool useNum, bool useLow, bool useUpp, bool useSpe, string custom)
    {
        string chars = custom ?? "";
        if (useNum) chars += "0123456789";
        if (useLow) chars += "abcdefghijklmnopqrstuvwxyz";
        if (useUpp) chars += "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        if (useSpe) chars += "!\"#$%&'()*+,-./:;<=>?@[\\]^_`{|}~";
        if (chars.Length == 0 || length <= 0) return "";
        var sb = new StringBuilder(length);
        lock (mRandom)
        {
            for (int i = 0; i < length; i++) sb.Append(chars[mRandom.Next(chars.Length)]);
        }
        return sb.ToString();
    }
}
