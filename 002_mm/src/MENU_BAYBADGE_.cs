/// <summary>
/// Returns one indexed line of a language-specific text resource, loading and caching it in the
/// static texts field on the first GetMessage call. Each call splits the cached text, picks the
/// line, rewrites escape sequences and returns it. Destroy clears the cache so that the next call
/// reloads under the current language.
/// </summary>
public class MENU_BAYBADGE_
{
    // メニュー：ベイバッジ
    public enum MENU_BAYBADGE_L
    {
        /// <summary>
        /// Values run by position: GOBACK is 0, CAUTION_1 is 33 and MAX is 34, matching file line
        /// indexes counted from 0.
        /// </summary>
        GOBACK,
        ERROR_0,
        ERROR_1,
        ERROR_2,
        ERROR_3,
        CAPTION,
        SELROLE_SELPARENT,
        SELROLE_SELCHILD,
        SELROLE_PRACTICE,
        WAITSTART_CHILD_SELGAME_0,
        WAITSTART_CHILD_SELGAME_1,
        WAITSTART_PARENT_SELGAME_0,
        WAITSTART_PARENT_SELGAME_1,
        WAITSTART_COMMON_WAIT,
        SELSTAGE_PARENT_0,
        SELSTAGE_CHILD_0,
        STAGENAME_GROUP1,
        STAGENAME_GROUP2,
        STAGENAME_GROUP3,
        STAGENAME_1,
        STAGENAME_2,
        STAGENAME_3,
        STAGENAME_4,
        STAGENAME_5,
        STAGENAME_6,
        STAGENAME_7,
        STAGENAME_8,
        STAGENAME_9,
        RESULT_PARENT_0,
        RESULT_PARENT_1,
        RESULT_CHILD_0,
        RESULT_1P,
        RESULT_QUIT,
        CAUTION_1,
        MAX,
    }

    private static UnityEngine.TextAsset texts;
    public static string GetMessage(int num)
    {
        // The cache makes later language changes invisible until Destroy sets this back to null.
        if (texts == null)
        {
            texts = new UnityEngine.TextAsset();
            if (Global.LanguageType == Global.eLanguageType.JA)
            {
                texts = UnityEngine.Resources.Load("Language/JA/message/menu_baybadge_J") as UnityEngine.TextAsset;
            }
            else
            {
                texts = UnityEngine.Resources.Load("Language/EN/message/menu_baybadge_E") as UnityEngine.TextAsset;
            }
        }

        string data = texts.text;
        // num must be below the number of lines in the file, or the indexing throws.
        string[] state = data.Split('\n');
        string outStr = state[num].Replace("\\xff", "ÿ");
        outStr = outStr.Replace("\\xd2", "Ò");
        outStr = outStr.Replace("\\xd1", "Ñ");
        outStr = outStr.Replace("\\xd0", "Ð");
        outStr = outStr.Replace("\\x22", "\"");
        //変換関連
        if (Global.LanguageType == Global.eLanguageType.EN)
        {
            // Only EN gets these two extra swaps; other non-JA languages load the English file
            // without them.
            outStr = outStr.Replace("--", "―");
            outStr = outStr.Replace("$", "¥");
        }
        // Escaped \n becomes a real newline only after the split, so one entry can span several
        // lines.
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
