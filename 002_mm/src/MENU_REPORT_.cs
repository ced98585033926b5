/*
 * Provides indexed, localized text lines for a report menu. GetMessage lazily loads either the JA
 * or the EN text resource into a static cache, then returns one line selected by a MENU_REPORT_L
 * value. Before returning, it turns textual escapes such as "\xd1", "\x22" and "\n" into real
 * characters and applies English-only symbol swaps. Destroy empties the cache, so the following
 * call loads again, possibly in a different language.
 */
using UnityEngine;
using System;

public class MENU_REPORT_
{
	/// <summary>
	/// Values index resource lines: siki_01_01–siki_07_08 are 0–55 (eight per group), joshua
	/// 56–111, beat 112–167 and special_01–special_08 168–175. The 22 titles run from S1_TITLE 176
	/// to C1_TITLE 197, and MAX is 198. For example, beat_02_03 is 112 + 8 + 2 = 122.
	/// </summary>
	public enum MENU_REPORT_L
	{
		siki_01_01,
		siki_01_02,
		siki_01_03,
		siki_01_04,
		siki_01_05,
		siki_01_06,
		siki_01_07,
		siki_01_08,
		siki_02_01,
		siki_02_02,
		siki_02_03,
		siki_02_04,
		siki_02_05,
		siki_02_06,
		siki_02_07,
		siki_02_08,
		siki_03_01,
		siki_03_02,
		siki_03_03,
		siki_03_04,
		siki_03_05,
		siki_03_06,
		siki_03_07,
		siki_03_08,
		siki_04_01,
		siki_04_02,
		siki_04_03,
		siki_04_04,
		siki_04_05,
		siki_04_06,
		siki_04_07,
		siki_04_08,
		siki_05_01,
		siki_05_02,
		siki_05_03,
		siki_05_04,
		siki_05_05,
		siki_05_06,
		siki_05_07,
		siki_05_08,
		siki_06_01,
		siki_06_02,
		siki_06_03,
		siki_06_04,
		siki_06_05,
		siki_06_06,
		siki_06_07,
		siki_06_08,
		siki_07_01,
		siki_07_02,
		siki_07_03,
		siki_07_04,
		siki_07_05,
		siki_07_06,
		siki_07_07,
		siki_07_08,
		joshua_01_01,
		joshua_01_02,
		joshua_01_03,
		joshua_01_04,
		joshua_01_05,
		joshua_01_06,
		joshua_01_07,
		joshua_01_08,
		joshua_02_01,
		joshua_02_02,
		joshua_02_03,
		joshua_02_04,
		joshua_02_05,
		joshua_02_06,
		joshua_02_07,
		joshua_02_08,
		joshua_03_01,
		joshua_03_02,
		joshua_03_03,
		joshua_03_04,
		joshua_03_05,
		joshua_03_06,
		joshua_03_07,
		joshua_03_08,
		joshua_04_01,
		joshua_04_02,
		joshua_04_03,
		joshua_04_04,
		joshua_04_05,
		joshua_04_06,
		joshua_04_07,
		joshua_04_08,
		joshua_05_01,
		joshua_05_02,
		joshua_05_03,
		joshua_05_04,
		joshua_05_05,
		joshua_05_06,
		joshua_05_07,
		joshua_05_08,
		joshua_06_01,
		joshua_06_02,
		joshua_06_03,
		joshua_06_04,
		joshua_06_05,
		joshua_06_06,
		joshua_06_07,
		joshua_06_08,
		joshua_07_01,
		joshua_07_02,
		joshua_07_03,
		joshua_07_04,
		joshua_07_05,
		joshua_07_06,
		joshua_07_07,
		joshua_07_08,
		beat_01_01,
		beat_01_02,
		beat_01_03,
		beat_01_04,
		beat_01_05,
		beat_01_06,
		beat_01_07,
		beat_01_08,
		beat_02_01,
		beat_02_02,
		beat_02_03,
		beat_02_04,
		beat_02_05,
		beat_02_06,
		beat_02_07,
		beat_02_08,
		beat_03_01,
		beat_03_02,
		beat_03_03,
		beat_03_04,
		beat_03_05,
		beat_03_06,
		beat_03_07,
		beat_03_08,
		beat_04_01,
		beat_04_02,
		beat_04_03,
		beat_04_04,
		beat_04_05,
		beat_04_06,
		beat_04_07,
		beat_04_08,
		beat_05_01,
		beat_05_02,
		beat_05_03,
		beat_05_04,
		beat_05_05,
		beat_05_06,
		beat_05_07,
		beat_05_08,
		beat_06_01,
		beat_06_02,
		beat_06_03,
		beat_06_04,
		beat_06_05,
		beat_06_06,
		beat_06_07,
		beat_06_08,
		beat_07_01,
		beat_07_02,
		beat_07_03,
		beat_07_04,
		beat_07_05,
		beat_07_06,
		beat_07_07,
		beat_07_08,
		special_01,
		special_02,
		special_03,
		special_04,
		special_05,
		special_06,
		special_07,
		special_08,
		S1_TITLE,
		S2_TITLE,
		S3_TITLE,
		S4_TITLE,
		S5_TITLE,
		S6_TITLE,
		S7_TITLE,
		J1_TITLE,
		J2_TITLE,
		J3_TITLE,
		J4_TITLE,
		J5_TITLE,
		J6_TITLE,
		J7_TITLE,
		B1_TITLE,
		B2_TITLE,
		B3_TITLE,
		B4_TITLE,
		B5_TITLE,
		B6_TITLE,
		B7_TITLE,
		C1_TITLE,
		MAX,
	};

	private static TextAsset texts;

	public static string GetMessage( int num )
	{
		// The cache is shared by every call to this class, and the branch below runs only while it
		// is null.
		if( texts == null ){
			texts = new TextAsset ();
			if( Global.LanguageType == Global.eLanguageType.JP ){
				// Resources.Load returns null when no asset exists at the path. As TextAsset also
				// yields null for another asset type, and texts.text would then throw
				// NullReferenceException.
				texts = Resources.Load( "Language/JA/message/menu_report_J" ) as TextAsset;
			}else{
				texts = Resources.Load("Language/EN/message/menu_report_E") as TextAsset;
			}
		}
		string txt = texts.text; 
		// With CRLF line endings, each line keeps a trailing '\r', since only '\n' is split on.
		string[] sTemp = txt.Split ('\n');

		// num must be a valid line index. MAX itself, or a negative value, throws
		// IndexOutOfRangeException.
		string s = sTemp[num];

		//文字化け対策
		s = s.Replace("\\xff","ÿ");
		// The file stores these characters as literal backslash sequences. Each Replace swaps one
		// sequence for the character in the second argument.
		s = s.Replace("\\xd2","Ò");
		s = s.Replace("\\xd1","Ñ");
		s = s.Replace("\\xd0","Ð");
		s = s.Replace("\\x22","\"");

		// Japanese text skips this step, so "--" and "$" pass through unchanged there.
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
		// Afterwards GetMessage rereads Global.LanguageType and reloads the resource.
		if (texts != null) {
			texts = null;
		}
	}
}
