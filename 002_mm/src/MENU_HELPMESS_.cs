using UnityEngine;

public class MENU_HELPMESS_
{
	static TextAsset texts;

	/// <summary>
	/// Members count from 0 in order: top_s01 is 0, tusinset_s01 is 63, tusinset_01 is 70, noize_00
	/// is 101 and MAX is 102.
	/// </summary>
	public enum MENU_HELPMESS_L
	{
		top_s01,
		top_s02,
		top_s03,
		top_s04,
		top_s05,
		top_s06,
		top_s07,
		top_s08,
		top_01,
		top_02,
		top_03,
		top_04,
		top_05,
		top_06,
		top_07,
		save_s01,
		save_s02,
		save_s03,
		save_s04,
		save_01,
		save_02,
		save_03,
		save_04,
		badge_s01,
		badge_s02,
		badge_s03,
		badge_s04,
		badge_s05,
		badge_s06,
		badge_s07,
		badge_s08,
		badge_s09,
		badge_s10,
		badge_s11,
		badge_01,
		badge_02,
		badge_03,
		badge_04,
		badge_05,
		badge_06,
		badge_07,
		badge_08,
		badge_09,
		badge_10,
		badge_11,
		soubi_s01,
		soubi_s02,
		soubi_s03,
		soubi_s04,
		soubi_s05,
		soubi_s06,
		soubi_s07,
		soubi_s08,
		soubi_s09,
		soubi_01,
		soubi_02,
		soubi_03,
		soubi_04,
		soubi_05,
		soubi_06,
		soubi_07,
		soubi_08,
		soubi_09,
		tusinset_s01,
		tusinset_s02,
		tusinset_s03,
		tusinset_s04,
		tusinset_s05,
		tusinset_s06,
		tusinset_s07,
		tusinset_01,
		tusinset_02,
		tusinset_03,
		tusinset_04,
		tusinset_05,
		tusinset_06,
		tusinset_07,
		noize_s01,
		noize_s02,
		noize_s03,
		noize_s04,
		noize_s05,
		noize_01,
		noize_02,
		noize_03,
		noize_04,
		noize_05,
		friend_s01,
		friend_s02,
		friend_s03,
		friend_01,
		friend_02,
		friend_03,
		chapter_s01,
		chapter_s02,
		chapter_s03,
		chapter_s04,
		chapter_01,
		chapter_02,
		chapter_03,
		chapter_04,
		noize_00,
		MAX
	}

	/// <summary>
	/// Help pages of the mingle (communication) screen: page titles from MINGLE, page texts from
	/// MINGLECOMMENT, one line per page.
	/// </summary>
	public enum HELPMESS
	{
		/// <summary>
		/// Equals 63, and the seven tusinset_s entries run from here to 69.
		/// </summary>
		MINGLE = MENU_HELPMESS_L.tusinset_s01,
		/// <summary>
		/// Equals 70, seven past MINGLE, so adding the same offset i to both values gives the title
		/// and the text of page i.
		/// </summary>
		MINGLECOMMENT = MENU_HELPMESS_L.tusinset_01,
	}

	
	//テキストの取得
	public static string GetMessage(int num ){
		if( texts == null ){
			texts = new TextAsset();
			// Only JP loads the JA file; every other language value loads the EN one.
			if( (int)Global.LanguageType == (int)Global.eLanguageType.JP ){
				texts = Resources.Load("Language/JA/message/menu_helpMess_J") as TextAsset;
			}else{
				texts = Resources.Load("Language/EN/message/menu_helpMess_E") as TextAsset;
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
		ret = ret.Replace("\\x22", "\"");
		// These two substitutions run only for EN, so JP text keeps its double hyphens and dollar
		// signs.
		if( Global.LanguageType == Global.eLanguageType.EN ){
			ret = ret.Replace("--", "―");
			ret = ret.Replace("$", "¥");
		}

		// Literal backslash-n pairs in the asset become real line breaks as the last step, so a
		// line holding A\nB comes back as two lines.
		return ret.Replace("\\n", "\n");
	}
	
	public static void Destroy(){
		if( texts != null ){
			texts = null;
		}
	}
}
