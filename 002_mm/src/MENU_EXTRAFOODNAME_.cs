/*
 * Hands out lines of a localized text resource by zero-based index, loading it once and caching it
 * until Destroy.
 */
using System;
using UnityEngine;

public class MENU_EXTRAFOODNAME_
{
	public enum MENU_EXTRAFOODNAME_L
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
		if (MENU_EXTRAFOODNAME_.texts == null)
		{
			MENU_EXTRAFOODNAME_.texts = new TextAsset();
			if (Global.LanguageType == Global.eLanguageType.JA)
			{
				MENU_EXTRAFOODNAME_.texts = (Resources.Load("Language/JA/message/menu_extrafoodName_J") as TextAsset);
			}
			else
			{
				MENU_EXTRAFOODNAME_.texts = (Resources.Load("Language/EN/message/menu_extrafoodName_E") as TextAsset);
			}
		}
		string text = MENU_EXTRAFOODNAME_.texts.text;
		char[] separator = new char[]
		{
			'\n'
		};
		int index = num;
		// Each escape is four literal characters: a backslash, x and two hex digits. For example,
		// the stored line Say \x22hi\x22 is returned as Say "hi".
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
		return text2.Replace("\\n", "\n");
	}

	public static void Destroy()
	{
		if (MENU_EXTRAFOODNAME_.texts != null)
		{
			MENU_EXTRAFOODNAME_.texts = null;
		}
	}
}
