// A small working replacement for the PlayerPrefsX plug-in (not its code), written from this
// project's calls: keeps a string array in PlayerPrefs under the key, one line an entry.
using UnityEngine;

public static class PlayerPrefsX
{
    public static void SetStringArray(string key, string[] values)
    {
        PlayerPrefs.SetString(key, string.Join("\n", values));
    }

    public static string[] GetStringArray(string key)
    {
        return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key).Split('\n') : new string[0];
    }
}
