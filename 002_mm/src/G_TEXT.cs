/*
 * Returns one display-ready line of message text by index from a language-specific text asset
 * under Resources. GetMessage loads the asset once into the static texts field, picking the
 * Japanese or English file from Global.LanguageType at that first load. On every call it splits
 * the whole text on newlines, takes line num, and turns literal escape sequences written in the
 * file into real characters. Destroy clears the cache, so the next GetMessage reloads the asset
 * and picks the file for whatever language is current at that moment.
 */
using UnityEngine;

/// <summary>
/// All state and members that do work are static; the empty constructor adds nothing, so an
/// instance carries no data of its own.
/// </summary>
public class G_TEXT{

    /// <summary>
    /// Members take consecutive integer values from 0 in declaration order, so a member cast to int
    /// can serve as the zero-based line index GetMessage takes; for example g_runaway_e01_03 is 2,
    /// and MAX equals the count of members before it. Inserting or reordering members shifts every
    /// later value.
    /// </summary>
    public enum G_TEXTL
    {
        g_runaway_e01_01,
        g_runaway_e01_02,
        g_runaway_e01_03,
        g_runaway_e01_04,
        g_runaway_e01_05,
        g_runaway_e02_01,
        g_runaway_e02_02,
        g_runaway_e02_03,
        g_runaway_e02_04,
        g_runaway_e02_05,
        g_runaway_e02_06,
        g_runaway_e02_07,
        g_runaway_e02_08,
        g_runaway_e02_09,
        g_runaway_e03_01,
        g_runaway_e03_02,
        g_runaway_e03_03,
        g_runaway_e03_04,
        g_runaway_e03_05,
        g_runaway_e03_06,
        g_runaway_e03_07,
        g_runaway_e03_08,
        g_runaway_e03_09,
        g_runaway_e03_10,
        g_runaway_e03_11,
        g_runaway_e03_12,
        g_runaway_e03_13,
        g_runaway_e04_01,
        g_runaway_e04_02,
        g_runaway_r01_01,
        g_runaway_r01_02,
        g_runaway_r01_03,
        g_runaway_r01_04,
        g_runaway_r01_05,
        g_runaway_r01_06,
        g_runaway_r01_07,
        g_runaway_r02_01,
        g_runaway_r02_02,
        g_runaway_r02_03,
        g_runaway_r02_04,
        g_runaway_r02_05,
        g_runaway_r02_06,
        g_runaway_r02_07,
        g_runaway_r02_08,
        g_runaway_r02_09,
        g_runaway_r02_10,
        g_runaway_r02_11,
        g_runaway_r02_12,
        g_runaway_r02_13,
        g_runaway_r03_01,
        g_runaway_r03_02,
        g_runaway_r03_03,
        g_runaway_r03_04,
        g_runaway_r03_05,
        g_runaway_r03_06,
        g_runaway_r03_07,
        g_runaway_b01_01,
        g_runaway_b01_02,
        g_runaway_b01_03,
        g_runaway_b01_04,
        g_runaway_b02_01,
        g_runaway_b02_02,
        g_runaway_b02_03,
        g_runaway_b02_04,
        g_runaway_b02_05,
        g_runaway_b02_06,
        g_runaway_b02_07,
        g_runaway_b02_08,
        g_runaway_b02_09,
        g_runaway_b02_10,
        g_runaway_b02_11,
        g_runaway_b02_12,
        g_runaway_b02_13,
        g_runaway_b03_01,
        g_runaway_b03_02,
        g_runaway_b03_03,
        g_runaway_b03_04,
        g_runaway_b03_05,
        g_runaway_b03_06,
        g_runaway_b03_07,
        g_runaway_b03_08,
        g_runaway_b03_09,
        g_runaway_b03_10,
        g_runaway_b03_11,
        g_runaway_b03_12,
        g_runaway_b03_13,
        g_runaway_b03_14,
        g_encount_before01_01,
        g_encount_before01_02,
        g_encount_before01_03,
        g_encount_before01_04,
        g_encount_before02_01,
        g_encount_before02_02,
        g_encount_before02_03,
        g_encount_before03_01,
        g_encount_before03_02,
        g_encount_before03_03,
        g_encount_before03_04,
        g_encount_before03_05,
        g_encount_before03_06,
        g_encount_before03_07,
        g_encount_after01_01,
        g_encount_after01_02,
        g_encount_after02_01,
        g_encount_after02_02,
        g_encount_after02_03,
        g_encount_after02_04,
        g_encount_after03_01,
        g_encount_after03_02,
        g_encount_after03_03,
        trivia_01_01,
        trivia_01_02,
        trivia_01_03,
        trivia_01_04,
        trivia_01_05,
        trivia_01_06,
        trivia_01_07,
        trivia_01_08,
        trivia_01_09,
        trivia_01_10,
        trivia_01_11,
        trivia_01_12,
        trivia_01_13,
        trivia_01_14,
        trivia_01_15,
        trivia_01_16,
        trivia_01_17,
        trivia_01_18,
        trivia_01_19,
        trivia_01_20,
        trivia_01_21,
        trivia_01_22,
        trivia_01_23,
        trivia_01_24,
        trivia_01_25,
        trivia_01_26,
        trivia_01_27,
        trivia_01_28,
        trivia_01_29,
        trivia_01_30,
        trivia_01_31,
        trivia_01_32,
        trivia_01_33,
        trivia_01_34,
        trivia_01_35,
        trivia_01_36,
        trivia_01_i01_01,
        trivia_01_i01_02,
        trivia_02_01,
        trivia_02_02,
        trivia_02_03,
        trivia_02_04,
        trivia_02_05,
        trivia_02_06,
        trivia_02_07,
        trivia_02_08,
        trivia_02_09,
        trivia_02_10,
        trivia_02_11,
        trivia_02_12,
        trivia_02_13,
        trivia_03_01,
        trivia_03_02,
        trivia_03_03,
        trivia_03_04,
        trivia_03_05,
        trivia_03_06,
        trivia_03_07,
        trivia_03_08,
        trivia_03_09,
        trivia_03_10,
        trivia_03_11,
        trivia_04_01,
        trivia_04_02,
        trivia_04_03,
        trivia_04_04,
        trivia_04_05,
        trivia_04_06,
        trivia_04_07,
        trivia_04_07_01,
        trivia_04_08,
        trivia_04_09,
        trivia_04_10,
        trivia_04_11,
        trivia_04_12,
        trivia_04_13,
        trivia_04_14,
        trivia_04_15,
        trivia_04_16,
        trivia_04_17,
        trivia_04_18,
        trivia_04_19,
        trivia_04_20,
        trivia_04_21,
        trivia_04_22,
        trivia_04_23,
        trivia_04_i01_01,
        trivia_04_i01_02,
        trivia_04_i01_03,
        trivia_04_i02_01,
        trivia_04_i02_02,
        trivia_04_i02_03,
        mab_01_01,
        mab_01_02,
        mab_02_01,
        mab_02_02,
        mab_02_03,
        mab_02_04,
        mab_02_05,
        mab_02_06,
        mab_02_07,
        mab_02_08,
        mab_02_09,
        mab_03_01,
        mab_03_02,
        mab_03_03,
        mab_03_04,
        mab_03_05,
        mab_03_06,
        mab_03_07,
        mab_04_01,
        mab_04_02,
        mab_04_03,
        mab_04_04,
        mab_04_05,
        mab_04_06,
        mab_04_07,
        mab_04_08,
        mab_04_09,
        mab_04_10,
        mab_05_01,
        mab_05_02,
        mab_05_03,
        mab_05_04,
        mab_05_05,
        mab_05_06,
        mab_05_07,
        mab_06_01,
        mab_06_02,
        mab_06_03,
        mab_06_04,
        pdlc_01_01,
        pdlc_01_02,
        pdlc_01_03,
        pdlc_01_04,
        pdlc_01_05,
        pdlc_01_06,
        pdlc_02_01,
        pdlc_02_02,

        MAX,
    }

    /// <summary>
    /// Cached asset shared by every call; null means it has not been loaded yet or was cleared by
    /// Destroy.
    /// </summary>
    private static TextAsset texts;

    public G_TEXT()
    {

    }

    /// <summary>
    /// Precondition: num must lie from 0 to the number of split entries minus one, otherwise the
    /// array index throws IndexOutOfRangeException; an empty line in the file yields an empty
    /// string.
    /// </summary>
    public static string GetMessage(int num)
    {
        if (texts == null)
        {
            // Either branch below overwrites this placeholder; the as cast leaves texts null when
            // no TextAsset exists at the path, so the asset must be present for the text read that
            // follows.
            texts = new TextAsset();
            // The language is read only when loading; later changes to Global.LanguageType do not
            // switch files until Destroy clears the cache.
            if (Global.LanguageType == Global.eLanguageType.JA)
            {
                texts = Resources.Load("Language/JA/message/g_message_J") as TextAsset;
            }
            else
            {
                texts = Resources.Load("Language/EN/message/g_message_E") as TextAsset;
            }
        }

        string str = texts.text;
        // The full text is split again on every call, so a file with N newline characters gives
        // N+1 entries, and a carriage return before a newline stays at the end of its entry.
        string[] words = str.Split('\n');

        // ""で囲まれたテキスト用に変換を行う
        string jpl = words[num].Replace("\\xff", "ÿ");
        // The file stores these characters as literal backslash escapes of four characters, for
        // example the text \xd1 becomes Ñ; each Replace matches only that exact lowercase
        // spelling.
        jpl = jpl.Replace("\\xd2", "Ò");
        jpl = jpl.Replace("\\xd1", "Ñ");
        jpl = jpl.Replace("\\xd0", "Ð");
        // Example: the stored line Say \x22hi\x22\nBye comes out as Say "hi", a line break, then
        // Bye, because the literal \n is converted only after all the other escapes.
        jpl = jpl.Replace("\\x22", "\"");										// 英語版は”の代わりに\x22を使用、通常の"に置き換え 

        // テキスト中のダッシュ"--"を見つけたら、やはり全角に書き換え 
        if (Global.LanguageType == Global.eLanguageType.EN)
        {
            // This language check runs on every call against the current Global.LanguageType,
            // independent of which file was loaded into the cache.
            jpl = jpl.Replace("--", "―");
			// Every dollar sign in the entry becomes a yen sign, so English text passed through
			// here cannot keep a literal dollar.
			jpl = jpl.Replace("$", "¥");
        }

        // 文字列表示用なので、プログラム用文字列を書式コード
        return jpl.Replace("\\n", "\n");
    }

    /// <summary>
    /// Dropping the reference is what makes the next GetMessage reload from Resources, which is how
    /// a language change takes effect.
    /// </summary>
    public static void Destroy()
    {
        if (texts != null)
        {
            texts = null;
        }
    }

}
