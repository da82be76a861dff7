/*
 * Turns each looked-up value into an invariant-culture string, then parses that string to the
 * wanted type, so a number stored as text and a boxed number read the same way. A missing key or a
 * null value becomes the empty string, which every parser rejects, so the type's default comes
 * back. The enum readers cast the parsed int without checking that it names a member.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Protocols;

/// <summary>
/// Reads typed values out of a server attribute dictionary; an absent or unparsable value gives the type's default.
/// </summary>
public static class DictionaryTool
{
    public static string TryGetString(Dictionary<string, object> dic, string key)
    {
        object value;
        if (dic.TryGetValue(key, out value) && value != null)
        {
            // With InvariantCulture, a boxed 1.5 becomes "1.5" whatever the device's locale.
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
        return string.Empty;
    }

    public static int TryGetInt(Dictionary<string, object> dic, string key)
    {
        int value;
        // The result of TryParse is ignored because it leaves 0 on failure or overflow; for
        // example, "abc" and "99999999999" both give 0.
        int.TryParse(TryGetString(dic, key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        return value;
    }

    public static long TryGetLong(Dictionary<string, object> dic, string key)
    {
        long value;
        long.TryParse(TryGetString(dic, key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        return value;
    }

    public static ulong TryGetULong(Dictionary<string, object> dic, string key)
    {
        ulong value;
        ulong.TryParse(TryGetString(dic, key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        return value;
    }

    public static uint TryGetUInt32(Dictionary<string, object> dic, string key)
    {
        uint value;
        uint.TryParse(TryGetString(dic, key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        return value;
    }

    /// <summary>
    /// "True"/"False" or a number, where non-zero is true.
    /// </summary>
    public static bool TryGetBool(Dictionary<string, object> dic, string key)
    {
        bool value;
        if (bool.TryParse(TryGetString(dic, key), out value))
        {
            return value;
        }
        // Falls back to a number: "1" or "-3" give true, while "0", an empty string or other text
        // give false.
        return TryGetLong(dic, key) != 0;
    }

    public static DateTime TryGetDate(Dictionary<string, object> dic, string key)
    {
        DateTime value;
        // An absent or unparsable date gives DateTime.MinValue.
        DateTime.TryParse(TryGetString(dic, key), CultureInfo.InvariantCulture, DateTimeStyles.None, out value);
        return value;
    }

    public static ESex TryGetSex(Dictionary<string, object> dic, string key)
    {
        return (ESex)TryGetInt(dic, key);
    }

    public static EConstellation TryGetConstellation(Dictionary<string, object> dic, string key)
    {
        return (EConstellation)TryGetInt(dic, key);
    }

    public static EBloodType TryGetBloodType(Dictionary<string, object> dic, string key)
    {
        return (EBloodType)TryGetInt(dic, key);
    }
}
