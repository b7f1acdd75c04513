/*
 * Number formatting and thin wrappers over Unity calls.
 */
using System.Globalization;
using UnityEngine;

public static class AVUtility
{
    // 12345 -> "12,345"
    public static string NumberWithCommas(int value)
    {
        // The invariant culture keeps commas on every device: 0 gives "0", -1234 gives "-1,234".
        return value.ToString("#,0", CultureInfo.InvariantCulture);
    }

    public static void OpenURL(string url)
    {
        Application.OpenURL(url);
    }
}

public static class AVDebug
{
    public static void Log(string message)
    {
        Debug.Log(message);
    }
}
