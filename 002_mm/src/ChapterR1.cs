/*
 * Runs chapter R1's scripted flow. Init sets the starting map, roads, partner, first event and
 * opening comic. PreMove and Move check the current map number and chapter flags on each call to
 * start the next event, and EventEnd decides what follows when an event finishes. Progress is kept
 * in ChapterStub flags numbered by FLG; each trigger sets its guard flag before starting its
 * event, so it fires once. The two EventChoice methods are callbacks that EventEnd passes to
 * ChapterStub.EventChoice2.
 */
using UnityEngine;

public class ChapterR1 {

	/// <summary>
	/// Members are cast to int and used as flag numbers, so their order is their meaning: inserting
	/// or reordering one renumbers every later flag. r_01_Bit_01 to r_01_Bit_27 fill 5 to 31, which
	/// puts r_01_002 at 32.
	/// </summary>
	public enum FLG
	{
		// -- 000 ゲームクリアフラグ --
		r_01_GameClear, // 0
		// -- 001 チャプター100獲得済み --
		r_01_ChapterItem_01, // 1
		// -- 002 ジョシュア回収済み --
		r_01_JOSHUA, // 2
		// -- 003 開始チェック --
		r_01_w01, // 3
		// --イベント004--
		r_01_003, // 4
		// --ほし所持フラグ --
		r_01_Bit_01, // 5
		r_01_Bit_02, // 6
		r_01_Bit_03, // 7
		r_01_Bit_04, // 8
		r_01_Bit_05, // 9
		r_01_Bit_06, // 10
		r_01_Bit_07, // 11
		r_01_Bit_08, // 12
		r_01_Bit_09, // 13
		r_01_Bit_10, // 14
		r_01_Bit_11, // 15
		r_01_Bit_12, // 16
		r_01_Bit_13, // 17
		r_01_Bit_14, // 18
		r_01_Bit_15, // 19
		r_01_Bit_16, // 20
		r_01_Bit_17, // 21
		r_01_Bit_18, // 22
		r_01_Bit_19, // 23
		r_01_Bit_20, // 24
		r_01_Bit_21, // 25
		r_01_Bit_22, // 26
		r_01_Bit_23, // 27
		r_01_Bit_24, // 28
		r_01_Bit_25, // 29
		r_01_Bit_26, // 30
		r_01_Bit_27, // 31

		// --イベント005--
		r_01_002, // 32
		// --イベント005--
		r_01_004, // 33
		// --イベント005i02--
		r_01_004_i02, // 34
		// --イベント006--
		r_01_005, // 35
		// --扉をよりすれば--
		r_01_hati_circle, // 36
		// --イベント007--
		r_01_006, // 37
		// --イベント008--
		r_01_007, // 38
		//	-- trea_01 --
		r_01_itm01, // 39
		//	-- trea_02 --
		r_01_itm02, // 40
		// --r02から戻った時の研究者会話--
		tutrial_R_sway, // 41
		// --r02から戻った時の研究者会話(戦闘終了後)--
		tutrial_R_spec, // 42
	}
    //条件関数
    public static void Init()
    {
		//イベント設定初期化
		//ヤジロボダッシュチュートリアル終了フラグチェック
		if( ChapterStub.CheickItemTreasureHave( 712, 1 ) )
		{
			// Holding treasure 712 sets r_01_GameClear, and EventEnd then gives badge 250 instead
			// of the first-time rewards for r_01_itm01 and r_01_itm02.
			ChapterStub.SetFlag( (int)ChapterR1.FLG.r_01_GameClear );
		}
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.ShopStart, FieldMapJump.FLD_PASSAGE.ALLPASS );// ce004->sh001リングスタートジャンプ許可
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Ce004toShop, FieldMapJump.FLD_PASSAGE.ALLPASS );// ce004->sh001リングゴールジャンプ許可
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No001toShop, FieldMapJump.FLD_PASSAGE.ALLPASS );// no001->sh001マップジャンプ許可
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No003toShop, FieldMapJump.FLD_PASSAGE.ALLPASS );// no003->sh001マップジャンプ許可
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No004toShop, FieldMapJump.FLD_PASSAGE.ALLPASS );// no004->sh001マップジャンプ許可
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No005toShop, FieldMapJump.FLD_PASSAGE.ALLPASS );// no005->sh001マップジャンプ許可
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No006toShopUp, FieldMapJump.FLD_PASSAGE.ALLPASS );// no006->sh001マップジャンプ許可(上)
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No006toShopDown, FieldMapJump.FLD_PASSAGE.ALLPASS );// no006->sh001マップジャンプ許可(下)
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No008toShop, FieldMapJump.FLD_PASSAGE.ALLPASS );// no008->sh001マップジャンプ許可
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No009toShop, FieldMapJump.FLD_PASSAGE.ALLPASS );// no009->sh001マップジャンプ許可
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No010toShop, FieldMapJump.FLD_PASSAGE.ALLPASS );// no010->sh001マップジャンプ許可
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Ea003toShopL, FieldMapJump.FLD_PASSAGE.ALLPASS );// ea003->sh001マップジャンプ許可
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Ea003toShopR, FieldMapJump.FLD_PASSAGE.ALLPASS );// ea003->sh002マップジャンプ許可

		ChapterStub.FldCloseDarkRamen();

		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We001toShopM, FieldMapJump.FLD_PASSAGE.ALLPASS );// we001->sh003マップジャンプ許可
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We001toShopR, FieldMapJump.FLD_PASSAGE.ALLPASS );// we001->sh004マップジャンプ許可
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We003toShop, FieldMapJump.FLD_PASSAGE.ALLPASS );// we003->sh004マップジャンプ許可
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We004toShop, FieldMapJump.FLD_PASSAGE.ALLPASS );// we004->sh004マップジャンプ許可
		ChapterStub.FldInitSetMap( FieldMap.eIdx.ce001 );
		// Ce001toCe004 is the only road given a status after this blanket STOP call. Move later
		// sets it to STOPNAME on the first map-3 visit and back to ALLPASS when scan 119 ends.
		ChapterStub.FldInitSetRoadAllSet( FieldMapJump.FLD_PASSAGE.STOP );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Ce001toCe004, FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.PARTNER_RESET();
        ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_r_01_000);
		///////////////////////////////////////////////////////
		//コミック設定初期化
		ChapterStub.FldInitSetComicEvent( FlashDef.IDX.CATCH_R1 );
	}
	
	//条件関数
	public static bool PreMove()
	{
		//ここから下はスキップ型(スキップタイプ)
		if( Global.GetFieldParam().FldMap == 1 && ChapterStub.isFlagON( (int)ChapterR1.FLG.r_01_itm02 ) && ChapterStub.isFlagOFF( (int)ChapterR1.FLG.r_01_007 ) )
		{
			// Only the first matching check runs per call. Here, treasure event r_01_itm02 (its
			// EventEnd case sets the flag) unlocks event r_01_007 on map 1.
			ChapterStub.SetFlag( (int)ChapterR1.FLG.r_01_007 );
			ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_r_01_007 );//会話8
			return true;
		}
		if( Global.GetFieldParam().FldMap == 3 && ChapterStub.isFlagON( (int)ChapterR1.FLG.r_01_itm01 ) && ChapterStub.isFlagOFF( (int)ChapterR1.FLG.r_01_004 ) )	//会話イベント2
		{
			// r_01_itm01 is set when EventEnd handles FLD_EVENT_r_01_itm01.
			ChapterStub.SetFlag( (int)ChapterR1.FLG.r_01_004 );
			ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_r_01_004 );
			return true;
		}
		if( ChapterStub.isFlagON( (int)ChapterR1.FLG.r_01_005 ) && ChapterStub.isFlagOFF( (int)ChapterR1.FLG.tutrial_R_spec ) )		// ヒント:移動方法(RP)
		{
			// Not tied to a map: this fires on the first call after scan 119 has ended in Move and
			// set r_01_005.
			ChapterStub.SetFlag( (int)ChapterR1.FLG.tutrial_R_spec );
			ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_tutrial_R_spec );//RP
			return true;
		}
		return false;
	}

	/// <summary>
	/// Branches are tried in order, and the method returns true once it has started an event, as
	/// PreMove does.
	/// </summary>
	public static bool Move()
	{
		if( Global.GetFieldParam().FldMap == 0 && ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.Ce001toCe004 ) && ChapterStub.isFlagOFF( (int)ChapterR1.FLG.r_01_002 ) )		//リング接触
		{
			// Guarded by r_01_002 while starting event r_01_001, whose end adds the mail event and
			// the ce002 map mark.
			ChapterStub.SetFlag( (int)ChapterR1.FLG.r_01_002 );
			ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_r_01_001 );
			return true;
		}
		if( Global.GetFieldParam().FldMap == 1 && ChapterStub.isFlagOFF( (int)ChapterR1.FLG.r_01_006 ) && ChapterStub.isFlagON( (int)ChapterR1.FLG.r_01_005 ) )		//会話イベント4_03
		{
			ChapterStub.SetFlag( (int)ChapterR1.FLG.r_01_006 );
			ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_r_01_004_i03 );
			return true;
		}
		if( Global.GetFieldParam().FldMap == 3 )
		{
			if( ChapterStub.isFlagOFF( (int)ChapterR1.FLG.r_01_003 ))	//会話研究者３がされていない
			{
				ChapterStub.SetFlag( (int)ChapterR1.FLG.r_01_003 );
				// The ring jump stays STOPNAME until the scan branch below sets it back to
				// ALLPASS.
				ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toCe004, FieldMapJump.FLD_PASSAGE.STOPNAME );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_r_01_003 );//会話3
				return true;
			}
			// By this point r_01_003 is always on, since the branch above returns otherwise, so
			// the else runs on any call without a ring entry and clears r_01_004_i02. Example:
			// touch the ring and i02 fires with its flag set; the next call without a touch clears
			// the flag; the next touch fires i02 again. After r_01_005 is set, touches no longer
			// start it.
			if( ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.Ce001toCe004 ) && ChapterStub.isFlagON( (int)ChapterR1.FLG.r_01_003 ))//frag					//会話3後のリング接触で選択肢発生
			{
				if ( ChapterStub.isFlagOFF( (int)ChapterR1.FLG.r_01_005 ) && ChapterStub.isFlagOFF( (int)ChapterR1.FLG.r_01_004_i02 ) )								//frag
				{
					ChapterStub.SetFlag( (int)ChapterR1.FLG.r_01_004_i02 );
					ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_r_01_004_i02 );//会話4_02
					return true;
				}
			}
			else
				ChapterStub.ResetFlag( (int)ChapterR1.FLG.r_01_004_i02 ); //角度戻しても反応しなかったので再反応を可能にしてみる
				
			//扉の向きでcircleEvent
			if( ChapterStub.isCircle( 705, 280, 125 ) )			            	///isHati_circle
				ChapterStub.SetFlag( (int)ChapterR1.FLG.r_01_hati_circle );	//circle入り
			
			// Setting r_01_005 here also stops the ring talk above and enables the map-1 branch
			// and PreMove's tutrial_R_spec. This branch queues event r_01_005, reopens the ring
			// and starts comic COMIC_R1_01, then returns false, unlike the branches that call
			// MoveToEvent.
			if( ChapterStub.isFlagOFF( (int)ChapterR1.FLG.r_01_005 ) && ChapterStub.isScanEnd( 119 ) ) 		//スキャン終了
			{
				ChapterStub.SetFlag( (int)ChapterR1.FLG.r_01_005 );	
				ChapterStub.FldInitSetEvent( EventList.FLD_EVENT.FLD_EVENT_r_01_005 );
				ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toCe004, FieldMapJump.FLD_PASSAGE.ALLPASS );
				ChapterStub.EventToComicEvent( FlashDef.IDX.COMIC_R1_01 );
				return false;
			}
		}
		return false;
	}

	//条件関数
	public static bool EventChoiceR01_C01()
	{
		// The chosen position indexes choiceTbl. R1_C01_01 jumps to r_01_005_i02 and R1_C01_02 to
		// r_01_005_i03; any other keyword returns false without a jump.
		uint	choicePos = (uint)EventManager.instance.choice;
		switch( EventManager.instance.choiceTbl[ choicePos ] )
		{
		case KEYWORD_.KEYWORD_L.R1_C01_01 :
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_r_01_005_i02 );
			return true;	
			
		case KEYWORD_.KEYWORD_L.R1_C01_02 :
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_r_01_005_i03 );
			return true;
			
		default:return false;
		}
	}	
	public static bool EventChoiceR01_C02()
	{
		// R1_C02_01 leads to r_01_005_i05, which repeats the battle and returns to this choice.
		// R1_C02_02 leads to r_01_005_i06 and the end of the wall sequence.
		uint	choicePos = (uint)EventManager.instance.choice;
		switch( EventManager.instance.choiceTbl[ choicePos ] )
		{
		case KEYWORD_.KEYWORD_L.R1_C02_01 :
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_r_01_005_i05 );
			return true;	
			
		case KEYWORD_.KEYWORD_L.R1_C02_02 :
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_r_01_005_i06 );
			return true;
			
		default:return false;
		}
	}	
	
	/// <summary>
	/// Switches on the finished event in FieldParam.EventNum. Every case that breaks, and every
	/// unlisted event, returns false.
	/// </summary>
	public static bool EventEnd()
	{
		switch( (EventList.FLD_EVENT)Global.GetFieldParam().EventNum )
		{
			//---ミッション大---一回目開始
		case EventList.FLD_EVENT.FLD_EVENT_r_01_001:
			ChapterStub.FldSetMailEvent( EventList.FLD_EVENT.FLD_EVENT_r_01_mail01 );//メールマーク追加
			ChapterStub.SetMenuMapExcalmationFlg( FieldMap.eIdx.ce002 );
			break;
			
		case EventList.FLD_EVENT.FLD_EVENT_r_01_002:
			ChapterStub.SET_MAPJUMP( FieldMap.eIdx.ce004, 925, 120, true );
			break;
			
		//---ミッション大---二回目開始
		case EventList.FLD_EVENT.FLD_EVENT_r_01_003:
			// Chain: r_01_003, then r_01_003_i01, then r_01_006, then r_01_007. Each step sets the
			// next event with FldInitSetEvent before handing off to COMIC_R1_02, battle R1_SPB_01
			// or battle R1_SPB_02, and r_01_007 closes with COMIC_R1_END.
			ChapterStub.FldInitSetEvent( EventList.FLD_EVENT.FLD_EVENT_r_01_003_i01 );
			ChapterStub.EventToComicEvent( FlashDef.IDX.COMIC_R1_02 );
			break;
			
		case EventList.FLD_EVENT.FLD_EVENT_r_01_003_i01:
			ChapterStub.FldInitSetEvent( EventList.FLD_EVENT.FLD_EVENT_r_01_006 );
			ChapterStub.EventToBattle( BattleParam.eBattleID.R1_SPB_01 );
			break;
			
		case EventList.FLD_EVENT.FLD_EVENT_r_01_004:
			// Free NPC talk is switched off here and back on when r_01_005 ends.
			ChapterStub.FldSetCanNotNPCFreeTalk();
			ChapterStub.FldEventNpcInit();
			break;
			
		case EventList.FLD_EVENT.FLD_EVENT_r_01_005:
            ChapterStub.PARTNER_SET(PlayerParam.ePartnerType.Joshua);
			
			ChapterStub.SetFlag( (int)ChapterR1.FLG.r_01_JOSHUA );	//レベル99ジョシュァゲットフラグ　
			
			ChapterStub.FldSetCanNPCFreeTalk();
			ChapterStub.FldCapterProgressInc();
			ChapterStub.FldNoiseSymbolInit();
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_01_w01a:	//wall s-scan failure
			// The failed wall scan leads into the choice sequence only once r_01_005 is set;
			// before that it ends with false.
			if( ChapterStub.isFlagON( (int)ChapterR1.FLG.r_01_005 ) )
			{
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_r_01_w01b );
				return true;
			}
			break;		
		case EventList.FLD_EVENT.FLD_EVENT_r_01_w01b:	//wall s-scan failure after
			// Returns true on each call while EventObjectsLeave reports true, so the jump waits
			// until it turns false; r_01_005_i06 waits the same way.
			if( ChapterStub.EventObjectsLeave() ) return true;	//パーティクル生成完了待ち
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_r_01_005_i01 );//真の４番直前
			return true;		
		case EventList.FLD_EVENT.FLD_EVENT_r_01_005_i01:
			// Returns EventChoice2's result for the three R1_C01 keywords, with EventChoiceR01_C01
			// as the callback.
			return ChapterStub.EventChoice2( new EventManager.ChapterTalkCheckProc( EventChoiceR01_C01 ), KEYWORD_.KEYWORD_L.R1_C01_00, KEYWORD_.KEYWORD_L.R1_C01_01, KEYWORD_.KEYWORD_L.R1_C01_02 );
		// r_01_005_i03, reached through R1_C01_02, has no case here, so its end returns false with
		// no follow-up.
		case EventList.FLD_EVENT.FLD_EVENT_r_01_005_i02:
			ChapterStub.FldInitSetEvent( EventList.FLD_EVENT.FLD_EVENT_r_01_005_i04 );
			ChapterStub.EventToBattle( BattleParam.eBattleID.R1_SPB_03 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_01_005_i04:
			return ChapterStub.EventChoice2( new EventManager.ChapterTalkCheckProc( EventChoiceR01_C02 ), KEYWORD_.KEYWORD_L.R1_C02_00, KEYWORD_.KEYWORD_L.R1_C02_01, KEYWORD_.KEYWORD_L.R1_C02_02 );
		case EventList.FLD_EVENT.FLD_EVENT_r_01_005_i05:
			// Same as i02, so R1_C02_01 loops: from i04 to i05, then battle R1_SPB_03, then i04
			// again, until R1_C02_02 is picked.
			ChapterStub.FldInitSetEvent( EventList.FLD_EVENT.FLD_EVENT_r_01_005_i04 );
			ChapterStub.EventToBattle( BattleParam.eBattleID.R1_SPB_03 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_01_005_i06:	//wall s-scan success
			if( ChapterStub.EventObjectsLeave() ) return true;	//パーティクル生成完了待ち
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_r_01_w01c );//真の４番直前
			return true;				
		case EventList.FLD_EVENT.FLD_EVENT_r_01_w01c:			
			// The wall sequence ends by setting r_01_w01, opening Ce001toCe002 and granting badges
			// 252 and 104 and treasure 755.
			ChapterStub.SetFlag( (int)ChapterR1.FLG.r_01_w01 );
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toCe002, FieldMapJump.FLD_PASSAGE.ALLPASS );
			
            ChapterStub.SetMasterBadge(252);	//スキャンチャネルゲット
            ChapterStub.SetStockBadge(104);		//バッジセットゲット
            ChapterStub.SetItemTreasure(755);	//オヴェロンのかけら２ゲットでハートフラワー３５解放				

			ChapterStub.FldEventNpcInit();
	        break;
			
		case EventList.FLD_EVENT.FLD_EVENT_r_01_006:
			ChapterStub.FldInitSetEvent( EventList.FLD_EVENT.FLD_EVENT_r_01_007 );
			ChapterStub.EventToBattle( BattleParam.eBattleID.R1_SPB_02 );
			break;
			
		//---シーン２終了---
		case EventList.FLD_EVENT.FLD_EVENT_r_01_007:
			ChapterStub.EventToComicEventChapterEnd( FlashDef.IDX.COMIC_R1_END );
			break;
		//	-- trea_01 --
		case EventList.FLD_EVENT.FLD_EVENT_r_01_itm01:
			// Setting r_01_itm01 enables PreMove's map-3 branch for event r_01_004.
			ChapterStub.SetFlag( (int)ChapterR1.FLG.r_01_itm01 );//チャンネルが消失すれば２回目
			if( ChapterStub.isFlagOFF( (int)ChapterR1.FLG.r_01_GameClear ) )
			{
				ChapterStub.SetItemTreasure(722);			//	-- チャレンジ！ソルティドッグ --
				ChapterStub.SetItemTreasure(727);			//	-- いっただっきまーす２ --
				ChapterStub.SetItemTreasure(721);			//	-- アバーター --
			}
			else
				ChapterStub.SetMasterBadge(250);			//	-- もしかして…トレジャー予知！ --
			break;
		//	-- trea_02 --
		case EventList.FLD_EVENT.FLD_EVENT_r_01_itm02:
			// Setting r_01_itm02 enables PreMove's map-1 branch for event r_01_007.
			ChapterStub.SetFlag( (int)ChapterR1.FLG.r_01_itm02 );//チャンネルが消失すれば２回目
			if( ChapterStub.isFlagOFF( (int)ChapterR1.FLG.r_01_GameClear ) )
			{
				ChapterStub.SetMasterBadge(254);			//	-- トレジャー探知チャネル “R1”--
				ChapterStub.SetItemTreasure(740);			//	-- あら出た！ほしホール２ --
			}
			else
				ChapterStub.SetMasterBadge(250);			//	-- もしかして…トレジャー予知！ --
			break;
		//	-- box_01 --
		case EventList.FLD_EVENT.FLD_EVENT_r_01_box:
			// Gives equipment 567 unless one is already held, in which case badge 250 is given
			// instead; NPCs are reinitialized either way.
			ChapterStub.SetFlag( (int)ChapterR1.FLG.r_01_ChapterItem_01 );//１回目
			//get
			if( ChapterStub.CheickItemEquipHave( 567, 1 ) )
			{
				ChapterStub.SetMasterBadge(250);			//	-- もしかして…トレジャー予知！ --
			}
			else
				ChapterStub.SetItemEquip(567);			//	-- あら出た！はやさくん３ --
				
			ChapterStub.FldEventNpcInit();
			break;
		}
		return false;
	}
}
