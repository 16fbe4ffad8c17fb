using SimpleJSON;
using UnityEngine;

/// <summary>
/// Texts from the shipped strings file, by key.
/// </summary>
public static class Localizator
{
    private static JSONNode m_strings;

    public static string Get(string key)
    {
        if (m_strings == null)
            m_strings = JSON.Parse(Resources.Load<TextAsset>("strings").text);
        return m_strings[key].Value;
    }
}
