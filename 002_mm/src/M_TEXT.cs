using UnityEngine;

/// <summary>
/// Static lookup for the m_message text resource, one message per line.
/// </summary>
public class M_TEXT{

    private static TextAsset texts;

    public static string GetMessage(int num)
    {
        return MessageText.GetMessage(ref texts, "m_message", num);
    }

    public static void Destroy()
    {
        texts = null;
    }
}
