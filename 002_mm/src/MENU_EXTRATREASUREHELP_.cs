/*
 * Hands out lines of a localized text resource by zero-based index, loading it once and caching it
 * until Destroy.
 */
using System;
using UnityEngine;

public class MENU_EXTRATREASUREHELP_
{
	public enum MENU_EXTRATREASUREHELP_L
	{
		L001,
		L002,
		L003,
		L004,
		L005,
		L006,
		L007,
		L008,
		L009,
		/// <summary>
		/// MAX is 9: L001 through L009 are indexes 0 to 8.
		/// </summary>
		MAX
	}

	private static TextAsset texts;

	public static string GetMessage(int num)
	{
		if (MENU_EXTRATREASUREHELP_.texts == null)
		{
			MENU_EXTRATREASUREHELP_.texts = new TextAsset();
			// The language is checked only while the cache is empty, so a later change to
			// Global.LanguageType has no effect until Destroy runs.
			if (Global.LanguageType == Global.eLanguageType.JA)
			{
				MENU_EXTRATREASUREHELP_.texts = (Resources.Load("Language/JA/message/menu_extratreasureHelp_J") as TextAsset);
			}
			else
			{
				MENU_EXTRATREASUREHELP_.texts = (Resources.Load("Language/EN/message/menu_extratreasureHelp_E") as TextAsset);
			}
		}
		string text = MENU_EXTRATREASUREHELP_.texts.text;
		char[] separator = new char[]
		{
			'\n'
		};
		int index = num;
		string text2 = text.Split(separator)[index].Replace("\\xff", "ÿ");
		text2 = text2.Replace("\\xd2", "Ò");
		text2 = text2.Replace("\\xd1", "Ñ");
		text2 = text2.Replace("\\xd0", "Ð");
		text2 = text2.Replace("\\x22", "\"");
		// Any language other than JA loads the EN file, but these two replacements run only for
		// EN.
		if (Global.LanguageType == Global.eLanguageType.EN)
		{
			text2 = text2.Replace("--", "―");
			text2 = text2.Replace("$", "¥");
		}
		return text2.Replace("\\n", "\n");
	}

	public static void Destroy()
	{
		if (MENU_EXTRATREASUREHELP_.texts != null)
		{
			MENU_EXTRATREASUREHELP_.texts = null;
		}
	}
}
