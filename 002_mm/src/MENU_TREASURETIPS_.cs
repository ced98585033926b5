/*
 * Fetches the treasure tip text for an index, taken as a zero-based line of a Japanese or English
 * text asset. The asset is loaded lazily into a static field, and later calls reuse it whatever
 * the current language. Each lookup decodes escape sequences written as text, applies English-only
 * symbol substitutions, and turns backslash-n into newlines. Destroy clears the field, so the next
 * call starts a fresh load.
 */
using UnityEngine;

public class MENU_TREASURETIPS_
{
public enum MENU_TREASURETIPS_L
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
	L043,
	L044,
	L045,
	L046,
	L047,
	L048,
	L049,
	L050,
	L051,
	L052,
	L053,
	L054,
	L055,
	L056,
	L057,
	L058,
	L059,
	L060,
	L061,
	L062,
	L063,
	L064,
	L065,
	L066,
	L067,
	L068,
	L069,
	L070,
	L071,
	L072,
	L073,
	L074,
	L075,
	L076,
	L077,
	L078,
	L079,
	L080,
	L081,
	L082,
	L083,
	L084,
	L085,
	L086,
	L087,
	L088,
	L089,
	L090,
	L091,
	L092,
	L093,
	L094,
	L095,
	L096,
	L097,
	L098,
	L099,
	L100,
	L101,
	L102,
	L103,
	L104,
	L105,
	L106,
	L107,
	L108,
	L109,
	L110,
	L111,
	L112,
	L113,
	L114,
	L115,
	L116,
	L117,
	L118,
	L119,
	L120,
	L121,
	L122,
	L123,
	L124,
	L125,
	L126,
	L127,
	L128,
	L129,
	L130,
	L131,
	L132,
	L133,
	L134,
	L135,
	L136,
	L137,
	L138,
	L139,
	L140,
	L141,
	L142,
	L143,
	L144,
	L145,
	L146,
	L147,
	L148,
	L149,
	L150,
	L151,
	L152,
	L153,
	L154,
	L155,
	L156,
	L157,
	L158,
	L159,
	L160,
	L161,
	L162,
	L163,
	L164,
	L165,
	L166,
	L167,
	L168,
	L169,
	L170,
	L171,
	L172,
	L173,
	L174,
	L175,
	L176,
MAX
}
static TextAsset texts;
public static string GetMessage(int num)
{
	// The load happens only when the cache is empty: on the first call, after Destroy, or after a
	// load that failed.
	if(texts == null) {
		texts = new TextAsset();
		if(Global.LanguageType == Global.eLanguageType.JA) {
			texts = Resources.Load("Language/JA/message/menu_treasureTips_J") as TextAsset;
		} else {
			texts = Resources.Load("Language/EN/message/menu_treasureTips_E") as TextAsset;
		}
	}
	
	string allText = texts.text;
	var lines = allText.Split('\n');
	// Escape sequences are stored as literal text, a backslash followed by x and two hex digits,
	// and each replacement here turns one of them into its character.
	string src = lines[num].Replace("\\xff","ÿ");
	src = src.Replace("\\xd2","Ò");
	src = src.Replace("\\xd1","Ñ");
	src = src.Replace("\\xd0","Ð");
	src = src.Replace("\\x22","\"");
	if(Global.LanguageType == Global.eLanguageType.EN) {
		src = src.Replace("--","―");
		src = src.Replace("$","¥");
	}
	return src.Replace("\\n","\n");
}
/// <summary>
/// The next GetMessage call reloads the asset, using the language in effect at that time.
/// </summary>
public static void Destroy() {
	if(texts != null) {
		texts = null;
	} 
}

}
