/*
 * Returns one line of a language-specific text resource, chosen by zero-based index, with its
 * escape sequences turned into characters; the resource is loaded on the first call and kept in a
 * static field until Destroy clears it.
 */
using System;
using UnityEngine;

public class MENU_BRAND_
{
	public enum MENU_BRAND_L
	{
		name_01,
		name_02,
		name_03,
		name_04,
		name_05,
		name_06,
		name_07,
		name_08,
		name_09,
		name_10,
		name_11,
		name_12,
		name_13,
		name_14,
		name_15,
		effect_01,
		effect_02,
		effect_03,
		effect_04,
		/// <summary>
		/// MAX is 19, the number of members before it: name_01 is 0 and effect_04 is 18.
		/// </summary>
		MAX
	}

	private static TextAsset texts;

	public static string GetMessage(int num)
	{
		if (MENU_BRAND_.texts == null)
		{
			MENU_BRAND_.texts = new TextAsset();
			if (Global.LanguageType == Global.eLanguageType.JA)
			{
				MENU_BRAND_.texts = (Resources.Load("Language/JA/message/menu_brand_J") as TextAsset);
			}
			else
			{
				MENU_BRAND_.texts = (Resources.Load("Language/EN/message/menu_brand_E") as TextAsset);
			}
		}
		string text = MENU_BRAND_.texts.text;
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
		if (Global.LanguageType == Global.eLanguageType.EN)
		{
			text2 = text2.Replace("--", "―");
			text2 = text2.Replace("$", "¥");
		}
		// This runs last, so a stored line such as a\nb is returned as two lines, a and b.
		return text2.Replace("\\n", "\n");
	}

	public static void Destroy()
	{
		if (MENU_BRAND_.texts != null)
		{
			MENU_BRAND_.texts = null;
		}
	}
}
