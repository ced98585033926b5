/*
 * Supplies touch-related message strings by zero-based line number from a text resource for one
 * language. TOUCH_TEXTL lists the entries in order from 0, with MAX after the last sequential
 * entry and some alias names that reuse earlier values. GetMessage loads the resource on its first
 * call into a static field and keeps it for later calls. It then converts text escapes on the
 * chosen line before returning it. Destroy drops the cached reference so the next GetMessage call
 * loads again, which is how a language change takes effect.
 */
using UnityEngine;

public class TOUCH_TEXT
{
	/// <summary>
	/// Members without explicit values count up by one from h_b_search = 0, so h_b_brush is 1 and
	/// test_question is 2. Casting a member to int gives the kind of zero-based line index
	/// GetMessage takes. Inserting or removing a member shifts every value after it.
	/// </summary>
	public enum TOUCH_TEXTL : int
	{
		h_b_search = 0,	//画面押しポイント
		h_b_brush,	//画面押しブラシポイント
		//TEST
		test_question,
		test_move,
		test_fast,
		test_stop,
		test_in_W,
		test_in_B,
		test_in_S,
		test_out_W,
		test_out_B,
		test_out_S,
		test_WHITE,
		test_BLACK,
		test_SHRINE,
		test_CHECK,		
		//D01_Q01
		d01_q01_question,
		d01_q01,
		d01_q01_move,
		d01_q01_move2,
		d01_q01_move3,
		d01_q01_stop,
		d01_q01_stop2,
		d01_q01_stop3,
		d01_q01_in_W,
		d01_q01_in_B,
		d01_q01_in_S,
		d01_q01_out_W,
		d01_q01_out_B,
		d01_q01_out_S,
		d01_q01_CHECK_01,
		d01_q01_CHECK_02,
		d01_q01_fast_01,
		d01_q01_fast_02,
		d01_q01_miss_01,
		d01_q01_miss_02,
		d01_q01_miss_03,
		d01_q01_miss_04,
		d01_q01_miss_05,
		d01_q01_miss_06,
		d01_q01_miss_07,
		d01_q01_miss_08,
		d01_q01_miss_09,
		d01_q01_miss2_01,
		d01_q01_miss2_02,
		d01_q01_miss2_03,
		d01_q01_miss2_04,
		d01_q01_miss2_05,
		d01_q01_miss2_06,
		d01_q01_miss2_07,
		d01_q01_miss2_08,
		d01_q01_miss2_09,
		d01_q01_miss2_10,
		d01_q01_WHITE_01,
		d01_q01_WHITE_02,
		d01_q01_WHITE_03,
		d01_q01_WHITE_04,
		d01_q01_WHITE_05,
		d01_q01_WHITE_06,
		d01_q01_WHITE_07,
		d01_q01_WHITE_08,
		d01_q01_WHITE_09,	
		d01_q01_BLACK_01,
		d01_q01_BLACK_02,
		d01_q01_BLACK_03,
		d01_q01_BLACK_04,
		d01_q01_BLACK_05,
		d01_q01_BLACK_06,
		d01_q01_BLACK_07,
		d01_q01_BLACK_08,
		d01_q01_BLACK_09,	
		d01_q01_SHRINE_01,
		d01_q01_SHRINE_02,
		d01_q01_SHRINE_03,
		d01_q01_SHRINE_04,
		d01_q01_SHRINE_05,
		d01_q01_SHRINE_06,
		d01_q01_SHRINE_07,
		d01_q01_SHRINE_08,
		d01_q01_SHRINE_09,	
		d01_q01_end_01,
		d01_q01_end_02,			
		//D02_Q00
		d02_q00_01,
		d02_q00_02,
		d02_q00_03,
		d02_q00_04,	
		d02_q00_05,
		d02_q00_06,
		d02_q00_07,
		d02_q00_08,
		d02_q00_09,
		//D02_Q01
		d02_q01_question,
		d02_q01,
		d02_q01_move,
		d02_q01_move2,
		d02_q01_move3,
		d02_q01_stop,
		d02_q01_stop2,
		d02_q01_stop3,
		d02_q01_in_W,
		d02_q01_in_B,
		d02_q01_in_S,
		d02_q01_out_W,
		d02_q01_out_B,
		d02_q01_out_S,
		d02_q01_CHECK_01,
		d02_q01_CHECK_02,	
		d02_q01_fast_01,
		d02_q01_miss_01,
		d02_q01_miss_02,
		d02_q01_miss_03,
		d02_q01_miss_04,
		d02_q01_miss_05,
		d02_q01_miss_06,
		d02_q01_miss_07,
		d02_q01_miss_08,
		d02_q01_miss_09,
		d02_q01_miss2_01,
		d02_q01_miss2_02,
		d02_q01_miss2_03,
		d02_q01_miss2_04,
		d02_q01_miss2_05,
		d02_q01_miss2_06,
		d02_q01_miss2_07,
		d02_q01_miss2_08,
		d02_q01_miss2_09,
		d02_q01_miss2_10,
		d02_q01_miss2_11,
		d02_q01_miss2_12,
		d02_q01_WHITE_01,
		d02_q01_WHITE_02,
		d02_q01_WHITE_03,
		d02_q01_WHITE_04,
		d02_q01_WHITE_05,
		d02_q01_WHITE_06,
		d02_q01_WHITE_07,
		d02_q01_WHITE_08,
		d02_q01_WHITE_09,	
		d02_q01_WHITE_10,
		d02_q01_WHITE_11,				
		d02_q01_BLACK_01,
		d02_q01_BLACK_02,
		d02_q01_BLACK_03,
		d02_q01_BLACK_04,
		d02_q01_BLACK_05,
		d02_q01_BLACK_06,
		d02_q01_BLACK_07,
		d02_q01_BLACK_08,
		d02_q01_BLACK_09,	
		d02_q01_BLACK_10,	
		d02_q01_BLACK_11,	
		d02_q01_SHRINE_01,	
		d02_q01_SHRINE_02,
		d02_q01_SHRINE_03,
		d02_q01_SHRINE_04,
		d02_q01_SHRINE_05,
		d02_q01_SHRINE_06,
		d02_q01_SHRINE_07,
		d02_q01_SHRINE_08,
		d02_q01_SHRINE_09,	
		d02_q01_SHRINE_10,	
		d02_q01_SHRINE_11,		
		d02_q01_end_01,	
		d02_q01_end_02,	
		d02_q01_end_03,	
		d02_q01_end_04,
		d02_q01_end_05,
		d02_q01_end_06,
		d02_q01_end_07,
		d02_q01_end_08,
		d02_q01_end_09,
		d02_q01_end_10,
		d02_q01_end_11,
		d02_q01_end_12,
		d02_q01_end_13,
		d02_q01_end_14,
		d02_q01_end_15,
		d02_q01_end_16,		
		//D02_Q02
		d02_q02_question,
		d02_q02,
		d02_q02_move,
		d02_q02_move2,
		d02_q02_move3,
		d02_q02_stop,
		d02_q02_stop2,
		d02_q02_stop3,
		d02_q02_in_W,
		d02_q02_in_B,
		d02_q02_in_S,
		d02_q02_out_W,
		d02_q02_out_B,
		d02_q02_out_S,
		d02_q02_CHECK_01,
		d02_q02_CHECK_02,	
		d02_q02_fast_01,
		d02_q02_miss_01,
		d02_q02_miss_02,
		d02_q02_miss_03,
		d02_q02_miss_04,
		d02_q02_miss_05,
		d02_q02_miss_06,
		d02_q02_miss_07,
		d02_q02_miss2_01,
		d02_q02_miss2_02,
		d02_q02_miss2_03,
		d02_q02_miss2_04,
		d02_q02_miss2_05,
		d02_q02_miss2_06,
		d02_q02_miss2_07,
		d02_q02_miss2_08,
		d02_q02_miss2_09,
		d02_q02_miss2_10,
		d02_q02_WHITE_01,
		d02_q02_WHITE_02,
		d02_q02_WHITE_03,
		d02_q02_WHITE_04,
		d02_q02_WHITE_05,
		d02_q02_WHITE_06,		
		d02_q02_BLACK_01,
		d02_q02_BLACK_02,
		d02_q02_BLACK_03,
		d02_q02_BLACK_04,
		d02_q02_BLACK_05,
		d02_q02_BLACK_06,		
		d02_q02_SHRINE_01,
		d02_q02_SHRINE_02,
		d02_q02_SHRINE_03,
		d02_q02_SHRINE_04,
		d02_q02_SHRINE_05,
		d02_q02_SHRINE_06,
		d02_q02_SHRINE_07,	
		d02_q02_end_01,	
		d02_q02_end_02,	
		d02_q02_end_03,	
		d02_q02_end_04,
		d02_q02_end_05,
		d02_q02_end_06,		
		//D02_Q03
		d02_q03_question,
		d02_q03,
		d02_q03_move,
		d02_q03_move2,
		d02_q03_move3,
		d02_q03_stop,
		d02_q03_stop2,
		d02_q03_stop3,
		d02_q03_in_W,
		d02_q03_in_B,
		d02_q03_in_S,
		d02_q03_out_W,
		d02_q03_out_B,
		d02_q03_out_S,
		d02_q03_CHECK_01,
		d02_q03_CHECK_02,	
		d02_q03_fast_01,
		d02_q03_miss_01,
		d02_q03_miss_02,
		d02_q03_miss_03,
		d02_q03_miss_04,
		d02_q03_miss_05,
		d02_q03_miss_06,
		d02_q03_miss_07,
		d02_q03_miss2_01,
		d02_q03_miss2_02,
		d02_q03_miss2_03,
		d02_q03_miss2_04,
		d02_q03_miss2_05,
		d02_q03_miss2_06,
		d02_q03_miss2_07,
		d02_q03_miss2_08,
		d02_q03_miss2_09,
		d02_q03_miss2_10,
		d02_q03_WHITE_01,
		d02_q03_WHITE_02,
		d02_q03_WHITE_03,
		d02_q03_WHITE_04,
		d02_q03_BLACK_01,
		d02_q03_BLACK_02,
		d02_q03_BLACK_03,
		d02_q03_BLACK_04,
		d02_q03_BLACK_05,
		d02_q03_SHRINE_01,
		d02_q03_SHRINE_02,
		d02_q03_SHRINE_03,
		d02_q03_SHRINE_04,
		d02_q03_SHRINE_05,
		d02_q03_SHRINE_06,
		d02_q03_end_01,	
		d02_q03_end_02,	
		d02_q03_end_03,	
		d02_q03_end_04,
		d02_q03_end_05,
		d02_q03_end_06,	
		d02_q03_end_07,	
		d02_q03_end_08,
		//D03_Q01
		d03_q01_question,
		d03_q01,
		d03_q01_move,
		d03_q01_move2,
		d03_q01_move3,
		d03_q01_stop,
		d03_q01_stop2,
		d03_q01_stop3,
		d03_q01_in_W,
		d03_q01_in_B,
		d03_q01_in_S,
		d03_q01_out_W,
		d03_q01_out_B,
		d03_q01_out_S,
		d03_q01_CHECK_01,
		d03_q01_CHECK_02,	
		d03_q01_fast_01,
		d03_q01_miss_01,
		d03_q01_miss_02,
		d03_q01_miss_03,
		d03_q01_miss_04,
		d03_q01_miss_05,
		d03_q01_miss_06,
		d03_q01_miss_07,
		d03_q01_miss_08,
		d03_q01_miss_09,
		d03_q01_miss2_01,
		d03_q01_miss2_02,
		d03_q01_miss2_03,
		d03_q01_miss2_04,
		d03_q01_miss2_05,
		d03_q01_miss2_06,
		d03_q01_miss2_07,
		d03_q01_miss2_08,
		d03_q01_miss2_09,
		d03_q01_miss2_10,
		d03_q01_WHITE_01,
		d03_q01_WHITE_02,
		d03_q01_WHITE_03,
		d03_q01_WHITE_04,
		d03_q01_WHITE_05,
		d03_q01_WHITE_06,
		d03_q01_WHITE_07,
		d03_q01_BLACK_01,
		d03_q01_BLACK_02,
		d03_q01_BLACK_03,
		d03_q01_BLACK_04,
		d03_q01_BLACK_05,
		d03_q01_BLACK_06,
		d03_q01_BLACK_07,
		d03_q01_SHRINE_01,
		d03_q01_SHRINE_02,
		d03_q01_SHRINE_03,
		d03_q01_SHRINE_04,
		d03_q01_SHRINE_05,
		d03_q01_SHRINE_06,
		d03_q01_SHRINE_07,
		/// <summary>
		/// MAX sits right after the last sequential member, so its value equals the number of those
		/// members. The aliases below have explicit values and do not move it.
		/// </summary>
		MAX,		
		// Where each puzzle's run starts, as the shinigami event reads them.
		E5_D01_Q01_stop_first_touch = d01_q01_question,
		E5_D02_Q01_stop_first_touch = d02_q01_question,
		E5_D02_Q02_stop_first_touch = d02_q02_question,
		E5_D02_Q03_stop_first_touch = d02_q03_question,
		B3_D03_Q01_stop_first_touch = d03_q01_question,
	};

	/// <summary>
	/// One cached resource is shared by every GetMessage call. Null means it is not yet loaded or
	/// was released by Destroy.
	/// </summary>
	private static TextAsset texts;

	/// <summary>
	/// All other members are static, so instances carry no state.
	/// </summary>
	public TOUCH_TEXT ()
	{
	}

	/// <summary>
	/// num must be from 0 up to the line count minus one. Any other value, including a negative
	/// one, makes the array index throw IndexOutOfRangeException.
	/// </summary>
	public static string GetMessage(int num)
	{
		 // The language is read only when the cache is empty. If Global.LanguageType changes
		 // later, calls keep returning the old language until Destroy runs.
		 if(texts == null) {
            texts = new TextAsset();
			
            // Any language other than JP, not only EN, loads the English file.
            if(Global.LanguageType == Global.eLanguageType.JP) {
				texts = Resources.Load("Language/JA/message/touch_message_J") as TextAsset;
			}else{
            	texts = Resources.Load("Language/EN/message/touch_message_E") as TextAsset;
			}
        }
		
		// The whole text is split again on every call, so the cost grows with file size, not with
		// num.
		string foo = texts.text;
		// Only '\n' separates lines, so a '\r' before it would stay at the end of the returned
		// string.
		string[] a = foo.Split('\n');
		// Each Replace finds a backslash-x sequence written out as plain characters in the
		// resource and swaps in one character. For example, \x22 becomes a double quote.
		string foo2 = a[num].Replace("\\xff", "ÿ");
		
		foo2 = foo2.Replace("\\xd2", "Ò");
		foo2 = foo2.Replace("\\xd1", "Ñ");
		foo2 = foo2.Replace("\\xd0", "Ð");
		foo2 = foo2.Replace("\\x22", "\"");
		
        // A language that loaded the English file through the else branch above but is not EN
        // keeps "--" and "$" as written.
        if (Global.LanguageType == Global.eLanguageType.EN)
        {
			foo2 = foo2.Replace("--","―");
            foo2 = foo2.Replace("$", "¥");
		}				
		
		// The literal pair backslash and n becomes a real line break, so one resource line can
		// produce a multi-line message.
		return foo2.Replace("\\n", "\n");
	}
	
	/// <summary>
	/// This only clears the reference and does not unload the asset from Resources. Call it
	/// whenever GetMessage must pick up a new language.
	/// </summary>
	public static void Destroy ()
	{
		// 解放
		if (texts != null) {
			texts = null;
		}
	}
}
