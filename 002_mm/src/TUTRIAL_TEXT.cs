/*
 * Supplies tutorial message strings by zero-based line number. It loads, caches and converts
 * escapes exactly as TOUCH_TEXT.GetMessage does, but reads the tutrial_message files and keeps its
 * own static cache.
 */
using UnityEngine;

public class TUTRIAL_TEXT
{
	/// <summary>
	/// Values count from tutrial_scan_01 = 0, so tutrial_scan_02 is 1 and tutrial_equip_01 is 2.
	/// MAX equals the number of members before it.
	/// </summary>
	public enum TUTRIAL_TEXTL : int
	{
		tutrial_scan_01,		
		tutrial_scan_02,		
		tutrial_equip_01,		
		tutrial_equip_02,		
		tutrial_equip_03,		
		tutrial_gameover_01,		
		tutrial_gameover_02,		
		tutrial_gameover_03,		
		tutrial_shop1_01,		
		tutrial_shop1_02,		
		tutrial_shop1_03,		
		tutrial_shop1_04,
		tutrial_food_01,		
		tutrial_food_02,		
		tutrial_food_03,		
		tutrial_food_04,
		tutrial_food_05,		
		tutrial_imprint_01,		
		tutrial_imprint_02,		
		tutrial_imprint_03,		
		tutrial_imprint_04,		
		tutrial_shop2_01,		
		tutrial_shop2_02,		
		tutrial_shop2_03,		
		tutrial_shop2_04,
		tutrial_shop2_05,		
		tutrial_brand_01,	
		tutrial_brand_02,	
		tutrial_brand_03,	
		tutrial_brand_04,		
		tutrial_trend_01,		
		tutrial_trend_02,		
		tutrial_trend_03,	
		tutrial_chain_01,		
		tutrial_chain_02,		
		tutrial_chain_03,		
		tutrial_chain_04,
		tutrial_lvdown_01,		
		tutrial_lvdown_02,		
		tutrial_lvdown_03,		
		tutrial_lvdown_04,		
		tutrial_lvdown_05,		
		tutrial_sticker_01,		
		tutrial_sticker_02,		
		tutrial_sticker_03,		
		tutrial_sticker_04,
		tutrial_E_jump_01,
		tutrial_E_jump_02,
		tutrial_E_jump_03,
		tutrial_E_counter_01,
		tutrial_E_counter_02,
		tutrial_E_counter_03,
		tutrial_E_counter_04,
		tutrial_R_spec_01,
		tutrial_R_spec_02,
		tutrial_R_spec_03,
		tutrial_R_spec_04,
		tutrial_R_sway_01,
		tutrial_R_sway_02,
		tutrial_R_sway_03,
		tutrial_R_sway_04,
		tutrial_R_counter_01,
		tutrial_R_counter_02,
		tutrial_R_counter_03,
		tutrial_R_counter_04,
		tutrial_R_jump_01,
		tutrial_R_jump_02,
		tutrial_R_jump_03,
		tutrial_R_jump_04,
		tutrial_B_spec_01,
		tutrial_B_spec_02,
		tutrial_B_spec_03,
		tutrial_B_spec_04,
		tutrial_B_counter_01,
		tutrial_B_counter_02,
		tutrial_B_counter_03,
		tutrial_B_counter_04,	
		MAX,
	};

	/// <summary>
	/// This cache is separate from TOUCH_TEXT's, so calling Destroy on one class leaves the other
	/// loaded.
	/// </summary>
	private static TextAsset texts;

	public TUTRIAL_TEXT ()
	{
	}

	/// <summary>
	/// num must be within the resource's line count or the index throws. The language stays fixed
	/// at first load until Destroy clears the cache.
	/// </summary>
	public static string GetMessage(int num)
	{
		 if(texts == null) {
            texts = new TextAsset();
			
            if(Global.LanguageType == Global.eLanguageType.JP)
			{
				texts = Resources.Load("Language/JA/message/tutrial_message_J") as TextAsset;
			}
			else
			{
            	texts = Resources.Load("Language/EN/message/tutrial_message_E") as TextAsset;
			}
        }
		
		string foo = texts.text;
		string[] a = foo.Split('\n');
		string foo2 = a[num].Replace("\\xff", "ÿ");
		
		foo2 = foo2.Replace("\\xd2", "Ò");
		foo2 = foo2.Replace("\\xd1", "Ñ");
		foo2 = foo2.Replace("\\xd0", "Ð");
		foo2 = foo2.Replace("\\x22", "\"");
		
        // Only EN gets these swaps, so a non-JP language that loads the English file without being
        // EN skips them.
        if (Global.LanguageType == Global.eLanguageType.EN)
        {
			foo2 = foo2.Replace("--","―");
            foo2 = foo2.Replace("$", "¥");
		}				
		
		return foo2.Replace("\\n", "\n");
	}
	
	/// <summary>
	/// Drops only this class's cached reference, and the next GetMessage call loads again for the
	/// current language.
	/// </summary>
	public static void Destroy ()
	{
		// 解放
		if (texts != null) {
			texts = null;
		}
	}
}
