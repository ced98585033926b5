/*
 * Removes sold or deleted badges from badge records, and declares the numbered constants the badge
 * layout works with: badge kinds, start and restart conditions, animation and part indices, text
 * and help ids, and where a sale draws from. S_DeleteBadge reads the work object's flag bits, sell
 * count and stock list and edits the passed badge, or matching stock entries, in place.
 */
using UnityEngine;

public partial class UIBadgeLayout : MonoBehaviour
{
	private partial class MBWORK{
		/// <summary>
		/// Badges at max level are counted through num, while a badge below max level is removed
		/// entry by entry.
		/// </summary>
		public void S_DeleteBadge( ref MenuBadgeData iselBdg ){
			// With bit 32 set, exactly one badge is removed whatever sellNum holds; otherwise
			// sellNum decides how many go.
			if( ( flg & 32 ) != 0 ){
				if( iselBdg.nowLv != iselBdg.maxLV ){
					iselBdg.SetNullData();
				} else {
					--iselBdg.num;
					if( iselBdg.num == 0 ){
						iselBdg.SetNullData();
					}
				}
			} else {
				if( iselBdg.nowLv != iselBdg.maxLV ){
					if( sellNum > 1 ){
						// The comparison key is copied first: if iselBdg is itself one of the
						// stock entries, clearing it would otherwise change what later entries are
						// compared against.
						MenuBadgeData c = new MenuBadgeData();
						c.Copy( iselBdg );
						// Scans from slot 255 downward and stops once sellNum matches are cleared,
						// so the last matching entries go first. For example, with sellNum 3 and
						// matches at 255, 250, 200 and 100, the first three are cleared and slot
						// 100 is kept.
						int i = 255;
						int ccnt = sellNum;
						while( ccnt > 0 ){
							if( orgStkLst[ i ].isSame( c ) ){
								orgStkLst[ i ].SetNullData();
								--ccnt;
							}
							--i;
						}
					} else {
						iselBdg.SetNullData();
					}
				} else {
					// Example: num 5 and sellNum 2 leave 3; num 2 and sellNum 2 reach 0, so the
					// record is cleared.
					iselBdg.num -= sellNum;
					if( iselBdg.num == 0 ){
						iselBdg.SetNullData();
					}
				}
			}
		}
	}
	/// <summary>
	/// MAX is 5, one past the last real kind, so it can serve as the count.
	/// </summary>
	public enum BADGE_TYPE_ {
		FREE = 0,
		GAUGE = 1,
		STOCK = 2,
		GAUGE_TIMEVIEW = 3,		//	メーターとタイムが表示される
		PAIR = 4,
		MAX = 5,
	}
	/// <summary>
	/// Only the first three values are written out; CONDITION_KILL_1 is 3 and each later name is
	/// one higher. Inserting a name shifts every later value, and MAX ends up as the count.
	/// </summary>
	public enum BADGE_BOOTTYPE_{
		INSTANT = 0,
		TIME = 1,
		PAIR_OK = 2,
		CONDITION_KILL_1,
		CONDITION_ENM_LAST_1,
		CONDITION_ENM_OVER_10,
		CONDITION_ENM_ZAKO,
		CONDITION_ENM_FORBIDDEN,
		CONDITION_ENM_BOSS,
		CONDITION_UG_PINCH,
		CONDITION_RG_PINCH,
		CONDITION_UG_HP_HALF,
		CONDITION_TIME_DEADNIGHT,
		CONDITION_NIGHT,
		CONDITION_DAILY,
		CONDITION_XMAS,
		CONDITION_MIC,
		CONDITION_1OF6,
		CONDITION_2OF6,
		CONDITION_3OF6,
		CONDITION_4OF6,
		CONDITION_5OF6,
		CONDITION_6OF6,
		CONDITION_PAIR_A,
		CONDITION_PAIR_B,
		CONDITION_ALLBRAND,
		CONDITION_ALLDIFFBRAND,
		CONDITION_LEVEL_OVER_10,
		CONDITION_LEVEL_XX1,
		CONDITION_LEVEL_100,
		CONDITION_LEVEL_2N,
		CONDITION_LEVEL_2N_1,
		CONDITION_FOOD_A,
		CONDITION_RG_SHIKI,
		CONDITION_RG_JOSHUA,
		CONDITION_RG_BEAT,
		CONDITION_EASY,
		CONDITION_NORMAL,
		CONDITION_HARD,
		CONDITION_ULTIMATE,
		CONDITION_PASSCONNECT_A,
		CONDITION_COMBO_A,
		MAX
	}
	
	public enum BADGE_REBOOTTYPE_ {
		NONE = 0,
		TIME = 1,
		MAX
	}

	/// <summary>
	/// Names run from 0 with no gaps, so each value works as an index; adding a name anywhere but
	/// the end moves every later index.
	/// </summary>
	private enum ANIM_ {
		BdgBarL = 0,
		BdgBtnAOff, BdgBtnAOn, BdgBtnBOff, BdgBtnBOn, BdgBtnCOff, BdgBtnCOn, BdgBtnDOff, BdgBtnDOn,
		BdgDeckAF, BdgDeckBF, BdgDeckCF, BdgDeckDF, BdgDeckSel,
		BdgDeckSelAOff,		BdgDeckSelAOn,		BdgDeckSelBOff,		BdgDeckSelBOn,		BdgDeckSelCOff,
		BdgDeckSelCOn,		BdgDeckSelDOff,		BdgDeckSelDOn,
		BdgDustOff, BdgDustOn,
		BdgIndP00, BdgIndP01, BdgIndP02, BdgIndP03,
		BdgLeftOff, BdgLeftOn, BdgRightOff, BdgRightOn,
		BdgTabMst, BdgTabMst2, BdgTabStk, BdgTabStk2,
		BdgWinDetail00, BdgWinDetail01, BdgWinDetail02, BdgWinDetail03,	BdgWinDetail04,
		BdgWinDetail05, BdgWinDetail06, BdgWinDetail07,
		ComBackOff, ComBackOn,
		ComConfigOff, ComConfigOn,
		ComHelpOff, ComHelpOn,
		ComLeftTouch, ComRightTouch,
		ComScrollbar0, ComScrollbar1, ComStar, ComBl,
		com_plt_number,
		BdgRegiMinusOff, BdgRegiMinusOn, BdgRegiPlusOff, BdgRegiPlusOn,
		BlackMask,
		ComBrand00, ComBrand01, ComBrand02, ComBrand03, ComBrand04, ComBrand05,
		ComBrand06, ComBrand07, ComBrand08, ComBrand09, ComBrand10, ComBrand11,
		ComBrand12,
		ComCursor00,ComCursor01,ComCursor02,ComCursor03,
		ComScrollBar2,
		BdgCursorEQ, BdgCursorEQWH, BdgPlateEQ,
		BoxNormal,
		ComHelpOffE, ComHelpOnE,
		com_plt_numberE,
		BdgBtnAOffE, BdgBtnAOnE, BdgBtnBOffE, BdgBtnBOnE, BdgBtnCOffE, BdgBtnCOnE, BdgBtnDOffE, BdgBtnDOnE,
		BdgDeckSelAOffE,	BdgDeckSelAOnE,		BdgDeckSelBOffE,		BdgDeckSelBOnE,
		BdgDeckSelCOffE,	BdgDeckSelCOnE,		BdgDeckSelDOffE,		BdgDeckSelDOnE,
		BdgDeckSelE,
	}
	public enum ANIMBB_ {
		BaseB2,
		BaseB_Mst,
		BaseB_Stk,
		ComWin,
	}
	private enum ANIMHLP_ {
		HelpBase = 0,
		HelpLeftLck, HelpLeftOff, HelpLeftOn,
		HelpRightLck, HelpRightOff, HelpRightOn,
		HelpTopLck, HelpTopOff, HelpTopOn,
		HelpPlateOff, HelpPlateOn,
		HelpCloseOff, HelpCloseOn,
		HelpWinBtm, HelpWinMid, HelpWinTop,
		HelpTopLckE, HelpTopOffE, HelpTopOnE
	}
	private enum ANIMPL_ {
		SortWin = 0,
		SortNumOff, SortNumOn,
		SortPsyOff, SortPsyOn,
		SortUseOff, SortUseOn,
		SortGetOff, SortGetOn,
		BdgWinRegi,
		ComCancelOff, ComCancelOn,
		ComOkOff, ComOkOn,
		ComCloseOff, ComCloseOn,
		ComCancelOffE, ComCancelOnE,
		ComOkOffE, ComOkOnE,
		SortGetOffE, SortGetOnE,
		SortNumOffE, SortNumOnE,
		SortPsyOffE, SortPsyOnE,
		SortUseOffE, SortUseOnE,
		BdgDeckSel,
		BdgDeckSelE
	}
	private enum ANIMUIPL_ {
		ItmPlateBeatB = 0, ItmPlateBeatF,
		ItmPlateJoshuaB, ItmPlateJoshuaF,
		ItmPlateNekuB, ItmPlateNekuF,
		ItmPlateShikiB, ItmPlateShikiF,
		BdgDeckAB, BdgDeckAF,
		BdgDeckBB, BdgDeckBF,
		BdgDeckCB, BdgDeckCF,
		BdgDeckDB, BdgDeckDF,
		BdgCoverA, BdgCoverB, BdgCoberC, BdgCoverD,
		BlackScreen,
		ComArrow,
		ItmCursor,
		DeckAOff, DeckBOff, DeckCOff, DeckDOff,
		RankA, RankB, RankC, RankD,
		RAnkE, RAnkS,
		HelpWinBtm, HelpWinMid, HelpWinTop,
		BdgShadow, ItemShadow, plateShadow,
		ItmPlateBeatFE,ItmPlateJoshuaFE,ItmPlateNekuFE,ItmPlateShikiFE,
	}
	/// <summary>
	/// Values run from 0 in order, so DeckAB to DeckDB are 0 to 3 and CoverA to CoverD are 4 to 7.
	/// </summary>
	public enum BadgeParts_ {
		DeckAB = 0, DeckBB, DeckCB, DeckDB,
		CoverA, CoverB, CoverC, CoverD,
		BarS, BaseBarS, Count1, Count2, Count3, Count4, Count5, Count6, PlateLV, Sub, Alw,
		Count1E, Count2E, Count3E, Count4E, Count5E, Count6E, PlateLVE, SubE, AlwE,
		ComPlateNumber,ComPlateNumberE,
	}
	private enum REPKEY {
		NONE = 0,
		NUMPLUS,
		NUMMINUS,
	}
	private enum TEXT_ {
		MAIN = 0,
		HELP,
		WINDOW_SELL,
		WINDOW_SORT,
		ERROR_NOT_SELL,
		ERROR_NOT_SETBDG_P,
		ERROR_NOT_SETBDG_S,
		ERROR_NOT_SETBDG_A,
		ERROR_NOT_SETBDG_B,
		ERROR_NOT_SETBDG_C,
		ERROR_STKBDG_MAX,
		ERROR_MONEY_MAX
	}
	/// <summary>
	/// MAX is 9, the number of help text entries before it.
	/// </summary>
	private enum HELPTEXT_ {
		TITLE = 0,
		PAGE,
		COMMNENT,
		BTN2TITLE,
		BTN3TITLE,
		BTN4TITLE,
		BTN5TITLE,
		BTN6TITLE,
		BTN7TITLE,
		MAX
	}
	/// <summary>
	/// MAX is 14, the number of help objects from WINDOW (0) to TOPBTN (13).
	/// </summary>
	private enum HELPOBJ_ {
		WINDOW = 0,	//	ウインドウ
		CLOSEBTN,	//	ヘルプ消す時用のボタン
		LEFTBTN,	//	ページめくり 左
		RIGHTBTN,	//	ページめくり 右
		PAGEBTN2,	//	ページ選択 下のボタンその1
		PAGEBTN3,
		PAGEBTN4,
		PAGEBTN5,
		PAGEBTN6,
		PAGEBTN7,
		FRAMETOP,	//	ウインドウの大きさ変える用のパーツ 上
		FRAMEMID,	//	ウインドウの大きさ変える用のパーツ 中
		FRAMEBTM,	//	ウインドウの大きさ変える用のパーツ 下
		TOPBTN,		//	各ページに飛ぶ用のボタン 上

		MAX
	}
	/// <summary>
	/// NONE is 3 and sits after the three real sources.
	/// </summary>
	private enum SELLFROM {
		STOCK = 0,		// ストックから（最後の物から拾うように修正
		MASTER,			// マスターから（持っているもの一つから
		SETLIST,		// 装備場から（コストが一番高いのから
		NONE
	}
}
