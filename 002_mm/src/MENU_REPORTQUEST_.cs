/*
 * Serves localized strings from one text resource, chosen once by Global.LanguageType and cached
 * until Destroy. GetMessage splits the cached text into lines, picks the line at the given index,
 * expands escape sequences written as text and, for English only, swaps two symbols. Callers pass
 * a MENU_REPORTQUEST_L value cast to int.
 */
using UnityEngine;
using System;

public class MENU_REPORTQUEST_
{
	/// <summary>
	/// Member order equals line order in the resource. S1_1–S7_4 map to 0–27, J1_1–J7_4 to 28–55,
	/// B1_1–B7_4 to 56–83 and C1_1–C1_4 to 84–87. The TITLE and HELP pairs then alternate from 88
	/// to 131 (S1_TITLE 88, S1_HELP 89), LOCK is 132 and MAX is 133. Inserting a member shifts
	/// every later line.
	/// </summary>
	public enum MENU_REPORTQUEST_L
	{
		S1_1,
		S1_2,
		S1_3,
		S1_4,
		S2_1,
		S2_2,
		S2_3,
		S2_4,
		S3_1,
		S3_2,
		S3_3,
		S3_4,
		S4_1,
		S4_2,
		S4_3,
		S4_4,
		S5_1,
		S5_2,
		S5_3,
		S5_4,
		S6_1,
		S6_2,
		S6_3,
		S6_4,
		S7_1,
		S7_2,
		S7_3,
		S7_4,
		J1_1,
		J1_2,
		J1_3,
		J1_4,
		J2_1,
		J2_2,
		J2_3,
		J2_4,
		J3_1,
		J3_2,
		J3_3,
		J3_4,
		J4_1,
		J4_2,
		J4_3,
		J4_4,
		J5_1,
		J5_2,
		J5_3,
		J5_4,
		J6_1,
		J6_2,
		J6_3,
		J6_4,
		J7_1,
		J7_2,
		J7_3,
		J7_4,
		B1_1,
		B1_2,
		B1_3,
		B1_4,
		B2_1,
		B2_2,
		B2_3,
		B2_4,
		B3_1,
		B3_2,
		B3_3,
		B3_4,
		B4_1,
		B4_2,
		B4_3,
		B4_4,
		B5_1,
		B5_2,
		B5_3,
		B5_4,
		B6_1,
		B6_2,
		B6_3,
		B6_4,
		B7_1,
		B7_2,
		B7_3,
		B7_4,
		C1_1,
		C1_2,
		C1_3,
		C1_4,
		S1_TITLE,
		S1_HELP,
		S2_TITLE,
		S2_HELP,
		S3_TITLE,
		S3_HELP,
		S4_TITLE,
		S4_HELP,
		S5_TITLE,
		S5_HELP,
		S6_TITLE,
		S6_HELP,
		S7_TITLE,
		S7_HELP,
		J1_TITLE,
		J1_HELP,
		J2_TITLE,
		J2_HELP,
		J3_TITLE,
		J3_HELP,
		J4_TITLE,
		J4_HELP,
		J5_TITLE,
		J5_HELP,
		J6_TITLE,
		J6_HELP,
		J7_TITLE,
		J7_HELP,
		B1_TITLE,
		B1_HELP,
		B2_TITLE,
		B2_HELP,
		B3_TITLE,
		B3_HELP,
		B4_TITLE,
		B4_HELP,
		B5_TITLE,
		B5_HELP,
		B6_TITLE,
		B6_HELP,
		B7_TITLE,
		B7_HELP,
		C1_TITLE,
		C1_HELP,
		LOCK,
		MAX,
	};

	private static TextAsset texts;

	public static string GetMessage( int num )
	{
		// The language is read only when the cache is empty, so a language change takes effect
		// only after Destroy.
		if( texts == null ){
			texts = new TextAsset ();
			if( Global.LanguageType == Global.eLanguageType.JP ){
				texts = Resources.Load( "Language/JA/message/menu_reportQuest_J" ) as TextAsset;
			}else{
				texts = Resources.Load("Language/EN/message/menu_reportQuest_E") as TextAsset;
			}
		}
		string txt = texts.text; 
		// The split happens on every call, and only on '\n'. A num outside the line range throws
		// IndexOutOfRangeException.
		string[] sTemp = txt.Split ('\n');

		string s = sTemp[num];
		//文字化け対策
		s = s.Replace("\\xff","ÿ");
		s = s.Replace("\\xd2","Ò");
		s = s.Replace("\\xd1","Ñ");
		s = s.Replace("\\xd0","Ð");
		s = s.Replace("\\x22","\"");

		if( Global.LanguageType == Global.eLanguageType.EN ){
			// These substitutions run after unescaping and only for English: "--" becomes a
			// horizontal bar and "$" a yen sign.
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
		// Dropping the reference makes the next GetMessage reload the resource under the current
		// language.
		if (texts != null) {
			texts = null;
		}
	}
}
