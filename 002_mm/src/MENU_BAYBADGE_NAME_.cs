/// <summary>
/// Looks up one line by index in a text resource that is picked by language and cached in the
/// static texts field on the first GetMessage call. Each call splits the cached text into lines,
/// returns the chosen line with its escape sequences replaced, and applies extra swaps for EN.
/// Destroy empties the cache, so the next call loads the resource again.
/// </summary>
public class MENU_BAYBADGE_NAME_
{
    // メニュー：ベイバッジ、キャラクター名
    public enum MENU_BAYBADGE_NAME_L
    {
        /// <summary>
        /// CHARANAME_n has value n, from 0 to 35, and MAX is 36, so each member lines up with file
        /// line n counted from 0.
        /// </summary>
        CHARANAME_0,
        CHARANAME_1,
        CHARANAME_2,
        CHARANAME_3,
        CHARANAME_4,
        CHARANAME_5,
        CHARANAME_6,
        CHARANAME_7,
        CHARANAME_8,
        CHARANAME_9,
        CHARANAME_10,
        CHARANAME_11,
        CHARANAME_12,
        CHARANAME_13,
        CHARANAME_14,
        CHARANAME_15,
        CHARANAME_16,
        CHARANAME_17,
        CHARANAME_18,
        CHARANAME_19,
        CHARANAME_20,
        CHARANAME_21,
        CHARANAME_22,
        CHARANAME_23,
        CHARANAME_24,
        CHARANAME_25,
        CHARANAME_26,
        CHARANAME_27,
        CHARANAME_28,
        CHARANAME_29,
        CHARANAME_30,
        CHARANAME_31,
        CHARANAME_32,
        CHARANAME_33,
        CHARANAME_34,
        CHARANAME_35,
        MAX,
    }

    private static UnityEngine.TextAsset texts;
    public static string GetMessage(int num)
    {
        // Loading happens once; after that the language check below is skipped until Destroy
        // resets texts.
        if (texts == null)
        {
            texts = new UnityEngine.TextAsset();
            if (Global.LanguageType == Global.eLanguageType.JA)
            {
                texts = UnityEngine.Resources.Load("Language/JA/message/menu_baybadge_name_J") as UnityEngine.TextAsset;
            }
            else
            {
                texts = UnityEngine.Resources.Load("Language/EN/message/menu_baybadge_name_E") as UnityEngine.TextAsset;
            }
        }

        string data = texts.text;
        string[] state = data.Split('\n');
        // num must index an existing line; a value at or beyond the line count throws.
        string outStr = state[num].Replace("\\xff", "ÿ");
        outStr = outStr.Replace("\\xd2", "Ò");
        outStr = outStr.Replace("\\xd1", "Ñ");
        outStr = outStr.Replace("\\xd0", "Ð");
        outStr = outStr.Replace("\\x22", "\"");
        //変換関連
        if (Global.LanguageType == Global.eLanguageType.EN)
        {
            // This applies only for exactly EN, turning -- into one dash character and $ into a
            // yen sign.
            outStr = outStr.Replace("--", "―");
            outStr = outStr.Replace("$", "¥");
        }
        // Escaped \n is expanded last, after the Split on real newlines, so it yields line breaks
        // inside the returned name.
        return outStr.Replace("\\n", "\n");
    }

    public static void Destroy()
    {
        if (texts != null)
        {
            texts = null;
        }
    }

}
