/// <summary>
/// Runs the scripted story flow for chapter B1 on the field maps ce001, ce004, so001, so002 and
/// ce002. Init sets the starting map, the first event and which map-to-map roads are open. PreMove
/// and Move compare the current map in Global.GetFieldParam() and the local FLG flags; on the first
/// match they set that event's flag, start its event and return true, so each one-shot event plays
/// once. EventEnd switches on the event that just ended and chains the next step: a follow-up
/// event, a battle, a comic, a map jump, a road change or item rewards. The flags that EventEnd
/// sets are what later checks in PreMove and Move wait for.
/// </summary>
public class ChapterB1
{
    /// <summary>
    /// If item treasure 712 is held (count 1 checked), b_01_GameClear is set before anything else.
    /// The shop roads are opened first, with FldCloseDarkRamen called between the Ea003 and We001
    /// shop roads.
    /// </summary>
    static public void Init()
    {
        if(ChapterStub.CheickItemTreasureHave(712,1))
        {	
			ChapterStub.SetFlag((int)FLG.b_01_GameClear);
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

        
		ChapterStub.FldInitSetMap( FieldMap.eIdx.ce001 );
		ChapterStub.FldInitSetEvent( EventList.FLD_EVENT.FLD_EVENT_b_01_001 );
		// The blanket STOP comes after the starting map and event are set. The three reopened
		// roads follow it so the blanket call does not undo them. This leaves the route ce001 →
		// ce004 → so001 → so002.
		ChapterStub.FldInitSetRoadAllSet( FieldMapJump.FLD_PASSAGE.STOP );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Ce001toCe004 , FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Ce004toSo001 , FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.So001toSo002 , FieldMapJump.FLD_PASSAGE.ALLPASS );
		ChapterStub.PARTNER_RESET();
		ChapterStub.FldInitSetComicEvent(FlashDef.IDX.CATCH_B1);

    }
    
    /// <summary>
    /// Has two guarded checks. Each sets its own flag before MoveToEvent, so the event cannot fire
    /// twice. Returns false when neither matches.
    /// </summary>
    static public bool PreMove()
    {
        // b_01_itm01 is set by the b_01_itm01 case in EventEnd. When that flag is set and the
        // player is on ce004, b_01_005 plays once; its end jumps the player to so001 at (190,
        // 1405).
        if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.ce004 && ChapterStub.isFlagON((int)FLG.b_01_itm01) && ChapterStub.isFlagOFF((int)FLG.b_01_005))
        {
            ChapterStub.SetFlag((int)FLG.b_01_005);
			ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_b_01_005 );
            return true;
        }
		// b_01_006 is set by Move on the first so001 visit. The tutorial event therefore waits
		// until that event has already been started.
		if(Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.so001 && ChapterStub.isFlagON((int)FLG.b_01_006) && ChapterStub.isFlagOFF((int)FLG.tutrial_B_spec))
		{
			ChapterStub.SetFlag((int)FLG.tutrial_B_spec);
			ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_tutrial_B_spec );
			return true;
		}
        return false;
    }
    
    /// <summary>
    /// Checks run in order, and the first match returns true, so earlier checks win. On so001, for
    /// example, the first-visit event b_01_006 is tested before either road-entry check.
    /// </summary>
    static public bool Move()
    {
        // Plays once, on entering the Ce001toCe004 jump. Its EventEnd case moves the player to
        // ce004 at (925, 120).
        if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.ce001 && ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toCe004) && ChapterStub.isFlagOFF((int)FLG.b_01_002))
        {
            ChapterStub.SetFlag((int)FLG.b_01_002);
			ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_01_002);
            return true;
        }
        
        // Needs b_01_010, which is only set on so002 after b_01_008. Its end leads through
        // b_01_012 to the chapter-end comic.
        if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.ce002 && ChapterStub.isFlagON((int)FLG.b_01_010) && ChapterStub.isFlagOFF((int)FLG.b_01_011))
        {
            ChapterStub.SetFlag((int)FLG.b_01_011);
			ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_b_01_011 );
            return true;
        }
        
        // First arrival on ce004 starts b_01_003. That event chains to a battle, comic and second
        // battle in EventEnd.
        if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.ce004 && ChapterStub.isFlagOFF((int)FLG.b_01_003))
        {
            ChapterStub.SetFlag((int)FLG.b_01_003);
			ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_01_003);
            return true;
        }

		if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.so001)
        {
            if (ChapterStub.isFlagOFF((int)FLG.b_01_006))
            {
                ChapterStub.SetFlag((int)FLG.b_01_006);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_01_006);
				return true;
            }
        }

        // b_01_006_i03 can replay. It plays when arriving through Ce004toSo001 while b_01_008 is
        // still clear. Arriving any other way clears its flag, so the next arrival through that
        // road plays it again. Once b_01_008 is set it stops for good.
        if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.so001)
        {
            if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce004toSo001) && ChapterStub.isFlagOFF((int)FLG.b_01_008) && ChapterStub.isFlagOFF((int)FLG.b_01_006_i03))
            {
                ChapterStub.SetFlag((int)FLG.b_01_006_i03);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_01_006_i03);
				return true;
            }
            else if(!ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce004toSo001))
            {
               ChapterStub.ResetFlag( (int)FLG.b_01_006_i03 );
            }

            // Plays once, on the first entry into the So001toSo002 jump.
            if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.So001toSo002) && ChapterStub.isFlagOFF((int)FLG.b_01_007))
            {
                ChapterStub.SetFlag((int)FLG.b_01_007);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_01_007);
				return true;
            }
        }

        // Entering So002toEx001 first plays b_01_008. The else-if branch needs b_01_008 already
        // set, so b_01_010 only plays on a later entry via So001toSo002. Its end moves the player
        // to so001 at (1660, 400).
        if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.so002)
        {
            if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.So002toEx001) && ChapterStub.isFlagOFF((int)FLG.b_01_008))
            {
                ChapterStub.SetFlag((int)FLG.b_01_008);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_01_008);
				return true;
            }
            else if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.So001toSo002) && ChapterStub.isFlagON((int)FLG.b_01_008) && ChapterStub.isFlagOFF((int)FLG.b_01_010))
            {
                ChapterStub.SetFlag((int)FLG.b_01_010);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_b_01_010);
				return true;
            }
        }
        return false;
    }

	/// <summary>
	/// Passed to EventChoice2 as a callback. Reads the picked keyword by indexing choiceTbl with
	/// choice. B1_C01_01 jumps to b_01_010_i02 and B1_C01_02 jumps to b_01_010_i03. Any other
	/// keyword, such as B1_C01_00, makes no jump and returns false.
	/// </summary>
	static public bool EventChoiceB01_C01()
	{
		KEYWORD_.KEYWORD_L num = EventManager.instance.choiceTbl[ EventManager.instance.choice ];
		if ( num == KEYWORD_.KEYWORD_L.B1_C01_01 )
		{
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_01_010_i02 );
			return true;
		}
		if ( num == KEYWORD_.KEYWORD_L.B1_C01_02 )
		{
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_01_010_i03 );
			return true;
		}
		return false;
	}

	/// <summary>
	/// Same pattern as EventChoiceB01_C01 for the second choice: B1_C02_01 jumps to i05, B1_C02_02
	/// jumps to i06, and anything else returns false.
	/// </summary>
	static public bool EventChoiceB01_C02()
	{
		KEYWORD_.KEYWORD_L num = EventManager.instance.choiceTbl[ EventManager.instance.choice ];
		if ( num == KEYWORD_.KEYWORD_L.B1_C02_01 )
		{
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_01_010_i05 );
			return true;
		}
		if ( num == KEYWORD_.KEYWORD_L.B1_C02_02 )
		{
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_01_010_i06 );
			return true;
		}
		return false;
	}

    /// <summary>
    /// Cases that only set up state break and return false. Cases that go on to another event
    /// return true after EventJump. Events without a case also return false.
    /// </summary>
    static public bool EventEnd()
    {
        switch ((EventList.FLD_EVENT)Global.GetFieldParam().EventNum)
        {
        case EventList.FLD_EVENT.FLD_EVENT_b_01_001:
            ChapterStub.FldSetMailEvent( EventList.FLD_EVENT.FLD_EVENT_b_01_mail01 );
            break;
        case EventList.FLD_EVENT.FLD_EVENT_b_01_002:
		    ChapterStub.SET_MAPJUMP( FieldMap.eIdx.ce004 , 925 , 120 , true );
            break;
        // Registers b_01_004 as the next event and then enters battle B1_SPB_01. The chain runs
        // b_01_004 → comic → b_01_004_i01 → partner Beat, progress increment and battle B1_SPB_02.
        case EventList.FLD_EVENT.FLD_EVENT_b_01_003:
		    ChapterStub.FldSetMailEvent( EventList.FLD_EVENT.FLD_EVENT_b_01_mail02 );
		    ChapterStub.FldInitSetEvent( EventList.FLD_EVENT.FLD_EVENT_b_01_004 );
			ChapterStub.EventToBattle( BattleParam.eBattleID.B1_SPB_01 );
            break;
        case EventList.FLD_EVENT.FLD_EVENT_b_01_004:
		    ChapterStub.FldInitSetEvent( EventList.FLD_EVENT.FLD_EVENT_b_01_004_i01 );
			ChapterStub.EventToComicEvent( FlashDef.IDX.COMIC_B1_01 );
            break;
		case EventList.FLD_EVENT.FLD_EVENT_b_01_004_i01:
			ChapterStub.FldInitSetEvent( EventList.FLD_EVENT.FLD_EVENT_b_01_mail04 );
			ChapterStub.PARTNER_SET( PlayerParam.ePartnerType.Beat );
			ChapterStub.FldCapterProgressInc();
			ChapterStub.FldNoiseSymbolInit();
			ChapterStub.EventToBattle(BattleParam.eBattleID.B1_SPB_02);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_b_01_005:
			ChapterStub.SET_MAPJUMP( FieldMap.eIdx.so001 , 190 , 1405 , true );
			ChapterStub.FldNoiseSymbolInit();
            break;
        // While EventObjectsLeave returns true, the case returns true without jumping. The jump to
        // b_01_006_i01 is made only once it returns false. The same wait is used in every
        // EventObjectsLeave case below.
        case EventList.FLD_EVENT.FLD_EVENT_b_01_006:
			if( ChapterStub.EventObjectsLeave() )
				return true;
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_b_01_006_i01);
			return true;
        case EventList.FLD_EVENT.FLD_EVENT_b_01_006_i01:
            if (ChapterStub.EventObjectsLeave())
                return true;
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_01_006_i02 );
            return true;

		// Sets Ce004toSo001 to STOPNAME. The b_01_008 case below sets it back to ALLPASS.
		case EventList.FLD_EVENT.FLD_EVENT_b_01_006_i02:
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Ce004toSo001 , FieldMapJump.FLD_PASSAGE.STOPNAME );
			break;

		case EventList.FLD_EVENT.FLD_EVENT_b_01_008:
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Ce004toSo001 , FieldMapJump.FLD_PASSAGE.ALLPASS );
            break;
        case EventList.FLD_EVENT.FLD_EVENT_b_01_010:
            ChapterStub.SET_MAPJUMP(FieldMap.eIdx.so001, 1660, 400, true);
			ChapterStub.FldNoiseSymbolInit();
            break;

		// Goes on to b_01_w01b only once b_01_010 is set. Otherwise the event ends with no
		// follow-up.
		case EventList.FLD_EVENT.FLD_EVENT_b_01_w01a:
			if ( ChapterStub.isFlagON( (int)FLG.b_01_010 ) )
			{
				ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_01_w01b );
				return true;
			}
			break;
		case EventList.FLD_EVENT.FLD_EVENT_b_01_w01b:
			if ( ChapterStub.EventObjectsLeave() )
				return true;
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_01_010_i01 );
			return true;

		case EventList.FLD_EVENT.FLD_EVENT_b_01_010_i01:
			return ChapterStub.EventChoice2( EventChoiceB01_C01 , KEYWORD_.KEYWORD_L.B1_C01_00 , KEYWORD_.KEYWORD_L.B1_C01_01 , KEYWORD_.KEYWORD_L.B1_C01_02 );
		case EventList.FLD_EVENT.FLD_EVENT_b_01_010_i02:
			// B1_C01_01 (i02) and B1_C02_01 (i05) both fight B1_SPB_03 and then return to the i04
			// choice. The loop repeats until B1_C02_02 leads to i06 and then w01c.
			ChapterStub.FldInitSetEvent( EventList.FLD_EVENT.FLD_EVENT_b_01_010_i04 );
			ChapterStub.EventToBattle( BattleParam.eBattleID.B1_SPB_03 );
			break;

		case EventList.FLD_EVENT.FLD_EVENT_b_01_010_i04:
			return ChapterStub.EventChoice2( EventChoiceB01_C02 , KEYWORD_.KEYWORD_L.B1_C02_00 , KEYWORD_.KEYWORD_L.B1_C02_01 , KEYWORD_.KEYWORD_L.B1_C02_02 );
		case EventList.FLD_EVENT.FLD_EVENT_b_01_010_i05:
			ChapterStub.FldInitSetEvent( EventList.FLD_EVENT.FLD_EVENT_b_01_010_i04 );
			ChapterStub.EventToBattle( BattleParam.eBattleID.B1_SPB_03 );
			break;
		case EventList.FLD_EVENT.FLD_EVENT_b_01_010_i06:
			if ( ChapterStub.EventObjectsLeave() )
				return true;
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_01_w01c );
			return true;

		// Besides setting b_01_w01, this opens Ce001toCe002, which Init left stopped. That is how
		// ce002, where Move checks for b_01_011, becomes reachable.
		case EventList.FLD_EVENT.FLD_EVENT_b_01_w01c:
			ChapterStub.SetFlag( (int)FLG.b_01_w01 );
			ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Ce001toCe002 , FieldMapJump.FLD_PASSAGE.ALLPASS );
			ChapterStub.SetMasterBadge( 254 );
			ChapterStub.SetMasterBadge( 253 );
            ChapterStub.SetStockBadge( 108 );
			ChapterStub.FldEventNpcInit();
			break;

		case EventList.FLD_EVENT.FLD_EVENT_b_01_011:
			if ( ChapterStub.EventObjectsLeave() )
				return true;
			ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_01_012 );
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_b_01_012:
			ChapterStub.EventToComicEventChapterEnd( FlashDef.IDX.COMIC_B1_END );
			break;

		// Sets the flag that PreMove waits for on ce004. Treasure 736 is added without effect only
		// when it is not already held; the other rewards are given every time.
		case EventList.FLD_EVENT.FLD_EVENT_b_01_itm01:
			ChapterStub.SetFlag( (int)FLG.b_01_itm01 );
			if ( !ChapterStub.CheickItemTreasureHave(736, 1) )
                ChapterStub.SetItemTreasureNoEffect( 736 );
			ChapterStub.SetMasterBadge( 253 );
			ChapterStub.SetItemTreasure( 729 );
			ChapterStub.SetItemTreasure( 730 );
            break;
        // Gives equip 556 if it is not held. If it is already held, master badge 250 is given
        // instead, so the equip is never duplicated.
        case EventList.FLD_EVENT.FLD_EVENT_b_01_box:
			ChapterStub.SetFlag( (int)FLG.b_01_ChapterItem_01 );
			if( ChapterStub.CheickItemEquipHave( 556 , 1) )
			{
				ChapterStub.SetMasterBadge( 250 );
			}
			else
			{
				ChapterStub.SetItemEquip( 556 );
			}
			ChapterStub.FldEventNpcInit();
			break;
        }
        return false;
    }

    /// <summary>
    /// Flags are passed to SetFlag, ResetFlag and the isFlag checks as plain ints, so changing a
    /// value points every check at a different flag slot. Values 0–31 hold GameClear, w01,
    /// ChapterItem_01 and the Bit entries, and the event flags start at 32.
    /// </summary>
    public enum FLG    //ローカルフラグ番号
    {
		b_01_GameClear = 0,
		b_01_w01 = 1,
		b_01_ChapterItem_01 = 2,
		b_01_Bit_01 = 3,
		b_01_Bit_02 = 4,
		b_01_Bit_03 = 5,
		b_01_Bit_04 = 6,
		b_01_Bit_05 = 7,
		b_01_Bit_06 = 8,
		b_01_Bit_07 = 9,
		b_01_Bit_08 = 10,
		b_01_Bit_09 = 11,
		b_01_Bit_10 = 12,
		b_01_Bit_11 = 13,
		b_01_Bit_12 = 14,
		b_01_Bit_13 = 15,
		b_01_Bit_14 = 16,
		b_01_Bit_15 = 17,
		b_01_Bit_16 = 18,
		b_01_Bit_17 = 19,
		b_01_Bit_18 = 20,
		b_01_Bit_19 = 21,
		b_01_Bit_20 = 22,
		b_01_Bit_21 = 23,
		b_01_Bit_22 = 24,
		b_01_Bit_23 = 25,
		b_01_Bit_24 = 26,
		b_01_Bit_25 = 27,
		b_01_Bit_26 = 28,
		b_01_Bit_27 = 29,
		b_01_Bit_28 = 30,
		b_01_Bit_29 = 31,
		b_01_002 = 32,
		b_01_003 = 33,
		b_01_005 = 34,
		b_01_006 = 35,
		b_01_006_i03 = 36,
		b_01_007 = 37,
		b_01_008 = 38,
		b_01_010 = 39,
		b_01_011 = 40,
		b_01_itm01 = 41,
		tutrial_B_spec = 42
    }
}
