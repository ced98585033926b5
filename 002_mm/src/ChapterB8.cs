/*
 * Runs one chapter's field script through static hooks that read and change flags held through
 * ChapterStub, with no state of its own. Init sets the starting map, the road statuses and the
 * entry event. PreMove and Move check the current map index and the flags, and start at most one
 * event per call. The two choice callbacks and EventEnd decide what follows a choice or a finished
 * event: another event, a minigame, a battle, a shop or a map jump. Most triggers set their guard
 * flag before calling MoveToEvent, so the event plays once unless a later reset block clears that
 * flag. An Init that finds treasure 712 missing starts at ex006 with m_01_itm01, whose end grants
 * 712, so later Inits take the normal start.
 */
using UnityEngine;

/// <summary>
/// Every member except the empty constructor is static, and progress lives in the FLG flags rather
/// than in fields, so nothing needs an instance.
/// </summary>
public class ChapterB8
{
	public ChapterB8()
	{

	}
	//初期設定
	public static void Init()
	{
		// Treasure 712 is granted by the m_01_itm01 case in EventEnd. This check must come before
		// the isFlagOFF test at the end of Init, or a returning player would be sent back to the
		// ex006 start.
		if( ChapterStub.CheickItemTreasureHave( 712 , 1 ) ){
			ChapterStub.SetFlag( (int)FLG.b_08_GameClear );
		}
		//========================
		//通行止め設定
		//========================
		//--全ショップ--
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.ShopStart		, FieldMapJump.FLD_PASSAGE.ALLPASS );
		// The shop roads are opened one at a time. We001toShopL is left out of this group because
		// its status depends on treasure 801 below.
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Ce004toShop		, FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No001toShop		, FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No003toShop		, FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No004toShop		, FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No005toShop		, FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No006toShopUp	, FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No006toShopDown	, FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No008toShop		, FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No009toShop		, FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No010toShop		, FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Ea003toShopL	, FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Ea003toShopR	, FieldMapJump.FLD_PASSAGE.ALLPASS );

		//////////////////////
		//WE001Shop分岐
		//////////////////////
		if( ChapterStub.CheickItemTreasureHave( 801 , 1 ) ){
			// With treasure 801 held, DarkRamen_OPEN is set and the left We001 shop road is
			// blocked with STOPNAME. Move on map 19 then plays ankoku_open on entry, and that
			// event's EventEnd case sets the road to ALLPASS and enters the WE001_S3 shop.
			ChapterStub.SetFlag( (int)FLG.DarkRamen_OPEN );
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We001toShopL	, FieldMapJump.FLD_PASSAGE.STOPNAME );		//通行止め
		}else{
			// Init does not set DarkRamen_OPEN on this path. Every dark-shop check on map 19
			// requires that flag to be on, so none of them can fire.
			ChapterStub.FldCloseDarkRamen();
		}
		// The middle and right We001 shop roads are opened whichever branch ran above.
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We001toShopM	, FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We001toShopR	, FieldMapJump.FLD_PASSAGE.ALLPASS );
	
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We003toShop		, FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We004toShop		, FieldMapJump.FLD_PASSAGE.ALLPASS );
			
		//----------------------
		//Ce001 からスタート
		ChapterStub.FldInitSetMap( FieldMap.eIdx.ce001 );

		//--初期通行止め状態　ぜんぶ--
		ChapterStub.FldInitSetRoadAllSet( FieldMapJump.FLD_PASSAGE.ALLPASS );
		
		//--イベントから入る初期イベント番号セット--
		ChapterStub.FldInitSetEvent( EventList.FLD_EVENT.FLD_EVENT_m_01_001 );		//デモ扱い

		//--極楽通行止め--
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.So002toEx001 , FieldMapJump.FLD_PASSAGE.STOPNAME );
		
		//--シャッター初期状態 閉--
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We001toMk001, FieldMapJump.FLD_PASSAGE.STOPNAME );
		// Mk001toTop and the thirteen roads from each Mk map to the next start as STOP. The pig
		// events in EventEnd reopen them: w01 opens Mk001toTop and Mk001toMk002, and each later
		// wNN opens the road out of its own map. The exception is w13, which sets Mk013toMk014 to
		// STOPNAME instead.
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk001toTop	, FieldMapJump.FLD_PASSAGE.STOP );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk001toMk002, FieldMapJump.FLD_PASSAGE.STOP );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk002toMk003, FieldMapJump.FLD_PASSAGE.STOP );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk003toMk004, FieldMapJump.FLD_PASSAGE.STOP );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk004toMk005, FieldMapJump.FLD_PASSAGE.STOP );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk005toMk006, FieldMapJump.FLD_PASSAGE.STOP );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk006toMk007, FieldMapJump.FLD_PASSAGE.STOP );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk007toMk008, FieldMapJump.FLD_PASSAGE.STOP );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk008toMk009, FieldMapJump.FLD_PASSAGE.STOP );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk009toMk010, FieldMapJump.FLD_PASSAGE.STOP );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk010toMk011, FieldMapJump.FLD_PASSAGE.STOP );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk011toMk012, FieldMapJump.FLD_PASSAGE.STOP );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk012toMk013, FieldMapJump.FLD_PASSAGE.STOP );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk013toMk014, FieldMapJump.FLD_PASSAGE.STOP );
		
		//====================
		//大きな橋作成判定有り
		//====================
		ChapterStub.FldEx002BridgeMake();
		
		// This is the first-time path, taken when treasure 712 was not found above and
		// b_08_GameClear is still off. It comes after the normal setup, so its map ex006 and entry
		// event m_01_itm01 are set after ce001 and m_01_001, and roads are bulk-set to STOP after
		// the statuses above.
		if( ChapterStub.isFlagOFF( (int)FLG.b_08_GameClear ) ){
			//まだクリアしていない
			ChapterStub.SetFlag( (int)FLG.GameClearFirst );
			ChapterStub.FldInitSetRoadAllSet( FieldMapJump.FLD_PASSAGE.STOP );
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Ce004toShop	, FieldMapJump.FLD_PASSAGE.STOP );
			ChapterStub.FldInitSetMap( FieldMap.eIdx.ex006 );
			ChapterStub.FldInitSetEvent( EventList.FLD_EVENT.FLD_EVENT_m_01_itm01 );
		}
	}
	//マップ移動チェック
	public static bool PreMove()
	{
		// When the map index is 43 and the chapter is not yet cleared, this marks the clear and
		// starts m_01_000, returning true. The flag is set before MoveToEvent, so the next call on
		// map 43 returns false and Move's own map 43 check can apply.
		if( Global.GetFieldParam().FldMap == 43 && ChapterStub.isFlagOFF( (int)FLG.b_08_GameClear ) ){
			ChapterStub.SetFlag( (int)FLG.b_08_GameClear );
			ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_m_01_000 );
			return true;
		}
		return false;
	}
	//フィールド遷移チェック
	public static bool Move()
	{
		// Each block tests the map index and the flags in a fixed order, and the method returns
		// true on the first event it starts. A later check on the same map therefore waits for a
		// later call. A false return means no event started, though flags may still have been set
		// or reset. Pig checks and re-arming resets run only when no earlier event fired on that
		// call.
		if( Global.GetFieldParam().FldMap == 0 ){
			//マップCe001にきた
			if( ChapterStub.isFlagON( (int)FLG.m_01_056 ) && ChapterStub.isFlagOFF( (int)FLG.m_01_finish_a ) ){
				// Two guard flags let m_01_finish play once after m_01_056 and once after
				// m_01_030. Example: with 056 and 030 on and neither finish flag set, the first
				// call on map 0 sets finish_a and returns true. The next call on map 0 skips this
				// block and plays the event again for finish_b.
				ChapterStub.SetFlag( (int)FLG.m_01_finish_a );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_m_01_finish );
				return true;
			}
			if( ChapterStub.isFlagON( (int)FLG.m_01_030 ) && ChapterStub.isFlagOFF( (int)FLG.m_01_finish_b ) ){
				ChapterStub.SetFlag( (int)FLG.m_01_finish_b );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_m_01_finish );
				return true;
			}
		}
		// On map 8 the first block plays m_01_002 whenever it is off. The blocks after it
		// therefore run only once m_01_002 is on.
		if( Global.GetFieldParam().FldMap == 8 ){
			//マップNo005にきた
			if( ChapterStub.isFlagOFF( (int)FLG.m_01_002 ) ){
				ChapterStub.SetFlag( (int)FLG.m_01_002 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_m_01_002 );
				return true;
			}
			// This is reached only with m_01_002 on. When isMapJumpEnter matches No005toShop and
			// m_01_003 is off, root_No005 is recorded, and the inner test (which then holds) plays
			// m_01_003.
			if( ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.No005toShop ) &&
				ChapterStub.isFlagOFF( (int)FLG.m_01_003 ) ){
				// root_No005 marks the No005 sequence as in progress. Map 37 reads it, and the
				// m_01_003_i02 and m_01_007 cases in EventEnd clear it.
				ChapterStub.SetFlag( (int)FLG.root_No005 );
				if( ChapterStub.isFlagON( (int)FLG.m_01_002 ) && ChapterStub.isFlagOFF( (int)FLG.m_01_003 )){
					ChapterStub.SetFlag( (int)FLG.m_01_003 );
					ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_m_01_003 );
					return true;
				}
			}
			// Once m_01_003 is on, each entry matched to No005toShop replays m_01_003_i03 until
			// m_01_007 is set. This works because the block below clears m_01_003_i03 in between.
			if( ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.No005toShop ) &&
				ChapterStub.isFlagOFF( (int)FLG.m_01_003_i03 ) && ChapterStub.isFlagOFF( (int)FLG.m_01_007 ) ){
				ChapterStub.SetFlag( (int)FLG.root_No005 );
				if( ChapterStub.isFlagON( (int)FLG.m_01_003 ) && ChapterStub.isFlagOFF( (int)FLG.m_01_003_i03 )){
					ChapterStub.SetFlag( (int)FLG.m_01_003_i03 );
					ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_m_01_003_i03 );
					return true;
				}
			}
			// The reset runs on any map 8 call not matched to the shop road while m_01_007 is off.
			// It also clears the flag set by choice B8_C01_02, so declining the choice does not
			// block the sequence on the next entry.
			if( !ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.No005toShop ) &&
				ChapterStub.isFlagON( (int)FLG.m_01_003_i03 ) && ChapterStub.isFlagOFF( (int)FLG.m_01_007 ) ){
				ChapterStub.ResetFlag( (int)FLG.m_01_003_i03 );
			}
							
			// m_01_026 plays once after EventEnd has set m_01_025. Because the earlier blocks
			// return first, it can wait behind m_01_002 or the shop-road events.
			if( ChapterStub.isFlagON( (int)FLG.m_01_025 ) && ChapterStub.isFlagOFF( (int)FLG.m_01_026 )){
				ChapterStub.SetFlag( (int)FLG.m_01_026 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_m_01_026 );
				return true;
			}
		}

		// m_02_s25 plays at most once, on entry through Ea003toShopR. It needs m_01_009 on and
		// both m_01_025 and m_01_050 off; the m_01_050 case in EventEnd also sets that road to
		// STOP.
		if( Global.GetFieldParam().FldMap == 16 &&
			ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.Ea003toShopR ) &&
			ChapterStub.isFlagON( (int)FLG.m_01_009 ) && ChapterStub.isFlagOFF( (int)FLG.m_01_025 ) && ChapterStub.isFlagOFF( (int)FLG.m_01_050 ) && ChapterStub.isFlagOFF( (int)FLG.m_02_s25 ) ){
			ChapterStub.SetFlag( (int)FLG.m_02_s25 );
			ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_m_02_s25 );
			return true;
		}

		// Map 19 holds three independent groups: the dark shop on We001toShopL, the right shop on
		// We001toShopR, and the We001toMk001 road. Where a reset block follows a once-only event,
		// the guard flag is cleared on calls not matched to the road, so the event plays again on
		// the next entry.
		if( Global.GetFieldParam().FldMap == 19 ){
			//ダークラーメン屋
			if( ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.We001toShopL ) &&		//ダークショップに入った
				ChapterStub.isFlagON( (int)FLG.DarkRamen_OPEN ) && ChapterStub.isFlagOFF( (int)FLG.ankoku_close ) &&
				ChapterStub.isFlagOFF( (int)FLG.m_01_030 ) ){
					// Here the flag ankoku_close guards the ankoku_open event. While m_01_030 is
					// off, the next block clears ankoku_close on calls not matched to
					// We001toShopL, so ankoku_open replays on the entry after such a call.
					ChapterStub.SetFlag( (int)FLG.ankoku_close );
					ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_ankoku_open );
					return true;
			}
			if( !ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.We001toShopL ) &&		//ダークショップに入っていない
				ChapterStub.isFlagON( (int)FLG.DarkRamen_OPEN ) && ChapterStub.isFlagOFF( (int)FLG.m_01_030 ) &&
				ChapterStub.isFlagON( (int)FLG.ankoku_close ) ){
					ChapterStub.ResetFlag( (int)FLG.ankoku_close );
			}
			if( ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.We001toShopL ) &&		//ダークショップに入った
				ChapterStub.isFlagON( (int)FLG.DarkRamen_OPEN ) &&
				ChapterStub.isFlagON( (int)FLG.m_01_030 ) &&
				ChapterStub.isFlagOFF( (int)FLG.ankoku_open ) ){
					// After m_01_030 the other flag is used: ankoku_open guards the ankoku_close
					// event. No ResetFlag in this class clears ankoku_open, so that event plays
					// once.
					ChapterStub.SetFlag( (int)FLG.ankoku_open );
					ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_ankoku_close );
					return true;
			}
			//よこしまストア---------------------------------
			if( ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.We001toShopR ) &&		//よこしまショップに入った
				ChapterStub.isFlagON( (int)FLG.m_01_007 ) &&
				ChapterStub.isFlagOFF( (int)FLG.m_01_008 ) ){
					// The right shop plays m_01_008 once after m_01_007, then m_01_013 once after
					// m_01_012. The m_01_008 case in EventEnd chains on to m_01_009.
					ChapterStub.SetFlag( (int)FLG.m_01_008 );
					ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_m_01_008 );
					return true;
			}
			if( ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.We001toShopR ) &&		//よこしまショップに入った
				ChapterStub.isFlagON( (int)FLG.m_01_012 ) &&
				ChapterStub.isFlagOFF( (int)FLG.m_01_013 ) ){
					ChapterStub.SetFlag( (int)FLG.m_01_013 );
					ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_m_01_013 );
					return true;
			}
			// While m_01_009 is on and m_01_030 is off, entering through We001toMk001 plays
			// m_01_050_i01, and the next block re-arms it. The condition at the following if is
			// the exact negation, so only one group applies on any call.
			if( ChapterStub.isFlagON( (int)FLG.m_01_009 ) && 
				ChapterStub.isFlagOFF( (int)FLG.m_01_030 ) &&
				ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.We001toMk001 ) &&
				ChapterStub.isFlagOFF( (int)FLG.m_01_050_i01 ) ){
				ChapterStub.SetFlag( (int)FLG.m_01_050_i01 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_m_01_050_i01 );
				return true;
			}
			if( ChapterStub.isFlagON( (int)FLG.m_01_009 ) && 
				ChapterStub.isFlagOFF( (int)FLG.m_01_030 ) &&
			   !ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.We001toMk001 ) &&
				ChapterStub.isFlagON( (int)FLG.m_01_050_i01 ) ){
				ChapterStub.ResetFlag( (int)FLG.m_01_050_i01 );
			}

			// m_01_050 applies before m_01_009 or after m_01_030. Its EventEnd case sets
			// Ea003toShopR to STOP and opens We001toMk001, which Init and the m_01_009 case leave
			// at STOPNAME.
			if( ChapterStub.isFlagOFF( (int)FLG.m_01_009 ) || ChapterStub.isFlagON( (int)FLG.m_01_030 ) ){
				if( ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.We001toMk001 ) &&
					ChapterStub.isFlagOFF( (int)FLG.m_01_050 ) ){
					ChapterStub.SetFlag( (int)FLG.m_01_050 );
					ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_m_01_050 );
					return true;
				}
			}
		}

		//Mk001
		if( Global.GetFieldParam().FldMap == 24 ){
			// Maps 24, 25, 28, 31, 34 and 36 first play their own once-only event. Only on later
			// calls does Fld_PigCheck run; a true result sets that map's BUTA flag, which the
			// matching pig event in EventEnd reads.
			if( ChapterStub.isFlagOFF( (int)FLG.m_01_051 ) ){ 
				ChapterStub.SetFlag( (int)FLG.m_01_051 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_m_01_051 );
				return true;
			}
			// No ResetFlag in this class touches a BUTA flag. One true Fld_PigCheck on the map is
			// therefore kept for the pig event.
			if( ChapterStub.Fld_PigCheck() ){ ChapterStub.SetFlag( (int)FLG.Mk001_BUTA ); }
		}
		//Mk002
		if( Global.GetFieldParam().FldMap == 25 ){
			if( ChapterStub.isFlagOFF( (int)FLG.m_01_052 ) ){ 
				ChapterStub.SetFlag( (int)FLG.m_01_052 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_m_01_052 );
				return true;
			}
			if( ChapterStub.Fld_PigCheck() ){ ChapterStub.SetFlag( (int)FLG.Mk002_BUTA ); }
		}
		//Mk005
		if( Global.GetFieldParam().FldMap == 28 ){
			if( ChapterStub.isFlagOFF( (int)FLG.m_01_053 ) ){ 
				ChapterStub.SetFlag( (int)FLG.m_01_053 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_m_01_053 );
				return true;
			}
			if( ChapterStub.Fld_PigCheck() ){ ChapterStub.SetFlag( (int)FLG.Mk005_BUTA ); }
		}
		//Mk008
		if( Global.GetFieldParam().FldMap == 31 ){
			if( ChapterStub.isFlagOFF( (int)FLG.m_01_054 ) ){ 
				ChapterStub.SetFlag( (int)FLG.m_01_054 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_m_01_054 );
				return true;
			}
			if( ChapterStub.Fld_PigCheck() ){ ChapterStub.SetFlag( (int)FLG.Mk008_BUTA ); }
		}
		//Mk011
		if( Global.GetFieldParam().FldMap == 34 ){
			if( ChapterStub.isFlagOFF( (int)FLG.m_01_054_i01 ) ){ 
				ChapterStub.SetFlag( (int)FLG.m_01_054_i01 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_m_01_054_i01 );
				return true;
			}
			if( ChapterStub.Fld_PigCheck() ){ ChapterStub.SetFlag( (int)FLG.Mk011_BUTA ); }
		}
		//Mk013
		if( Global.GetFieldParam().FldMap == 36 ){
			if( ChapterStub.isFlagOFF( (int)FLG.m_01_054_i02 ) ){ 
				ChapterStub.SetFlag( (int)FLG.m_01_054_i02 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_m_01_054_i02 );
				return true;
			}
			if( ChapterStub.Fld_PigCheck() ){ ChapterStub.SetFlag( (int)FLG.Mk013_BUTA ); }

			// This needs b_08_w13, which both outcomes of the Mk013 pig event set. root_Mk013 is
			// set first and is also read on map 37. The inner test already holds here, because the
			// first visit to map 36 set m_01_054_i02 before this block could run.
			if( ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.Mk013toMk014 ) && ChapterStub.isFlagON( (int)FLG.b_08_w13 ) && ChapterStub.isFlagOFF( (int)FLG.m_01_055 ) ){
				ChapterStub.SetFlag( (int)FLG.root_Mk013 );
				if( ChapterStub.isFlagON( (int)FLG.root_Mk013 ) &&
					ChapterStub.isFlagON( (int)FLG.m_01_054_i02 ) && ChapterStub.isFlagOFF( (int)FLG.m_01_055 ) ){
					ChapterStub.SetFlag( (int)FLG.m_01_055 );
					ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_m_01_055 );
					return true;
				}
			}
		}
		//Mk014
		if( Global.GetFieldParam().FldMap == 37 ){
			// Map 37 repeats the m_01_003, m_01_003_i03 and m_01_055 triggers, keyed on the root
			// flags instead of on the road used. A sequence whose root flag is still set can
			// therefore be played here.
			if( ChapterStub.isFlagON( (int)FLG.root_No005 ) ){
				if( ChapterStub.isFlagON( (int)FLG.m_01_002 ) && ChapterStub.isFlagOFF( (int)FLG.m_01_003 ) ){
					ChapterStub.SetFlag( (int)FLG.m_01_003 );
					ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_m_01_003 );
					return true;
				}
				if( ChapterStub.isFlagON( (int)FLG.m_01_003 ) && ChapterStub.isFlagOFF( (int)FLG.m_01_003_i03 ) ){
					ChapterStub.SetFlag( (int)FLG.m_01_003_i03 );
					ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_m_01_003_i03 );
					return true;
				}
			}
			if( ChapterStub.isFlagON( (int)FLG.root_Mk013 ) &&
				ChapterStub.isFlagON( (int)FLG.m_01_054_i02 ) && ChapterStub.isFlagOFF( (int)FLG.m_01_055 ) ){
				ChapterStub.SetFlag( (int)FLG.m_01_055 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_m_01_055 );
				return true;
			}
		}
		// These maps have no once-only event, only the pig check. Each index sets the BUTA flag of
		// the matching Mk map, following the offset used above (24 for Mk001, 36 for Mk013).
		if( Global.GetFieldParam().FldMap == 26 && ChapterStub.Fld_PigCheck() ){ ChapterStub.SetFlag( (int)FLG.Mk003_BUTA ); }
		if( Global.GetFieldParam().FldMap == 27 && ChapterStub.Fld_PigCheck() ){ ChapterStub.SetFlag( (int)FLG.Mk004_BUTA ); }
		if( Global.GetFieldParam().FldMap == 29 && ChapterStub.Fld_PigCheck() ){ ChapterStub.SetFlag( (int)FLG.Mk006_BUTA ); }
		if( Global.GetFieldParam().FldMap == 30 && ChapterStub.Fld_PigCheck() ){ ChapterStub.SetFlag( (int)FLG.Mk007_BUTA ); }
		if( Global.GetFieldParam().FldMap == 32 && ChapterStub.Fld_PigCheck() ){ ChapterStub.SetFlag( (int)FLG.Mk009_BUTA ); }
		if( Global.GetFieldParam().FldMap == 33 && ChapterStub.Fld_PigCheck() ){ ChapterStub.SetFlag( (int)FLG.Mk010_BUTA ); }
		if( Global.GetFieldParam().FldMap == 35 && ChapterStub.Fld_PigCheck() ){ ChapterStub.SetFlag( (int)FLG.Mk012_BUTA ); }

		//So002
		if( Global.GetFieldParam().FldMap == 18 ){
			// This mirrors the We001toMk001 logic on So002toEx001. Outside the window from
			// m_01_009 to m_01_030, each entry replays m_01_060_i01, and the next block re-arms
			// it. Inside that window, m_01_060 plays once, and its EventEnd case opens the road.
			if( ChapterStub.isFlagOFF( (int)FLG.m_01_009 ) || ChapterStub.isFlagON( (int)FLG.m_01_030 ) ){
				if( ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.So002toEx001 ) && ChapterStub.isFlagOFF( (int)FLG.m_01_060_i01 ) ){
					ChapterStub.SetFlag( (int)FLG.m_01_060_i01 );
					ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_m_01_060_i01 );
					return true;
				}
			}
			if( ChapterStub.isFlagOFF( (int)FLG.m_01_009 ) || ChapterStub.isFlagON( (int)FLG.m_01_030 ) ){
				if( !ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.So002toEx001 ) && ChapterStub.isFlagON( (int)FLG.m_01_060_i01 ) ){
					ChapterStub.ResetFlag( (int)FLG.m_01_060_i01 );
				}
			}
			if( ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.So002toEx001 ) &&
				ChapterStub.isFlagON( (int)FLG.m_01_009 ) && ChapterStub.isFlagOFF( (int)FLG.m_01_030 ) && ChapterStub.isFlagOFF( (int)FLG.m_01_060 ) ){
				ChapterStub.SetFlag( (int)FLG.m_01_060 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_m_01_060 );
				return true;
			}
		}

		// Maps 39, 41, 42 and 43 play m_01_061 to m_01_064 once each. Maps 39 and 43 also need
		// isSquare to be true for the bounds given.
		if( Global.GetFieldParam().FldMap == 39 && ChapterStub.isSquare( 1140, 0, 1200, 330 ) && ChapterStub.isFlagOFF( (int)FLG.m_01_061 ) ){
			ChapterStub.SetFlag( (int)FLG.m_01_061 );
			ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_m_01_061 );
			return true;
		}
		if( Global.GetFieldParam().FldMap == 41 && ChapterStub.isFlagOFF( (int)FLG.m_01_062 ) ){
			ChapterStub.SetFlag( (int)FLG.m_01_062 );
			ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_m_01_062 );
			return true;
		}
		if( Global.GetFieldParam().FldMap == 42 && ChapterStub.isFlagOFF( (int)FLG.m_01_063 ) ){
			ChapterStub.SetFlag( (int)FLG.m_01_063 );
			ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_m_01_063 );
			return true;
		}
		// PreMove has its own map 43 check for the uncleared chapter. This one needs m_01_063,
		// which only map 42 sets, so m_01_064 follows it.
		if( Global.GetFieldParam().FldMap == 43 && ChapterStub.isSquare( 0, 400, 930, 690 ) &&
			ChapterStub.isFlagON( (int)FLG.m_01_063 ) && ChapterStub.isFlagOFF( (int)FLG.m_01_064 ) ){
			ChapterStub.SetFlag( (int)FLG.m_01_064 );
			ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_m_01_064 );
			return true;
		}
		// No event was started on this call.
		return false;
	}
	//イベント選択肢
	public static bool EventChoiceB08_C01()
	{
		// This is the callback given to EventChoice2 for the m_01_003 choice. It reads the keyword
		// of the chosen option from choiceTbl at index choice. B8_C01_01 leads to m_01_003_i01 and
		// then into the m_01_004 minigames. B8_C01_02 goes to m_01_003_i02, which jumps back to
		// no005. Any other keyword returns false.
		switch( EventManager.instance.choiceTbl[EventManager.instance.choice] )
		{	
		case KEYWORD_.KEYWORD_L.B8_C01_01:
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_01_003_i01 );
			return true;
		case KEYWORD_.KEYWORD_L.B8_C01_02:
			// Setting m_01_003_i03 here stops map 8 from replaying m_01_003_i03 until its reset
			// block clears the flag.
			ChapterStub.SetFlag( (int)FLG.m_01_003_i03 );
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_01_003_i02 );
			return true;
		}
		return false;
	}
	public static bool EventChoiceB08_C02()
	{
		// This is the callback for the choice opened when m_01_065 or m_01_069 ends. B8_C02_01
		// goes to m_01_066, which starts battle B8_SPB_02. B8_C02_02 goes to m_01_067, which has
		// no case in EventEnd, so that end returns false.
		switch( EventManager.instance.choiceTbl[EventManager.instance.choice] )
		{	
		case KEYWORD_.KEYWORD_L.B8_C02_01:
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_01_066 );
			return true;
		case KEYWORD_.KEYWORD_L.B8_C02_02:
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_01_067 );
			return true;
		}
		return false;
	}
	//イベント終了
	public static bool EventEnd()
	{
		// The finished event is read from EventNum. A true return means the case chained on with
		// EventJump, opened a choice (returning the choice helper's result), or is still waiting
		// on EventObjectsLeave. Cases ending in break reach the final return false, including
		// those that start a minigame, battle, shop, comic event or map jump.
		switch( (EventList.FLD_EVENT)Global.GetFieldParam().EventNum ){
		case EventList.FLD_EVENT.FLD_EVENT_m_01_itm01:				
			// Granting treasure 712 is what Init checks before setting b_08_GameClear, so ending
			// this first-time event switches later Inits to the normal start.
			ChapterStub.SetItemTreasure( 712 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_ankoku_open:
			// This opens the dark-shop road that Init blocks with STOPNAME when treasure 801 is
			// held, then enters the WE001_S3 shop.
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We001toShopL	, FieldMapJump.FLD_PASSAGE.ALLPASS );	//ダーク通行止め解除
			ChapterStub.EventToShop( PlayerParam.eShopType.WE001_S3 );		//ショップへ
			break;
		case EventList.FLD_EVENT.FLD_EVENT_mab_01:
		case EventList.FLD_EVENT.FLD_EVENT_mab_02:
		case EventList.FLD_EVENT.FLD_EVENT_mab_03:
		case EventList.FLD_EVENT.FLD_EVENT_mab_04:
		case EventList.FLD_EVENT.FLD_EVENT_mab_05:
			// The five mab events share one choice handled by ChapterR3.EventChoiceM1_C01, with
			// six M1_C01 keywords. The B8_C02 call below uses the same order: its comments mark
			// _00 as the choice and the higher numbers as options.
			return ChapterStub.EventChoice5( new EventManager.ChapterTalkCheckProc( ChapterR3.EventChoiceM1_C01 ),
			KEYWORD_.KEYWORD_L.M1_C01_00,
			KEYWORD_.KEYWORD_L.M1_C01_01,
			KEYWORD_.KEYWORD_L.M1_C01_02,
			KEYWORD_.KEYWORD_L.M1_C01_03,
			KEYWORD_.KEYWORD_L.M1_C01_04,
			KEYWORD_.KEYWORD_L.M1_C01_05 );

		//==============
		// チュートリアル
		//==============
		case EventList.FLD_EVENT.FLD_EVENT_m_01_001:
			// m_01_001 is the entry event Init sets for the normal start. Ending it sets the
			// field's initial event to m_01_finish before moving to the CATCH_C1 comic event.
			ChapterStub.FldInitSetEvent( EventList.FLD_EVENT.FLD_EVENT_m_01_finish );
			ChapterStub.EventToComicEvent( FlashDef.IDX.CATCH_C1 );
			break;
		//チュートリアルで予習バトル：選択肢
		case EventList.FLD_EVENT.FLD_EVENT_m_01_003:
		case EventList.FLD_EVENT.FLD_EVENT_m_01_003_i03:
		case EventList.FLD_EVENT.FLD_EVENT_m_01_004_i02:
		case EventList.FLD_EVENT.FLD_EVENT_m_01_004_i05:
			// m_01_003 and its replay m_01_003_i03 open the two-way choice. So do m_01_004_i02 and
			// m_01_004_i05, the second follow-up events of the two m_01_004 minigame rounds, so
			// those outcomes bring back the same choice.
			return ChapterStub.EventChoice2( new EventManager.ChapterTalkCheckProc( EventChoiceB08_C01 ),
			KEYWORD_.KEYWORD_L.B8_C01_00,
			KEYWORD_.KEYWORD_L.B8_C01_01,
			KEYWORD_.KEYWORD_L.B8_C01_02 );
		//チュートリアルで予習バトル：選択肢の答え
		case EventList.FLD_EVENT.FLD_EVENT_m_01_003_i01:
			// The jump to m_01_004 happens only on a call where EventObjectsLeave returns false;
			// while it returns true, the case returns true without jumping. The same guard comes
			// before the jumps to m_01_005, m_01_006, m_01_007 and m_01_009 below.
			if( ChapterStub.EventObjectsLeave() ){ return true; }
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_01_004 );
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_003_i02:
			// Clearing root_No005 stops the map 37 branch from resuming the m_01_003 sequence.
			// Only then is the map jump to no005 at 940, 900 requested.
			ChapterStub.ResetFlag( (int)FLG.root_No005 );//シーケンスをもとに戻す
			ChapterStub.SET_MAPJUMP( FieldMap.eIdx.no005, 940, 900, false );
			break;
		//チュートリアルで予習バトル1
		case EventList.FLD_EVENT.FLD_EVENT_m_01_004:
			// Round one. EventToMiniGameSetRound takes two follow-up events in the order used
			// throughout this switch: m_01_004_i01 (which leads to round two), then m_01_004_i02
			// (which reopens the choice), then the stage.
			ChapterStub.SetFlag( (int)FLG.m_01_004 );
			ChapterStub.EventToMiniGameSetRound(
				EventList.FLD_EVENT.FLD_EVENT_m_01_004_i01,
				EventList.FLD_EVENT.FLD_EVENT_m_01_004_i02,
				BeBadge_SingleData.stage.MABSLA_DAYX_05 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_004_i01:
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_01_004_i03 );
			return true;
		//チュートリアルで予習バトル2
		case EventList.FLD_EVENT.FLD_EVENT_m_01_004_i03:
			// Round two. m_01_004_i04 goes on toward m_01_005, and m_01_004_i05 reopens the
			// choice.
			ChapterStub.EventToMiniGameSetRound(
				EventList.FLD_EVENT.FLD_EVENT_m_01_004_i04,
				EventList.FLD_EVENT.FLD_EVENT_m_01_004_i05,
				BeBadge_SingleData.stage.MABSLA_DAYX_06 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_004_i04:
			if( ChapterStub.EventObjectsLeave() ){ return true; }
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_01_005 );
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_005:
			if( ChapterStub.EventObjectsLeave() ){ return true; }
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_01_006 );
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_006:
			if( ChapterStub.EventObjectsLeave() ){ return true; }
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_01_007 );
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_007:
			// The m_01_007 flag ends the No005 sequence: it stops map 8 from replaying
			// m_01_003_i03 and enables m_01_008 at the right We001 shop. root_No005 is cleared
			// before the jump back to no005.
			ChapterStub.SetFlag( (int)FLG.m_01_007 );
			ChapterStub.ResetFlag( (int)FLG.root_No005 );//シーケンスをもとに戻す
			ChapterStub.SET_MAPJUMP( FieldMap.eIdx.no005, 940, 900, false );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_008:
			if( ChapterStub.EventObjectsLeave() ){ return true; }
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_01_009 );
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_009:
			// From this flag until m_01_030, map 19 replays m_01_050_i01 on We001toMk001, and map
			// 18 offers m_01_060 on So002toEx001. This case also keeps We001toMk001 at STOPNAME
			// until m_01_030 or m_01_050 opens it.
			ChapterStub.SetFlag( (int)FLG.m_01_009 );
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We001toMk001	, FieldMapJump.FLD_PASSAGE.STOPNAME );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_010:
			ChapterStub.SetFlag( (int)FLG.m_01_010 );
			// The flag is set before FldEventNpcInit is called, here and in every other case below
			// that calls it.
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_011_i03:
			// This is the first-time pattern used by the _i03 cases. The first time, the guard
			// flag is set and the numbered event plays. Later runs play the _i02 event instead,
			// and both lead to the same minigame case that follows.
			if( ChapterStub.isFlagOFF( (int)FLG.m_01_011 ) ){	//初回のみ
				ChapterStub.SetFlag( (int)FLG.m_01_011 );
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_01_011 );
				return true;
			}
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_01_011_i02 );
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_011:
		case EventList.FLD_EVENT.FLD_EVENT_m_01_011_i02:
			// The first follow-up, m_01_012, sets the flag that unlocks m_01_013 at the right
			// We001 shop. m_01_011_i01 has no case here, so that outcome returns false when it
			// ends.
			ChapterStub.EventToMiniGameSetRound(
				EventList.FLD_EVENT.FLD_EVENT_m_01_012,
				EventList.FLD_EVENT.FLD_EVENT_m_01_011_i01,
				BeBadge_SingleData.stage.MABSLA_DAYX_21 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_012:
			ChapterStub.SetFlag( (int)FLG.m_01_012 );
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_014:
			ChapterStub.SetFlag( (int)FLG.m_01_014 );
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_015_i03:
			if( ChapterStub.isFlagOFF( (int)FLG.m_01_015 ) ){	//初回のみ
				ChapterStub.SetFlag( (int)FLG.m_01_015 );
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_01_015 );
				return true;
			}
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_01_015_i02 );
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_015:
		case EventList.FLD_EVENT.FLD_EVENT_m_01_015_i02:
			ChapterStub.EventToMiniGameSetRound(
				EventList.FLD_EVENT.FLD_EVENT_m_01_016,
				EventList.FLD_EVENT.FLD_EVENT_m_01_015_i01,
				BeBadge_SingleData.stage.MABSLA_DAYX_22 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_016:
			// m_01_016 and m_01_018 give master badges, while m_01_020, m_01_022 and m_01_025 give
			// stock badges; m_01_024 only sets its flag. Each result case sets its own flag.
			ChapterStub.SetMasterBadge( 246 );
			ChapterStub.SetFlag( (int)FLG.m_01_016 );
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_017_i03:
			if( ChapterStub.isFlagOFF( (int)FLG.m_01_017 ) ){	//初回のみ
				ChapterStub.SetFlag( (int)FLG.m_01_017 );
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_01_017 );
				return true;
			}
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_01_017_i02 );
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_017:
		case EventList.FLD_EVENT.FLD_EVENT_m_01_017_i02:
			ChapterStub.EventToMiniGameSetRound(
				EventList.FLD_EVENT.FLD_EVENT_m_01_018,
				EventList.FLD_EVENT.FLD_EVENT_m_01_017_i01,
				BeBadge_SingleData.stage.MABSLA_DAYX_23 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_018:
			ChapterStub.SetMasterBadge( 253 );
			ChapterStub.SetFlag( (int)FLG.m_01_018 );
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_019_i03:
			if( ChapterStub.isFlagOFF( (int)FLG.m_01_019 ) ){	//初回のみ
				ChapterStub.SetFlag( (int)FLG.m_01_019 );
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_01_019 );
				return true;
			}
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_01_019_i02 );
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_019:
		case EventList.FLD_EVENT.FLD_EVENT_m_01_019_i02:
			ChapterStub.EventToMiniGameSetRound(
				EventList.FLD_EVENT.FLD_EVENT_m_01_020,
				EventList.FLD_EVENT.FLD_EVENT_m_01_019_i01,
				BeBadge_SingleData.stage.MABSLA_DAYX_24 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_020:
			ChapterStub.SetStockBadge( 238 );
			ChapterStub.SetFlag( (int)FLG.m_01_020 );
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_021_i03:
			if( ChapterStub.isFlagOFF( (int)FLG.m_01_021 ) ){	//初回のみ
				ChapterStub.SetFlag( (int)FLG.m_01_021 );
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_01_021 );
				return true;
			}
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_01_021_i02 );
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_021:
		case EventList.FLD_EVENT.FLD_EVENT_m_01_021_i02:
			ChapterStub.EventToMiniGameSetRound(
				EventList.FLD_EVENT.FLD_EVENT_m_01_022,
				EventList.FLD_EVENT.FLD_EVENT_m_01_021_i01,
				BeBadge_SingleData.stage.MABSLA_DAYX_25 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_022:
			ChapterStub.SetStockBadge( 240 );
			ChapterStub.SetFlag( (int)FLG.m_01_022 );
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_023_i03:
			if( ChapterStub.isFlagOFF( (int)FLG.m_01_023 ) ){	//初回のみ
				ChapterStub.SetFlag( (int)FLG.m_01_023 );
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_01_023 );
				return true;
			}
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_01_023_i02 );
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_023:
		case EventList.FLD_EVENT.FLD_EVENT_m_01_023_i02:
			ChapterStub.EventToMiniGameSetRound(
				EventList.FLD_EVENT.FLD_EVENT_m_01_024,
				EventList.FLD_EVENT.FLD_EVENT_m_01_023_i01,
				BeBadge_SingleData.stage.MABSLA_DAYX_26 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_024:
			ChapterStub.SetFlag( (int)FLG.m_01_024 );
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_024_i04:			//戦闘前
			// This is the same first-time pattern, but here m_01_024_i01 is both the guard flag
			// and the first-time event.
			if( ChapterStub.isFlagOFF( (int)FLG.m_01_024_i01 ) ){	//初回のみ
				ChapterStub.SetFlag( (int)FLG.m_01_024_i01 );
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_01_024_i01 );
				return true;
			}
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_01_024_i03 );
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_024_i01:
		case EventList.FLD_EVENT.FLD_EVENT_m_01_024_i03:
			ChapterStub.EventToMiniGameSetRound(
				EventList.FLD_EVENT.FLD_EVENT_m_01_025,
				EventList.FLD_EVENT.FLD_EVENT_m_01_024_i02,
				BeBadge_SingleData.stage.MABSLA_DAYX_27 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_025:
			ChapterStub.SetStockBadge( 243 );
			// The m_01_025 flag starts m_01_026 on map 8 and closes the map 16 condition for
			// m_02_s25.
			ChapterStub.SetFlag( (int)FLG.m_01_025 );
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_026:
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_026_i01:
			// Both follow-up events of this round set m_01_HERO_BATTLE; only m_01_027 adds stock
			// badge 241.
			ChapterStub.EventToMiniGameSetRound(
				EventList.FLD_EVENT.FLD_EVENT_m_01_027,
				EventList.FLD_EVENT.FLD_EVENT_m_01_028,
				BeBadge_SingleData.stage.MABSLA_DAYX_28 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_027:
			ChapterStub.SetStockBadge( 241 );
			ChapterStub.SetFlag( (int)FLG.m_01_HERO_BATTLE );
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_028:
			ChapterStub.SetFlag( (int)FLG.m_01_HERO_BATTLE );
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_029_i03:			//戦闘前
			if( ChapterStub.isFlagOFF( (int)FLG.m_01_029 ) ){	//初回のみ
				ChapterStub.SetFlag( (int)FLG.m_01_029 );
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_01_029 );
				return true;
			}
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_01_029_i02 );
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_029:
		case EventList.FLD_EVENT.FLD_EVENT_m_01_029_i02:
			ChapterStub.EventToMiniGameSetRound(
				EventList.FLD_EVENT.FLD_EVENT_m_01_030,
				EventList.FLD_EVENT.FLD_EVENT_m_01_029_i01,
				BeBadge_SingleData.stage.MABSLA_DAYX_29 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_030:
			// The m_01_030 flag closes the m_01_009 window. This case opens We001toMk001, sets
			// So002toEx001 back to STOPNAME, and jumps to ce001; on map 0, Move then plays
			// m_01_finish through m_01_finish_b.
			ChapterStub.SetStockBadge( 244 );
			ChapterStub.SetItemEquip( 548 );
			ChapterStub.SetFlag( (int)FLG.m_01_030 );
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We001toMk001	, FieldMapJump.FLD_PASSAGE.ALLPASS );	//最終防衛線への道を開く
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.So002toEx001	, FieldMapJump.FLD_PASSAGE.STOPNAME );
			ChapterStub.SET_MAPJUMP( FieldMap.eIdx.ce001, 1025, 295, true );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_s01:
			// The m_01 side matches come in threes. The sNN case starts the minigame, and both of
			// its follow-up events set the same flag, so that flag is on whichever follow-up
			// ended.
			ChapterStub.EventToMiniGameSetRound(
				EventList.FLD_EVENT.FLD_EVENT_m_01_s02,
				EventList.FLD_EVENT.FLD_EVENT_m_01_s03,
				BeBadge_SingleData.stage.MABSLA_DAYX_01 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_s02:
		case EventList.FLD_EVENT.FLD_EVENT_m_01_s03:
			ChapterStub.SetFlag( (int)FLG.m_01_SHIKI );
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_s04:
			ChapterStub.EventToMiniGameSetRound(
				EventList.FLD_EVENT.FLD_EVENT_m_01_s05,
				EventList.FLD_EVENT.FLD_EVENT_m_01_s06,
				BeBadge_SingleData.stage.MABSLA_DAYX_02 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_s05:
		case EventList.FLD_EVENT.FLD_EVENT_m_01_s06:
			ChapterStub.SetFlag( (int)FLG.m_01_BEAT );
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_s07:
			ChapterStub.EventToMiniGameSetRound(
				EventList.FLD_EVENT.FLD_EVENT_m_01_s08,
				EventList.FLD_EVENT.FLD_EVENT_m_01_s09,
				BeBadge_SingleData.stage.MABSLA_DAYX_30 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_s08:
		case EventList.FLD_EVENT.FLD_EVENT_m_01_s09:
			ChapterStub.SetFlag( (int)FLG.m_01_MINA );
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_s10:
			ChapterStub.EventToMiniGameSetRound(
				EventList.FLD_EVENT.FLD_EVENT_m_01_s11,
				EventList.FLD_EVENT.FLD_EVENT_m_01_s12,
				BeBadge_SingleData.stage.MABSLA_DAYX_31 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_s11:
		case EventList.FLD_EVENT.FLD_EVENT_m_01_s12:
			ChapterStub.SetFlag( (int)FLG.m_01_AI );
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_s13:
			ChapterStub.EventToMiniGameSetRound(
				EventList.FLD_EVENT.FLD_EVENT_m_01_s14,
				EventList.FLD_EVENT.FLD_EVENT_m_01_s15,
				BeBadge_SingleData.stage.MABSLA_DAYX_34 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_s14:
		case EventList.FLD_EVENT.FLD_EVENT_m_01_s15:
			ChapterStub.SetFlag( (int)FLG.m_01_STAFF );
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_s16:
			ChapterStub.EventToMiniGameSetRound(
				EventList.FLD_EVENT.FLD_EVENT_m_01_s17,
				EventList.FLD_EVENT.FLD_EVENT_m_01_s18,
				BeBadge_SingleData.stage.MABSLA_DAYX_32 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_s17:
		case EventList.FLD_EVENT.FLD_EVENT_m_01_s18:
			ChapterStub.SetFlag( (int)FLG.m_01_SOUTA );
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_s19:
			ChapterStub.EventToMiniGameSetRound(
				EventList.FLD_EVENT.FLD_EVENT_m_01_s20,
				EventList.FLD_EVENT.FLD_EVENT_m_01_s21,
				BeBadge_SingleData.stage.MABSLA_DAYX_33 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_s20:
		case EventList.FLD_EVENT.FLD_EVENT_m_01_s21:
			ChapterStub.SetFlag( (int)FLG.m_01_NAO );
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_s22:
			ChapterStub.EventToMiniGameSetRound(
				EventList.FLD_EVENT.FLD_EVENT_m_01_s23,
				EventList.FLD_EVENT.FLD_EVENT_m_01_s24,
				BeBadge_SingleData.stage.MABSLA_DAYX_03 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_s23:
		case EventList.FLD_EVENT.FLD_EVENT_m_01_s24:
			ChapterStub.SetFlag( (int)FLG.m_01_SALESMAN );
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_s25:
			ChapterStub.EventToMiniGameSetRound(
				EventList.FLD_EVENT.FLD_EVENT_m_01_s26,
				EventList.FLD_EVENT.FLD_EVENT_m_01_s27,
				BeBadge_SingleData.stage.MABSLA_DAYX_04 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_s26:
		case EventList.FLD_EVENT.FLD_EVENT_m_01_s27:
			ChapterStub.SetFlag( (int)FLG.m_01_OUJI );
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_s28:
			// m_01_s28 sets its flag without a minigame.
			ChapterStub.SetFlag( (int)FLG.m_01_JOSHUA );
			ChapterStub.FldEventNpcInit();
			break;
		//ビット：フィールドエリア別に設定
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s01_i02:
			// The fourteen m_02 rounds share a pattern. sNN_i02 plays sNN the first time (guarded
			// by flag m_02_sNN) and sNN_i01 on later runs, and both start the same minigame. Its
			// first follow-up sets the round's flag and gives a badge (master for s16 and s18,
			// stock otherwise); the second only calls FldEventNpcInit.
			if( ChapterStub.isFlagOFF( (int)FLG.m_02_s01 ) ){		//最初だけ説明イベント
				ChapterStub.SetFlag( (int)FLG.m_02_s01 );
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_02_s01 );
				return true;
			}
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_02_s01_i01 );
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s01:
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s01_i01:
			ChapterStub.EventToMiniGameSetRound(
				EventList.FLD_EVENT.FLD_EVENT_m_02_s02,
				EventList.FLD_EVENT.FLD_EVENT_m_02_s02_i01,
				BeBadge_SingleData.stage.MABSLA_DAYX_07 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s02:
			ChapterStub.SetFlag( (int)FLG.m_02_MINA );
			ChapterStub.SetStockBadge( 134 );
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s02_i01:
			ChapterStub.FldEventNpcInit();
			break;
		//2回目
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s03_i02:
			if( ChapterStub.isFlagOFF( (int)FLG.m_02_s03 ) ){		//最初だけ説明イベント
				ChapterStub.SetFlag( (int)FLG.m_02_s03 );
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_02_s03 );
				return true;
			}			
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_02_s03_i01 );
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s03:
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s03_i01:
			ChapterStub.EventToMiniGameSetRound(
				EventList.FLD_EVENT.FLD_EVENT_m_02_s04,
				EventList.FLD_EVENT.FLD_EVENT_m_02_s04_i01,
				BeBadge_SingleData.stage.MABSLA_DAYX_10 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s04:
			ChapterStub.SetFlag( (int)FLG.m_02_NAO );
			ChapterStub.SetStockBadge( 146 );
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s04_i01:
			ChapterStub.FldEventNpcInit();
			break;
		//3回目
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s05_i02:
			if( ChapterStub.isFlagOFF( (int)FLG.m_02_s05 ) ){		//最初だけ説明イベント
				ChapterStub.SetFlag( (int)FLG.m_02_s05 );
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_02_s05 );
				return true;
			}			
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_02_s05_i01 );
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s05:
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s05_i01:
			ChapterStub.EventToMiniGameSetRound(
				EventList.FLD_EVENT.FLD_EVENT_m_02_s06,
				EventList.FLD_EVENT.FLD_EVENT_m_02_s06_i01,
				BeBadge_SingleData.stage.MABSLA_DAYX_11 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s06:
			ChapterStub.SetFlag( (int)FLG.m_02_OUJI );
			ChapterStub.SetStockBadge( 263 );
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s06_i01:
			ChapterStub.FldEventNpcInit();
			break;
		//4回目
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s07_i02:
			if( ChapterStub.isFlagOFF( (int)FLG.m_02_s07 ) ){		//最初だけ説明イベント
				ChapterStub.SetFlag( (int)FLG.m_02_s07 );
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_02_s07 );
				return true;
			}			
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_02_s07_i01 );
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s07:
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s07_i01:
			ChapterStub.EventToMiniGameSetRound(
				EventList.FLD_EVENT.FLD_EVENT_m_02_s08,
				EventList.FLD_EVENT.FLD_EVENT_m_02_s08_i01,
				BeBadge_SingleData.stage.MABSLA_DAYX_08 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s08:
			ChapterStub.SetFlag( (int)FLG.m_02_AI );
			ChapterStub.SetStockBadge( 176 );
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s08_i01:
			ChapterStub.FldEventNpcInit();
			break;
		//5回目
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s09_i02:
			if( ChapterStub.isFlagOFF( (int)FLG.m_02_s09 ) ){		//最初だけ説明イベント
				ChapterStub.SetFlag( (int)FLG.m_02_s09 );
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_02_s09 );
				return true;
			}			
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_02_s09_i01 );
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s09:
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s09_i01:
			ChapterStub.EventToMiniGameSetRound(
				EventList.FLD_EVENT.FLD_EVENT_m_02_s10,
				EventList.FLD_EVENT.FLD_EVENT_m_02_s10_i01,
				BeBadge_SingleData.stage.MABSLA_DAYX_12 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s10:
			ChapterStub.SetFlag( (int)FLG.m_02_STAFF );
			ChapterStub.SetStockBadge( 264 );
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s10_i01:
			ChapterStub.FldEventNpcInit();
			break;
		//6回目
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s11_i02:
			if( ChapterStub.isFlagOFF( (int)FLG.m_02_s11 ) ){		//最初だけ説明イベント
				ChapterStub.SetFlag( (int)FLG.m_02_s11 );
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_02_s11 );
				return true;
			}			
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_02_s11_i01 );
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s11:
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s11_i01:
			ChapterStub.EventToMiniGameSetRound(
				EventList.FLD_EVENT.FLD_EVENT_m_02_s12,
				EventList.FLD_EVENT.FLD_EVENT_m_02_s12_i01,
				BeBadge_SingleData.stage.MABSLA_DAYX_16 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s12:
			ChapterStub.SetFlag( (int)FLG.m_02_WEST );
			ChapterStub.SetStockBadge( 151 );
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s12_i01:
			ChapterStub.FldEventNpcInit();
			break;
		//7回目
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s13_i02:
			if( ChapterStub.isFlagOFF( (int)FLG.m_02_s13 ) ){		//最初だけ説明イベント
				ChapterStub.SetFlag( (int)FLG.m_02_s13 );
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_02_s13 );
				return true;
			}			
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_02_s13_i01 );
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s13:
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s13_i01:
			ChapterStub.EventToMiniGameSetRound(
				EventList.FLD_EVENT.FLD_EVENT_m_02_s14,
				EventList.FLD_EVENT.FLD_EVENT_m_02_s14_i01,
				BeBadge_SingleData.stage.MABSLA_DAYX_13 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s14:
			ChapterStub.SetFlag( (int)FLG.m_02_DJ );
			ChapterStub.SetStockBadge( 262 );
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s14_i01:
			ChapterStub.FldEventNpcInit();
			break;
		//8回目
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s15_i02:
			if( ChapterStub.isFlagOFF( (int)FLG.m_02_s15 ) ){		//最初だけ説明イベント
				ChapterStub.SetFlag( (int)FLG.m_02_s15 );
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_02_s15 );
				return true;
			}			
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_02_s15_i01 );
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s15:
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s15_i01:
			ChapterStub.EventToMiniGameSetRound(
				EventList.FLD_EVENT.FLD_EVENT_m_02_s16,
				EventList.FLD_EVENT.FLD_EVENT_m_02_s16_i01,
				BeBadge_SingleData.stage.MABSLA_DAYX_17 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s16:
			ChapterStub.SetFlag( (int)FLG.m_02_SALESMAN );
			ChapterStub.SetMasterBadge( 253 );
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s16_i01:
			ChapterStub.FldEventNpcInit();
			break;
		//9回目
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s17_i02:
			if( ChapterStub.isFlagOFF( (int)FLG.m_02_s17 ) ){		//最初だけ説明イベント
				ChapterStub.SetFlag( (int)FLG.m_02_s17 );
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_02_s17 );
				return true;
			}			
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_02_s17_i01 );
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s17:
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s17_i01:
			ChapterStub.EventToMiniGameSetRound(
				EventList.FLD_EVENT.FLD_EVENT_m_02_s18,
				EventList.FLD_EVENT.FLD_EVENT_m_02_s18_i01,
				BeBadge_SingleData.stage.MABSLA_DAYX_14 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s18:
			ChapterStub.SetFlag( (int)FLG.m_02_MIDDLE );
			ChapterStub.SetMasterBadge( 247 );
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s18_i01:
			ChapterStub.FldEventNpcInit();
			break;
		//10回目
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s19_i02:
			if( ChapterStub.isFlagOFF( (int)FLG.m_02_s19 ) ){		//最初だけ説明イベント
				ChapterStub.SetFlag( (int)FLG.m_02_s19 );
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_02_s19 );
				return true;
			}			
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_02_s19_i01 );
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s19:
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s19_i01:
			ChapterStub.EventToMiniGameSetRound(
				EventList.FLD_EVENT.FLD_EVENT_m_02_s20,
				EventList.FLD_EVENT.FLD_EVENT_m_02_s20_i01,
				BeBadge_SingleData.stage.MABSLA_DAYX_15 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s20:
			ChapterStub.SetFlag( (int)FLG.m_02_NORTH );
			ChapterStub.SetStockBadge( 103 );
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s20_i01:
			ChapterStub.FldEventNpcInit();
			break;
		//11回目
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s21_i02:
			if( ChapterStub.isFlagOFF( (int)FLG.m_02_s21 ) ){		//最初だけ説明イベント
				ChapterStub.SetFlag( (int)FLG.m_02_s21 );
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_02_s21 );
				return true;
			}			
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_02_s21_i01 );
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s21:
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s21_i01:
			ChapterStub.EventToMiniGameSetRound(
				EventList.FLD_EVENT.FLD_EVENT_m_02_s22,
				EventList.FLD_EVENT.FLD_EVENT_m_02_s22_i01,
				BeBadge_SingleData.stage.MABSLA_DAYX_09 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s22:
			ChapterStub.SetFlag( (int)FLG.m_02_SOUTA );
			ChapterStub.SetStockBadge( 137 );
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s22_i01:
			ChapterStub.FldEventNpcInit();
			break;
		//12回目
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s23_i02:
			if( ChapterStub.isFlagOFF( (int)FLG.m_02_s23 ) ){		//最初だけ説明イベント
				ChapterStub.SetFlag( (int)FLG.m_02_s23 );
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_02_s23 );
				return true;
			}			
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_02_s23_i01 );
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s23:
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s23_i01:
			ChapterStub.EventToMiniGameSetRound(
				EventList.FLD_EVENT.FLD_EVENT_m_02_s24,
				EventList.FLD_EVENT.FLD_EVENT_m_02_s24_i01,
				BeBadge_SingleData.stage.MABSLA_DAYX_19 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s24:
			ChapterStub.SetFlag( (int)FLG.m_02_HASEGAWA );
			ChapterStub.SetStockBadge( 242 );
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s24_i01:
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s25:
			// m_02_s25, started from map 16, changes nothing here and returns false.
			break;
		//13回目
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s26_i02:
			if( ChapterStub.isFlagOFF( (int)FLG.m_02_s26 ) ){		//最初だけ説明イベント
				ChapterStub.SetFlag( (int)FLG.m_02_s26 );
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_02_s26 );
				return true;
			}			
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_02_s26_i01 );
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s26:
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s26_i01:
			ChapterStub.EventToMiniGameSetRound(
				EventList.FLD_EVENT.FLD_EVENT_m_02_s27,
				EventList.FLD_EVENT.FLD_EVENT_m_02_s27_i01,
				BeBadge_SingleData.stage.MABSLA_DAYX_18 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s27:
			ChapterStub.SetFlag( (int)FLG.m_02_RIVAL );
			ChapterStub.SetStockBadge( 232 );
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s27_i01:
			ChapterStub.FldEventNpcInit();
			break;
		//14回目
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s28_i02:
			if( ChapterStub.isFlagOFF( (int)FLG.m_02_s28 ) ){		//最初だけ説明イベント
				ChapterStub.SetFlag( (int)FLG.m_02_s28 );
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_02_s28 );
				return true;
			}			
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_m_02_s28_i01 );
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s28:
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s28_i01:
			ChapterStub.EventToMiniGameSetRound(
				EventList.FLD_EVENT.FLD_EVENT_m_02_s29,
				EventList.FLD_EVENT.FLD_EVENT_m_02_s29_i01,
				BeBadge_SingleData.stage.MABSLA_DAYX_20 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s29:
			ChapterStub.SetFlag( (int)FLG.m_02_ARK );
			ChapterStub.SetStockBadge( 234 );
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_02_s29_i01:
			ChapterStub.FldEventNpcInit();
			break;

		case EventList.FLD_EVENT.FLD_EVENT_m_01_060:	
			// Ending m_01_060 is what opens So002toEx001 inside the m_01_009 to m_01_030 window.
			// Outside that window the road stays at STOPNAME and map 18 plays m_01_060_i01
			// instead.
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.So002toEx001, FieldMapJump.FLD_PASSAGE.ALLPASS );	//極楽通行止め解除
			break;
		//再会
		case EventList.FLD_EVENT.FLD_EVENT_m_01_065:
		case EventList.FLD_EVENT.FLD_EVENT_m_01_069:
			return ChapterStub.EventChoice2( new EventManager.ChapterTalkCheckProc( EventChoiceB08_C02 ),
			KEYWORD_.KEYWORD_L.B8_C02_00,		//再会選択肢
			KEYWORD_.KEYWORD_L.B8_C02_01,		//戦う
			KEYWORD_.KEYWORD_L.B8_C02_02 );	//去る
		case EventList.FLD_EVENT.FLD_EVENT_m_01_066:	//戦闘を選択
			// The first time, the field's initial event is set to m_01_068, whose case sets flag
			// m_01_068 and gives the rewards. Once that flag is on, m_01_070 is set instead, and
			// it has no case here. Both branches start the same battle.
			if( ChapterStub.isFlagON( (int)FLG.m_01_068 ) ){
				ChapterStub.FldInitSetEvent( EventList.FLD_EVENT.FLD_EVENT_m_01_070 );
				ChapterStub.EventToBattle( BattleParam.eBattleID.B8_SPB_02 );			//特殊バトル2
			}else{
				ChapterStub.FldInitSetEvent( EventList.FLD_EVENT.FLD_EVENT_m_01_068 );
				ChapterStub.EventToBattle( BattleParam.eBattleID.B8_SPB_02 );			//特殊バトル2
			}
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_068:
			ChapterStub.SetFlag( (int)FLG.m_01_068 );
			// These rewards come once, because the m_01_068 flag set just above sends later
			// battles to m_01_070.
			ChapterStub.SetMasterBadge( 253 );
			ChapterStub.SetMasterBadge( 253 );
			ChapterStub.SetMasterBadge( 253 );
			ChapterStub.SetMasterBadge( 253 );
			ChapterStub.SetMasterBadge( 253 );
			ChapterStub.SetItemEquip( 552 );
			ChapterStub.SetMasterBadgeNoEffect( 265 );
			ChapterStub.SetMasterBadgeNoEffect( 266 );
			ChapterStub.SetMasterBadgeNoEffect( 267 );
			ChapterStub.SetMasterBadgeNoEffect( 268 );
			ChapterStub.SetMasterBadgeNoEffect( 269 );
			ChapterStub.SetMasterBadgeNoEffect( 270 );
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_050:
			// Closing Ea003toShopR here, together with the m_01_050 flag check in Move, ends the
			// map 16 trigger for m_02_s25.
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Ea003toShopR	, FieldMapJump.FLD_PASSAGE.STOP );		//通行止めにする
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We001toMk001	, FieldMapJump.FLD_PASSAGE.ALLPASS );	//最終防衛線への道を開く
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_055:
			// m_01_056 is set as the field's initial event before battle B8_SPB_01 starts.
			// m_01_055 itself is reached from map 36 or map 37.
			ChapterStub.FldInitSetEvent( EventList.FLD_EVENT.FLD_EVENT_m_01_056 );	//クリア後イベント
			ChapterStub.EventToBattle( BattleParam.eBattleID.B8_SPB_01 );			//特殊バトル1
			break;
		case EventList.FLD_EVENT.FLD_EVENT_m_01_056:
			// This closes Mk013toMk014 and clears root_Mk013, so the map 37 check no longer
			// matches. It then jumps to ce001, where map 0 plays m_01_finish through
			// m_01_finish_a.
			ChapterStub.SetFlag( (int)FLG.m_01_056 );
			ChapterStub.SetItemEquip( 549 );

			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk013toMk014, FieldMapJump.FLD_PASSAGE.STOP );
			ChapterStub.ResetFlag( (int)FLG.root_Mk013 );
			ChapterStub.SET_MAPJUMP( FieldMap.eIdx.ce001, 1025, 295, true );
			break;
		//ぶたイベント
		//Mk001：
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w01a:
			// Pig events w01 to w13 share this dispatch, and Fld_PigCheck is called afresh in each
			// test. If it is false and the map's BUTA flag is on, the c event follows. If it is
			// false and the flag is off, the d event follows. If it is true, the b event plays,
			// and its case returns false. Example on Mk001: check false with Mk001_BUTA on jumps
			// to w01c, which gives badge 253 and food 584 and opens Mk001toTop and Mk001toMk002.
			if( !ChapterStub.Fld_PigCheck() && ChapterStub.isFlagON( (int)FLG.Mk001_BUTA ) ){
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w01c );
				return true;
			}
			if( !ChapterStub.Fld_PigCheck() && ChapterStub.isFlagOFF( (int)FLG.Mk001_BUTA ) ){
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w01d );
				return true;
			}
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w01b );
			return true;
		//途中飛ばしの為
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w01b:
			// The b case changes nothing, so no road is opened and the Mk road ahead keeps the
			// status Init gave it.
			break;
		//ぶた出現
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w01c:
		{
			// Both c and d set b_08_w01 and open the same two roads; only c adds the badge and
			// food item.
			ChapterStub.SetMasterBadge( 253 );
			ChapterStub.SetItemFood( 584 );
			ChapterStub.SetFlag( (int)FLG.b_08_w01 );
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk001toTop		, FieldMapJump.FLD_PASSAGE.ALLPASS );
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk001toMk002	, FieldMapJump.FLD_PASSAGE.ALLPASS );
			ChapterStub.FldEventNpcInit();
		}
			break;
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w01d:
		{
			ChapterStub.SetFlag( (int)FLG.b_08_w01 );
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk001toTop		, FieldMapJump.FLD_PASSAGE.ALLPASS );
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk001toMk002	, FieldMapJump.FLD_PASSAGE.ALLPASS );
			ChapterStub.FldEventNpcInit();
		}
			break;

		//Mk002：
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w02a:
			// This is the same dispatch for map Mk002, keyed on Mk002_BUTA.
			if( !ChapterStub.Fld_PigCheck() && ChapterStub.isFlagON( (int)FLG.Mk002_BUTA ) ){
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w02c );
				return true;
			}
			if( !ChapterStub.Fld_PigCheck() && ChapterStub.isFlagOFF( (int)FLG.Mk002_BUTA ) ){
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w02d );
				return true;
			}
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w02b );
			return true;
		//途中飛ばしの為
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w02b:break;
		//ぶた出現
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w02c:
		{
			ChapterStub.SetMasterBadge( 253 );
			ChapterStub.SetItemFood( 588 );
			ChapterStub.SetFlag( (int)FLG.b_08_w02 );
			// From w02 to w12, each pig event opens only the road from its own Mk map to the next.
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk002toMk003	, FieldMapJump.FLD_PASSAGE.ALLPASS );
			ChapterStub.FldEventNpcInit();
		}
			break;
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w02d:
		{
			ChapterStub.SetFlag( (int)FLG.b_08_w02 );
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk002toMk003	, FieldMapJump.FLD_PASSAGE.ALLPASS );
			ChapterStub.FldEventNpcInit();
		}
			break;

		//Mk003：
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w03a:
			if( !ChapterStub.Fld_PigCheck() && ChapterStub.isFlagON( (int)FLG.Mk003_BUTA ) ){
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w03c );
				return true;
			}
			if( !ChapterStub.Fld_PigCheck() && ChapterStub.isFlagOFF( (int)FLG.Mk003_BUTA ) ){
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w03d );
				return true;
			}
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w03b );
			return true;
		//途中飛ばしの為
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w03b:break;
		//ぶた出現
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w03c:
		{
			ChapterStub.SetMasterBadge( 253 );
			ChapterStub.SetItemFood( 589 );
			ChapterStub.SetFlag( (int)FLG.b_08_w03 );
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk003toMk004	, FieldMapJump.FLD_PASSAGE.ALLPASS );
			ChapterStub.FldEventNpcInit();
		}
			break;
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w03d:
		{
			ChapterStub.SetFlag( (int)FLG.b_08_w03 );
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk003toMk004	, FieldMapJump.FLD_PASSAGE.ALLPASS );
			ChapterStub.FldEventNpcInit();
		}
			break;

		//Mk004：
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w04a:
			if( !ChapterStub.Fld_PigCheck() && ChapterStub.isFlagON( (int)FLG.Mk004_BUTA ) ){
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w04c );
				return true;
			}
			if( !ChapterStub.Fld_PigCheck() && ChapterStub.isFlagOFF( (int)FLG.Mk004_BUTA ) ){
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w04d );
				return true;
			}
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w04b );
			return true;
		//途中飛ばしの為
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w04b:break;
		//ぶた出現
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w04c:
		{
			ChapterStub.SetMasterBadge( 253 );
			ChapterStub.SetItemFood( 607 );
			ChapterStub.SetFlag( (int)FLG.b_08_w04 );
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk004toMk005	, FieldMapJump.FLD_PASSAGE.ALLPASS );
			ChapterStub.FldEventNpcInit();
		}
			break;
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w04d:
		{
			ChapterStub.SetFlag( (int)FLG.b_08_w04 );
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk004toMk005	, FieldMapJump.FLD_PASSAGE.ALLPASS );
			ChapterStub.FldEventNpcInit();
		}
			break;

		//Mk005：
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w05a:
			// This is the same dispatch for Mk005; its c case gives food 612 and opens
			// Mk005toMk006.
			if( !ChapterStub.Fld_PigCheck() && ChapterStub.isFlagON( (int)FLG.Mk005_BUTA ) ){
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w05c );
				return true;
			}
			if( !ChapterStub.Fld_PigCheck() && ChapterStub.isFlagOFF( (int)FLG.Mk005_BUTA ) ){
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w05d );
				return true;
			}
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w05b );
			return true;
		//途中飛ばしの為
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w05b:break;
		//ぶた出現
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w05c:
		{
			ChapterStub.SetMasterBadge( 253 );
			ChapterStub.SetItemFood( 612 );
			ChapterStub.SetFlag( (int)FLG.b_08_w05 );
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk005toMk006	, FieldMapJump.FLD_PASSAGE.ALLPASS );
			ChapterStub.FldEventNpcInit();
		}
			break;
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w05d:
		{
			ChapterStub.SetFlag( (int)FLG.b_08_w05 );
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk005toMk006	, FieldMapJump.FLD_PASSAGE.ALLPASS );
			ChapterStub.FldEventNpcInit();
		}
			break;

		//Mk006：
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w06a:
			if( !ChapterStub.Fld_PigCheck() && ChapterStub.isFlagON( (int)FLG.Mk006_BUTA ) ){
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w06c );
				return true;
			}
			if( !ChapterStub.Fld_PigCheck() && ChapterStub.isFlagOFF( (int)FLG.Mk006_BUTA ) ){
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w06d );
				return true;
			}
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w06b );
			return true;
		//途中飛ばしの為
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w06b:break;
		//ぶた出現
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w06c:
		{
			ChapterStub.SetMasterBadge( 253 );
			ChapterStub.SetItemFood( 613 );
			ChapterStub.SetFlag( (int)FLG.b_08_w06 );
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk006toMk007	, FieldMapJump.FLD_PASSAGE.ALLPASS );
			ChapterStub.FldEventNpcInit();
		}
			break;
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w06d:
		{
			ChapterStub.SetFlag( (int)FLG.b_08_w06 );
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk006toMk007	, FieldMapJump.FLD_PASSAGE.ALLPASS );
			ChapterStub.FldEventNpcInit();
		}
			break;

		//Mk007：
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w07a:
			if( !ChapterStub.Fld_PigCheck() && ChapterStub.isFlagON( (int)FLG.Mk007_BUTA ) ){
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w07c );
				return true;
			}
			if( !ChapterStub.Fld_PigCheck() && ChapterStub.isFlagOFF( (int)FLG.Mk007_BUTA ) ){
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w07d );
				return true;
			}
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w07b );
			return true;
		//途中飛ばしの為
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w07b:break;
		//ぶた出現
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w07c:
		{
			ChapterStub.SetMasterBadge( 253 );
			ChapterStub.SetItemFood( 593 );
			ChapterStub.SetFlag( (int)FLG.b_08_w07 );
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk007toMk008	, FieldMapJump.FLD_PASSAGE.ALLPASS );
			ChapterStub.FldEventNpcInit();
		}
			break;
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w07d:
		{
			ChapterStub.SetFlag( (int)FLG.b_08_w07 );
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk007toMk008	, FieldMapJump.FLD_PASSAGE.ALLPASS );
			ChapterStub.FldEventNpcInit();
		}
			break;

		//Mk008：
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w08a:
			if( !ChapterStub.Fld_PigCheck() && ChapterStub.isFlagON( (int)FLG.Mk008_BUTA ) ){
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w08c );
				return true;
			}
			if( !ChapterStub.Fld_PigCheck() && ChapterStub.isFlagOFF( (int)FLG.Mk008_BUTA ) ){
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w08d );
				return true;
			}
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w08b );
			return true;
		//途中飛ばしの為
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w08b:break;
		//ぶた出現
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w08c:
		{
			ChapterStub.SetMasterBadge( 253 );
			ChapterStub.SetItemFood( 594 );
			ChapterStub.SetFlag( (int)FLG.b_08_w08 );
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk008toMk009	, FieldMapJump.FLD_PASSAGE.ALLPASS );
			ChapterStub.FldEventNpcInit();
		}
			break;
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w08d:
		{
			ChapterStub.SetFlag( (int)FLG.b_08_w08 );
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk008toMk009	, FieldMapJump.FLD_PASSAGE.ALLPASS );
			ChapterStub.FldEventNpcInit();
		}
			break;

		//Mk009：
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w09a:
			// This is the same dispatch for Mk009, keyed on Mk009_BUTA.
			if( !ChapterStub.Fld_PigCheck() && ChapterStub.isFlagON( (int)FLG.Mk009_BUTA ) ){
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w09c );
				return true;
			}
			if( !ChapterStub.Fld_PigCheck() && ChapterStub.isFlagOFF( (int)FLG.Mk009_BUTA ) ){
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w09d );
				return true;
			}
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w09b );
			return true;
		//途中飛ばしの為
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w09b:break;
		//ぶた出現
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w09c:
		{
			ChapterStub.SetMasterBadge( 253 );
			ChapterStub.SetItemFood( 608 );
			ChapterStub.SetFlag( (int)FLG.b_08_w09 );
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk009toMk010	, FieldMapJump.FLD_PASSAGE.ALLPASS );
			ChapterStub.FldEventNpcInit();
		}
			break;
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w09d:
		{
			ChapterStub.SetFlag( (int)FLG.b_08_w09 );
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk009toMk010	, FieldMapJump.FLD_PASSAGE.ALLPASS );
			ChapterStub.FldEventNpcInit();
		}
			break;
		//Mk010：
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w10a:
			if( !ChapterStub.Fld_PigCheck() && ChapterStub.isFlagON( (int)FLG.Mk010_BUTA ) ){
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w10c );
				return true;
			}
			if( !ChapterStub.Fld_PigCheck() && ChapterStub.isFlagOFF( (int)FLG.Mk010_BUTA ) ){
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w10d );
				return true;
			}
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w10b );
			return true;
		//途中飛ばしの為
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w10b:break;
		//ぶた出現
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w10c:
		{
			ChapterStub.SetMasterBadge( 253 );
			ChapterStub.SetItemFood( 609 );
			ChapterStub.SetFlag( (int)FLG.b_08_w10 );
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk010toMk011	, FieldMapJump.FLD_PASSAGE.ALLPASS );
			ChapterStub.FldEventNpcInit();
		}
			break;
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w10d:
		{
			ChapterStub.SetFlag( (int)FLG.b_08_w10 );
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk010toMk011	, FieldMapJump.FLD_PASSAGE.ALLPASS );
			ChapterStub.FldEventNpcInit();
		}
			break;
		//Mk011：
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w11a:
			if( !ChapterStub.Fld_PigCheck() && ChapterStub.isFlagON( (int)FLG.Mk011_BUTA ) ){
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w11c );
				return true;
			}
			if( !ChapterStub.Fld_PigCheck() && ChapterStub.isFlagOFF( (int)FLG.Mk011_BUTA ) ){
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w11d );
				return true;
			}
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w11b );
			return true;
		//途中飛ばしの為
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w11b:break;
		//ぶた出現
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w11c:
		{
			ChapterStub.SetMasterBadge( 253 );
			ChapterStub.SetItemFood( 618 );
			ChapterStub.SetFlag( (int)FLG.b_08_w11 );
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk011toMk012	, FieldMapJump.FLD_PASSAGE.ALLPASS );
			ChapterStub.FldEventNpcInit();
		}
			break;
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w11d:
		{
			ChapterStub.SetFlag( (int)FLG.b_08_w11 );
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk011toMk012	, FieldMapJump.FLD_PASSAGE.ALLPASS );
			ChapterStub.FldEventNpcInit();
		}
			break;

		//Mk012：
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w12a:
			if( !ChapterStub.Fld_PigCheck() && ChapterStub.isFlagON( (int)FLG.Mk012_BUTA ) ){
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w12c );
				return true;
			}
			if( !ChapterStub.Fld_PigCheck() && ChapterStub.isFlagOFF( (int)FLG.Mk012_BUTA ) ){
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w12d );
				return true;
			}
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w12b );
			return true;
		//途中飛ばしの為
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w12b:break;
		//ぶた出現
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w12c:
		{
			ChapterStub.SetMasterBadge( 253 );
			ChapterStub.SetItemFood( 620 );
			ChapterStub.SetFlag( (int)FLG.b_08_w12 );
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk012toMk013	, FieldMapJump.FLD_PASSAGE.ALLPASS );
			ChapterStub.FldEventNpcInit();
		}
			break;
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w12d:
		{
			ChapterStub.SetFlag( (int)FLG.b_08_w12 );
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk012toMk013	, FieldMapJump.FLD_PASSAGE.ALLPASS );
			ChapterStub.FldEventNpcInit();
		}
			break;

		//Mk013：
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w13a:
			// This is the same dispatch for Mk013, but its c and d cases end differently from the
			// others.
			if( !ChapterStub.Fld_PigCheck() && ChapterStub.isFlagON( (int)FLG.Mk013_BUTA ) ){
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w13c );
				return true;
			}
			if( !ChapterStub.Fld_PigCheck() && ChapterStub.isFlagOFF( (int)FLG.Mk013_BUTA ) ){
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w13d );
				return true;
			}
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_08_w13b );
			return true;
		//途中飛ばしの為
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w13b:break;
		//ぶた出現
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w13c:
		{
			ChapterStub.SetMasterBadge( 253 );
			ChapterStub.SetItemFood( 616 );
			ChapterStub.SetFlag( (int)FLG.b_08_w13 );
			// w13 sets Mk013toMk014 to STOPNAME rather than ALLPASS. Its b_08_w13 flag is what
			// lets map 36 start m_01_055 on that road.
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk013toMk014	, FieldMapJump.FLD_PASSAGE.STOPNAME );
			ChapterStub.FldEventNpcInit();
		}
			break;
		case EventList.FLD_EVENT.FLD_EVENT_b_08_w13d:
		{
			ChapterStub.SetFlag( (int)FLG.b_08_w13 );
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Mk013toMk014	, FieldMapJump.FLD_PASSAGE.STOPNAME );
			ChapterStub.FldEventNpcInit();
		}
			break;
			
		//宝箱のやつ
		case EventList.FLD_EVENT.FLD_EVENT_m_01_box:
			// The chapter-item flag is set first, whichever reward follows. When the check for
			// equipment 557 with count 1 passes, master badge 250 is given in its place.
			ChapterStub.SetFlag( (int)FLG.b_08_ChapterItem_01 );
			//要求の器具を持っていた場合、バッチだけ与える
			if( ChapterStub.CheickItemEquipHave( 557 , 1 ) ){
				ChapterStub.SetMasterBadge( 250 );
			}else{
				//器材与える
				ChapterStub.SetItemEquip( 557 );
			}
			ChapterStub.FldEventNpcInit();
			break;
		}

		// Events with no case here, and cases ending in break, reach this false return.
		return false;
	}
	//フラグ
	public enum FLG
	{
		/// <summary>
		/// These are the chapter's flag ids, cast to int for every ChapterStub flag call. Values
		/// run without gaps from 0 to 127 and are not in event order. A new flag needs the next
		/// free number, and renumbering a member changes which id the existing calls read and
		/// write.
		/// </summary>
		b_08_GameClear 		= 0,
		b_08_ChapterItem_01	= 1,	//チャプタ8：初期遺失物獲得フラグ
		
		m_01_003			= 2,
		m_01_007			= 3,
		m_01_009			= 4,
		m_01_010			= 5,
		m_01_011			= 6,
		m_01_012			= 7,
		m_02_WEST			= 8,
		m_02_RIVAL			= 9,
				
		/// <summary>
		/// b_08_w01 to b_08_w13 are set by both the c and d case of each pig event. Only b_08_w13
		/// is tested in this class, by the map 36 check.
		/// </summary>
		b_08_w01			= 10,
		b_08_w02			= 11,
		b_08_w03			= 12,
		b_08_w04			= 13,
		b_08_w05			= 14,
		b_08_w06			= 15,
		b_08_w07			= 16,
		b_08_w08			= 17,
		b_08_w09			= 18,
		b_08_w10			= 19,
		b_08_w11			= 20,
		b_08_w12			= 21,
		b_08_w13			= 22,
		
		b_08_Bit_01			= 23,
		b_08_Bit_02			= 24,
		b_08_Bit_03			= 25,
		b_08_Bit_04			= 26,
		b_08_Bit_05			= 27,
		b_08_Bit_06			= 28,
		
		/// <summary>
		/// ankoku_close guards the ankoku_open event and is cleared between entries, while
		/// ankoku_open guards the ankoku_close event and is never cleared here.
		/// </summary>
		ankoku_open			= 29,
		ankoku_close		= 30,
		DarkRamen_OPEN		= 31,

		m_01_013			= 32,
		m_01_014			= 33,
		m_01_016			= 34,
		
		m_01_018			= 35,
		m_01_020			= 36,
		m_01_022			= 37,
		m_01_024			= 38,
		
		m_01_015			= 39,
		m_01_017			= 40,
		m_01_019			= 41,
		m_01_021			= 42,
		m_01_023			= 43,

		m_01_024_i01		= 44,

		m_01_HERO_BATTLE	= 45,
		m_01_029			= 46,
		/// <summary>
		/// This flag, with m_01_009, splits most of the map 18 and map 19 checks into a
		/// before-and-after pair.
		/// </summary>
		m_01_030			= 47,
		m_01_002			= 48,
		m_01_004			= 49,
		m_01_003_i03		= 50,
		m_01_008			= 51,
		m_01_025			= 52,
		m_01_026			= 53,
		
		b_08_w01b			= 54,
		b_08_w01c			= 55,
		//キャラ単位でもらう
		m_01_SHIKI			= 56,
		m_01_BEAT			= 57,
		m_01_MINA			= 58,
		m_01_AI				= 59,
		m_01_STAFF			= 60,
		m_01_SOUTA			= 61,
		m_01_NAO			= 62,
		m_01_SALESMAN		= 63,
		m_01_OUJI			= 64,
		m_01_JOSHUA			= 65,
		//--------------------- 
		m_02_MINA			= 66,
		m_02_NAO			= 67,
		m_02_OUJI			= 68,
		m_02_AI				= 69,
		m_02_STAFF			= 70,
		m_02_DJ				= 71,
		m_02_SALESMAN		= 72,
		m_02_MIDDLE			= 73,
		m_02_NORTH			= 74,
		m_02_SOUTA			= 75,
		m_02_HASEGAWA		= 76,
		m_02_ARK			= 77,
		
		m_02_s01			= 78,
		m_02_s03			= 79,
		m_02_s05			= 80,
		m_02_s07			= 81,
		m_02_s09			= 82,
		m_02_s11			= 83,
		m_02_s13			= 84,
		m_02_s15			= 85,
		m_02_s17			= 86,
		m_02_s19			= 87,
		m_02_s21			= 88,
		m_02_s23			= 89,
		m_02_s25			= 90,
		m_02_s26			= 91,
		m_02_s28			= 92,
		
		m_01_050			= 93,
		m_01_050_i01		= 94,
		m_01_051			= 95,
		m_01_052			= 96,
		m_01_053			= 97,
		m_01_054			= 98,
		m_01_054_i01		= 99,
		m_01_054_i02		= 100,
		m_01_055			= 101,
		m_01_056			= 102,
		m_01_060			= 103,
		m_01_060_i01		= 104,
		
		m_01_061			= 105,
		m_01_062			= 106,
		m_01_063			= 107,
		m_01_064			= 108,
		m_01_068			= 109,

		/// <summary>
		/// Move sets each of these when Fld_PigCheck is true on the matching Mk map, and the pig
		/// events read them to choose between the c and d outcomes.
		/// </summary>
		Mk001_BUTA			= 110,
		Mk002_BUTA			= 111,
		Mk003_BUTA			= 112,
		Mk004_BUTA			= 113,
		Mk005_BUTA			= 114,
		Mk006_BUTA			= 115,
		Mk007_BUTA			= 116,
		Mk008_BUTA			= 117,
		Mk009_BUTA			= 118,
		Mk010_BUTA			= 119,
		Mk011_BUTA			= 120,
		Mk012_BUTA			= 121,
		Mk013_BUTA			= 122,
		
		/// <summary>
		/// Move on map 0 sets each of these once, so m_01_finish can play after m_01_056 and again
		/// after m_01_030.
		/// </summary>
		m_01_finish_a		= 123,
		m_01_finish_b		= 124,
		
		/// <summary>
		/// Move sets these route flags when the matching road is entered, and map 37 reads them.
		/// EventEnd clears root_No005 in the m_01_003_i02 and m_01_007 cases, and root_Mk013 in the
		/// m_01_056 case.
		/// </summary>
		root_No005			= 125,
		root_Mk013			= 126,
		/// <summary>
		/// Init sets this each time the first-time path runs.
		/// </summary>
		GameClearFirst		= 127,
	}
	
}
