/*
 * Looks up localized result-menu strings. On first use, the JA or EN text resource is loaded and
 * kept in a static field. Each GetMessage call selects the line at the index given, expands
 * textual escapes including "\n" into real characters, and for English replaces "--" and "$".
 * Destroy clears the field so the next call reloads.
 */
using UnityEngine;
using System;

public class MENU_RESULT_
{
	/// <summary>
	/// Values are line indexes, not names: digest_02a is 3 and digest_02b is 4, get_special_01 to
	/// get_special_48 are 5–52, suretigai_01 is 53, sleep_time_02a is 61 and MAX is 62.
	/// </summary>
	public enum MENU_RESULT_L
	{
		get_item_01,
		digest_01,
		digest_02,
		digest_02a,
		digest_02b,
		get_special_01,
		get_special_02,
		get_special_03,
		get_special_04,
		get_special_05,
		get_special_06,
		get_special_07,
		get_special_08,
		get_special_09,
		get_special_10,
		get_special_11,
		get_special_12,
		get_special_13,
		get_special_14,
		get_special_15,
		get_special_16,
		get_special_17,
		get_special_18,
		get_special_19,
		get_special_20,
		get_special_21,
		get_special_22,
		get_special_23,
		get_special_24,
		get_special_25,
		get_special_26,
		get_special_27,
		get_special_28,
		get_special_29,
		get_special_30,
		get_special_31,
		get_special_32,
		get_special_33,
		get_special_34,
		get_special_35,
		get_special_36,
		get_special_37,
		get_special_38,
		get_special_39,
		get_special_40,
		get_special_41,
		get_special_42,
		get_special_43,
		get_special_44,
		get_special_45,
		get_special_46,
		get_special_47,
		get_special_48,
		suretigai_01,
		suretigai_01_1,
		sleep_01,
		sleep_02,
		sleep_03,
		sleep_time_01,
		sleep_time_02,
		sleep_time_01a,
		sleep_time_02a,
		MAX,
	};

	private static TextAsset texts;

	public static string GetMessage( int num )
	{
		// Only the first call after startup or Destroy reads the language.
		if( texts == null ){
			texts = new TextAsset ();
			if( Global.LanguageType == Global.eLanguageType.JP ){
				texts = Resources.Load( "Language/JA/message/menu_result_J" ) as TextAsset;
			}else{
				texts = Resources.Load("Language/EN/message/menu_result_E") as TextAsset;
			}
		}
		string txt = texts.text; 
		string[] sTemp = txt.Split ('\n');

		// Lines past the end of the resource, or a negative num, throw IndexOutOfRangeException.
		string s = sTemp[num];
		//文字化け対策
		s = s.Replace("\\xff","ÿ");
		s = s.Replace("\\xd2","Ò");
		s = s.Replace("\\xd1","Ñ");
		s = s.Replace("\\xd0","Ð");
		s = s.Replace("\\x22","\"");

		// Any other language value skips the English-only symbol swaps.
		if( Global.LanguageType == Global.eLanguageType.EN ){
			s = s.Replace ("--", "―");
			s = s.Replace ("$", "¥");
		}

		// 行頭スペース対策
		return s.Replace ("\\n", "\n");
	}

	/* @breif テキスト情報の破棄
	 * @date 2014/12/12
	 */
	public static void Destroy()
	{
		// Releasing the reference forces a reload on the next call.
		if (texts != null) {
			texts = null;
		}
	}
}
