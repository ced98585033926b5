/*
 * Loads a language-specific message text asset once, caches it in a static field, and returns one
 * of its lines with escape sequences turned into characters; Destroy clears the cache so the next
 * call reloads.
 */
using UnityEngine;

public class FOR_CHECK_NEW_FONT
{
	static TextAsset texts;

	public enum FOR_CHECK_NEW_FONTL
	{
		check_new_font_1,		//[=0]
		check_all_font_E,		//[=1]
		check_all_font_E1,		//[=2]
		check_all_font_E2,		//[=3]
		check_all_font_E3,		//[=4]
		check_all_font_0,		//[=5]
		check_all_font_1,		//[=6]
		check_all_font_2,		//[=7]
		check_all_font_3,		//[=8]
		check_all_font_4,		//[=9]
		check_all_font_5,		//[=10]
		check_all_font_6,		//[=11]
		check_all_font_7,		//[=12]
		check_all_font_8,		//[=13]
		check_all_font_9,		//[=14]
		check_all_font_10,		//[=15]
		check_replace1,		//[=16]
		MAX					//[=17]
	};
	
	//テキストのロード
	public static string GetMessage(int num)
	{
		// The asset is loaded only on the first call or after Destroy, so the language chosen then
		// sticks until Destroy runs.
		if (texts == null)
		{
			texts = new TextAsset();
			if (Global.LanguageType == Global.eLanguageType.JA)
			{
				texts = Resources.Load("Language/JA/message/TEST_message_scan_w_J") as TextAsset;
			}
			else
			{
				texts = Resources.Load("Language/EN/message/TEST_message_scan_w_E") as TextAsset;
			
			}
		}
		string tmp = texts.text;
		
		// num is a zero-based line index; a value past the last line throws.
		string[] list = tmp.Split('\n');
		string ret_str = list[num].Replace("\\xff", "ÿ");
		ret_str = ret_str.Replace("\\xd2", "Ò");
		ret_str = ret_str.Replace("\\xd1", "Ñ");
		ret_str = ret_str.Replace("\\xd0", "Ð");
		ret_str = ret_str.Replace("\\x22", "\"");
		if (Global.LanguageType == Global.eLanguageType.EN)
		{
		    ret_str = ret_str.Replace("--", "―");
		    ret_str = ret_str.Replace("$", "¥");
		}
		// Literal backslash-n pairs become real line breaks last, so one stored line can show as
		// several despite the split above.
		return ret_str.Replace("\\n", "\n");
	}
	public static void Destroy()
	{
		if (texts != null)
		{
			texts = null;
		}
	}
}
