/*
 * Runs one chapter's field script, using int flag indices stored through ChapterStub. Init sets
 * the starting roads, map, opening event, comic and encounter ratio. PreMove runs before a move
 * and Move after it; on specific map indices each may start one event, setting that event's guard
 * flag first and returning true. EventEnd is keyed on the event that just finished and chains the
 * next step: an event jump, a queued event plus comic or battle, a shop, a mail event, item
 * grants, or a two-way choice. Each choice's answer is read by one of the EventChoiceB07
 * callbacks. Flags set in one method steer the others; for example b_07_itm01, set when the itm01
 * event ends, lets map 39 start b_07_005.
 */
using static KEYWORD_;

public class ChapterB7
{
	// 以下、フラグ定義
	public enum FLG : int
	{
		/// <summary>
		/// Each member is passed as an int index to SetFlag, ResetFlag, isFlagON and isFlagOFF.
		/// Values run without gaps from 0 to 50, so a new flag takes 51. Renumbering a member
		/// changes which index that name reads and writes.
		/// </summary>
		b_07_GameClear = 0,		//ゲームクリアフラグ
		b_07_ChapterItem_01 = 1,	//チャプターアイテム0【nowプレート】
		b_07_003 = 2,
		b_07_004 = 3,
		b_07_005 = 4,
		b_07_006_i01 = 5,
		b_07_008 = 6,
		/// <summary>
		/// b_07_Bit_01 to b_07_Bit_25 occupy indices 7 to 31, so the named event flags that follow
		/// begin at 32.
		/// </summary>
		b_07_Bit_01 = 7,
		b_07_Bit_02 = 8,
		b_07_Bit_03 = 9,
		b_07_Bit_04 = 10,
		b_07_Bit_05 = 11,
		b_07_Bit_06 = 12,
		b_07_Bit_07 = 13,
		b_07_Bit_08 = 14,
		b_07_Bit_09 = 15,
		b_07_Bit_10 = 16,
		b_07_Bit_11 = 17,
		b_07_Bit_12 = 18,
		b_07_Bit_13 = 19,
		b_07_Bit_14 = 20,
		b_07_Bit_15 = 21,
		b_07_Bit_16 = 22,
		b_07_Bit_17 = 23,
		b_07_Bit_18 = 24,
		b_07_Bit_19 = 25,
		b_07_Bit_20 = 26,
		b_07_Bit_21 = 27,
		b_07_Bit_22 = 28,
		b_07_Bit_23 = 29,
		b_07_Bit_24 = 30,
		b_07_Bit_25 = 31,
		b_07_001_i01 = 32,
		b_07_002 = 33,
		b_07_005_i01 = 34,
		b_07_005_i03 = 35,
		b_07_005_i04 = 36,
		b_07_005_i05 = 37,
		b_07_006 = 38,
		b_07_006_i02 = 39,
		b_07_007 = 40,
		b_07_007_i01 = 41,
		b_07_009 = 42,
		//b_07_010以降 兵器改造員のキャラを追加したので
		b_07_011 = 43,
		b_07_012 = 44,
		b_07_013 = 45,
		b_07_013_i04 = 46,
		b_07_box02 = 47,
		b_07_itm01 = 48,
		b_07_itm02 = 49,
		b_07_002_i01 = 50,
	}

	public static void Init()
	{
		// Holding treasure item 712 turns b_07_GameClear on at chapter start. Move reads this flag
		// on map 19 as one of three conditions for the box02 event.
		if (ChapterStub.CheickItemTreasureHave(712, 1))
		{
			ChapterStub.SetFlag((int)FLG.b_07_GameClear);
		}

		// ロードからチャプター開始する場合のみマップジャンプ情報Flg設定してるので先頭からの人はリセット不要
		// 1. 最大マップジャンプ配列ごとのBit情報初期化

		// ----------
		// SHOP接続マップ道路
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.ShopStart, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce004toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No001toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No003toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No004toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No005toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No006toShopUp, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No006toShopDown, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No008toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No009toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No010toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ea003toShopL, FieldMapJump.FLD_PASSAGE.ALLPASS);
		// Unlike the shop roads above it, Ea003toShopR starts as STOPNAME. Move on map 16 watches
		// entry onto this road to start b_07_011.
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ea003toShopR, FieldMapJump.FLD_PASSAGE.STOPNAME);
		// ----------
		if (ChapterStub.CheickItemTreasureHave(801, 1))
		{
			// With treasure 801 held, We001toShopL opens as ALLPASS. Without it, FldCloseDarkRamen
			// is called instead and this road gets no status here.
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We001toShopL, FieldMapJump.FLD_PASSAGE.ALLPASS);
		}
		else
		{
			ChapterStub.FldCloseDarkRamen();
		}
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We001toShopM, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We001toShopR, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We003toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We004toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);
		// ----------

		// 2. チャプター開始時のみのイベント
		// 初期表示マップ
		ChapterStub.FldInitSetMap(FieldMap.eIdx.ce001);
		// 初期実行イベント(オープニング)
		ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_b_07_001_i01);

		// 初期動作コミックイベント(キャッチイベント)
		ChapterStub.FldInitSetComicEvent(FlashDef.IDX.CATCH_B7);

		// 3. チャプター開始時地形、平面カメラの視錐台セット
		ChapterStub.FldInitSetRoadAllSet(FieldMapJump.FLD_PASSAGE.ALLPASS);

		// 4. Flag状態により地形をセット
		// SaruwataCafeの使用不可能設定
		ChapterStub.FldBrakeSaruwataCafe();

		// 5. マップジャンプ地形の停止してるマップジャンプセッティング(後で、フラグごとに解除するべし)
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We001toMk001, FieldMapJump.FLD_PASSAGE.STOP);

		// Ex002toEx003 starts as STOP. EventEnd sets it to STOPNAME after b_07_005 and back to
		// STOP after b_07_005_i02. Move on map 39 uses entry onto it to start the i01 and i04
		// choice events.
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ex002toEx003, FieldMapJump.FLD_PASSAGE.STOP);

		// In this file only EventEnd changes these roads later: the end of b_07_007 sets
		// Ex003toEx004 to ALLPASS. The end of b_07_009 sets Ex003toEx004 back to STOP and opens
		// Ex004toEx005 and Ex005toEx006.
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ex003toEx004, FieldMapJump.FLD_PASSAGE.STOPNAME);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ex004toEx005, FieldMapJump.FLD_PASSAGE.STOP);

		// 6. Encount頻度をセットする
		ChapterStub.FldSetMapJumpEncountRatio(20);
	}

	public static bool PreMove()
	{
		// 移動直前用Event(ProcessPreMove)
		if( Global.GetFieldParam().FldMap == 39 )
		{
			// On map 39, b_07_005 starts once b_07_itm01 is on. Setting b_07_005 before
			// MoveToEvent keeps both this check and the identical one in Move from starting it
			// again.
			if( ChapterStub.isFlagON((int)FLG.b_07_itm01) )
			{
				if( ChapterStub.isFlagOFF((int)FLG.b_07_005) )
				{
					ChapterStub.SetFlag((int)FLG.b_07_005);
					ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_07_005);
					return true;
				}
			}
		}

		if( Global.GetFieldParam().FldMap == 41 )
		{
			// On map 41 this path needs b_07_itm02, which EventEnd sets when the itm02 event ends.
			// Only b_07_009 is set here as the guard.
			if( ChapterStub.isFlagON((int)FLG.b_07_itm02) )
			{
				if( ChapterStub.isFlagOFF((int)FLG.b_07_009) )
				{
					ChapterStub.SetFlag((int)FLG.b_07_009);
					ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_07_009);
					return true;
				}
			}
		}

		//		ex003
		if( Global.GetFieldParam().FldMap == 40 )
		{
			// On map 40, noise symbols are initialised once, provided IsNotCallFlag is off and
			// IsRepair1994 is still false. Setting IsRepair1994 afterwards stops later calls from
			// repeating it. No event starts, so the call still returns false.
			if( !ChapterStub.IsNotCallFlag )
			{
				if( !Global.GetFieldParam().IsRepair1994 )
				{
					ChapterStub.FldNoiseSymbolInit();
					Global.GetFieldParam().IsRepair1994 = true;
				}
			}
		}
		return false;
	}

	// 移動後用Event(ProcessTrace)
	public static bool Move()
	{
		// ユニータルショップ
		if( Global.GetFieldParam().FldMap == 16) //WE002
		{
			// The map blocks are tested in sequence, and the first one that starts an event
			// returns true. On map 16, entering Ea003toShopR while b_07_001_i01 is off starts
			// b_07_011. Once the player is not on that jump, the flag is reset, so the next entry
			// plays the event again.
			if(		ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.Ea003toShopR )
				&&	ChapterStub.isFlagOFF((int)FLG.b_07_001_i01) )
			{
				ChapterStub.SetFlag((int)FLG.b_07_001_i01);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_07_011);
				return true;
			}
			else if(	ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.Ea003toShopR ) == false
					&&	ChapterStub.isFlagON((int)FLG.b_07_001_i01) )
			{
				ChapterStub.ResetFlag((int)FLG.b_07_001_i01);
			}
		}
		if(Global.GetFieldParam().FldMap == 19) //WE001
		{
		
			// On map 19, entering We001toShopR starts itm02 once, guarded by b_07_box02. Later,
			// with b_07_box02 and b_07_GameClear both on, box02 starts once without any jump
			// entry, guarded by b_07_ChapterItem_01. Its end opens shop WE001_S1.
			if(		ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.We001toShopR )
				&&	ChapterStub.isFlagOFF((int)FLG.b_07_box02) )
			{
				ChapterStub.SetFlag((int)FLG.b_07_box02);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_07_itm02);
				return true;
			}
			else if (ChapterStub.isFlagON((int)FLG.b_07_box02)
				&& ChapterStub.isFlagON((int)FLG.b_07_GameClear)
				&& ChapterStub.isFlagOFF((int)FLG.b_07_ChapterItem_01))
			{
				ChapterStub.SetFlag((int)FLG.b_07_ChapterItem_01);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_07_box02);
				return true;
			}
		}
		if(Global.GetFieldParam().FldMap == 18) //so002
		{
			// Map 18 sets the encounter ratio back to 20, the value Init uses, on every call. Map
			// 38 sets it to 0.
			ChapterStub.FldSetMapJumpEncountRatio(20);
			// b_07_002
			if(		ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.So002toEx001 )
				&&	ChapterStub.isFlagOFF((int)FLG.b_07_002) )
			{
				ChapterStub.SetFlag((int)FLG.b_07_002);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_07_002);
				return true;
			}
		}
		// b_07_002_i01
		if(Global.GetFieldParam().FldMap == 38) //ee001
		{
			// Map 38 turns encounters off with ratio 0 on every call and starts b_07_002_i01 the
			// first time. That event's end starts mail01.
			ChapterStub.FldSetMapJumpEncountRatio(0);
			if( ChapterStub.isFlagOFF((int)FLG.b_07_002_i01) )
			{
				ChapterStub.SetFlag((int)FLG.b_07_002_i01);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_07_002_i01);
				return true;
			}
		}
		// b_07_005
		if(Global.GetFieldParam().FldMap == 39) //ex002
		{
			// Branch order matters here. First, b_07_005 wins once itm01 is on. Next, entering
			// Ex002toEx003 starts the choice event b_07_005_i01 once and also sets i04. Because of
			// that, after the B7_C01_02 answer sets i03 while the player still stands on the jump,
			// i04 does not replay until the player steps off (which resets i04) and enters again.
			if(		ChapterStub.isFlagON((int)FLG.b_07_itm01)
				&&	ChapterStub.isFlagOFF((int)FLG.b_07_005) )
			{
				ChapterStub.SetFlag((int)FLG.b_07_005);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_07_005);
				return true;
			}
			else if(		ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.Ex002toEx003 )
						&&	ChapterStub.isFlagOFF((int)FLG.b_07_005_i01)
						&&	ChapterStub.isFlagOFF((int)FLG.b_07_005_i03) )
			{
				ChapterStub.SetFlag((int)FLG.b_07_005_i01);
				ChapterStub.SetFlag((int)FLG.b_07_005_i04);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_07_005_i01);
				return true;
			}
			else if(		ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.Ex002toEx003 ) == true
						&&	ChapterStub.isFlagON((int)FLG.b_07_005_i03)
						&&	ChapterStub.isFlagOFF((int)FLG.b_07_005_i04) )
			{
				ChapterStub.SetFlag((int)FLG.b_07_005_i04);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_07_005_i04);
				return true;
			}
			else if(		ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.Ex002toEx003 ) == false
						&&	ChapterStub.isFlagON((int)FLG.b_07_005_i03)
						&&	ChapterStub.isFlagON((int)FLG.b_07_005_i04)	)
			{
				ChapterStub.ResetFlag((int)FLG.b_07_005_i04);
			}
		}
		if(Global.GetFieldParam().FldMap == 40) //EX003
		{
			// The isSquare checks run before the jump checks, so b_07_005_i05 (900–1100 range) and
			// then b_07_006 (2035–2185 range) each fire once before any jump handling on map 40.
			if(		ChapterStub.isSquare((int)900, 0, (int)1100, 350)
				&&	ChapterStub.isFlagOFF((int)FLG.b_07_005_i05) )
			{
				ChapterStub.SetFlag((int)FLG.b_07_005_i05);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_07_005_i05);
				return true;
			}
			else if(		ChapterStub.isSquare((int)2035, 0, (int)2185, 350)
				&&	ChapterStub.isFlagOFF((int)FLG.b_07_006) )
			{
				ChapterStub.SetFlag((int)FLG.b_07_006);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_07_006);
				return true;
			}
			else if(		ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.Ex003toEx004 )
						&&	ChapterStub.isFlagOFF((int)FLG.b_07_006_i01)
						&&	ChapterStub.isFlagOFF((int)FLG.b_07_006_i02) )
			{
				ChapterStub.SetFlag((int)FLG.b_07_006_i02);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_07_006_i02);
				return true;
			}
			else if(		ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.Ex003toEx004 ) == false
						&&	ChapterStub.isFlagOFF((int)FLG.b_07_006_i01)
						&&	ChapterStub.isFlagON((int)FLG.b_07_006_i02)		)
			{
				ChapterStub.ResetFlag((int)FLG.b_07_006_i02);
			}
			else if(		ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.Ex003toEx004 )
						&&	ChapterStub.isFlagON((int)FLG.b_07_006_i01)
						&&	ChapterStub.isFlagOFF((int)FLG.b_07_007) )
			{
				ChapterStub.SetFlag((int)FLG.b_07_007);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_07_007);
				return true;
			}
		}
		// b_07_009
		if(Global.GetFieldParam().FldMap == 41) //EX004
		{
			// The event started here is b_07_009, but the guard flag is b_07_007_i01, not
			// b_07_009. PreMove guards the same event with b_07_009, so that flag is set here
			// too and the event plays only once.
			if( ChapterStub.isFlagOFF((int)FLG.b_07_007_i01) )
			{
				ChapterStub.SetFlag((int)FLG.b_07_007_i01);
				ChapterStub.SetFlag((int)FLG.b_07_009);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_07_009);
				return true;
			}
		}
		// b_07_012
		if(Global.GetFieldParam().FldMap == 42) //EX005
		{
			// On map 42, the area check plays b_07_011 once. Entering Ex005toEx006, which
			// b_07_009's end opened, plays b_07_012 once.
			if(		ChapterStub.isSquare((int)2035, 0, (int)2185, 330)
				&&	ChapterStub.isFlagOFF((int)FLG.b_07_011) )
			{
				ChapterStub.SetFlag((int)FLG.b_07_011);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_07_011);
				return true;
			}
			else if(		ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.Ex005toEx006 )
						&&	ChapterStub.isFlagOFF((int)FLG.b_07_012) )
			{
				ChapterStub.SetFlag((int)FLG.b_07_012);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_07_012);
				return true;
			}
		}
		// b_07_013
		if(Global.GetFieldParam().FldMap == 43) //112_ex006
		{
			// On map 43, b_07_013 starts once inside this area. Its end asks the C02 choice.
			if(		ChapterStub.isSquare((int)0, 530, (int)930, 690)
				&&	ChapterStub.isFlagOFF((int)FLG.b_07_013) )
			{
				ChapterStub.SetFlag((int)FLG.b_07_013);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_07_013);
				return true;
			}
		}

		return false;
	}

	// 分岐用のイベント選択肢チェック
	public static bool EventChoiceB07_C01()
	{
		// This callback is handed to EventChoice2 by EventEnd. It reads the chosen keyword through
		// choiceTbl at index choice, jumps, and returns true. Any other keyword returns false.
		// B7_C01_02 also sets b_07_005_i03, which switches map 39 in Move to the repeatable
		// b_07_005_i04 path.
		switch( EventManager.instance.choiceTbl[EventManager.instance.choice] )
		{
		case KEYWORD_L.B7_C01_01:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_b_07_005_i02);
			return true;

		case KEYWORD_L.B7_C01_02:
			ChapterStub.SetFlag((int)FLG.b_07_005_i03);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_b_07_005_i03);
			return true;
		}
		return false;
	}

	public static bool EventChoiceB07_C02()
	{
		// Both answers reach b_07_013_i03 through EventEnd, so this choice changes only the event
		// shown in between and sets no flag.
		switch( EventManager.instance.choiceTbl[EventManager.instance.choice] )
		{
		case KEYWORD_L.B7_C02_01:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_b_07_013_i01);
			return true;
		case KEYWORD_L.B7_C02_02:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_b_07_013_i02);
			return true;
		}
		return false;
	}

	public static bool EventChoiceB07_C03()
	{
		switch( EventManager.instance.choiceTbl[EventManager.instance.choice] )
		{
		case KEYWORD_L.B7_C03_01:
			// This is the only place in the file that sets b_07_013_i04. After b_07_017, EventEnd
			// reads it to pick b_07_018_i01 over b_07_018. Both answers later reach b_07_014.
			ChapterStub.SetFlag((int)FLG.b_07_013_i04);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_b_07_013_i04);
			return true;
		case KEYWORD_L.B7_C03_02:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_b_07_013_i05);
			return true;
		}
		return false;
	}

	// イベント終了時の処理
	public static bool EventEnd()
	{
		// EventNum identifies the event that finished. A true return means an EventJump or a
		// choice took over. Break paths return false after queuing the next step. Event numbers
		// with no case do nothing.
		switch( (EventList.FLD_EVENT)Global.GetFieldParam().EventNum )
		{

			case EventList.FLD_EVENT.FLD_EVENT_b_07_002_i01:
				// mail01開始
				ChapterStub.FldSetMailEvent(EventList.FLD_EVENT.FLD_EVENT_b_07_mail01);
				break;
			
		// The next event is queued with FldInitSetEvent before handing off to the comic. The same
		// order, queue first and then comic or battle, recurs in later cases.
		case EventList.FLD_EVENT.FLD_EVENT_b_07_003:
			ChapterStub.SetFlag((int)FLG.b_07_003);
			ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_b_07_003_i01);
			ChapterStub.EventToComicEvent(FlashDef.IDX.COMIC_B7_01);
			break;				

		case EventList.FLD_EVENT.FLD_EVENT_b_07_004:
			ChapterStub.SetFlag((int)FLG.b_07_004);
			// The ex002 bridge is built before jumping straight to b_07_004_i01.
			ChapterStub.FldEx002BridgeMake();					// 架け橋を

			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_b_07_004_i01);	// くっつけます
				return true;

		case EventList.FLD_EVENT.FLD_EVENT_b_07_004_i01:
			ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_b_07_005_i01);	// オープニング以外は例外なくコミックと併用
			ChapterStub.EventToComicEvent(FlashDef.IDX.COMIC_B7_02);

			break;

		// 戦闘終了後表示
		case EventList.FLD_EVENT.FLD_EVENT_b_07_003_w01:
			// b_07_006_i03 is queued before battle B7_SPB_01 starts.
			ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_b_07_006_i03);
			ChapterStub.EventToBattle(global::BattleParam.eBattleID.B7_SPB_01);
			break;


			//
			//037_ex001にジャンプ
			//
		case EventList.FLD_EVENT.FLD_EVENT_b_07_005:
			// mail02開始
			ChapterStub.FldSetMailEvent(EventList.FLD_EVENT.FLD_EVENT_b_07_mail02);

			// jumpを封鎖
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ex002toEx003, FieldMapJump.FLD_PASSAGE.STOPNAME);
			ChapterStub.FldEventNpcInit();
			break;

		// Both events share one two-way choice. EventChoice2 gets the callback, the prompt keyword
		// and the two answer keywords, and its result is returned unchanged.
		case EventList.FLD_EVENT.FLD_EVENT_b_07_005_i01:
		case EventList.FLD_EVENT.FLD_EVENT_b_07_005_i04:

			return ChapterStub.EventChoice2(ChapterB7.EventChoiceB07_C01,
								KEYWORD_L.B7_C01_00,
								KEYWORD_L.B7_C01_01,
								KEYWORD_L.B7_C01_02);
		// Reached after answer B7_C01_01. Ex002toEx003 goes from STOPNAME back to STOP,
		// SET_MAPJUMP is called for ex003 with 125, 185 and true, and noise symbols are
		// reinitialised.
		case EventList.FLD_EVENT.FLD_EVENT_b_07_005_i02:
			// jumpを出す
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ex002toEx003, FieldMapJump.FLD_PASSAGE.STOP);

			ChapterStub.SET_MAPJUMP(FieldMap.eIdx.ex003, 125, 185, true);

			ChapterStub.FldNoiseSymbolInit();
			break;

		//
		//end EX003
		//
		case EventList.FLD_EVENT.FLD_EVENT_b_07_006_i01:
			// Equips item 541 and sets b_07_006_i01, which switches Move on map 40 from the
			// b_07_006_i02 path to b_07_007.
			ChapterStub.SetItemEquip(541);
			ChapterStub.SetFlag((int)FLG.b_07_006_i01);
			ChapterStub.FldEventNpcInit();
			break;
			//
			//end EX004
			//
		case EventList.FLD_EVENT.FLD_EVENT_b_07_007:
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ex003toEx004, FieldMapJump.FLD_PASSAGE.ALLPASS);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_b_07_008:

			// Sets b_07_008 and queues b_07_006_i02 before battle B7_SPB_02.
			ChapterStub.SetFlag((int)FLG.b_07_008);
			ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_b_07_006_i02);
			ChapterStub.EventToBattle(global::BattleParam.eBattleID.B7_SPB_02);
			break;

		//
		//end EX005
		//
		case EventList.FLD_EVENT.FLD_EVENT_b_07_009:
			// Queues b_07_012, closes Ex003toEx004, opens the roads to ex005 and ex006, and resets
			// the partner and noise symbols before comic COMIC_B7_03.
			ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_b_07_012);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ex003toEx004, FieldMapJump.FLD_PASSAGE.STOP);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ex004toEx005, FieldMapJump.FLD_PASSAGE.ALLPASS);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ex005toEx006, FieldMapJump.FLD_PASSAGE.ALLPASS);
			ChapterStub.PARTNER_RESET();
			ChapterStub.FldNoiseSymbolInit();
			ChapterStub.EventToComicEvent(FlashDef.IDX.COMIC_B7_03);
			break;

		//
		//end EX006
		//
		case EventList.FLD_EVENT.FLD_EVENT_b_07_013:
			return ChapterStub.EventChoice2(ChapterB7.EventChoiceB07_C02,
								KEYWORD_L.B7_C02_00,
								KEYWORD_L.B7_C02_01,
								KEYWORD_L.B7_C02_02);

		// Both C02 outcomes meet at b_07_013_i03, whose end asks the C03 question.
		case EventList.FLD_EVENT.FLD_EVENT_b_07_013_i01:
		case EventList.FLD_EVENT.FLD_EVENT_b_07_013_i02:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_b_07_013_i03);
			return true;

		case EventList.FLD_EVENT.FLD_EVENT_b_07_013_i03:

			return ChapterStub.EventChoice2(ChapterB7.EventChoiceB07_C03,
									KEYWORD_L.B7_C03_00,
									KEYWORD_L.B7_C03_01,
									KEYWORD_L.B7_C03_02);


		// Both C03 outcomes meet at b_07_014, whose end shows COMIC_B7_04.
		case EventList.FLD_EVENT.FLD_EVENT_b_07_013_i04:
		case EventList.FLD_EVENT.FLD_EVENT_b_07_013_i05:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_b_07_014);
			return true;

		// 078_co001
		case EventList.FLD_EVENT.FLD_EVENT_b_07_014:
			ChapterStub.EventToComicEvent(FlashDef.IDX.COMIC_B7_04);
			break;

		case EventList.FLD_EVENT.FLD_EVENT_b_07_016:
			// ジェイシャドウ撃破
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_b_07_017);
			return true;

		// With b_07_013_i04 off, b_07_018 plays; with it on, b_07_018_i01 plays. Both then jump to
		// b_07_019.
		case EventList.FLD_EVENT.FLD_EVENT_b_07_017:
			//コメット拾ってない
			if(ChapterStub.isFlagON((int)FLG.b_07_013_i04) == false )
			{
				//コメットゲット前(旧)
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_b_07_018);
			}
			else
			{
				//コメットゲット後(新)
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_b_07_018_i01);
			}
			return true;

		case EventList.FLD_EVENT.FLD_EVENT_b_07_018:
		case EventList.FLD_EVENT.FLD_EVENT_b_07_018_i01:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_b_07_019);
			return true;

		// ワインローズ戦の後
		case EventList.FLD_EVENT.FLD_EVENT_b_07_019:
				ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_b_07_020);
				ChapterStub.EventToComicEvent(FlashDef.IDX.COMIC_B7_08);
			break;

		//ベルグドルフ戦後
		case EventList.FLD_EVENT.FLD_EVENT_b_07_020:
			// Unlike the other comic calls, this one uses the chapter-end variant.
			ChapterStub.EventToComicEventChapterEnd(FlashDef.IDX.COMIC_B7_09);
			break;

		case EventList.FLD_EVENT.FLD_EVENT_b_07_itm01:
			// b_07_itm01 is the flag that lets PreMove and Move start b_07_005 on map 39. The
			// grants call SetMasterBadge with 254 once and 253 three times, then add treasures 733
			// and 732.
			ChapterStub.SetFlag((int)FLG.b_07_itm01);
			ChapterStub.SetMasterBadge(254);
			ChapterStub.SetMasterBadge(253);
			ChapterStub.SetMasterBadge(253);
			ChapterStub.SetMasterBadge(253);
			ChapterStub.SetItemTreasure(733);
			ChapterStub.SetItemTreasure(732);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_b_07_itm02:
			// b_07_itm02 enables the b_07_009 path in PreMove on map 41.
			ChapterStub.SetFlag((int)FLG.b_07_itm02);
			ChapterStub.SetStockBadge(187);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_b_07_box02:
			ChapterStub.EventToShop(PlayerParam.eShopType.WE001_S1);
			break;
			// box終了
		case EventList.FLD_EVENT.FLD_EVENT_b_07_box:
			// Sets b_07_ChapterItem_01. If equip item 576 is already held, master badge 250 is
			// given instead of a second 576.
			ChapterStub.SetFlag((int)FLG.b_07_ChapterItem_01);
			if( ChapterStub.CheickItemEquipHave( 576, 1 ) ){
				ChapterStub.SetMasterBadge(250);
			}
			else{
				ChapterStub.SetItemEquip(576);
			}
			ChapterStub.FldEventNpcInit();
			break;

		}
		// Every case that ends in break, and any event number with no case, returns false.
		return false;
	}

}
