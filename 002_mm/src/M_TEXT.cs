using UnityEngine;

/// <summary>
/// Static lookup for the m_message text resource, one message per line, read like G_TEXT.
/// </summary>
public class M_TEXT{

    private static TextAsset texts;

    public static string GetMessage(int num)
    {
        if (texts == null)
        {
            if (Global.LanguageType == Global.eLanguageType.JA)
            {
                texts = Resources.Load("Language/JA/message/m_message_J") as TextAsset;
            }
            else
            {
                texts = Resources.Load("Language/EN/message/m_message_E") as TextAsset;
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

    public static void Destroy()
    {
        texts = null;
    }
}
