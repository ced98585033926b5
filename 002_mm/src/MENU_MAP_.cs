using UnityEngine;

public class MENU_MAP_
{
	static TextAsset texts;

	/// <summary>
	/// Order gives the line index: ce001 is 0, mk000 is 41, question is 42, floor_01 is 43,
	/// floor_top is 56 and MAX is 57.
	/// </summary>
	public enum MENU_MAP_L
	{
		ce001,
		ce002,
		ce003,
		ce004,
		no001,
		no002,
		no003,
		no004,
		no005,
		no006,
		no008,
		no009,
		no010,
		ea001,
		ea002,
		ea003,
		so001,
		so002,
		we001,
		we003,
		we004,
		we005,
		mk001,
		mk002,
		mk003,
		mk004,
		mk005,
		mk006,
		mk007,
		mk008,
		mk009,
		mk010,
		mk011,
		mk012,
		mk013,
		ex001,
		ex002,
		ex003,
		ex004,
		ex005,
		ex006,
		mk000,
		question,
		floor_01,
		floor_02,
		floor_03,
		floor_04,
		floor_05,
		floor_06,
		floor_07,
		floor_08,
		floor_09,
		floor_10,
		floor_11,
		floor_12,
		floor_13,
		floor_top,
		MAX
	}

	
	//テキストの取得
	public static string GetMessage(int num ){
		if( texts == null ){
			texts = new TextAsset();
			if( (int)Global.LanguageType == (int)Global.eLanguageType.JP ){
				texts = Resources.Load("Language/JA/message/menu_map_J") as TextAsset;
			}else{
				texts = Resources.Load("Language/EN/message/menu_map_E") as TextAsset;
			}
		}
		
		string text_data = texts.text;
		string[] textArray = text_data.Split( '\n' );
		string ret = textArray[ num ];

			//制御文字を変換
		ret = ret.Replace("\\xff", "ÿ");
		ret = ret.Replace("\\xd2", "Ò");
		ret = ret.Replace("\\xd1", "Ñ");
		ret = ret.Replace("\\xd0", "Ð");
		// A literal \x22 turns into a double quote, and for EN a $ turns into ¥, so $5 comes back
		// as ¥5.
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
