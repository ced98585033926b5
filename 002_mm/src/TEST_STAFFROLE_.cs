/*
 * Returns one line of staff-roll test text by index, using the same load-once, split-per-call and
 * escape-conversion steps as G_TEXT. It reads the for_test_staffroll files and caches them in its
 * own static field, so clearing either class's cache leaves the other loaded.
 */
using UnityEngine;

public class TEST_STAFFROLE_ {
    /// <summary>
    /// Members count up from 0, so TEST1 is 0 and FONT_COL_GREEN is 10; a member cast to int can be
    /// passed as the line index, and MAX is 11.
    /// </summary>
    public enum TEST_STAFFROLE_L{
        TEST1,
        TEST2,
        TEST3,
        FONT_INFO,
        FONT_NAME_8x8,
        FONT_NAME_10x10,
        FONT_NAME_12x12,
        FONT_NAME_10x12,
        FONT_COL_BLACK,
        FONT_COL_RED,
        FONT_COL_GREEN,
        
        MAX,
    }

    private static TextAsset texts;

    public TEST_STAFFROLE_()
    {

    }

    public static string GetMessage(int num)
    {
        if (texts == null)
        {
            texts = new TextAsset();
            if (Global.LanguageType == Global.eLanguageType.JA)
            {
                texts = Resources.Load("Language/JA/message/for_test_staffroll_J") as TextAsset;
            }
            else
            {
                texts = Resources.Load("Language/EN/message/for_test_staffroll_E") as TextAsset;
            }
        }

        string str = texts.text;
        string[] words = str.Split('\n');

        // ""で囲まれたテキスト用に変換を行う
        string jpl = words[num].Replace("\\xff", "ÿ");
        jpl = jpl.Replace("\\xd2", "Ò");
        jpl = jpl.Replace("\\xd1", "Ñ");
        jpl = jpl.Replace("\\xd0", "Ð");
        jpl = jpl.Replace("\\x22", "\"");										// 英語版は”の代わりに\x22を使用、通常の"に置き換え 

        // テキスト中のダッシュ"--"を見つけたら、やはり全角に書き換え 
        if (Global.LanguageType == Global.eLanguageType.EN)
        {
            jpl = jpl.Replace("--", "―");
			jpl = jpl.Replace("$", "¥");
        }

        // 文字列表示用なので、プログラム用文字列を書式コード
        return jpl.Replace("\\n", "\n");
    }

    /// <summary>
    /// Drops only this class's cached asset; the next GetMessage reloads it for the language
    /// current then.
    /// </summary>
    public static void Destroy()
    {
        if (texts != null)
        {
            texts = null;
        }
    }
        
}
