using UnityEngine;

public class MENU_NOIZEHELP_
{
	static TextAsset texts;

	/// <summary>
	/// L5000 is index 0 and MAX is 96. MENU_NOIZENAME_L lists the same 96 names in the same order,
	/// except that index 5 there is L50L50.
	/// </summary>
	public enum MENU_NOIZEHELP_L
	{
		L5000,
		L5010,
		L5020,
		L5030,
		L5040,
		L5050,
		L5060,
		L5070,
		L5080,
		L5091,
		L5092,
		L5100,
		L5110,
		L5120,
		L5140,
		L5150,
		L5160,
		L5180,
		L5190,
		L5210,
		L5220,
		L5230,
		L5240,
		L5260,
		L5270,
		L5290,
		L5300,
		L5310,
		L5330,
		L5340,
		L5350,
		L5360,
		L5390,
		L5400,
		L5410,
		L5420,
		L5430,
		L5440,
		L5460,
		L5470,
		L5480,
		L5500,
		L5510,
		L5520,
		L5540,
		L5550,
		L5560,
		L5570,
		L5590,
		L5600,
		L5610,
		L5620,
		L5640,
		L5650,
		L5660,
		L5670,
		L5680,
		L5700,
		L5710,
		L5720,
		L5740,
		L5750,
		L5760,
		L5780,
		L5790,
		L5800,
		L5820,
		L5830,
		L5850,
		L5860,
		L5880,
		L5890,
		L5900,
		L5910,
		L5911,
		L5920,
		L5930,
		L5940,
		L5941,
		L5950,
		L5960,
		L5970,
		L5980,
		L5990,
		L6000,
		L6001,
		L6010,
		L6020,
		L6030,
		L6040,
		L6050,
		L6060,
		L6070,
		L6080,
		L6090,
		L6110,
		MAX
	}

	
	//テキストの取得
	public static string GetMessage(int num ){
		if( texts == null ){
			texts = new TextAsset();
			if( (int)Global.LanguageType == (int)Global.eLanguageType.JP ){
				texts = Resources.Load("Language/JA/message/menu_noizeHelp_J") as TextAsset;
			}else{
				texts = Resources.Load("Language/EN/message/menu_noizeHelp_E") as TextAsset;
			}
		}
		
		// The text stays cached from the first call. A later change to Global.LanguageType takes
		// effect only after Destroy clears the field.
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
