/*
 * Supplies menu and system messages from a localized text resource, one zero-based line per
 * message. MENU_SYSTEM_L names each line by its position, and eMessage re-exports part of its PDLC
 * range under other names. GetMessage loads the resource on first use and keeps it in a static
 * field until Destroy clears it. It then converts the escape sequences in the chosen line before
 * returning it.
 */
using System;
using UnityEngine;

public class MENU_SYSTEM_
{
	/// <summary>
	/// Values follow member order, from NEKU at 0 to INIT_03 at 334, with MAX at 335. Inserting a
	/// member shifts every later value by one, and an int passed to GetMessage picks the line at
	/// that index.
	/// </summary>
	public enum MENU_SYSTEM_L
	{
		NEKU,
		SHIKI,
		JOSHUA,
		BEAT,
		STAT_ATK,
		STAT_DEF,
		STAT_HP,
		STAT_BRV,
		STAT_LUCK,
		STAT_SYNC,
		STAT_BRV2,
		TOPMENU_1,
		TOPMENU_2,
		TOPMENU_3,
		TOPMENU_4,
		TOPMENU_5,
		TOPMENU_6,
		TOPMENU_7,
		TOPMENU_8,
		CLASS_ANGEL,
		CLASS_DEATH,
		CLASS_A,
		CLASS_B,
		CLASS_C,
		CLASS_D,
		CLASS_E,
		CLASS_F,
		NONE,
		SLASH,
		PLUS,
		MINUS,
		PAGE,
		TRG_TYPE_00,
		TRG_TYPE_01,
		TRG_TYPE_02,
		TRG_TYPE_03,
		TRG_TYPE_04,
		TRG_TYPE_05,
		TRG_TYPE_06,
		TRG_TYPE_07,
		TRG_TYPE_08,
		TRG_TYPE_09,
		TRG_TYPE_10,
		TRG_TYPE_11,
		TRG_TYPE_12,
		TRG_TYPE_13,
		TRG_TYPE_14,
		TRG_TYPE_15,
		TRG_TYPE_16,
		TRG_TYPE_17,
		TRG_TYPE_18,
		TRG_TYPE_19,
		TRG_TYPE_20,
		TRG_TYPE_21,
		TRG_TYPE_22,
		TRG_TYPE_23,
		TRG_TYPE_24,
		LIMIT_01,
		LIMIT_02,
		LIMIT_03,
		LIMIT_03_1,
		START_01,
		START_02,
		RELOAD_01,
		RELOAD_02,
		EQUIP_TYPE,
		EQUIP_HEAD,
		EQUIP_UP,
		EQUIP_DOWN,
		EQUIP_UPDOWN,
		EQUIP_FOOT,
		EQUIP_ACCESSORY,
		EQUIP_FOOD,
		EQUIP_TREASURE,
		SAVE_DATE,
		SAVE_TIME,
		SAVE_CHAPTER,
		SAVE_MAP,
		DATE,
		DATE2,
		TIME,
		TIME_AM,
		TIME_PM,
		CHAPTER,
		CHAPTER_SP,
		TOTAL_TIME,
		MONTH_01,
		MONTH_02,
		MONTH_03,
		MONTH_04,
		MONTH_05,
		MONTH_06,
		MONTH_07,
		MONTH_08,
		MONTH_09,
		MONTH_10,
		MONTH_11,
		MONTH_12,
		SAVE_00,
		SAVE_01,
		SAVE_02,
		INIT_01,
		INIT_02,
		LOAD_00,
		LOAD_01,
		LOAD_02,
		SAVE_TEST01,
		BACKUP_INIT01,
		BACKUP_INIT02,
		BACKUP_ERROR_READ,
		BACKUP_ERROR_WRITE,
		HUMAN_TYPE_01,
		HUMAN_TYPE_02,
		HUMAN_TYPE_03,
		REPORT_01,
		REPORT_02,
		REPORT_03,
		REPORT_04,
		REPORT_05,
		REPORT_06,
		POINT,
		POINT_1,
		KIND,
		KIND_1,
		PER,
		RECORD,
		RECORD_1,
		HUMAN_NUM,
		HUMAN_NONE,
		RANK_S,
		RANK_A,
		RANK_B,
		RANK_C,
		RANK_D,
		RANK_E,
		PSY_RANK_0,
		PSY_RANK_1,
		PSY_RANK_2,
		PSY_RANK_3,
		PSY_RANK_4,
		PSY_RANK_5,
		PSY_RANK_6,
		PSY_RANK_7,
		PSY_RANK_8,
		PSY_RANK_9,
		PSY_RANK_10,
		TUSINSET_01,
		TUSINSET_02,
		TUSIN_01,
		TUSIN_02,
		TUSIN_03,
		TUSIN_04,
		TUSIN_05,
		TUSIN_05_1,
		TUSIN_06,
		TUSIN_07,
		TUSIN_08,
		TUSIN_09,
		TUSIN_COMMENT_a01,
		TUSIN_COMMENT_b01,
		TUSIN_COMMENT_a02,
		TUSIN_COMMENT_b02,
		TUSIN_COMMENT_a03,
		TUSIN_FRIENDSHOP_01,
		TUSIN_ALIEN_01,
		TUSIN_ALIEN_02,
		TUSIN_ALIEN_03,
		TUSIN_ALIEN_04,
		TUSIN_ALIEN_05,
		TUSIN_ALIEN_06,
		TUSIN_ALIEN_07,
		TUSIN_ALIEN_08,
		TUSIN_ALIEN_09,
		TUSIN_ALIEN_10,
		TUSIN_ALIEN_11,
		TUSIN_ALIEN_12,
		TUSIN_ALIEN_13,
		TUSIN_ALIEN_14,
		TUSIN_ALIEN_15,
		TUSIN_ALIEN_16,
		TUSIN_ALIEN_17,
		TUSIN_ALIEN_18,
		TUSIN_ALIEN_19,
		TUSIN_ALIEN_20,
		TUSIN_ALIEN_21,
		TUSIN_ALIEN_22,
		TUSIN_ALIEN_23,
		TUSIN_ALIEN_24,
		TUSIN_ALIEN_25,
		TUSIN_ALIEN_26,
		TUSIN_ALIEN_27,
		TUSIN_ALIEN_28,
		TUSIN_ALIEN_29,
		TUSIN_ALIEN_30,
		ABILITY_NOT,
		ABILITY_NONE,
		ABILITY_TYPE,
		ABILITY,
		HELP2_TYPE_ABL,
		HELP2_TYPE_POSI,
		HELP2_TYPE_NEGA,
		HELP2_TYPE_NONE,
		BDGTYPE_ABL,
		BDGTYPE_POSI,
		BDGTYPE_NEGA,
		BDGTYPE_NONE,
		FOOD_TEXT_01,
		FOOD_TEXT_02,
		FOOD_TEXT_03,
		FOOD_TEXT_04,
		FOOD_TEXT_05,
		FOOD_TEXT_06,
		FOOD_TEXT_07,
		FOOD_TYPE,
		FOOD_TYPE_1,
		TIPS,
		ERROR_NO_FOOD_s,
		ERROR_NO_FOOD,
		ERROR_NO_EAT_s,
		ERROR_NO_EAT,
		ERROR_NO_EAT_TODAY_s,
		ERROR_NO_EAT_TODAY,
		ERROR_NO_BRAVE_s,
		ERROR_NO_BRAVE,
		ERROR_NO_PATURN_s,
		ERROR_NO_PATURN,
		ERROR_NO_EQUIP_s,
		ERROR_NO_EQUIP,
		ERROR_NO_SETBADGE,
		ERROR_NO_SELL,
		ERROR_OVER_BADGE,
		ERROR_OVER_BADGE_1,
		ERROR_NO_SETBADGE_P,
		ERROR_NO_SETBADGE_S,
		ERROR_NO_SETBADGE_A,
		ERROR_NO_SETBADGE_B,
		ERROR_NO_SETBADGE_C,
		MONEY_FULL,
		ITEMNAME,
		ITEMNUM,
		HAVE_ITEMNUM_B,
		HAVE_ITEMNUM_R,
		YEN,
		YEN_1,
		YEN_2,
		YEN_3,
		YEN_1r,
		YEN_2r,
		YEN_3r,
		ITEM_BUY,
		BADGE_SELL,
		BADGE_SORT,
		SORT_NUMBER1,
		SORT_NUMBER2,
		SORT_PSY1,
		SORT_PSY2,
		SORT_AUTO,
		RANKING_PORKCITY,
		RANKING_SHIBUYAGAWA,
		BGM1,
		BGM2,
		BGM3,
		CHANGE_QUEST,
		CHANGE_QUEST_2,
		ITEM_FULL_s,
		ITEM_FULL,
		RECOVER_POWER,
		TUSIN_FRIEND_01,
		TUSIN_FRIEND_02,
		TUSIN_REP_01,
		TUSIN_REP_02,
		TUSIN_REP_GET,
		TUSIN_ERR_01,
		TUSIN_CHARSEL,
		TUSIN_TWITTER_00,
		TUSIN_TWITTER_01,
		TUSIN_TWITTER_02,
		TUSIN_TWITTER_LOGON_01,
		TUSIN_TWITTER_LOGON_02,
		TUSIN_EXCHANGE_00,
		TUSIN_EXCHANGE_ERR_00,
		TUSIN_EXCHANGE_ERR_01,
		TUSIN_EXCHANGE_DATE,
		TUSIN_TWEET_UPDATE,
		TUSIN_TWEET_UPDATE_01,
		TUSIN_TWEET_UPDATE_02,
		TUSIN_TWEET_UPDATE_OK_01,
		TUSIN_TWEET_UPDATE_OK_02,
		TUSIN_TWEET_UPDATE_ER_01,
		TUSIN_TWEET_UPDATE_ER_02,
		TUSIN_TWEET_UPDATE_ED_01,
		TUSIN_TWEET_UPDATE_ED_02,
		TUSIN_TWEET_UPDATE_CN_01,
		TUSIN_TWEET_UPDATE_CN_02,
		FRIENDLIST_TITLE,
		FRIEND_DELETE_TITLE,
		FRIENDLIST_DELETE,
		FRIENDLIST_OVER_TITLE,
		FRIENDLIST_OVER_TEXT,
		TUSIN_TWEET_CAUTION,
		TUSIN_TWEET_NOTHING,
		TUSIN_NOT_BLUETOOTH,
		/// <summary>
		/// The PDLC range starts here at 302: the twelve item names fill 302 to 313 and the twelve
		/// item texts fill 314 to 325.
		/// </summary>
		PDLC_ITEMNAME_01,
		PDLC_ITEMNAME_02,
		PDLC_ITEMNAME_03,
		PDLC_ITEMNAME_04,
		PDLC_ITEMNAME_05,
		PDLC_ITEMNAME_06,
		PDLC_ITEMNAME_07,
		PDLC_ITEMNAME_08,
		PDLC_ITEMNAME_09,
		PDLC_ITEMNAME_10,
		PDLC_ITEMNAME_11,
		PDLC_ITEMNAME_12,
		PDLC_ITEMTEXT_01,
		PDLC_ITEMTEXT_02,
		PDLC_ITEMTEXT_03,
		PDLC_ITEMTEXT_04,
		PDLC_ITEMTEXT_05,
		PDLC_ITEMTEXT_06,
		PDLC_ITEMTEXT_07,
		PDLC_ITEMTEXT_08,
		PDLC_ITEMTEXT_09,
		PDLC_ITEMTEXT_10,
		PDLC_ITEMTEXT_11,
		PDLC_ITEMTEXT_12,
		/// <summary>
		/// The cautions are 326 to 329 and the not-buy lines are 330 to 333.
		/// </summary>
		PDLC_CAUTION_01,
		PDLC_CAUTION_02,
		PDLC_CAUTION_03,
		PDLC_CAUTION_04,
		PDLC_NOTBUY_01,
		PDLC_NOTBUY_02,
		PDLC_NOTBUY_03,
		PDLC_NOTBUY_04,
		/// <summary>
		/// INIT_03 comes after the PDLC range at 334, so it does not move the values eMessage takes
		/// from that range.
		/// </summary>
		INIT_03,
		MAX
	}

	/// <summary>
	/// The PDLC lines of MENU_SYSTEM_L under the numbers the PDLC screen uses: item names from 0,
	/// item texts from 12, the four window messages, then the four reasons an item can't be bought.
	/// </summary>
	public enum eMessage
	{
		/// <summary>
		/// This equals 302. Because every member is set from MENU_SYSTEM_L, eMessage values follow
		/// any shift made there.
		/// </summary>
		PDLC_0000 = MENU_SYSTEM_L.PDLC_ITEMNAME_01,
		PDLC_0012 = MENU_SYSTEM_L.PDLC_ITEMTEXT_01,
		/// <summary>
		/// These four equal 326 to 329, in order.
		/// </summary>
		CancelWarning = MENU_SYSTEM_L.PDLC_CAUTION_01,
		CancelWarningOverlap = MENU_SYSTEM_L.PDLC_CAUTION_02,
		PurchaseInform = MENU_SYSTEM_L.PDLC_CAUTION_03,
		PurchaseErrorBuy = MENU_SYSTEM_L.PDLC_CAUTION_04,
		/// <summary>
		/// This equals 330; PDLC_0031 to PDLC_0033 follow at 331 to 333.
		/// </summary>
		PDLC_0030 = MENU_SYSTEM_L.PDLC_NOTBUY_01,
		PDLC_0031 = MENU_SYSTEM_L.PDLC_NOTBUY_02,
		PDLC_0032 = MENU_SYSTEM_L.PDLC_NOTBUY_03,
		PDLC_0033 = MENU_SYSTEM_L.PDLC_NOTBUY_04,
	}

	/// <summary>
	/// The field is null until the first GetMessage call and again after Destroy, and it is shared
	/// by every caller.
	/// </summary>
	private static TextAsset texts;

	public static string GetMessage(int num)
	{
		if (MENU_SYSTEM_.texts == null)
		{
			MENU_SYSTEM_.texts = new TextAsset();
			// The language is checked only while the cache is empty, so a later change to
			// Global.LanguageType has no effect until Destroy runs. Any language other than JA
			// reads the EN file.
			if (Global.LanguageType == Global.eLanguageType.JA)
			{
				MENU_SYSTEM_.texts = (Resources.Load("Language/JA/message/menu_bdgSys_J") as TextAsset);
			}
			else
			{
				MENU_SYSTEM_.texts = (Resources.Load("Language/EN/message/menu_bdgSys_E") as TextAsset);
			}
		}
		string text = MENU_SYSTEM_.texts.text;
		char[] separator = new char[]
		{
			'\n'
		};
		int index = num;
		// num must be from 0 to the line count minus one, or the index throws. For example, in EN
		// the stored line Cost \x22$5\x22 is returned as Cost "¥5".
		string text2 = text.Split(separator)[index].Replace("\\xff", "ÿ");
		text2 = text2.Replace("\\xd2", "Ò");
		text2 = text2.Replace("\\xd1", "Ñ");
		text2 = text2.Replace("\\xd0", "Ð");
		text2 = text2.Replace("\\x22", "\"");
		// These replacements run only when the language is exactly EN, so a JA line keeps its --
		// and $ unchanged.
		if (Global.LanguageType == Global.eLanguageType.EN)
		{
			text2 = text2.Replace("--", "―");
			text2 = text2.Replace("$", "¥");
		}
		// The literal two-character \n becomes a newline last, so one stored line can be shown as
		// several.
		return text2.Replace("\\n", "\n");
	}

	public static void Destroy()
	{
		// Clearing the field makes the next GetMessage load the resource again under the current
		// language.
		if (MENU_SYSTEM_.texts != null)
		{
			MENU_SYSTEM_.texts = null;
		}
	}
}
