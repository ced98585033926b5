/*
 * Drives one chapter's story through numbered progress flags kept by ChapterStub. Init sets the
 * start state. PreMove and Move check the current FldMap and flag states in a fixed order; on the
 * first match they set a one-shot flag, call MoveToEvent and return true, so at most one event
 * starts per call. EventEnd runs when the event in EventNum finishes: it gives items and badges,
 * opens passages, swaps the fixed noise-symbol tables, chains to follow-up events, or opens
 * keyword menus whose picks EventChoiceE02_C01 and EventChoiceE02_C02 resolve. Flags set by one
 * method are the ones the others test, so the chapter moves forward as a chain across all of them.
 */
using UnityEngine;

public class ChapterE2 {

	/// <summary>
	/// ÉtÉâÉOíËã`
	/// </summary>
	public enum FLG
	{
		/// <summary>
		/// Each member's value is the flag index that is cast to int and passed to
		/// ChapterStub.SetFlag, isFlagON and isFlagOFF. Move also uses some of these indices as
		/// bare numbers, so the values must not change.
		/// </summary>
		e_02_GameClear						= 000,
		e_02_ChapterItem_01					= 001,
		e_02_001_w01						= 002,
		e_02_004							= 003,
		e_02_007							= 004,
		e_02_009							= 005,
		e_02_011							= 006,
		e_02_011_i01						= 007,
		e_02_014							= 008,
		e_02_Bit_01							= 009,
		e_02_Bit_02							= 010,
		e_02_Bit_03							= 011,
		e_02_Bit_04							= 012,
		e_02_Bit_05							= 013,
		e_02_Bit_06							= 014,
		e_02_Bit_07							= 015,
		e_02_Bit_08							= 016,
		e_02_Bit_09							= 017,
		e_02_Bit_10							= 018,
		e_02_Bit_11							= 019,
		e_02_Bit_12							= 020,
		e_02_Bit_13							= 021,
		e_02_Bit_14							= 022,
		e_02_Bit_15							= 023,
		e_02_Bit_16							= 024,
		e_02_Bit_17							= 025,
		e_02_Bit_18							= 026,
		e_02_Bit_19							= 027,
		e_02_Bit_20							= 028,
		e_02_Bit_21							= 029,
		e_02_Bit_22							= 030,
		e_02_Bit_23							= 031,
		/// <summary>
		/// Move tests this flag as the raw index 32, and e_02_003 below as 33.
		/// </summary>
		e_02_002							= 032,
		e_02_003							= 033,
		e_02_005							= 034,
		e_02_006_i01						= 035,
		e_02_006_i02						= 036,
		e_02_006_i03						= 037,
		e_02_006_i04						= 038,
		e_02_006_i05						= 039,
		e_02_006_i06						= 040,
		tutrial_equip						= 041,
		e_02_008							= 042,
		e_02_008_w03						= 043,
		e_02_009_i01						= 044,
		e_02_010							= 045,
		e_02_011_w01						= 046,
		e_02_012							= 047,
		e_02_015							= 048,
		e_02_016							= 049,
		/// <summary>
		/// These are the flags named in so001_posTbl. PreMove starts e_02_008_w03 when exactly one
		/// of MOYAI0 and MOYAI1 is on, and e_02_009 when both are on.
		/// </summary>
		e_02_MOYAI0							= 050,
		e_02_MOYAI1							= 051,
		e_02_MOYAI2							= 052,
		/// <summary>
		/// These three are the flags named in so002_posTbl. Move tests them as raw 53, 54 and 55
		/// before e_02_004, and PreMove turns each one into its own itm01 to itm03 event.
		/// </summary>
		e_02_so002_01						= 053,
		e_02_so002_02						= 054,
		e_02_so002_03						= 055,
		e_02_itm01							= 056,
		e_02_itm02							= 057,
		e_02_itm03							= 058,
		e_02_itm04							= 059,
		e_02_itm05							= 060,
		tutrial_sticker						= 061,
		
	};	

	/// <summary>
	/// fsm_so002ÇÃìÆÇ≠âıÇÃà íuêßå‰
	/// </summary>
	public static readonly FieldNSymbolMgr.FixNoiseTbl[]	so002_posTbl = {
			new FieldNSymbolMgr.FixNoiseTbl(505, 285, (int)FLG.e_02_so002_01, 88),
			new FieldNSymbolMgr.FixNoiseTbl(545, 260, (int)FLG.e_02_so002_02, 89),
			new FieldNSymbolMgr.FixNoiseTbl(590, 270, (int)FLG.e_02_so002_03, 90),
	};
	
	/// <summary>
	/// fsm_so001ÇÃìÆÇ≠âıÇÃà íuêßå‰
	/// </summary>
	public static readonly FieldNSymbolMgr.FixNoiseTbl[]	so001_posTbl = {
			new FieldNSymbolMgr.FixNoiseTbl(635, 1480,(int)FLG.e_02_MOYAI0, -1),	// simábóÁÇÃëå1åÆ
			new FieldNSymbolMgr.FixNoiseTbl(690, 1450,(int)FLG.e_02_MOYAI1, -1),	// simábóÁÇÃëå2åÆ
	};
	

	/// <summary>
	/// Noise-symbol setup for the so002 map, built from so002_posTbl. The count argument comes from
	/// the table's Length, so the two stay matched. EventEnd installs this after e_02_003. The last
	/// entry holds IMD_MAX, zero values and a null table.
	/// </summary>
	public static readonly FieldNSymbolMgr.FixNoiseData[]	FixNoiseDataE2_01		 =
		new FieldNSymbolMgr.FixNoiseData[]{
		new FieldNSymbolMgr.FixNoiseData(
			FieldMap.eIdx.so002,
			8u,
			0u,
			so002_posTbl.Length, so002_posTbl),
		new FieldNSymbolMgr.FixNoiseData( FieldMap.eIdx.IMD_MAX, 0u, 0u, 0, null ),
	};
	
	/// <summary>
	/// Same layout for the so001 map, built from so001_posTbl. EventEnd swaps it in after
	/// tutrial_gameover.
	/// </summary>
	public static readonly FieldNSymbolMgr.FixNoiseData[]	FixNoiseDataE2_02		 =
		new FieldNSymbolMgr.FixNoiseData[]{
		new FieldNSymbolMgr.FixNoiseData(
			FieldMap.eIdx.so001,
			32u,
			0u,
			so001_posTbl.Length, so001_posTbl),
		new FieldNSymbolMgr.FixNoiseData( FieldMap.eIdx.IMD_MAX, 0u, 0u, 0, null ),
	};

	/// <summary>
	/// èâä˙âª
	/// </summary>
	public static void Init()
	{
		// Holding treasure 712 with count 1 sets GameClear. Later, GameClear turns the itm01 to
		// itm04 rewards into master badge 250, and it lets e_02_009_w01 lead on to e_02_box.
		if( ChapterStub.CheickItemTreasureHave(712, 1) ){
			ChapterStub.SetFlag( (int)FLG.e_02_GameClear );
		}
		
		ChapterStub.FldInitSetMap( FieldMap.eIdx.so002 );
		
		// Every passage starts as STOP. Later, e_02_004 opens So001toSo002 and e_02_009 opens
		// Ce004toSo001.
		ChapterStub.FldInitSetRoadAllSet( FieldMapJump.FLD_PASSAGE.STOP );
		
		// e_02_001 is the opening event. Its EventEnd case queues mail01 and calls
		// SetMenuMapExcalmationFlg for ce004.
		ChapterStub.FldInitSetEvent( EventList.FLD_EVENT.FLD_EVENT_e_02_001 );

		ChapterStub.FldInitSetComicEvent( FlashDef.IDX.CATCH_E2 );
		
		ChapterStub.FldInitSetPlayerXY( 1130, 95 );
	}
	
	/// <summary>
	/// PreMove...
	/// </summary>
	public static bool PreMove()
	{
		// Within each map the checks run in order and the first hit wins. The flag is set before
		// MoveToEvent, so each trigger fires only once.
		if( Global.GetFieldParam().FldMap == 18 ){

			// Once a so002 flag from so002_posTbl is on, it starts its matching itm event once;
			// the itm flag in the second test stops a repeat.
			if( ChapterStub.isFlagON( (int)FLG.e_02_so002_01 ) &&
				ChapterStub.isFlagOFF( (int)FLG.e_02_itm01 ) )
			{
				ChapterStub.SetFlag( (int)FLG.e_02_itm01 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_02_itm01 );
				return true;
			}
			
			if( ChapterStub.isFlagON( (int)FLG.e_02_so002_02 ) &&
				ChapterStub.isFlagOFF( (int)FLG.e_02_itm02 ) )
			{
				ChapterStub.SetFlag( (int)FLG.e_02_itm02 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_02_itm02 );
				return true;
			}
			
			if( ChapterStub.isFlagON( (int)FLG.e_02_so002_03 ) &&
				ChapterStub.isFlagOFF( (int)FLG.e_02_itm03 ) )
			{
				ChapterStub.SetFlag( (int)FLG.e_02_itm03 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_02_itm03 );
				return true;
			}
		}


		if( Global.GetFieldParam().FldMap == 17 ){

			// The e_02_007 flag is set only when the e_02_007 event ends, so the equip tutorial
			// follows that event once.
			if( ChapterStub.isFlagON( (int)FLG.e_02_007 ) &&
				ChapterStub.isFlagOFF( (int)FLG.tutrial_equip ) )
			{
				ChapterStub.SetFlag( (int)FLG.tutrial_equip );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_tutrial_equip );
				return true;
			}
			
			// Fires when exactly one MOYAI flag is on. With MOYAI0 on and MOYAI1 off, the OR is
			// true and the negated AND is true, so the event starts. With both on, the negated AND
			// is false and the next check takes over. Move can also set e_02_008_w03, and either
			// path blocks the other.
			if( (ChapterStub.isFlagON( (int)FLG.e_02_MOYAI0 ) || 
				 ChapterStub.isFlagON( (int)FLG.e_02_MOYAI1 ))
				&&
				( !(ChapterStub.isFlagON( (int)FLG.e_02_MOYAI0 ) &&
				    ChapterStub.isFlagON( (int)FLG.e_02_MOYAI1 ) )
				&& 
				ChapterStub.isFlagOFF( (int)FLG.e_02_008_w03 ) )
			){
				ChapterStub.SetFlag( (int)FLG.e_02_008_w03 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_02_008_w03  );
				return true;
			}
			
			
			// With both MOYAI flags on, e_02_009 starts once; its EventEnd opens Ce004toSo001.
			if( ChapterStub.isFlagON( (int)FLG.e_02_MOYAI0 ) &&
				ChapterStub.isFlagON( (int)FLG.e_02_MOYAI1 ) &&
				ChapterStub.isFlagOFF( (int)FLG.e_02_009 )
			){
				ChapterStub.SetFlag( (int)FLG.e_02_009 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_02_009 );
				return true;
			}
			
			// The sticker tutorial needs e_02_009, which the check above sets while returning, so
			// it can only run on a later call.
			if( ChapterStub.isFlagON( (int)FLG.e_02_009 ) &&
				ChapterStub.isFlagOFF( (int)FLG.tutrial_sticker ) )
			{
				ChapterStub.SetFlag( (int)FLG.tutrial_sticker );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_tutrial_sticker );
				return true;
			}
		}

		if( Global.GetFieldParam().FldMap == 3 ){

			// e_02_itm04 is set when the itm04 event ends; e_02_014 queues that event along with
			// its battle. e_02_015 then follows on map 3.
			if( ChapterStub.isFlagON( (int)FLG.e_02_itm04 ) &&
				ChapterStub.isFlagOFF( (int)FLG.e_02_015 ) )
			{
				ChapterStub.SetFlag( (int)FLG.e_02_015 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_02_015 );
				return true;
			}
			
			// e_02_itm05 leads to e_02_016, whose end starts the COMIC_E2_END chapter-end comic.
			if( ChapterStub.isFlagON( (int)FLG.e_02_itm05 ) &&
				ChapterStub.isFlagOFF( (int)FLG.e_02_016 ) )
			{
				ChapterStub.SetFlag( (int)FLG.e_02_016 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_02_016 );
				return true;
			}
		}
		
		return false;
	}
	
	
	public static bool Move()
	{
		if( Global.GetFieldParam().FldMap == 18 )
		{
			// 32 and 33 are the FLG values of e_02_002 and e_02_003.
			if( ChapterStub.isFlagOFF(32) && 
				ChapterStub.isSquare(135, 0, 195, 200))
			{
				ChapterStub.SetFlag(32);
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_02_002 );
				return true;
			}
			
			// Runs only after e_02_002 has run, and only once isScanEnd(-2) holds.
			if( ChapterStub.isFlagON(32) &&
				ChapterStub.isFlagOFF(33) &&
				ChapterStub.isScanEnd( -2 ) )
			{
				ChapterStub.SetFlag(33);
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_02_003 );
				return true;
			}
			
			// 53 to 55 are e_02_so002_01 to e_02_so002_03. The passage opens before the event
			// starts, so it is open whatever the event then does.
			if( ChapterStub.isFlagON(33) &&
				ChapterStub.isFlagON(53) &&
				ChapterStub.isFlagON(54) &&
				ChapterStub.isFlagON(55) &&
				ChapterStub.isFlagOFF( (int)FLG.e_02_004 ) )
			{
				ChapterStub.SetFlag( (int)FLG.e_02_004 );
				ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.So001toSo002, FieldMapJump.FLD_PASSAGE.ALLPASS );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_02_004 );
				return true;
			}
		}
		
		if( Global.GetFieldParam().FldMap == 17 )
		{
			// Nothing else gates this check, so it fires on the first call on map 17. While the
			// flag is off, Move returns here, so every later check on this map needs it set.
			if( ChapterStub.isFlagOFF((int)FLG.e_02_005)){
				ChapterStub.SetFlag( (int)FLG.e_02_005 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_02_005 );
				return true;
			}
			
			if( ChapterStub.isSquare(0, 1400, 290, 1480)
				&& ChapterStub.isFlagOFF((int)FLG.e_02_008 )){
				ChapterStub.SetFlag( (int)FLG.e_02_008 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_02_008 );
				return true;
			}

			// This is Move's own path to e_02_008_w03, alongside PreMove's. The e_02_009 test
			// shuts it off once both MOYAI flags have been handled.
			if( ChapterStub.isFlagON((int)FLG.e_02_008) &&
				ChapterStub.isFlagOFF((int)FLG.e_02_008_w03) &&
				ChapterStub.isFlagOFF((int)FLG.e_02_009) &&
				ChapterStub.isSquare(0, 1060, 1400, 1600) &&
				ChapterStub.isScanEnd( -2 ) )
			{
				ChapterStub.SetFlag( (int)FLG.e_02_008_w03 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_02_008_w03 );
				return true;
			}			
			
			// Fires on entering the Ce004toSo001 passage that e_02_009's end opened. Its EventEnd
			// then jumps the player to ce004.
			if( ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce004toSo001) &&
				ChapterStub.isFlagON((int)FLG.e_02_009) && 
				ChapterStub.isFlagOFF((int)FLG.e_02_009_i01)){
			
				ChapterStub.SetFlag( (int)FLG.e_02_009_i01 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_02_009_i01 );					
				return true;
			}
			
			// Needs no flag but its own, only isScanEnd(23). Its EventEnd jumps straight on to
			// e_02_012.
			if( ChapterStub.isFlagOFF((int)FLG.e_02_011_w01) &&
				ChapterStub.isScanEnd(23) ){
			
				ChapterStub.SetFlag( (int)FLG.e_02_011_w01 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_02_011_w01 );					
				return true;
			}
		}

		
		if( Global.GetFieldParam().FldMap == 3 )
		{
			
			// The first call on map 3 also reinitialises the noise symbols before e_02_010 starts.
			if( ChapterStub.isFlagOFF((int)FLG.e_02_010))
			{
				ChapterStub.SetFlag( (int)FLG.e_02_010 );
				ChapterStub.FldNoiseSymbolInit();
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_02_010 );
				return true;
			}
			
			if( ChapterStub.isSquare(10, 0, 1200, 360) &&
			    ChapterStub.isFlagOFF((int)FLG.e_02_011) &&
				ChapterStub.isScanEnd( -2 ))
			{
				ChapterStub.SetFlag( (int)FLG.e_02_011 );
				ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_e_02_011 );
				return true;
			}
		}
		
		return false;
	}

	/// <summary>
	/// EventChoice
	/// </summary>
	public static bool EventChoiceE02_C01()
	{
		// choiceTbl indexed by choice gives the keyword picked in the menu that EventEnd built. A
		// keyword not matched here returns false.
		switch( EventManager.instance.choiceTbl[ EventManager.instance.choice ] ){
		case KEYWORD_.KEYWORD_L.E2_C01_01:
			// The first pick of E2_C01_01 gives i01 and sets its flag; every later pick gives i05.
			if( ChapterStub.isFlagOFF( (int)FLG.e_02_006_i01 ) ){
				ChapterStub.SetFlag( (int)FLG.e_02_006_i01 );
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_02_006_i01 );
				return true;
			}
			
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_02_006_i05 );
			return true;
			
		case KEYWORD_.KEYWORD_L.E2_C01_02:
			ChapterStub.SetFlag( (int)FLG.e_02_006_i02 );
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_02_006_i02 );
			return true;

		case KEYWORD_.KEYWORD_L.E2_C01_03:
			ChapterStub.SetFlag( (int)FLG.e_02_006_i03 );
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_02_006_i03 );
			return true;

		// E2_C01_05 sets the i04 flag, not i05. The four i flags decide how large a menu EventEnd
		// rebuilds.
		case KEYWORD_.KEYWORD_L.E2_C01_05:
			ChapterStub.SetFlag( (int)FLG.e_02_006_i04 );
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_02_006_i04 );
			return true;

		// Sets no flag here; e_02_007's own EventEnd case sets it and gives the rewards.
		case KEYWORD_.KEYWORD_L.E2_C01_04:
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_02_007 );
			return true;
		}
		return false;
	}

	/// <summary>
	/// EventChoice
	/// </summary>
	public static bool EventChoiceE02_C02()
	{
		switch( EventManager.instance.choiceTbl[ EventManager.instance.choice ] ){
		case KEYWORD_.KEYWORD_L.E2_C02_01:
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_02_011_i02 );
			return true;
			
		case KEYWORD_.KEYWORD_L.E2_C02_02:
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_02_011_i03 );
			return true;

		case KEYWORD_.KEYWORD_L.E2_C02_03:
			// i04 is offered only while e_02_012 is off; after that, the same pick leads to i06.
			if( ChapterStub.isFlagOFF( (int)FLG.e_02_012 ) ){
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_02_011_i04 );
				return true;
			}
			
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_02_011_i06 );
			return true;

		// E2_C02_04 appears only in the two-item menu that is offered once e_02_012 is set.
		case KEYWORD_.KEYWORD_L.E2_C02_04:
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_02_013 );
			return true;
		}
		return false;
	}
	
	
	/// <summary>
	/// Cases that break return false. Cases that jump on or start a touch step return true, and
	/// menu cases return the result of the EventChoice call.
	/// </summary>
	public static bool EventEnd()
	{
		switch( (EventList.FLD_EVENT)Global.GetFieldParam().EventNum )
		{
		case EventList.FLD_EVENT.FLD_EVENT_e_02_001:
			ChapterStub.FldSetMailEvent( EventList.FLD_EVENT.FLD_EVENT_e_02_mail01 );
			ChapterStub.SetMenuMapExcalmationFlg( FieldMap.eIdx.ce004 );
			break;
			
		case EventList.FLD_EVENT.FLD_EVENT_e_02_001_w01:
			ChapterStub.SetFlag( (int)FLG.e_02_001_w01 );
			ChapterStub.FldEventNpcInit();
			break;
			
		case EventList.FLD_EVENT.FLD_EVENT_e_02_002:
			// Also sets e_02_001_w01, so that flag ends up on whether or not the w01 event ran.
			ChapterStub.SetFlag( (int)FLG.e_02_001_w01 );
			ChapterStub.SetItemTreasure( 764 );
			ChapterStub.FldEventNpcInit();
			break;
			
		case EventList.FLD_EVENT.FLD_EVENT_e_02_003:
			// Installs the so002 table and reinitialises the symbols, which brings in the
			// so002_posTbl flags that Move needs for e_02_004.
			ChapterStub.FldSetFixNoiseDataTbl( FixNoiseDataE2_01 );
			ChapterStub.FldNoiseSymbolInit();
			ChapterStub.SetItemTreasure( 765 );
			break;
			
		case EventList.FLD_EVENT.FLD_EVENT_e_02_004:
			ChapterStub.SetMasterBadge( 250 );
			ChapterStub.SetItemTreasure( 774 );
			ChapterStub.FldEventNpcInit();
			break;
			
		case EventList.FLD_EVENT.FLD_EVENT_e_02_005:
			// Jumps on to e_02_006 only when EventObjectsLeave returns false; true is returned
			// either way.
			if( ChapterStub.EventObjectsLeave() ){
				
			}else{
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_02_006 );
			}
			return true;
			
		case EventList.FLD_EVENT.FLD_EVENT_e_02_006:
		case EventList.FLD_EVENT.FLD_EVENT_e_02_006_i01:
		case EventList.FLD_EVENT.FLD_EVENT_e_02_006_i02:
		case EventList.FLD_EVENT.FLD_EVENT_e_02_006_i03:
		case EventList.FLD_EVENT.FLD_EVENT_e_02_006_i04:
		case EventList.FLD_EVENT.FLD_EVENT_e_02_006_i05:
			// Each of these events ends back at this menu, rebuilt from the flags set in
			// EventChoiceE02_C01. With all four i flags on, E2_C01_04 is added, which leads to
			// e_02_007; with i02 on, E2_C01_03 is added. Example: i01 and i02 on, i03 off gives
			// EventChoice4 with 00, 01, 02, 05 and 03. Each call passes one more keyword than its
			// number, starting with E2_C01_00.
			if( ChapterStub.isFlagON( (int)FLG.e_02_006_i01) &&
				ChapterStub.isFlagON( (int)FLG.e_02_006_i02) && 
				ChapterStub.isFlagON( (int)FLG.e_02_006_i03) &&
				ChapterStub.isFlagON( (int)FLG.e_02_006_i04) ){
				return ChapterStub.EventChoice5( 
					EventChoiceE02_C01,
					KEYWORD_.KEYWORD_L.E2_C01_00,
					KEYWORD_.KEYWORD_L.E2_C01_01,
					KEYWORD_.KEYWORD_L.E2_C01_02,
					KEYWORD_.KEYWORD_L.E2_C01_05,
					KEYWORD_.KEYWORD_L.E2_C01_03,
					KEYWORD_.KEYWORD_L.E2_C01_04
				);
			}else if( ChapterStub.isFlagON( (int)FLG.e_02_006_i02) ){
				return ChapterStub.EventChoice4( 
					EventChoiceE02_C01,
					KEYWORD_.KEYWORD_L.E2_C01_00,
					KEYWORD_.KEYWORD_L.E2_C01_01,
					KEYWORD_.KEYWORD_L.E2_C01_02,
					KEYWORD_.KEYWORD_L.E2_C01_05,
					KEYWORD_.KEYWORD_L.E2_C01_03
				);
			}else if( ChapterStub.isFlagOFF( (int)FLG.e_02_006_i02) ){
				return ChapterStub.EventChoice3(
					EventChoiceE02_C01,
					KEYWORD_.KEYWORD_L.E2_C01_00,
					KEYWORD_.KEYWORD_L.E2_C01_01,
					KEYWORD_.KEYWORD_L.E2_C01_02,
					KEYWORD_.KEYWORD_L.E2_C01_05
				);
			}
			break;
			
		case EventList.FLD_EVENT.FLD_EVENT_e_02_007:
			// Grants the chapter's equip-tutorial rewards and sets e_02_007, which PreMove needs
			// on map 17.
			ChapterStub.SetItemTreasure( 757 );
			ChapterStub.SetItemTreasure( 705 );
			ChapterStub.SetStockBadge( 267 );
			ChapterStub.SetFlag( (int)FLG.e_02_007 );
			ChapterStub.FldEventNpcInit();
			break;
			
		case EventList.FLD_EVENT.FLD_EVENT_e_02_008:
			// Jumps to tutrial_gameover only when EventObjectsLeave returns false; true is
			// returned either way.
			if( ChapterStub.EventObjectsLeave() ){
				
			}else{
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_tutrial_gameover );
			}
			return true;
			
		case EventList.FLD_EVENT.FLD_EVENT_tutrial_gameover:			
			// Advances chapter progress, then swaps in the so001 table before the symbols and NPCs
			// are reinitialised.
			ChapterStub.FldCapterProgressInc();
			ChapterStub.FldSetFixNoiseDataTbl( FixNoiseDataE2_02 );
			ChapterStub.FldNoiseSymbolInit();
			ChapterStub.FldEventNpcInit();
			break;
			
		case EventList.FLD_EVENT.FLD_EVENT_e_02_009:
			ChapterStub.SetItemTreasure( 706 );
			ChapterStub.SetMasterBadge( 250 );
			// Opens Ce004toSo001, which Move's passage-enter check for e_02_009_i01 needs.
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Ce004toSo001, FieldMapJump.FLD_PASSAGE.ALLPASS );
			ChapterStub.FldEventNpcInit();
			break;
				
		case EventList.FLD_EVENT.FLD_EVENT_e_02_009_i01:
			// Moves the player to ce004 at 400, 350.
			ChapterStub.SET_MAPJUMP( FieldMap.eIdx.ce004, 400, 350, true );
			break;

		case EventList.FLD_EVENT.FLD_EVENT_e_02_009_w01:
			// Only after GameClear, and only once, since e_02_box sets ChapterItem_01.
			if( ChapterStub.isFlagON((int)FLG.e_02_GameClear) &&
				ChapterStub.isFlagOFF((int)FLG.e_02_ChapterItem_01) ){
				if( ChapterStub.EventObjectsLeave() ){
					
				}else{
					ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_02_box );
				}
				return true;
			}
			break;
			
		case EventList.FLD_EVENT.FLD_EVENT_e_02_011:
			ChapterStub.FldEventNpcInit();
			break;
			
		case EventList.FLD_EVENT.FLD_EVENT_e_02_011_i01:
			ChapterStub.SetFlag( (int)FLG.e_02_011_i01 );
			// e_02_012 picks the menu: while it is off, the menu offers 01, 02 and 03; once it is
			// on, it offers 04 and 03.
			if( ChapterStub.isFlagOFF( (int)FLG.e_02_012 ) ){
				return ChapterStub.EventChoice3(
					EventChoiceE02_C02,
					KEYWORD_.KEYWORD_L.E2_C02_00,
					KEYWORD_.KEYWORD_L.E2_C02_01,
					KEYWORD_.KEYWORD_L.E2_C02_02,
					KEYWORD_.KEYWORD_L.E2_C02_03
				);
			}else{
				return ChapterStub.EventChoice2(
					EventChoiceE02_C02,
					KEYWORD_.KEYWORD_L.E2_C02_00,
					KEYWORD_.KEYWORD_L.E2_C02_04,
					KEYWORD_.KEYWORD_L.E2_C02_03
				);
			}

		// Same menus as i01, but without setting the i01 flag.
		case EventList.FLD_EVENT.FLD_EVENT_e_02_011_i03:
		case EventList.FLD_EVENT.FLD_EVENT_e_02_011_i05:
			if( ChapterStub.isFlagOFF( (int)FLG.e_02_012 ) ){
				return ChapterStub.EventChoice3(
					EventChoiceE02_C02,
					KEYWORD_.KEYWORD_L.E2_C02_00,
					KEYWORD_.KEYWORD_L.E2_C02_01,
					KEYWORD_.KEYWORD_L.E2_C02_02,
					KEYWORD_.KEYWORD_L.E2_C02_03
				);
			}else{
				return ChapterStub.EventChoice2(
					EventChoiceE02_C02,
					KEYWORD_.KEYWORD_L.E2_C02_00,
					KEYWORD_.KEYWORD_L.E2_C02_04,
					KEYWORD_.KEYWORD_L.E2_C02_03
				);
			}
			
		case EventList.FLD_EVENT.FLD_EVENT_e_02_011_i02:
			// Both outcome events are i01, so the menu comes back. The search screen opens only
			// when EventToTouch returns true.
			if( ChapterStub.EventToTouch( EventManager.TOUCHKIND.BRUSH_HATI_SERCH,
				EventList.FLD_EVENT.FLD_EVENT_e_02_011_i01,
				EventList.FLD_EVENT.FLD_EVENT_e_02_011_i01 ) ){
				ChapterStub.EventWhiteJump( EventList.FLD_EVENT.FLD_EVENT_h_b_search );	// íTÇµâÊñ 
			}
			return true;
		
		case EventList.FLD_EVENT.FLD_EVENT_e_02_011_w01:
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_e_02_012 );
			return true;
			
		case EventList.FLD_EVENT.FLD_EVENT_e_02_012:
			ChapterStub.SetFlag( (int)FLG.e_02_012 );
			ChapterStub.FldEventNpcInit();
			break;
			
		case EventList.FLD_EVENT.FLD_EVENT_e_02_013:
			// Both outcomes lead to e_02_014; the brush screen opens only when EventToTouch
			// returns true.
			if( ChapterStub.EventToTouch( EventManager.TOUCHKIND.BRUSH_HATI,
				EventList.FLD_EVENT.FLD_EVENT_e_02_014,
				EventList.FLD_EVENT.FLD_EVENT_e_02_014 ) ){
				ChapterStub.EventWhiteJump( EventList.FLD_EVENT.FLD_EVENT_h_b_brush );	// çêÇÈâÊñ 
			}
			return true;
			
		case EventList.FLD_EVENT.FLD_EVENT_e_02_014:
			ChapterStub.SetFlag( (int)FLG.e_02_014 );
			// Queues itm04 as the next field event, then starts battle E2_SPB_02.
			ChapterStub.FldInitSetEvent( EventList.FLD_EVENT.FLD_EVENT_e_02_itm04 );
			ChapterStub.EventToBattle( BattleParam.eBattleID.E2_SPB_02 );
			break;
			
		case EventList.FLD_EVENT.FLD_EVENT_e_02_015:
			// Queues a numbered field event, then starts battle E2_SPB_03.
			ChapterStub.FldInitSetEvent( (EventList.FLD_EVENT)33941 );
			ChapterStub.EventToBattle( BattleParam.eBattleID.E2_SPB_03 );
			break;
			
		case EventList.FLD_EVENT.FLD_EVENT_e_02_016:
			ChapterStub.EventToComicEventChapterEnd( FlashDef.IDX.COMIC_E2_END );
			break;
			
		
		case EventList.FLD_EVENT.FLD_EVENT_e_02_itm01:
			// Before clear, these events give treasure and stock badges; after clear, each gives
			// master badge 250 instead.
			if( ChapterStub.isFlagOFF( (int)FLG.e_02_GameClear )){
				ChapterStub.SetItemTreasure( 753 );
				ChapterStub.SetStockBadge( 268 );
				ChapterStub.SetStockBadge( 270 );
			}else{
				ChapterStub.SetMasterBadge( 250 );
			}
			break;
			
		case EventList.FLD_EVENT.FLD_EVENT_e_02_itm02:
			if( ChapterStub.isFlagOFF( (int)FLG.e_02_GameClear )){
				ChapterStub.SetItemTreasure( 756 );
				ChapterStub.SetStockBadge( 269 );
			}else{
				ChapterStub.SetMasterBadge( 250 );
			}
			break;
			
		case EventList.FLD_EVENT.FLD_EVENT_e_02_itm03:
			if( ChapterStub.isFlagOFF( (int)FLG.e_02_GameClear )){
				ChapterStub.SetItemTreasure( 754 );
				ChapterStub.SetStockBadge( 266 );
			}else{
				ChapterStub.SetMasterBadge( 250 );
			}
			break;
		
		case EventList.FLD_EVENT.FLD_EVENT_e_02_itm04:
			// This flag lets PreMove start e_02_015 on map 3.
			ChapterStub.SetFlag( (int)FLG.e_02_itm04 );
			if( ChapterStub.isFlagOFF( (int)FLG.e_02_GameClear )){
				ChapterStub.SetItemTreasure( 717 );
			}else{
				ChapterStub.SetMasterBadge( 250 );
			}
			break;
			
		case EventList.FLD_EVENT.FLD_EVENT_e_02_itm05:			
			// This flag lets PreMove start e_02_016 on map 3, which ends the chapter.
			ChapterStub.SetFlag( (int)FLG.e_02_itm05 );
			ChapterStub.SetMasterBadge( 254 );
			ChapterStub.SetStockBadge( 0 );
			ChapterStub.SetItemTreasure( 716 );
			break;
		
		case EventList.FLD_EVENT.FLD_EVENT_e_02_box:
			// Setting ChapterItem_01 first stops e_02_009_w01 from sending the player here again.
			// A player who already holds one equip 554 gets master badge 250 instead.
			ChapterStub.SetFlag( (int)FLG.e_02_ChapterItem_01 );
			if( ChapterStub.CheickItemEquipHave( 554, 1 ) ){
				ChapterStub.SetMasterBadge( 250 );
			}else{
				ChapterStub.SetItemEquip( 554 );
			}
			ChapterStub.FldEventNpcInit();
			break;
		}
		return false;
	}
}
