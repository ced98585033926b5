/*
 * Serves localized message lines by index. The first GetMessage call loads a language-specific
 * text asset and caches it; each call then picks one line and unescapes it. Destroy drops the
 * cache so the next call reloads.
 */
using UnityEngine;

public class R_TEXT_W{
	private static TextAsset texts = null;
	/// <summary>
	/// Names line indices in the message asset; MAX equals the count of named lines, 19.
	/// </summary>
	public enum R_TEXT_WL
	{
		r_03_t01a_01_01=0,
		r_03_t01a_01_02=1,
		r_03_t01a_01_03=2,
		r_03_t01b_01=3,
		r_03_t01b_02=4,
		r_03_t01b_03=5,
		r_03_t01b_04=6,
		r_03_t01c_01=7,
		r_03_t01c_02=8,
		r_03_t01c_03=9,
		r_03_t01d_01=10,
		r_03_t01d_02=11,
		r_03_t01g_01=12,
		r_03_t01g_02=13,
		r_03_t01g_03=14,
		r_03_t01g_04=15,
		r_03_t01g_05=16,
		r_07_002_w01_01=17,
		r_07_002_w02_01=18,
		MAX=19,
	}
	public static string GetMessage(int num){
		// The language is checked only on load, so after a language switch Destroy must run before
		// the other asset is read.
		if(texts==null){
			texts = new TextAsset();
			if(Global.LanguageType==Global.eLanguageType.JP)
			{
				texts = Resources.Load("Language/JA/message/r_message_w_J") as TextAsset;
			}else{
				texts = Resources.Load("Language/EN/message/r_message_w_E") as TextAsset;
			}
		}
		string text = texts.text;
		string[] text2 = text.Split('\n');
		// num is a zero-based line index, e.g. r_03_t01b_01 (3) reads the fourth line; an index
		// past the last line throws.
		string str = (string)text2.GetValue(num);
		str = str.Replace("\\xff","ÿ");
		str = str.Replace("\\xd2","Ò");
		str = str.Replace("\\xd1","Ñ");
		str = str.Replace("\\xd0","Ð");
		str = str.Replace("\\x22","\"");
		if(Global.LanguageType==Global.eLanguageType.EN)
		{
			str = str.Replace("--","―");
			str = str.Replace("$","¥");
		}
		// Literal backslash-n in the asset becomes a real line break, applied last after the other
		// replacements.
		return str.Replace("\\n","\n");
	}
	public static void Destroy(){
		if(texts!=null){
			texts = null;
		}
	}
}
