/*
 * Returns localized menu text by line index. The first GetMessage call loads a Japanese or English
 * text resource and caches it in a static field. Each call splits the text, picks one line and
 * unescapes it. Destroy clears the cache.
 */
using UnityEngine;
using System;

public class MENU_NOIZEVAL_
{
	/// <summary>
	/// Each value is a zero-based line number in the resource. For example, TIME_VAL (5) selects
	/// the sixth line, and MAX (11) is the expected line count.
	/// </summary>
	public enum MENU_NOIZEVAL_L
	{
		DROP_LABEL,
		DROP_PERIOD,
		DROP_PERC,
		DROP_QUESTION,
		TIME_LABEL,
		TIME_VAL,
		TIME_SINGLE,
		TIME_DOUBLE,
		NO_LABEL,
		LV_LABEL,
		KILL_LABEL,
		MAX,
	};

	private static TextAsset texts;

	public static string GetMessage( int num )
	{
		if( texts == null ){
			texts = new TextAsset ();
			if( Global.LanguageType == Global.eLanguageType.JP ){
				texts = Resources.Load( "Language/JA/message/menu_noizeVal_J" ) as TextAsset;
			}else{
				texts = Resources.Load("Language/EN/message/menu_noizeVal_E") as TextAsset;
			}
		}
		string txt = texts.text; 
		string[] sTemp = txt.Split ('\n');

		string s = sTemp[num];
		//文字化け対策
		s = s.Replace("\\xff","ÿ");
		s = s.Replace("\\xd2","Ò");
		s = s.Replace("\\xd1","Ñ");
		s = s.Replace("\\xd0","Ð");
		s = s.Replace("\\x22","\"");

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
		if (texts != null) {
			texts = null;
		}
	}
}
