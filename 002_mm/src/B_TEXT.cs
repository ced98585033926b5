using UnityEngine;

/// <summary>
/// Static lookup for the b_message text resource, one message per line.
/// </summary>
public class B_TEXT{

    private static TextAsset texts;

    public static string GetMessage(int num)
    {
        return MessageText.GetMessage(ref texts, "b_message", num);
    }

    public static void Destroy()
    {
        texts = null;
    }
}
