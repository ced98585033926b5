/*
 * Hands out lines of a localized text resource by zero-based index, loading it once and caching it
 * until Destroy.
 */
using System;
using UnityEngine;

public class MENU_EXTRAITEMHELP_
{
	public enum MENU_EXTRAITEMHELP_L
	{
		L001,
		/// <summary>
		/// MAX is 1, so the only named line is L001 at index 0.
		/// </summary>
		MAX
	}

	private static TextAsset texts;

	public static string GetMessage(int num)
	{
		if (MENU_EXTRAITEMHELP_.texts == null)
		{
			MENU_EXTRAITEMHELP_.texts = new TextAsset();
			if (Global.LanguageType == Global.eLanguageType.JA)
			{
				MENU_EXTRAITEMHELP_.texts = (Resources.Load("Language/JA/message/menu_extratemHelp_J") as TextAsset);
			}
			else
			{
				MENU_EXTRAITEMHELP_.texts = (Resources.Load("Language/EN/message/menu_extratemHelp_E") as TextAsset);
			}
		}
		string text = MENU_EXTRAITEMHELP_.texts.text;
		char[] separator = new char[]
		{
			'\n'
		};
		int index = num;
		// If num is outside 0 to the line count minus one, the array index throws
		// IndexOutOfRangeException.
		string text2 = text.Split(separator)[index].Replace("\\xff", "ÿ");
		text2 = text2.Replace("\\xd2", "Ò");
		text2 = text2.Replace("\\xd1", "Ñ");
		text2 = text2.Replace("\\xd0", "Ð");
		text2 = text2.Replace("\\x22", "\"");
		if (Global.LanguageType == Global.eLanguageType.EN)
		{
			text2 = text2.Replace("--", "―");
			text2 = text2.Replace("$", "¥");
		}
		// The literal two-character \n becomes a newline last, after every other replacement has
		// run.
		return text2.Replace("\\n", "\n");
	}

	public static void Destroy()
	{
		if (MENU_EXTRAITEMHELP_.texts != null)
		{
			MENU_EXTRAITEMHELP_.texts = null;
		}
	}
}
