using UnityEngine;

/// <summary>
/// Static lookup for the e_message text resource, one message per line.
/// </summary>
public class E_TEXT{

    private static TextAsset texts;

    public static string GetMessage(int num)
    {
        return MessageText.GetMessage(ref texts, "e_message", num);
    }

    public static void Destroy()
    {
        texts = null;
    }
}
