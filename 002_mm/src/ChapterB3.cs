/*
 * Runs the chapter-3 field script, with all progress kept in a shared flag store that ChapterStub
 * reads and writes by casting FLG members to int. Init sets the starting map, the first event,
 * road passage states and the encounter ratio. PreMove and Move check the current map and start at
 * most one field event per call; each trigger sets its guard flag before starting so it does not
 * fire again. EventEnd switches on the event that just ended and sets flags, opens roads, grants
 * items or badges, or chains into the next event, choice, touch check, battle or mini-game. The
 * choice and touch handlers are passed to ChapterStub as callbacks and turn the picked option or
 * touch result into further events.
 */
using UnityEngine;

public class ChapterB3 {
	/// <summary>
	/// Each member's position is its flag index, because every call site passes (int)FLG.x.
	/// Inserting, removing or reordering a member shifts the index of every member after it, so
	/// each later name would read and write a different stored flag.
	/// </summary>
	public enum FLG {
		b_03_GameClear,

		b_03_ChapterItem_01,		// 9:91:道標て3章 1:ON 2:OFF	(トッカビに 始めての道標を渡して。)
		b_03_w01,					// 9:92:あの世て１章 1:ON 2:OFF
		b_03_009,					// 9:93:道標Bて... 1:ON 2:OFF
		b_03_009_i03,				// 9:94:道標て３章 1:ON 2:OFF
		b_03_010,					// 9:95:道標Eて... 1:ON 2:OFF
		b_03_012,					// 9:96:プrf 1:ON 2:OFF
		b_03_013,					// 9:97:プrf 1:ON 2:OFF
		b_03_014,					// 9:98:プrf 1:ON 2:OFF
		b_03_015_before,				// 9:99:プrf 1:ON 2:OFF

		// 10000~10031  9:1000~9:1031
		b_03_Bit_01,				//	10000:里0
		b_03_Bit_02,				//	10001:神隠し村１
		b_03_Bit_03,				//	10002:神隠し村２
		b_03_Bit_04,				//	10003:勿来峠３
		b_03_Bit_05,				//	10004:勿来峠４
		b_03_Bit_06,				//	10005:勿来パ平原4
		b_03_Bit_07,				//	10006:溪海平原1
		b_03_Bit_08,				//	10007:溪海平原2
		b_03_Bit_09,				//	10008:溪海平原2
		b_03_Bit_10,				//	10009:溪海平原3
		b_03_Bit_11,				//	10010:溪海平原4
		b_03_Bit_12,				//	10011:溪海平原5
		b_03_Bit_13,				//	10012:溪海平原6
		b_03_Bit_14,				//	10013:溪海平原7
		b_03_Bit_15,				//	10014:溪海平原8
		b_03_Bit_16,				//	10015:アプパルパ平原1
		b_03_Bit_17,				//	10016:アプパルパ平原2
		b_03_Bit_18,				//	10017:常世村１
		b_03_Bit_19,				//	10018:常世の森1
		b_03_Bit_20,				//	10019:常世の森2
		b_03_Bit_21,				//	10020:常世神社
		b_03_Bit_22,				//	10021:重なる道3	gp

		b_03_001_i01,				// 9:100:プrf 1:ON 2:OFF
		b_03_001_i02,				// 9:101:プrf 1:ON 2:OFF
		b_03_002,					// 9:102:プrf 1:ON 2:OFF
		b_03_003,					// 9:103:プrf 1:ON 2:OFF
		b_03_009_i01,				// 9:104:道標...3 1:ON 2:OFF
		b_03_009_i02,				// 9:105:道標...3 1:ON 2:OFF
		b_03_009_i04,				// 9:106:道標...6 1:ON 2:OFF
		b_03_011,					// 9:107:プrf 1:ON 2:OFF
		b_03_015,					// 9:108:数珠マップイベント分岐（再戦仕様）用 1:ON 2:OFF
		b_03_007,					// 9:109:SPBソバスタート 1:ON 2:OFF
		b_03_008,					// 9:110:道標..c 1:ON 2:OFF
		d03_q01_miss,				// 9:111:ランダム 1:ON 2:OFF
		d03_q01_stop,				// 9:112:ランダム 1:ON 2:OFF
		d03_q01_stop2,				// 9:113:ランダム 1:ON 2:OFF
		d03_q01_move,				// 9:114:ランダム 1:ON 2:OFF
		d03_q01_move2,				// 9:115:ランダム 1:ON 2:OFF
		b_03_w01b,					// 9:116:あの世て１章 1:ON 2:OFF

		b_03_w01_Q1_A,				// 9:117:123CPCSCM 1:ON 2:OFF
		b_03_w01_Q1_B,				// 9:118:123CPCSCM 1:ON 2:OFF
		b_03_w01_Q1_C,				// 9:119:123CPCSCM 1:ON 2:OFF
		b_03_w01_Q2_A,				// 9:120:解答チェック 1:ON 2:OFF
		b_03_w01_Q2_B,				// 9:121:解答チェック 1:ON 2:OFF
		b_03_w01_Q2_C,				// 9:122:解答チェック 1:ON 2:OFF
		b_03_w01_Q2_D,				// 9:123:解答チェック 1:ON 2:OFF
		b_03_w01_Q3_A,				// 9:124:解答チェック 1:ON 2:OFF
		b_03_w01_Q3_B,				// 9:125:解答チェック 1:ON 2:OFF
		b_03_w01_Q3_C,				// 9:126:解答チェック 1:ON 2:OFF
		b_03_w01_Q3_D,				// 9:127:解答チェック 1:ON 2:OFF
		b_03_w01_Q3_E,				// 9:128:解答チェック 1:ON 2:OFF

		b_03_mini,					// 9:129:キャチクイーン突入判定用 1:ON 2:OFF
		b_03_mini_win,				// 9:130:キャチクイーン突破判定用 1:ON 2:OFF
		b_03_mini_retry,			// 9:131:キャチクイーン敗北・リトライ判定用 1:ON 2:OFF

		b_03_itm01,					// 9:132:あまそぎの鎌 1:ON 2:OFF

		b_03_w01c,					// 9:133:あの世て１章 1:ON 2:OFF

		tutrial_B_counter,			// 9:134:トッカビ表示テキスト選択
	}

	/// <summary>
	/// Sets up the chapter's starting field state. The road calls below depend on their order: a
	/// road named more than once ends with whichever status was applied last.
	/// </summary>
	public static void Init() {
		//-------------------------------------------------------------
		// ※３章用、ここからー
		//-------------------------------------------------------------
		// もし袋があったら
		if( ChapterStub.CheickItemTreasureHave( (int)ItemBookTreasure.eIdx.i712, 1 ) )
		{
			// GameClear is set here only when the player already holds at least one of treasure
			// i712. EventEnd reads it after b_03_013_i01 to decide whether to chain into the box
			// event.
			ChapterStub.SetFlag((int) FLG.b_03_GameClear);
		}

		//-------------------
		// マップジャンプ
		ChapterStub.FldInitSetRoadStatus(
			FieldMapJump.eRoad.ShopStart,
			FieldMapJump.FLD_PASSAGE.ALLPASS);
		// Each shop road is set to ALLPASS, except No002toShop just below.
		ChapterStub.FldInitSetRoadStatus(
			FieldMapJump.eRoad.Ce004toShop,
			FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(
			FieldMapJump.eRoad.No001toShop,
			FieldMapJump.FLD_PASSAGE.ALLPASS);
		// Only this shop road gets STOPNAME instead of ALLPASS. Move watches for entry on
		// No002toShop while on map no002 to offer the mini event.
		ChapterStub.FldInitSetRoadStatus(
			FieldMapJump.eRoad.No002toShop,
			FieldMapJump.FLD_PASSAGE.STOPNAME);
		ChapterStub.FldInitSetRoadStatus(
			FieldMapJump.eRoad.No003toShop,
			FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(
			FieldMapJump.eRoad.No004toShop,
			FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(
			FieldMapJump.eRoad.No005toShop,
			FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(
			FieldMapJump.eRoad.No006toShopUp,
			FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(
			FieldMapJump.eRoad.No006toShopDown,
			FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(
			FieldMapJump.eRoad.No008toShop,
			FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(
			FieldMapJump.eRoad.No009toShop,
			FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(
			FieldMapJump.eRoad.No010toShop,
			FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(
			FieldMapJump.eRoad.Ea003toShopL,
			FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(
			FieldMapJump.eRoad.Ea003toShopR,
			FieldMapJump.FLD_PASSAGE.ALLPASS);

		ChapterStub.FldCloseDarkRamen();

		ChapterStub.FldInitSetRoadStatus(
			FieldMapJump.eRoad.We001toShopM,
			FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(
			FieldMapJump.eRoad.We001toShopR,
			FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(
			FieldMapJump.eRoad.We003toShop,
			FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(
			FieldMapJump.eRoad.We004toShop,
			FieldMapJump.FLD_PASSAGE.ALLPASS);

		//-----------------
		//--- マップ初期化
		ChapterStub.FldInitSetMap(FieldMap.eIdx.ce001);
		// The chapter opens with event b_03_009 on map ce001. When it ends, EventEnd sets the
		// b_03_009 flag and reopens the three ce001 exits that the lines below mark STOPNAME.
		ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_b_03_009);
		// 道通行限定　--
		ChapterStub.FldInitSetRoadAllSet(FieldMapJump.FLD_PASSAGE.STOP);
		// The all-roads STOP call just above comes first, so only the per-road calls after it
		// decide which roads differ from STOP. Moving a road call above it would let that call be
		// overridden.
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toCe002, FieldMapJump.FLD_PASSAGE.STOPNAME);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toCe003, FieldMapJump.FLD_PASSAGE.STOPNAME);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toCe004, FieldMapJump.FLD_PASSAGE.STOPNAME);
		

		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce004toSo001, FieldMapJump.FLD_PASSAGE.ALLPASS);
		// So001toSo002 starts blocked. EventEnd opens it to ALLPASS only when the quiz ends with
		// b_03_w01_pass.
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.So001toSo002, FieldMapJump.FLD_PASSAGE.STOP);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce002toWe001, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce002toWe004, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We001toWe003, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We003toWe004, FieldMapJump.FLD_PASSAGE.ALLPASS);

		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We003toWe005, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce003toNo001, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No001toNo002, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No002toNo003, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No003toNo005, FieldMapJump.FLD_PASSAGE.ALLPASS);

		
		//--------------------------
		// マンガイベント
		ChapterStub.FldInitSetComicEvent( FlashDef.IDX.CATCH_B3 );

		//--------------
		// recount
		ChapterStub.FldSetMapJumpEncountRatio(20);
		//-------------------------------------------------------------
		// ※３章用、ここまで
		//-------------------------------------------------------------
	}

	/// <summary>
	/// Returns true when it started an event, otherwise false. Its single trigger runs on map no002
	/// once b_03_itm01 is on, which is set when the b_03_itm01 event ends.
	/// </summary>
	public static bool PreMove() {
		// FldMap is compared against FieldMap.eIdx values cast to short, so each map test below is
		// a plain integer match.
		int map_idx = Global.GetFieldParam().FldMap;

		//------------------------------
		// 本ボス前
		if (map_idx == (short)FieldMap.eIdx.no002) {
			if (ChapterStub.isFlagON((int) FLG.b_03_itm01)
				&& ChapterStub.isFlagOFF((int) FLG.b_03_008)
				) {
	
				// The guard flag is set before the event starts, so the next call finds b_03_008
				// on and does not restart it.
				ChapterStub.SetFlag((int) FLG.b_03_008);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_03_008);
				return true;
			}
		}
		return false;
	}

	/* ------------------------
	 * マップ移動時に行う処理
	 * ------------------------ */
	public static bool Move() {
		// Returns true as soon as one event is started. Blocks are tested in source order, so on a
		// map with several triggers only the first one whose conditions hold fires per call.
		int map_idx = Global.GetFieldParam().FldMap;

		// 泉の里
		if (map_idx == (short)FieldMap.eIdx.ce001) {
			// Fires once, when isCircle(1025, 295, 150) is false and b_03_001_i01 is still off.
			// After that the flag stays on and control falls to the exit checks in the else
			// branch.
			if ((!ChapterStub.isCircle(1025,295,150)) && (ChapterStub.isFlagOFF((int) FLG.b_03_001_i01))) {
				ChapterStub.SetFlag((int) FLG.b_03_001_i01);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_03_001_i01);
				return true;
			} else {

				// 子泣天狗神社(右)に向かう
				if (	(ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toCe002))
					|| 	(ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toCe003))
					|| 	(ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toCe004))
					|| 	(ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toNo008))) {
					// Entering any of the four ce001 exits before the opening event b_03_009 has
					// ended plays b_03_001_i02. Its flag only blocks repeats while the player
					// stays on one of those exits.
					if (ChapterStub.isFlagOFF((int) FLG.b_03_001_i02)
						&& ChapterStub.isFlagOFF((int) FLG.b_03_009)
						) {
						ChapterStub.SetFlag((int) FLG.b_03_001_i02);
						ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_03_001_i02);
						return true;
					}
				}
				// 子泣天狗神社(右)に行かない
				if (!(ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toCe002))
					&& !(ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toCe003))
					&& !(ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toCe004))
					&& !(ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toNo008))
					&& ChapterStub.isFlagON((int) FLG.b_03_001_i02)
					&& ChapterStub.isFlagOFF((int) FLG.b_03_009)
					) {
						// Once the player is on none of the four exits, b_03_001_i02 is cleared
						// again, so the next attempt to leave replays the event. This keeps
						// happening until b_03_009 is set; after that both blocks stop applying.
						ChapterStub.ResetFlag((int) FLG.b_03_001_i02);
				}
				// ジャンプ先は稗田阿求
				if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toNo008)
					&& ChapterStub.isFlagON((int) FLG.b_03_009)
					&& ChapterStub.isFlagOFF((int) FLG.b_03_002)
					) {
						// This needs b_03_009 on, while the i02 block above needs it off, so at
						// most one of the two can fire for the No008 exit. b_03_002 then stays set
						// and the event plays once.
						ChapterStub.SetFlag((int) FLG.b_03_002);
						ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_03_002);
						return true;
				}
			}
		}	// 泉の里  〆

		// 子泣天狗神社(右)
		if (map_idx == (short)FieldMap.eIdx.ce002) {
			// ce002's event is skipped once b_03_009_i01 is on. Visiting ce003 first therefore
			// suppresses this event for good, and likewise the ce004 event below.
			if (   ChapterStub.isFlagOFF((int) FLG.b_03_009_i04)
				&& ChapterStub.isFlagOFF((int) FLG.b_03_009_i01)
				) {
				ChapterStub.SetFlag((int) FLG.b_03_009_i04);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_03_009_i04);
				return true;
			}
		}

		// コシアタリ村
		if (map_idx == (short)FieldMap.eIdx.ce003) {
			// Plays only on the first arrival at ce003. Its flag is the one the ce002 and ce004
			// checks test.
			if (   ChapterStub.isFlagOFF((int) FLG.b_03_009_i01)
				) {
				ChapterStub.SetFlag((int) FLG.b_03_009_i01);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_03_009_i01);
				return true;
			}
		}

		// 蕎麦屋
		if (map_idx == (short)FieldMap.eIdx.ce004) {
			// Same rule as ce002: it plays once, and only if ce003 has not been visited yet.
			if (   ChapterStub.isFlagOFF((int) FLG.b_03_009_i02)
				&& ChapterStub.isFlagOFF((int) FLG.b_03_009_i01)
				) {
				ChapterStub.SetFlag((int) FLG.b_03_009_i02);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_03_009_i02);
				return true;
			}
		}

		// 勿来神社
		if (map_idx == (short)FieldMap.eIdx.no001) {
			// Plays once, on the first arrival at no001.
			if (   ChapterStub.isFlagOFF((int) FLG.b_03_010)
				) {
				ChapterStub.SetFlag((int) FLG.b_03_010);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_03_010);
				return true;
			}
		}

		// The no002 checks run in a fixed order. First b_03_011 plays once, then b_03_015 once
		// b_03_015_before is set, then b_03_007, then the mini-event prompts. Each firing branch
		// returns, so a later step waits for a later call.
		if (map_idx == (short)FieldMap.eIdx.no002) {
			// 袋入手後
			if (ChapterStub.isFlagOFF((int) FLG.b_03_011)) {
				ChapterStub.SetFlag((int) FLG.b_03_011);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_03_011);
				return true;
			}
			// b_03_015_before is set by EventEnd after b_03_013_i01, i02, i03 or b_03_014. Any
			// ending of the touch test or choice branch unlocks this rematch event.
			if(ChapterStub.isFlagON((int) FLG.b_03_015_before)
			&& ChapterStub.isFlagOFF((int) FLG.b_03_015)
			){
				ChapterStub.SetFlag((int) FLG.b_03_015);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_03_015);
				return true;
			}

			// b_03_007 requires b_03_015 to be set already and plays once, when isMapJumpEnter
			// reports either of these two roads.
			if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No001toNo002)
					|| ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No002toNo003)
					)
			{
				if (ChapterStub.isFlagON((int) FLG.b_03_015)
				&& ChapterStub.isFlagOFF((int) FLG.b_03_007)
				){
					ChapterStub.SetFlag((int) FLG.b_03_007);
					ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_03_007);
					return true;
				}
			}

			// キャチクイーン突入判定
			if( (ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.No002toShop ))
				&&(ChapterStub.isFlagOFF( (int)FLG.b_03_mini )) )
			{
				// On the first entry onto the shop road, both mini flags are set. Setting
				// b_03_mini_retry here keeps the retry branch below from also matching on the same
				// entry.
				ChapterStub.SetFlag( (int)FLG.b_03_mini );
				ChapterStub.SetFlag( (int)FLG.b_03_mini_retry );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_b_03_mini );
				return true;
			}
			// On later entries, the retry prompt plays when mini is on and retry is off. Retry is
			// set again so that standing on the road does not re-trigger it.
			if( (ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.No002toShop ))
				&&(ChapterStub.isFlagON( (int)FLG.b_03_mini ))
				&&(ChapterStub.isFlagOFF( (int)FLG.b_03_mini_retry )) )
			{
				ChapterStub.SetFlag( (int)FLG.b_03_mini_retry );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_b_03_mini_retry );
				return true;
			}
			// Clearing retry when off the road re-arms the prompt. Trace: first entry plays
			// b_03_mini; step off clears retry; second entry plays b_03_mini_retry; step off
			// clears it; and so on.
			if( !(ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.No002toShop ))
				&&(ChapterStub.isFlagON( (int)FLG.b_03_mini_retry )) )
			{
				ChapterStub.ResetFlag( (int)FLG.b_03_mini_retry );
			}
		}

		// 子泣き天狗
		if(map_idx == (short)FieldMap.eIdx.mk014){
			// mk014 uses the same mini and retry pair, but nothing here clears retry. After one
			// prompt on mk014, another one there needs retry cleared first, which the no002 block
			// does when the player is on no002 and not on the shop road.
			if( ChapterStub.isFlagOFF( (int) FLG.b_03_mini) )
			{
				ChapterStub.SetFlag( (int)FLG.b_03_mini );
				ChapterStub.SetFlag( (int)FLG.b_03_mini_retry );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_b_03_mini );
				return true;
			}
			if( ChapterStub.isFlagON( (int) FLG.b_03_mini)
				&& ChapterStub.isFlagOFF( (int) FLG.b_03_mini_retry) )
			{
				ChapterStub.SetFlag( (int)FLG.b_03_mini_retry );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_b_03_mini_retry );
				return true;
			}
		}
		return false;
	}

	/* ------------------------
	 * touchポジション確認
	 * ------------------------ */
	public static bool EventTouchB3_D03_Q01()
	{
		// Callback given to EventToTouchCheck. It reads the latest touch result from EventManager.
		// It returns true after queuing a reaction with S_pEventSet, and false after ending the
		// touch with S_TouchEnd or for an unlisted result.
		switch ((EventManager.TOUCHCHECK)EventManager.instance.mTouchNextEvent)
		{
			case EventManager.TOUCHCHECK.FAIL:					// 失敗で離した
			{
				// The first failure ends with d03_q01_miss. EventEnd then sets d03_q01_miss, so
				// every later failure ends with d03_q01_miss2 instead. Both endings restart the
				// touch check.
				if (ChapterStub.isFlagON((int) FLG.d03_q01_miss)) {
					ChapterStub.S_TouchEnd(EventList.FLD_EVENT.FLD_EVENT_d03_q01_miss2);
				} else {
					ChapterStub.S_TouchEnd(EventList.FLD_EVENT.FLD_EVENT_d03_q01_miss);
				}
				break;
			}
			case EventManager.TOUCHCHECK.FASTMOVEING:			// 早い移動
			{
				ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d03_q01_fast);
				return true;
			}
			case EventManager.TOUCHCHECK.MOVEING:				// ふつう移動
			{
				// d03_q01_move stays on after the first time. Reactions then run: move, move2,
				// move3 (which clears move2), move2, move3, and so on. EventEnd clears both flags
				// after a miss, so the cycle restarts.
				if (ChapterStub.isFlagOFF((int) FLG.d03_q01_move)) {
					ChapterStub.SetFlag((int) FLG.d03_q01_move);
					ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d03_q01_move);
				} else if (ChapterStub.isFlagOFF((int) FLG.d03_q01_move2)) {
					ChapterStub.SetFlag((int) FLG.d03_q01_move2);
					ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d03_q01_move2);
				} else {
					ChapterStub.ResetFlag((int) FLG.d03_q01_move2);
					ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d03_q01_move3);
				}
				return true;
			}
			case EventManager.TOUCHCHECK.NOTMOVE:				// とまった
			{
				// Same cycle as the move reactions: stop, stop2, stop3, then stop2 and stop3
				// alternate until a miss clears the flags.
				if (ChapterStub.isFlagOFF((int) FLG.d03_q01_stop)) {
					ChapterStub.SetFlag((int) FLG.d03_q01_stop);
					ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d03_q01_stop);
				} else if (ChapterStub.isFlagOFF((int) FLG.d03_q01_stop2)) {
					ChapterStub.SetFlag((int) FLG.d03_q01_stop2);
					ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d03_q01_stop2);
				} else {
					ChapterStub.ResetFlag((int) FLG.d03_q01_stop2);
					ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d03_q01_stop3);
				}
				return true;
			}
			// Entering or leaving one of the three judgment areas only queues a reaction event and
			// keeps the touch running. Each area has its own in and out event.
			case EventManager.TOUCHCHECK.JUDGMENTAREA_IN_WHITE:	// 判定位置に行った
			{
				ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d03_q01_in_W);
				return true;
			}
			case EventManager.TOUCHCHECK.JUDGMENTAREA_IN_BLACK:	// 判定位置に行った
			{
				ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d03_q01_in_B);
				return true;
			}
			case EventManager.TOUCHCHECK.JUDGMENTAREA_IN_SHRINE:	// 判定位置に行った
			{
				ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d03_q01_in_S);
				return true;
			}
			case EventManager.TOUCHCHECK.JUDGMENTAREA_OUT_WHITE:	// 判定位置から戻った
			{
				ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d03_q01_out_W);
				return true;
			}
			case EventManager.TOUCHCHECK.JUDGMENTAREA_OUT_BLACK:	// 判定位置から戻った
			{
				ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d03_q01_out_B);
				return true;
			}
			case EventManager.TOUCHCHECK.JUDGMENTAREA_OUT_SHRINE:	// 判定位置から戻った
			{
				ChapterStub.S_pEventSet(EventList.FLD_EVENT.FLD_EVENT_d03_q01_out_S);
				return true;
			}
			// The three correct releases end the touch with distinct events. EventEnd maps them as
			// follows: BLACK to b_03_013_i01, WHITE to b_03_013_i02, SHRINE to b_03_013_i03. Only
			// the i01 path can lead to the box event.
			case EventManager.TOUCHCHECK.DECIDE_WHITE:			// 正解で離した
			{
				ChapterStub.S_TouchEnd(EventList.FLD_EVENT.FLD_EVENT_d03_q01_WHITE);
				break;
			}
			case EventManager.TOUCHCHECK.DECIDE_BLACK:			// 正解で離した
			{
				ChapterStub.S_TouchEnd(EventList.FLD_EVENT.FLD_EVENT_d03_q01_BLACK);
				break;
			}
			case EventManager.TOUCHCHECK.DECIDE_SHRINE:			// 正解で離した
			{
				ChapterStub.S_TouchEnd(EventList.FLD_EVENT.FLD_EVENT_d03_q01_SHRINE);
				break;
			}
			// A finished route without a decision ends with d03_q01_CHECK, and EventEnd restarts
			// the same touch check for it.
			case EventManager.TOUCHCHECK.CHECK:					// ルート終了
			{
				ChapterStub.S_TouchEnd(EventList.FLD_EVENT.FLD_EVENT_d03_q01_CHECK);
				break;
			}
		}
		return false;
	}

	/// <summary>
	/// Choice callback for the b_03_012 prompt, using the same lookup and return rule as the other
	/// choice callbacks below. B3_C01_00 is passed to EventChoice2 but has no case here.
	/// </summary>
	public static bool EventChoiceB03_C01()
	{
		// The selected index is looked up in choiceTbl to get the keyword of the chosen option. A
		// keyword with no case returns false and starts no event.
		switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
			// Choosing the first option sets b_03_013 and jumps to it. EventEnd starts the touch
			// test after that event; the second option grants an item instead.
			case KEYWORD_.KEYWORD_L.B3_C01_01:
			ChapterStub.SetFlag((int) FLG.b_03_013);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_b_03_013);
			return true;

			case KEYWORD_.KEYWORD_L.B3_C01_02:
			ChapterStub.SetFlag((int) FLG.b_03_014);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_b_03_014);
			return true;
			}
		return false;
	}

	/// <summary>
	/// Each answer sets its own flag and jumps to the same ans01 event. The answer is not judged
	/// here; EventEnd checks the set flags after the third question.
	/// </summary>
	public static bool EventChoiceB3_DEATH_Q1()
	{
		// Same lookup as the other choice callbacks. B3_DEATH_Q1_00 has no case, so it returns
		// false.
		switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
			case KEYWORD_.KEYWORD_L.B3_DEATH_Q1_01:
				ChapterStub.SetFlag((int) FLG.b_03_w01_Q1_A);
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_b_03_w01_ans01);
				return true;

			case KEYWORD_.KEYWORD_L.B3_DEATH_Q1_02:
				ChapterStub.SetFlag((int) FLG.b_03_w01_Q1_B);
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_b_03_w01_ans01);
				return true;

			case KEYWORD_.KEYWORD_L.B3_DEATH_Q1_03:
				ChapterStub.SetFlag((int) FLG.b_03_w01_Q1_C);
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_b_03_w01_ans01);
				return true;
		}
		return false;
	}

	/// <summary>
	/// Four answers, each recorded as its own flag. All of them continue to ans02.
	/// </summary>
	public static bool EventChoiceB3_DEATH_Q2()
	{
		switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
			case KEYWORD_.KEYWORD_L.B3_DEATH_Q2_01:
				ChapterStub.SetFlag((int) FLG.b_03_w01_Q2_A);
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_b_03_w01_ans02);
				return true;

			case KEYWORD_.KEYWORD_L.B3_DEATH_Q2_02:
				ChapterStub.SetFlag((int) FLG.b_03_w01_Q2_B);
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_b_03_w01_ans02);
				return true;

			case KEYWORD_.KEYWORD_L.B3_DEATH_Q2_03:
				ChapterStub.SetFlag((int) FLG.b_03_w01_Q2_C);
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_b_03_w01_ans02);
				return true;

			case KEYWORD_.KEYWORD_L.B3_DEATH_Q2_04:
				ChapterStub.SetFlag((int) FLG.b_03_w01_Q2_D);
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_b_03_w01_ans02);
				return true;
		}
		return false;
	}

	/// <summary>
	/// Five answers, each recorded as its own flag. All of them continue to ans03, where the whole
	/// quiz is judged.
	/// </summary>
	public static bool EventChoiceB3_DEATH_Q3()
	{
		switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
			case KEYWORD_.KEYWORD_L.B3_DEATH_Q3_01:
				ChapterStub.SetFlag((int) FLG.b_03_w01_Q3_A);
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_b_03_w01_ans03);
				return true;

			case KEYWORD_.KEYWORD_L.B3_DEATH_Q3_02:
				ChapterStub.SetFlag((int) FLG.b_03_w01_Q3_B);
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_b_03_w01_ans03);
				return true;

			case KEYWORD_.KEYWORD_L.B3_DEATH_Q3_03:
				ChapterStub.SetFlag((int) FLG.b_03_w01_Q3_C);
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_b_03_w01_ans03);
				return true;

			case KEYWORD_.KEYWORD_L.B3_DEATH_Q3_04:
				ChapterStub.SetFlag((int) FLG.b_03_w01_Q3_D);
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_b_03_w01_ans03);
				return true;

			case KEYWORD_.KEYWORD_L.B3_DEATH_Q3_05:
				ChapterStub.SetFlag((int) FLG.b_03_w01_Q3_E);
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_b_03_w01_ans03);
				return true;
		}
		return false;
	}

	/// <summary>
	/// Yes or no for the mini event. No flag is set here, so declining leaves mini on and retry
	/// handling as Move set them.
	/// </summary>
	public static bool EventChoiceB03_C02()
	{
		switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
			case KEYWORD_.KEYWORD_L.B3_C02_01:
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_b_03_mini_yes);
				return true;

			case KEYWORD_.KEYWORD_L.B3_C02_02:
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_b_03_mini_no);
				return true;
		}
		return false;
	}

	/* ------------------------
	 * イベント終了時に行う処理
	 * ※イベント内でイベント切り替えすると終了しない。
	 * 　本処理の前後でイベントを確認する
	 * ------------------------ */
	public static bool EventEnd() {

		// Returns true when it chained into another event or a choice helper returned true,
		// otherwise false. Events not listed fall through to false with no effect.
		switch ((EventList.FLD_EVENT)(Global.GetFieldParam().EventNum)) {
		case	EventList.FLD_EVENT.FLD_EVENT_b_03_009:
			// The opening event's end unlocks the three ce001 exits that Init set to STOPNAME. It
			// also switches Move from the blocking i02 event to the b_03_002 trigger.
			ChapterStub.SetFlag((int) FLG.b_03_009);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toCe002, FieldMapJump.FLD_PASSAGE.ALLPASS);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toCe004, FieldMapJump.FLD_PASSAGE.ALLPASS);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toCe003, FieldMapJump.FLD_PASSAGE.ALLPASS);
			ChapterStub.FldEventNpcInit();
			break;
		case	EventList.FLD_EVENT.FLD_EVENT_b_03_009_i03:
			ChapterStub.SetFlag((int) FLG.b_03_009_i03);
			ChapterStub.FldEventNpcInit();
			break;

		case	EventList.FLD_EVENT.FLD_EVENT_b_03_012:
			ChapterStub.SetFlag((int) FLG.b_03_012);	// プrf
				// The choice helper's result is returned directly, with EventChoiceB03_C01 as the
				// handler for the picked option.
				return ChapterStub.EventChoice2(EventChoiceB03_C01,
												KEYWORD_.KEYWORD_L.B3_C01_00,
												KEYWORD_.KEYWORD_L.B3_C01_01,
												KEYWORD_.KEYWORD_L.B3_C01_02
												);
		//----------------------
		// B3中ボストッカビ突入用
		case	EventList.FLD_EVENT.FLD_EVENT_d03_q01_miss:
			// Set d03_q01_miss so the next failure uses miss2. Clear the move and stop flags so
			// reactions start again from the first variant. When EventToTouchCheck returns true,
			// jump to d03_q01 with EventWhiteJump.
			ChapterStub.SetFlag((int) FLG.d03_q01_miss);
			ChapterStub.ResetFlag((int) FLG.d03_q01_move);
			ChapterStub.ResetFlag((int) FLG.d03_q01_move2);
			ChapterStub.ResetFlag((int) FLG.d03_q01_stop);
			ChapterStub.ResetFlag((int) FLG.d03_q01_stop2);

			// This call, with the same kind, text and callback, appears in four cases. A change to
			// the touch setup needs to be made in all of them.
			if( ChapterStub.EventToTouchCheck( EventManager.TOUCHKIND.SINIGAMISAN, TOUCH_TEXT.TOUCH_TEXTL.d03_q01_question, EventTouchB3_D03_Q01)){
				ChapterStub.EventWhiteJump( EventList.FLD_EVENT.FLD_EVENT_d03_q01 );
			}
			break;

		// ミス前に戻って終了
		case	EventList.FLD_EVENT.FLD_EVENT_d03_q01_miss2:
			// Same reset as the first miss, but d03_q01_miss is already on and is left as is.
			ChapterStub.ResetFlag((int) FLG.d03_q01_move);
			ChapterStub.ResetFlag((int) FLG.d03_q01_move2);
			ChapterStub.ResetFlag((int) FLG.d03_q01_stop);
			ChapterStub.ResetFlag((int) FLG.d03_q01_stop2);

			if( ChapterStub.EventToTouchCheck( EventManager.TOUCHKIND.SINIGAMISAN, TOUCH_TEXT.TOUCH_TEXTL.d03_q01_question, EventTouchB3_D03_Q01)){
				ChapterStub.EventWhiteJump( EventList.FLD_EVENT.FLD_EVENT_d03_q01 );
			}
			break;

		// Reached either from the first C01 option or after a finished route. Both start the same
		// touch test.
		case	EventList.FLD_EVENT.FLD_EVENT_b_03_013:
		case EventList.FLD_EVENT.FLD_EVENT_d03_q01_CHECK:
			if( ChapterStub.EventToTouchCheck( EventManager.TOUCHKIND.SINIGAMISAN, TOUCH_TEXT.TOUCH_TEXTL.d03_q01_question, EventTouchB3_D03_Q01)){
				ChapterStub.EventWhiteJump( EventList.FLD_EVENT.FLD_EVENT_d03_q01 );
			}
			break;
		case	EventList.FLD_EVENT.FLD_EVENT_d03_q01_BLACK:		// 終わりかけ
			// When EventObjectsLeave() returns true, EventEnd returns true at once and the jump
			// below is skipped for this call. The b_03_003 to b_03_005 chain uses the same
			// pattern.
			if(ChapterStub.EventObjectsLeave()){ return true; }

			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_03_013_i01);
			return true;
		case	EventList.FLD_EVENT.FLD_EVENT_d03_q01_WHITE:		// 終わりかけ
			if(ChapterStub.EventObjectsLeave()){ return true; }

			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_03_013_i02);
			return true;
		case	EventList.FLD_EVENT.FLD_EVENT_d03_q01_SHRINE:		// 終わりかけ
			if(ChapterStub.EventObjectsLeave()){ return true; }

			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_03_013_i03);
			return true;

		case	EventList.FLD_EVENT.FLD_EVENT_b_03_013_i01:			// 終わり
			// The box event is chained only if Init found treasure i712 held (GameClear) and the
			// box was not taken yet. b_03_box sets ChapterItem_01, so it can run once.
			ChapterStub.SetFlag((int) FLG.b_03_015_before);
			if((ChapterStub.isFlagON((int) FLG.b_03_GameClear))
				&&(ChapterStub.isFlagOFF((int) FLG.b_03_ChapterItem_01))){
				if(ChapterStub.EventObjectsLeave()){ return true; }

				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_03_box);
				return true;
			}
			break;
		case	EventList.FLD_EVENT.FLD_EVENT_b_03_013_i02:			// 終わり
		case	EventList.FLD_EVENT.FLD_EVENT_b_03_013_i03:			// 終わり
			// These two endings only unlock the rematch in Move and refresh NPCs. They never lead
			// to the box event.
			ChapterStub.SetFlag((int) FLG.b_03_015_before);
			ChapterStub.FldEventNpcInit();
			break;

		case	EventList.FLD_EVENT.FLD_EVENT_b_03_014:				// 終わり
			ChapterStub.SetFlag((int) FLG.b_03_015_before);
			// Treasure i801 is granted only when the player does not already hold one, so
			// repeating this ending does not add a second copy.
			if(!ChapterStub.CheickItemTreasureHave( (int)ItemBookTreasure.eIdx.i801, 1 ) ){
				ChapterStub.SetItemTreasure((int)ItemBookTreasure.eIdx.i801);
			}
			ChapterStub.FldEventNpcInit();
			break;

		// After the rematch, events run in sequence: b_03_003, b_03_004, b_03_005, b_03_006. The
		// last one grants a badge and two treasures and ends the chain.
		case	EventList.FLD_EVENT.FLD_EVENT_b_03_015:				// 再戦のあと
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_03_003);
			return true;

		case	EventList.FLD_EVENT.FLD_EVENT_b_03_003:
			if(ChapterStub.EventObjectsLeave()){ return true; }

			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_03_004);
			return true;
		case	EventList.FLD_EVENT.FLD_EVENT_b_03_004:
			if(ChapterStub.EventObjectsLeave()){ return true; }

			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_03_005);
			return true;
		case	EventList.FLD_EVENT.FLD_EVENT_b_03_005:
			if(ChapterStub.EventObjectsLeave()){ return true; }

			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_03_006);
			return true;
		case	EventList.FLD_EVENT.FLD_EVENT_b_03_006:
			ChapterStub.SetMasterBadge((int)BadgeBookMas.eIdx.i253);

			ChapterStub.SetItemTreasure((int)ItemBookTreasure.eIdx.i733);
			ChapterStub.SetItemTreasure((int)ItemBookTreasure.eIdx.i734);
			break;

		//------------------------
		// イベントSPB
		case	EventList.FLD_EVENT.FLD_EVENT_b_03_007:					// ソバスタートイベント終了
			// Event b_03_008 is set as the field event before the battle starts. b_03_008 is the
			// event whose ending calls the chapter-end comic below.
			ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_b_03_008);
			ChapterStub.EventToBattle(BattleParam.eBattleID.B3_SPB_01);
			break;

		//------------------------
		// ムービー
		case	EventList.FLD_EVENT.FLD_EVENT_b_03_008:					// ソバ..b
			// The chapter ends with comic COMIC_B3_END when b_03_008 finishes.
			ChapterStub.EventToComicEventChapterEnd(FlashDef.IDX.COMIC_B3_END);
			break;


		//--------------------------
		// キャチクイーン突入判定
		case EventList.FLD_EVENT.FLD_EVENT_b_03_mini:
			// b_03_mini and b_03_mini_retry end the same way and offer the same yes or no choice.
			// Only b_03_mini also sets its flag, which Move has usually set already.
			ChapterStub.SetFlag((int)FLG.b_03_mini);
			return ChapterStub.EventChoice2(EventChoiceB03_C02,
											KEYWORD_.KEYWORD_L.B3_C02_00,
											KEYWORD_.KEYWORD_L.B3_C02_01,
											KEYWORD_.KEYWORD_L.B3_C02_02
											);
		case EventList.FLD_EVENT.FLD_EVENT_b_03_mini_retry:
			return ChapterStub.EventChoice2(EventChoiceB03_C02,
											KEYWORD_.KEYWORD_L.B3_C02_00,
											KEYWORD_.KEYWORD_L.B3_C02_01,
											KEYWORD_.KEYWORD_L.B3_C02_02
											);
		case EventList.FLD_EVENT.FLD_EVENT_b_03_mini_yes:

			// The mini-game round is given the win and lose events that EventEnd receives when it
			// finishes.
			ChapterStub.EventToMiniGameSetRound(EventList.FLD_EVENT.FLD_EVENT_b_03_mini_win, EventList.FLD_EVENT.FLD_EVENT_b_03_mini_lose, BeBadge_SingleData.stage.MABSLA_GECEN_06);
			break;


		// WIN
		case EventList.FLD_EVENT.FLD_EVENT_b_03_mini_win:
		{
			// The first win sets b_03_mini_win and gives stock badge i239. Every later win gives
			// master badge i250 instead.
			if( ChapterStub.isFlagOFF( (int) FLG.b_03_mini_win ) ){
				ChapterStub.SetFlag( (int)FLG.b_03_mini_win );
				ChapterStub.SetStockBadge( (int)BadgeBookStock.eIdx.i239);
			}
			else {
				ChapterStub.SetMasterBadge( (int)BadgeBookMas.eIdx.i250);		// キャチクイーンバッジ
			}
			// Win, decline and loss all send the player to map no002 at (495, 205), so each
			// outcome leaves the player back on no002.
			ChapterStub.SET_MAPJUMP(FieldMap.eIdx.no002, 495, 205, false);
			break;
		}
		case EventList.FLD_EVENT.FLD_EVENT_b_03_mini_no:
		{
			ChapterStub.SET_MAPJUMP(FieldMap.eIdx.no002, 495, 205, false);		// 狛犬前に転送
			break;
		}
		// LOSE
		case EventList.FLD_EVENT.FLD_EVENT_b_03_mini_lose:
		{
			ChapterStub.SET_MAPJUMP(FieldMap.eIdx.no002, 495, 205, false);		// 狛犬前に転送
			break;
		}

		//-------------------------
		// 抜刀
		case EventList.FLD_EVENT.FLD_EVENT_b_03_w01a:
			// The first time, this goes to b_03_w01b and sets its flag. Later it goes to
			// b_03_w01c. Both continue straight to the first quiz question.
			if( ChapterStub.isFlagOFF( (int) FLG.b_03_w01b ) ){
				ChapterStub.SetFlag( (int)FLG.b_03_w01b );
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_03_w01b);
			}
			else {
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_03_w01c);
			}
			return true;

		case EventList.FLD_EVENT.FLD_EVENT_b_03_w01b:
		case EventList.FLD_EVENT.FLD_EVENT_b_03_w01c:
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_03_w01_q01);
			return true;

		// 選択肢
		case	EventList.FLD_EVENT.FLD_EVENT_b_03_w01_q01:
				// The quiz steps are q01 (3 options), ans01, q02 (4 options), ans02, q03 (5
				// options), then ans03. Each choice helper's result is returned as EventEnd's
				// result.
				return ChapterStub.EventChoice3(EventChoiceB3_DEATH_Q1,
												KEYWORD_.KEYWORD_L.B3_DEATH_Q1_00,
												KEYWORD_.KEYWORD_L.B3_DEATH_Q1_01,
												KEYWORD_.KEYWORD_L.B3_DEATH_Q1_02,
												KEYWORD_.KEYWORD_L.B3_DEATH_Q1_03);
		case EventList.FLD_EVENT.FLD_EVENT_b_03_w01_ans01:
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_03_w01_q02);
			return true;

		// 選択肢
		case EventList.FLD_EVENT.FLD_EVENT_b_03_w01_q02:
			return ChapterStub.EventChoice4(EventChoiceB3_DEATH_Q2,
											KEYWORD_.KEYWORD_L.B3_DEATH_Q2_00,
											KEYWORD_.KEYWORD_L.B3_DEATH_Q2_01,
											KEYWORD_.KEYWORD_L.B3_DEATH_Q2_02,
											KEYWORD_.KEYWORD_L.B3_DEATH_Q2_03,
											KEYWORD_.KEYWORD_L.B3_DEATH_Q2_04);
		case EventList.FLD_EVENT.FLD_EVENT_b_03_w01_ans02:
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_03_w01_q03);
			return true;

		// 選択肢
		case EventList.FLD_EVENT.FLD_EVENT_b_03_w01_q03:
			return ChapterStub.EventChoice5(EventChoiceB3_DEATH_Q3,
											KEYWORD_.KEYWORD_L.B3_DEATH_Q3_00,
											KEYWORD_.KEYWORD_L.B3_DEATH_Q3_01,
											KEYWORD_.KEYWORD_L.B3_DEATH_Q3_02,
											KEYWORD_.KEYWORD_L.B3_DEATH_Q3_03,
											KEYWORD_.KEYWORD_L.B3_DEATH_Q3_04,
											KEYWORD_.KEYWORD_L.B3_DEATH_Q3_05);

		// 選択肢から戻ってきた
		case EventList.FLD_EVENT.FLD_EVENT_b_03_w01_ans03:
			// The quiz passes only if Q1_A, Q2_B and Q3_B are all on. For example, answers first,
			// second, second pass. Answers first, second, third set Q3_C instead of Q3_B, so they
			// lead to b_03_w01_miss.
			if( ChapterStub.isFlagON( (int)FLG.b_03_w01_Q1_A )
				&& ChapterStub.isFlagON((int) FLG.b_03_w01_Q2_B)
				&& ChapterStub.isFlagON((int) FLG.b_03_w01_Q3_B)){
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_03_w01_pass);
			}
			else {
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_03_w01_miss);
			}
			return true;

		// 間違った時は飛ぶ
		case EventList.FLD_EVENT.FLD_EVENT_b_03_w01_miss:
			// All twelve answer flags are cleared after a miss. Otherwise a correct flag from an
			// earlier attempt would stay on: picking Q1_A once and Q1_B later would still pass the
			// check.
			ChapterStub.ResetFlag((int) FLG.b_03_w01_Q1_A);
			ChapterStub.ResetFlag((int) FLG.b_03_w01_Q1_B);
			ChapterStub.ResetFlag((int) FLG.b_03_w01_Q1_C);
			ChapterStub.ResetFlag((int) FLG.b_03_w01_Q2_A);
			ChapterStub.ResetFlag((int) FLG.b_03_w01_Q2_B);
			ChapterStub.ResetFlag((int) FLG.b_03_w01_Q2_C);
			ChapterStub.ResetFlag((int) FLG.b_03_w01_Q2_D);
			ChapterStub.ResetFlag((int) FLG.b_03_w01_Q3_A);
			ChapterStub.ResetFlag((int) FLG.b_03_w01_Q3_B);
			ChapterStub.ResetFlag((int) FLG.b_03_w01_Q3_C);
			ChapterStub.ResetFlag((int) FLG.b_03_w01_Q3_D);
			ChapterStub.ResetFlag((int) FLG.b_03_w01_Q3_E);
			break;

		case EventList.FLD_EVENT.FLD_EVENT_b_03_w01_pass:
			// A pass sets w01 and w01c, opens So001toSo002 (blocked since Init), and grants a
			// badge and a food item. The answer flags are not cleared on this path.
			ChapterStub.SetFlag((int) FLG.b_03_w01);
			ChapterStub.SetFlag((int) FLG.b_03_w01c);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.So001toSo002, FieldMapJump.FLD_PASSAGE.ALLPASS);
			// 三カエル
			ChapterStub.SetMasterBadge((int)BadgeBookMas.eIdx.i252);
			ChapterStub.SetItemFood((int)ItemBookFood.eIdx.i587);
			ChapterStub.FldEventNpcInit();
			break;

		case	EventList.FLD_EVENT.FLD_EVENT_b_03_itm01:				// 鎌をみつけた
			// This flag enables PreMove's one-shot b_03_008 trigger on map no002.
			ChapterStub.SetFlag((int) FLG.b_03_itm01);
			ChapterStub.SetMasterBadge((int)BadgeBookMas.eIdx.i254);
			ChapterStub.SetStockBadge((int)BadgeBookStock.eIdx.i029);
			ChapterStub.SetItemTreasure( (int)ItemBookTreasure.eIdx.i732 );
			break;

		case	EventList.FLD_EVENT.FLD_EVENT_b_03_box:					// 袋宝箱を取ったら
			// ChapterItem_01 is set first, so the b_03_013_i01 check can never chain into this box
			// again.
			ChapterStub.SetFlag((int) FLG.b_03_ChapterItem_01);		// 袋を手に入れた
			// A player who already holds equipment i570 gets master badge i250 instead of a second
			// copy.
			if(ChapterStub.CheickItemEquipHave((int)ItemBookEquipment.eIdx.i570, 1 ) ){
				ChapterStub.SetMasterBadge((int)BadgeBookMas.eIdx.i250);
			} else {
				ChapterStub.SetItemEquip((int)ItemBookEquipment.eIdx.i570);	// 道標ヨウ
			}
			ChapterStub.FldEventNpcInit();
			break;
		}
		return false;
	}

}
