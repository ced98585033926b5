/*
 * Returns one line of a food-name text asset after turning escape sequences into characters. The
 * asset is picked by language on the first call and cached in a static field. Destroy drops the
 * cache so the next call loads it again.
 */
using UnityEngine;

public class MENU_FOODNAME_
{
	static TextAsset texts;

	public enum MENU_FOODNAME_L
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
		MAX
	}

	
	//テキストの取得
	public static string GetMessage(int num ){
		if( texts == null ){
			texts = new TextAsset();
			if( (int)Global.LanguageType == (int)Global.eLanguageType.JP ){
				texts = Resources.Load("Language/JA/message/menu_foodName_J") as TextAsset;
			}else{
				texts = Resources.Load("Language/EN/message/menu_foodName_E") as TextAsset;
			}
		}
		
		// The cached text is split again on every call. num must run from 0 to the line count
		// minus one, or the array index throws.
		string text_data = texts.text;
		string[] textArray = text_data.Split( '\n' );
		string ret = textArray[ num ];

			//制御文字を変換
		ret = ret.Replace("\\xff", "ÿ");
		ret = ret.Replace("\\xd2", "Ò");
		ret = ret.Replace("\\xd1", "Ñ");
		ret = ret.Replace("\\xd0", "Ð");
		ret = ret.Replace("\\x22", "\"");
		if( Global.LanguageType == Global.eLanguageType.EN ){
			ret = ret.Replace("--", "―");
			ret = ret.Replace("$", "¥");
		}

		return ret.Replace("\\n", "\n");
	}
	
	public static void Destroy(){
		if( texts != null ){
			texts = null;
		}
	}
}
