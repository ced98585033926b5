/// <summary>
/// Runs the scripted story flow for chapter B2, which moves from ce001 through ce002 to we001,
/// we003 and we004. Init sets the start map, the first event and the open roads. PreMove and Move
/// compare the current map and the local FLG flags; on the first match they set that event's flag,
/// start it and return true. EventEnd chains each finished event into battles, comics, map jumps,
/// road changes or rewards. Three reward events (itm01–itm03) set flags that each unlock one
/// PreMove event, and the third leads to the chapter-end comic.
/// </summary>
public class ChapterB2
{
    /// <summary>
    /// b_02_GameClear is set here when treasure 712 is held, and Move reads it to allow the box
    /// event on we001. The roads reopened after the blanket STOP do not include Ce002toWe001; it
    /// opens only when b_02_004 ends.
    /// </summary>
    static public void Init()
    {
        if(ChapterStub.CheickItemTreasureHave(712,1))
        {	
			ChapterStub.SetFlag((int)FLG.b_02_GameClear);
		}
		

	    ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.ShopStart , FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Ce004toShop , FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No001toShop , FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No003toShop , FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No004toShop , FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No005toShop , FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No006toShopUp , FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No006toShopDown , FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No008toShop , FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No009toShop , FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No010toShop , FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Ea003toShopL , FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Ea003toShopR , FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.FldCloseDarkRamen();
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We001toShopM , FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We001toShopR , FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We003toShop , FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We004toShop , FieldMapJump.FLD_PASSAGE.ALLPASS );

        ChapterStub.FldInitSetMap(FieldMap.eIdx.ce001);
        ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_b_02_001);
        ChapterStub.FldInitSetRoadAllSet(FieldMapJump.FLD_PASSAGE.STOP);
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toCe002, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toCe004, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce004toSo001, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.So001toSo002, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We001toWe003, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We003toWe004, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We003toWe005, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetComicEvent(FlashDef.IDX.CATCH_B2);
    }
   
    /// <summary>
    /// Each check pairs a map with a reward flag set by EventEnd: itm01 on we001 → b_02_007, itm02
    /// on we003 → b_02_010, itm03 on we004 → b_02_012. Each sets its own flag first, so it plays
    /// once.
    /// </summary>
    static public bool PreMove()
    {
        if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.we001 && ChapterStub.isFlagON((int)FLG.b_02_itm01) && ChapterStub.isFlagOFF((int)FLG.b_02_007))
        {
            ChapterStub.SetFlag((int)FLG.b_02_007);
            ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_02_007);
            return true;
        }
        // b_02_010 also blocks the b_02_009 check in Move, so once this plays, entering
        // We003toWe005 no longer starts b_02_009.
        if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.we003 && ChapterStub.isFlagON((int)FLG.b_02_itm02) && ChapterStub.isFlagOFF((int)FLG.b_02_010))
        {
            ChapterStub.SetFlag((int)FLG.b_02_010);
            ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_02_010);
            return true;
        }
        if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.we004 && ChapterStub.isFlagON((int)FLG.b_02_itm03) && ChapterStub.isFlagOFF((int)FLG.b_02_012))
        {
            ChapterStub.SetFlag((int)FLG.b_02_012);
			ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_02_012);
            return true;
        }
        
        return false;
    }
    
    /// <summary>
    /// Checks are tried in order, and the first match returns true. Inside the we001 and we003
    /// blocks, the road-entry branches are only reached after that map's first-visit event has been
    /// played.
    /// </summary>
    static public bool Move()
    {
        if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.ce001)
        {
            // b_02_003 plays when leaving ce001 toward ce003 or no008 before b_02_004. Arriving on
            // ce001 any other way clears it again, so it can replay. After b_02_004 is set,
            // neither the trigger nor the reset happens.
            if ((ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toCe003) || ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toNo008))
                && ChapterStub.isFlagOFF((int)FLG.b_02_003) && ChapterStub.isFlagOFF((int)FLG.b_02_004))
            {
                ChapterStub.SetFlag((int)FLG.b_02_003);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_02_003);
                return true;
            }
            else if (!(ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toCe003) || ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toNo008)) 
                && ChapterStub.isFlagON((int)FLG.b_02_003) && ChapterStub.isFlagOFF((int)FLG.b_02_004))
            {
                ChapterStub.ResetFlag((int)FLG.b_02_003);
            }

            // Plays once on entering Ce001toCe002. Its EventEnd case moves the player to ce002 at
            // (830, 80).
            if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toCe002) && ChapterStub.isFlagOFF((int)FLG.b_02_005))
            {
                ChapterStub.SetFlag((int)FLG.b_02_005);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_02_005);
                return true;
            }
            
        }
        
        // Plays once on entering Ce002toWe001, and its end sets that road to ALLPASS.
        if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.ce002 && ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce002toWe001) && ChapterStub.isFlagOFF((int)FLG.b_02_004))
        {
            ChapterStub.SetFlag((int)FLG.b_02_004);
            ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_02_004);
            return true;
        }
        
        // The first visit plays b_02_006, which leads to battle B2_SPB_01 and then the itm01
        // reward. The box branch also needs b_02_GameClear, which Init sets from treasure 712.
        if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.we001)
        {
            if (ChapterStub.isFlagOFF((int)FLG.b_02_006))
            {
                ChapterStub.SetFlag((int)FLG.b_02_006);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_02_006);
                return true;
            }
            else if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.We001toShopM) && ChapterStub.isFlagON((int)FLG.b_02_GameClear) && ChapterStub.isFlagOFF((int)FLG.b_02_ChapterItem_01))
            {
                ChapterStub.SetFlag((int)FLG.b_02_ChapterItem_01);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_02_box);
                return true;
            }
            else if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.We001toWe003) && ChapterStub.isFlagOFF((int)FLG.b_02_008_i01))
            {
                ChapterStub.SetFlag((int)FLG.b_02_008_i01);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_02_008_i01);
                return true;
            }
        }
        
        // The first visit plays b_02_008_i02. After that, entering We003toWe005 plays b_02_009
        // once, unless b_02_010 has already played. b_02_009 leads to battle B2_SPB_02 and the
        // itm02 reward.
        if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.we003)
        {
            if (ChapterStub.isFlagOFF((int)FLG.b_02_008_i02))
            {
                ChapterStub.SetFlag((int)FLG.b_02_008_i02);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_02_008_i02);
                return true;
            }
            else if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.We003toWe005) && ChapterStub.isFlagOFF((int)FLG.b_02_009) && ChapterStub.isFlagOFF((int)FLG.b_02_010))
            {
                ChapterStub.SetFlag((int)FLG.b_02_009);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_02_009);
                return true;
            }
        }
        
        // First arrival on we004 starts b_02_011, guarded by its own flag.
        if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.we004 && ChapterStub.isFlagOFF((int)FLG.b_02_011))
        {
            ChapterStub.SetFlag((int)FLG.b_02_011);
			ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_02_011);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns true only after an EventJump or while EventObjectsLeave reports true; all other
    /// cases, and unlisted events, return false.
    /// </summary>
    static public bool EventEnd()
    {
        switch ((EventList.FLD_EVENT)Global.GetFieldParam().EventNum)
        {
        // Registers b_02_001_i01 as the next event and then plays comic COMIC_B2_01.
        case EventList.FLD_EVENT.FLD_EVENT_b_02_001:
            ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_b_02_001_i01);
			ChapterStub.EventToComicEvent( FlashDef.IDX.COMIC_B2_01 );
            break;
		case EventList.FLD_EVENT.FLD_EVENT_b_02_004:
			 ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Ce002toWe001 , FieldMapJump.FLD_PASSAGE.ALLPASS );
            break;
		case EventList.FLD_EVENT.FLD_EVENT_b_02_005:
			ChapterStub.SET_MAPJUMP( FieldMap.eIdx.ce002 , 830 , 80 , true );
            break;
        case EventList.FLD_EVENT.FLD_EVENT_b_02_006:
			 ChapterStub.FldInitSetEvent( EventList.FLD_EVENT.FLD_EVENT_b_02_itm01 );
			 ChapterStub.EventToBattle( BattleParam.eBattleID.B2_SPB_01 );
            break;
        // While EventObjectsLeave returns true, the case waits. Once it returns false, the
        // map-jump encounter ratio is set to 20 and the flow jumps to b_02_008.
        case EventList.FLD_EVENT.FLD_EVENT_b_02_007:
            if (ChapterStub.EventObjectsLeave())
                return true;
            ChapterStub.FldSetMapJumpEncountRatio(20);
            ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_b_02_008);
            return true;
        // Ends with no follow-up, the same as an unlisted event.
        case EventList.FLD_EVENT.FLD_EVENT_b_02_008_i01:
            break;
        case EventList.FLD_EVENT.FLD_EVENT_b_02_009:
			 ChapterStub.FldInitSetEvent( EventList.FLD_EVENT.FLD_EVENT_b_02_itm02 );
             ChapterStub.EventToBattle( BattleParam.eBattleID.B2_SPB_02 );
            break;
		case EventList.FLD_EVENT.FLD_EVENT_b_02_010:
			ChapterStub.FldEventNpcInit();
            break;
        // Sets b_02_011_i01, registers the itm03 reward as the next event and enters battle
        // B2_SPB_03. The itm03 case then sets the flag PreMove waits for on we004.
        case EventList.FLD_EVENT.FLD_EVENT_b_02_011_i01:
            ChapterStub.SetFlag( (int)FLG.b_02_011_i01 );
            ChapterStub.FldInitSetEvent( EventList.FLD_EVENT.FLD_EVENT_b_02_itm03 );
			ChapterStub.EventToBattle( BattleParam.eBattleID.B2_SPB_03 );
            break;
		case EventList.FLD_EVENT.FLD_EVENT_b_02_012:
			ChapterStub.EventToComicEventChapterEnd( FlashDef.IDX.COMIC_B2_END );
            break;

		// The three reward cases each set the flag that one PreMove check waits for, then give
		// their badges and treasure.
		case EventList.FLD_EVENT.FLD_EVENT_b_02_itm01:
			ChapterStub.SetFlag( (int)FLG.b_02_itm01 );
			ChapterStub.SetMasterBadge( 253 );
            ChapterStub.SetStockBadge( 196 );
			ChapterStub.SetItemTreasure( 732 );
            break;
		case EventList.FLD_EVENT.FLD_EVENT_b_02_itm02:
			ChapterStub.SetFlag( (int)FLG.b_02_itm02 );
            ChapterStub.SetStockBadge( 153 );
			ChapterStub.SetItemTreasure( 733 );
            break;
		case EventList.FLD_EVENT.FLD_EVENT_b_02_itm03:
			ChapterStub.SetFlag( (int)FLG.b_02_itm03 );
			ChapterStub.SetMasterBadge( 254 );
            ChapterStub.SetStockBadge( 201 );
			ChapterStub.SetItemTreasure( 735 );
            break;
        // Gives equip 581 if it is not held. If it is already held, master badge 250 is given
        // instead.
        case EventList.FLD_EVENT.FLD_EVENT_b_02_box:
			ChapterStub.SetFlag( (int)FLG.b_02_ChapterItem_01 );
			if( ChapterStub.CheickItemEquipHave(581 , 1) )
			{
				ChapterStub.SetMasterBadge( 250 );
			}
			else
			{
				ChapterStub.SetItemEquip( 581 );
			}
			ChapterStub.FldEventNpcInit();
			break;
        }
        return false;
    }

    /// <summary>
    /// Flags are passed as ints, so changing a value points every check at a different slot. Values
    /// 0–3 are named flags, including b_02_010 at 2. Bit entries fill 4–31, and the rest of the
    /// event flags start at 32.
    /// </summary>
    public enum FLG    //ローカルフラグ番号
    {
		b_02_GameClear = 0,
		b_02_ChapterItem_01 = 1,
		b_02_010 = 2,
		b_02_011_i01 = 3,
		b_02_Bit_01 = 4,
		b_02_Bit_02 = 5,
		b_02_Bit_03 = 6,
		b_02_Bit_04 = 7,
		b_02_Bit_05 = 8,
		b_02_Bit_06 = 9,
		b_02_Bit_07 = 10,
		b_02_Bit_08 = 11,
		b_02_Bit_09 = 12,
		b_02_Bit_10 = 13,
		b_02_Bit_11 = 14,
		b_02_Bit_12 = 15,
		b_02_Bit_13 = 16,
		b_02_Bit_14 = 17,
		b_02_Bit_15 = 18,
		b_02_Bit_16 = 19,
		b_02_Bit_17 = 20,
		b_02_Bit_18 = 21,
		b_02_Bit_19 = 22,
		b_02_Bit_20 = 23,
		b_02_Bit_21 = 24,
		b_02_Bit_22 = 25,
		b_02_Bit_23 = 26,
		b_02_Bit_24 = 27,
		b_02_Bit_25 = 28,
		b_02_Bit_26 = 29,
		b_02_Bit_27 = 30,
		b_02_Bit_28 = 31,
		b_02_003 = 32,
		b_02_004 = 33,
		b_02_005 = 34,
		b_02_006 = 35,
		b_02_007 = 36,
		b_02_008_i01 = 37,
		b_02_008_i02 = 38,
		b_02_009 = 39,
		b_02_011 = 40,
		b_02_012 = 41,
		b_02_itm01 = 42,
		b_02_itm02 = 43,
		b_02_itm03 = 44
    }
}
