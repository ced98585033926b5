using UnityEngine;

/// <summary>
/// Static lookup for the r_message text resource, one message per line.
/// </summary>
public class R_TEXT{

    private static TextAsset texts;

    public static string GetMessage(int num)
    {
        return MessageText.GetMessage(ref texts, "r_message", num);
    }

    public static void Destroy()
    {
        texts = null;
    }
}
