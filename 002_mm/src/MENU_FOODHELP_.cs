/*
 * Hands out lines of a localized text resource by zero-based index, loading it once and caching it
 * until Destroy.
 */
using System;
using UnityEngine;

public class MENU_FOODHELP_
{
	public enum MENU_FOODHELP_L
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
		L010,
		L011,
		L012,
		L013,
		L014,
		L015,
		L016,
		L017,
		L018,
		L019,
		L020,
		L021,
		L022,
		L023,
		L024,
		L025,
		L026,
		L027,
		L028,
		L029,
		L030,
		L031,
		L032,
		L033,
		L034,
		L035,
		L036,
		L037,
		L038,
		L039,
		L040,
		L041,
		L042,
		/// <summary>
		/// MAX is 42: L001 is 0 and L042 is 41.
		/// </summary>
		MAX
	}

	private static TextAsset texts;

	public static string GetMessage(int num)
	{
		if (MENU_FOODHELP_.texts == null)
		{
			MENU_FOODHELP_.texts = new TextAsset();
			if (Global.LanguageType == Global.eLanguageType.JA)
			{
				MENU_FOODHELP_.texts = (Resources.Load("Language/JA/message/menu_foodHelp_J") as TextAsset);
			}
			else
			{
				MENU_FOODHELP_.texts = (Resources.Load("Language/EN/message/menu_foodHelp_E") as TextAsset);
			}
		}
		string text = MENU_FOODHELP_.texts.text;
		char[] separator = new char[]
		{
			'\n'
		};
		int index = num;
		// If num is outside 0 to the line count minus one, the index throws. The whole text is
		// split again on every call.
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
		// Clearing the field makes the next GetMessage load the resource again, picking up the
		// language in force at that time.
		if (MENU_FOODHELP_.texts != null)
		{
			MENU_FOODHELP_.texts = null;
		}
	}
}
