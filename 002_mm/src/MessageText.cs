using UnityEngine;

/// <summary>
/// Reads one line of an event message resource the way G_TEXT does; B_TEXT, E_TEXT, M_TEXT and
/// R_TEXT each keep their own loaded text and name their resource.
/// </summary>
public static class MessageText
{
    public static string GetMessage(ref TextAsset texts, string inName, int num)
    {
        if (texts == null)
        {
            if (Global.LanguageType == Global.eLanguageType.JA)
            {
                texts = Resources.Load("Language/JA/message/" + inName + "_J") as TextAsset;
            }
            else
            {
                texts = Resources.Load("Language/EN/message/" + inName + "_E") as TextAsset;
            }
        }

        string[] words = texts.text.Split('\n');

        string jpl = words[num].Replace("\\xff", "ÿ");
        jpl = jpl.Replace("\\xd2", "Ò");
        jpl = jpl.Replace("\\xd1", "Ñ");
        jpl = jpl.Replace("\\xd0", "Ð");
        jpl = jpl.Replace("\\x22", "\"");
        if (Global.LanguageType == Global.eLanguageType.EN)
        {
            jpl = jpl.Replace("--", "―");
            jpl = jpl.Replace("$", "¥");
        }
        return jpl.Replace("\\n", "\n");
    }
}
