/*
 * Serves the lines of one localized text resource by zero-based index, cached in a static field
 * from the first GetMessage call until Destroy sets it back to null.
 */
using System;
using UnityEngine;

public class MENU_DELDATA_
{
	public enum MENU_DELDATA_L
	{
		RG_0,
		RG_1,
		RG_2,
		RG_3,
		RG_4,
		UG_0a,
		UG_0b,
		UG_1a,
		UG_1b,
		UG_2a,
		UG_2b,
		DESTROY_DATA_RG_0,
		DESTROY_DATA_RG_1,
		READ_FAIL,
		WRITE_FAIL,
		/// <summary>
		/// MAX is 15: RG_0 is 0 and WRITE_FAIL is 14.
		/// </summary>
		MAX
	}

	private static TextAsset texts;

	public static string GetMessage(int num)
	{
		if (MENU_DELDATA_.texts == null)
		{
			MENU_DELDATA_.texts = new TextAsset();
			// The language is checked only while the cache is empty, so a later change to
			// Global.LanguageType has no effect until Destroy runs.
			if (Global.LanguageType == Global.eLanguageType.JA)
			{
				MENU_DELDATA_.texts = (Resources.Load("Language/JA/message/menu_deldata_J") as TextAsset);
			}
			else
			{
				MENU_DELDATA_.texts = (Resources.Load("Language/EN/message/menu_deldata_E") as TextAsset);
			}
		}
		string text = MENU_DELDATA_.texts.text;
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
		return text2.Replace("\\n", "\n");
	}

	public static void Destroy()
	{
		if (MENU_DELDATA_.texts != null)
		{
			MENU_DELDATA_.texts = null;
		}
	}
}
