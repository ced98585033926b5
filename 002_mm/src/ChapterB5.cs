
/// <summary>
/// Runs one chapter's scripted progress on a flag enum and static hooks. Init sets the clear flag
/// from a held treasure, then sets road passage, the start map, the opening and comic events, and
/// the map-jump encounter ratio. PreMove and Move check the current map index and flags, start
/// field events through MoveToEvent, and return true after starting one. Before each start they set
/// a guard flag, so the same check fails on later calls. EventEnd switches on the number of the
/// event that just ended to set flags, change roads, start battles, hand out rewards or open a
/// three-way choice, with EventChoiceB05_C01 as its callback. Reward events set the b_05_itm flags,
/// and PreMove reads those flags to start the next step.
/// </summary>
public class ChapterB5
{
    /// <summary>
    /// Each member is cast to ushort and used as the flag id, so its id is its position in this
    /// list; inserting or reordering members changes the id of every member after it.
    /// </summary>
    public enum FLG
    {
        /// <summary>
        /// Set by Init when treasure FM0018_01 is held, and never cleared here; EventEnd reads it
        /// to decide whether the chapter box can be offered.
        /// </summary>
        b_05_GameClear,
        /// <summary>
        /// Set only when the box event ends, so the box offer in EventEnd stops once the box is
        /// taken.
        /// </summary>
        b_05_ChapterItem_01,

        /// <summary>
        /// Set when event b_05_002_i01 ends, at the same point that battle B5_SPB_02 starts.
        /// </summary>
        b_05_002_i01,            //  バトレ→アイテム
        /// <summary>
        /// Guard for the event on map 5's three exit roads; Move sets it on entry and clears it
        /// again for retries.
        /// </summary>
        b_05_002_i03,            //  バトレ
        b_05_006,                //  バトレ
        b_05_007,                //  バトレ

        /// <summary>
        /// Guard for the area event on map 7, and also a precondition for event b_05_004 on the
        /// No004toNo006 road.
        /// </summary>
        b_05_003_i03,            //  バトレ

        b_05_Bit_02,
        b_05_Bit_03,
        b_05_Bit_04,
        b_05_Bit_05,
        b_05_Bit_06,
        b_05_Bit_07,
        b_05_Bit_08,
        b_05_Bit_09,
        b_05_Bit_10,
        b_05_Bit_11,
        b_05_Bit_12,
        b_05_Bit_13,
        b_05_Bit_14,
        b_05_Bit_15,
        b_05_Bit_16,
        b_05_Bit_17,
        b_05_Bit_18,
        b_05_Bit_19,
        b_05_Bit_20,
        b_05_Bit_21,
        b_05_Bit_22,
        b_05_Bit_23,
        b_05_Bit_24,
        b_05_Bit_25,
        b_05_Bit_26,
        /// <summary>
        /// Guard for the first event on map 5; while it is off, Move checks nothing else on that
        /// map.
        /// </summary>
        b_05_002,                    //  番長吹き出し
        /// <summary>
        /// Set by PreMove once b_05_itm01 is on; from then until b_05_003 is set, map 5's exit
        /// roads stay closed.
        /// </summary>
        b_05_002_i02,
        /// <summary>
        /// Ends the map 5 phase opened by b_05_002_i02; its event end reopens the roads and free
        /// NPC talk.
        /// </summary>
        b_05_003,
        /// <summary>
        /// Guard for the first event on map 7.
        /// </summary>
        b_05_003_i01,
        b_05_Bit_01,
    
        /// <summary>
        /// Set by PreMove on map 7 once the second reward (b_05_itm02) has been given.
        /// </summary>
        b_05_003_i04,
        b_05_004,
        /// <summary>
        /// The two choice flags are kept separately, so options 01 and 02 each lead to event i01
        /// the first time they are picked and to i02 after that.
        /// </summary>
        b_05_005_a,
        b_05_005_b,

        /// <summary>
        /// Set by PreMove on map 9 after the third reward; the end of its event starts the
        /// chapter-end comic.
        /// </summary>
        b_05_008,

        //  宝箱
        b_05_itm01,
        /// <summary>
        /// Like b_05_itm01, set by the matching reward event's end and read by PreMove.
        /// </summary>
        b_05_itm02,
        b_05_itm03,
    }

    public static void Init()
    {
        // Only ever sets the flag; a save without the treasure leaves it as it already was.
        if( ChapterStub.CheickItemTreasureHave( (int)PlayerParam.eITEMTREA_NO.FM0018_01, 1 ) ) { ChapterStub.SetFlag( (ushort)FLG.b_05_GameClear ); }

        //  通行制御初期化
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.ShopStart,       FieldMapJump.FLD_PASSAGE.ALLPASS );
        // The shop roads are opened one by one; the dark ramen shop is closed separately by
        // FldCloseDarkRamen partway through the list.
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Ce004toShop,     FieldMapJump.FLD_PASSAGE.ALLPASS );
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No001toShop,     FieldMapJump.FLD_PASSAGE.ALLPASS );
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No003toShop,     FieldMapJump.FLD_PASSAGE.ALLPASS );
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No004toShop,     FieldMapJump.FLD_PASSAGE.ALLPASS );
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No005toShop,     FieldMapJump.FLD_PASSAGE.ALLPASS );
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No006toShopUp,   FieldMapJump.FLD_PASSAGE.ALLPASS );
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No006toShopDown, FieldMapJump.FLD_PASSAGE.ALLPASS );
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No008toShop,     FieldMapJump.FLD_PASSAGE.ALLPASS );
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No009toShop,     FieldMapJump.FLD_PASSAGE.ALLPASS );
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No010toShop,     FieldMapJump.FLD_PASSAGE.ALLPASS );
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Ea003toShopL,    FieldMapJump.FLD_PASSAGE.ALLPASS );
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Ea003toShopR,    FieldMapJump.FLD_PASSAGE.ALLPASS );
        ChapterStub.FldCloseDarkRamen();
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We001toShopM,    FieldMapJump.FLD_PASSAGE.ALLPASS );
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We001toShopR,    FieldMapJump.FLD_PASSAGE.ALLPASS );
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We003toShop,     FieldMapJump.FLD_PASSAGE.ALLPASS );
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We004toShop,     FieldMapJump.FLD_PASSAGE.ALLPASS );

        // The chapter begins on ce001 with event b_05_100 queued.
        ChapterStub.FldInitSetMap( FieldMap.eIdx.ce001 );                                   //  catch開始場所
        ChapterStub.FldInitSetEvent( EventList.FLD_EVENT.FLD_EVENT_b_05_100 );              //  イベント発動

        //  捩れ伝説 ＝ 通行禁止一括変更
        ChapterStub.FldInitSetRoadAllSet( FieldMapJump.FLD_PASSAGE.ALLPASS );

        //  捩れ伝説中に他の通行制御を行う場合は、ここで上書きする
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No002toNo004,    FieldMapJump.FLD_PASSAGE.STOP );
        // These calls come after the bulk ALLPASS so that these five roads end up with the states
        // listed here. No004toNo006 starts as STOPNAME; event b_05_004 later sets it to ALLPASS,
        // and event b_05_006 sets it to STOPNONAMENOWALL.
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No004toNo006,    FieldMapJump.FLD_PASSAGE.STOPNAME );
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Ea001toEa003,    FieldMapJump.FLD_PASSAGE.STOP );
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.So002toEx001,    FieldMapJump.FLD_PASSAGE.STOP );
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We001toMk001,    FieldMapJump.FLD_PASSAGE.STOP );

        // A count of 0 leaves no NPC on no004 for this chapter.
        ChapterStub.FldSetNpcNum( FieldMap.eIdx.no004, 0 );   //  部長エンカウント無効化

        ChapterStub.FldInitSetComicEvent( FlashDef.IDX.CATCH_B5 );   //  増え過ぎたので追加-catch

        // The same ratio, 20, is used in ChapterB6.
        ChapterStub.FldSetMapJumpEncountRatio( 20 ); // マップ移動時のエンカウント率
    }


    /// <summary>
    /// Checks one map per branch. Each branch needs a reward flag from EventEnd and fires its
    /// follow-up event once. For example, when the b_05_itm01 reward event ends, the flag goes on;
    /// the next call on map 5 sets b_05_002_i02 and starts that event, and its end closes the three
    /// exit roads.
    /// </summary>
    public static bool PreMove()
    {
        //  他
        if ( Global.GetFieldParam().FldMap == 5 )
        {
            // Map 5 first reward leads to the road-closing event b_05_002_i02.
            if ( ChapterStub.isFlagON( (ushort)FLG.b_05_itm01 ) && ChapterStub.isFlagOFF( (ushort)FLG.b_05_002_i02 ) )
            {
                ChapterStub.SetFlag( (ushort)FLG.b_05_002_i02 );
                ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_b_05_002_i02 );
                return true;
            }
        }

        if ( Global.GetFieldParam().FldMap == 7 )
        {
            // Map 7 second reward leads to event b_05_003_i04.
            if( ChapterStub.isFlagON( (ushort)FLG.b_05_itm02 ) && ChapterStub.isFlagOFF( (ushort)FLG.b_05_003_i04 ) )
            {
                ChapterStub.SetFlag( (ushort)FLG.b_05_003_i04 );
                ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_b_05_003_i04 );
                return true;
            }
        }

        if ( Global.GetFieldParam().FldMap == 9 )
        {
            // Map 9 third reward leads to b_05_008, whose event end starts the chapter-end comic.
            if( ChapterStub.isFlagON( (ushort)FLG.b_05_itm03 ) && ChapterStub.isFlagOFF( (ushort)FLG.b_05_008 ) )
            {
                ChapterStub.SetFlag( (ushort)FLG.b_05_008 );
                ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_b_05_008 );
                return true;
            }
        }

        // No map matched or no condition held, so no event was started.
        return false;
    }


    //***************************************************************
    //　移動フック
    //***************************************************************
    public static bool Move()
    {
        // Checks on map 5 run in order, and the first event that starts returns at once.
        if ( Global.GetFieldParam().FldMap == 5 )
        {
            // On the first call on map 5 only this event plays; the road and scan checks wait for
            // a later call.
            if ( ChapterStub.isFlagOFF( (ushort)FLG.b_05_002 ) )
            {
                ChapterStub.SetFlag( (ushort)FLG.b_05_002 );
                ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_b_05_002 );
                return true;
            }

            // While the roads are closed (b_05_002_i02 on, b_05_003 off), entering any of the
            // three exit roads plays b_05_002_i03.
            if ( ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.No001toNo002 ) || ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.No002toNo003 ) || ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.No002toNo004 ) )
            {
                if ( ChapterStub.isFlagON( (ushort)FLG.b_05_002_i02 ) && ChapterStub.isFlagOFF( (ushort)FLG.b_05_003 ) && ChapterStub.isFlagOFF( (ushort)FLG.b_05_002_i03 ) )
                {
                    ChapterStub.SetFlag( (ushort)FLG.b_05_002_i03 );
                    ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_b_05_002_i03 );
                    return true;
                }
            }

            //  リトライのフラグリセット
            if ( !ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.No001toNo002 ) && !ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.No002toNo003 ) && !ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.No002toNo004 )
              && ChapterStub.isFlagON( (ushort)FLG.b_05_002_i02 ) && ChapterStub.isFlagOFF( (ushort)FLG.b_05_003 ) && ChapterStub.isFlagON( (ushort)FLG.b_05_002_i03 ) )
            {
                // Clearing the guard whenever none of the three roads is being entered makes the
                // next entry fire again. For example: enter a road (guard set, event plays), step
                // back (guard cleared), enter again (event plays again). After b_05_003 is set
                // this reset stops.
                ChapterStub.ResetFlag( (ushort)FLG.b_05_002_i03 );
            }

            // isScanEnd(-2) ends the phase: b_05_003 is set, so the road checks above stop
            // matching, and the event's end reopens the roads.
            if ( ChapterStub.isScanEnd( -2 ) && ChapterStub.isFlagON( (ushort)FLG.b_05_002_i02 ) && ChapterStub.isFlagOFF( (ushort)FLG.b_05_003 ) )
            {
                ChapterStub.SetFlag( (ushort)FLG.b_05_003 );
                ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_b_05_003 );
                return true;
            }
        }

        // Map 7 checks, with the same first-event-wins order as map 5.
        if ( Global.GetFieldParam().FldMap == 7 )
        {
            // On the first call on map 7 only this event plays.
            if ( ChapterStub.isFlagOFF( (ushort)FLG.b_05_003_i01 ) )
            {
                ChapterStub.SetFlag( (ushort)FLG.b_05_003_i01 );
                ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_b_05_003_i01 );
                return true;
            }

            // Fires once when isSquare holds for these bounds; it comes before the road check
            // because b_05_004 needs b_05_003_i03.
            if ( ChapterStub.isSquare( 0, 0, 490, 500 ) && ChapterStub.isFlagOFF( (ushort)FLG.b_05_003_i03 ) )
            {
                ChapterStub.SetFlag( (ushort)FLG.b_05_003_i03 );
                ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_b_05_003_i03 );
                return true;
            }

            // Entering No004toNo006 after the area event plays b_05_004; its end sets that road,
            // which Init left at STOPNAME, to ALLPASS.
            if ( ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.No004toNo006 ) && ChapterStub.isFlagON( (ushort)FLG.b_05_003_i03 ) && ChapterStub.isFlagOFF( (ushort)FLG.b_05_004 ) )
            {
                ChapterStub.SetFlag( (ushort)FLG.b_05_004 );
                ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_b_05_004 );
                return true;
            }
        }

        // Neither map matched, or no event started.
        return false;
    }









    //***************************************************************
    //　選択肢
    //***************************************************************
    public static bool EventChoiceB05_C01()
    {
        // Looks up the selected index in choiceTbl and casts the entry to a keyword, so it depends
        // on the table that EventChoice3 was given in EventEnd.
        KEYWORD_.KEYWORD_L choice = (KEYWORD_.KEYWORD_L)EventManager.instance.choiceTbl[EventManager.instance.choice];
        switch (choice)
        {
            // The first pick of option 01 sets b_05_005_a and jumps to i01; every later pick jumps
            // to i02.
            case KEYWORD_.KEYWORD_L.B5_C01_01:
                if ( ChapterStub.isFlagOFF( (ushort)FLG.b_05_005_a ) )
                {
                    ChapterStub.SetFlag( (ushort)FLG.b_05_005_a );
                    ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_05_005_i01 );
                    return true;
                }
                ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_05_005_i02 );
                return true;
            // Same as option 01 but with its own flag, b_05_005_b; the two options don't share
            // their first-time state.
            case KEYWORD_.KEYWORD_L.B5_C01_02:
                if ( ChapterStub.isFlagOFF( (ushort)FLG.b_05_005_b ) )
                {
                    ChapterStub.SetFlag( (ushort)FLG.b_05_005_b );
                    ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_05_005_i01 );
                    return true;
                }
                ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_05_005_i02 );
                return true;
            // Option 03 jumps straight to event b_05_006, whose end sets road No004toNo006 to
            // STOPNONAMENOWALL.
            case KEYWORD_.KEYWORD_L.B5_C01_03:
                ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_05_006 );
                return true;
        }

        // Any other keyword returns false without jumping.
        return false;
    }





    //***************************************************************
    //　イベント終了後フック
    //***************************************************************
    public static bool EventEnd()
    {
        // The event number is cast to FLD_EVENT; any number not listed falls through to return
        // false.
        switch ( (EventList.FLD_EVENT)Global.GetFieldParam().EventNum )
        {
            // Queues the b_05_itm01 event as the field event, then starts battle B5_SPB_02. The
            // reward and the b_05_itm01 flag come from that event's own case below.
            case EventList.FLD_EVENT.FLD_EVENT_b_05_002_i01 :
                ChapterStub.SetFlag( (ushort)FLG.b_05_002_i01 );
                ChapterStub.FldInitSetEvent( EventList.FLD_EVENT.FLD_EVENT_b_05_itm01 );
                ChapterStub.EventToBattle( BattleParam.eBattleID.B5_SPB_02 );
                break;
            // Start of the map 5 phase: the three exit roads become STOPNAME and free NPC talk is
            // turned off, and then the event NPCs are initialised.
            case EventList.FLD_EVENT.FLD_EVENT_b_05_002_i02 :
                ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No001toNo002, FieldMapJump.FLD_PASSAGE.STOPNAME );
                ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No002toNo003, FieldMapJump.FLD_PASSAGE.STOPNAME );
                ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No002toNo004, FieldMapJump.FLD_PASSAGE.STOPNAME );
                ChapterStub.FldSetCanNotNPCFreeTalk();
                ChapterStub.FldEventNpcInit();
                break;
            // Undoes the b_05_002_i02 case: the same three roads go back to ALLPASS and free talk
            // is turned back on.
            case EventList.FLD_EVENT.FLD_EVENT_b_05_003 :
                ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No001toNo002, FieldMapJump.FLD_PASSAGE.ALLPASS );
                ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No002toNo003, FieldMapJump.FLD_PASSAGE.ALLPASS );
                ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No002toNo004, FieldMapJump.FLD_PASSAGE.ALLPASS );
                ChapterStub.FldSetCanNPCFreeTalk();
                ChapterStub.FldEventNpcInit();
                break;

            case EventList.FLD_EVENT.FLD_EVENT_b_05_003_i05 : //  宝箱前
                // The box is offered only on a save with the clear flag where the box hasn't been
                // taken yet; otherwise the case breaks and returns false.
                if( ChapterStub.isFlagON( (ushort)FLG.b_05_GameClear ) && ChapterStub.isFlagOFF( (ushort)FLG.b_05_ChapterItem_01 ) )
                {
                    // If EventObjectsLeave returns true, the method returns true without the jump.
                    // b_05_ChapterItem_01 is set only by the box event's end, so the box is still
                    // untaken at this point.
                    if ( ChapterStub.EventObjectsLeave() ) { return true; }
                    ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_05_box );
                    return true;
                }
                break;
            // Same pattern as b_05_002_i01: queues the second reward event, then starts battle
            // B5_SPB_03.
            case EventList.FLD_EVENT.FLD_EVENT_b_05_003_i03 :
                ChapterStub.FldInitSetEvent( EventList.FLD_EVENT.FLD_EVENT_b_05_itm02 );
                ChapterStub.EventToBattle( BattleParam.eBattleID.B5_SPB_03 );
                break;
            case EventList.FLD_EVENT.FLD_EVENT_b_05_004 :
                ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No004toNo006, FieldMapJump.FLD_PASSAGE.ALLPASS );
                break;
            // All three events route to the same three-option choice; EventChoice3's result is
            // returned as is, and EventChoiceB05_C01 handles the pick.
            case EventList.FLD_EVENT.FLD_EVENT_b_05_005 :
            case EventList.FLD_EVENT.FLD_EVENT_b_05_005_i01 :
            case EventList.FLD_EVENT.FLD_EVENT_b_05_005_i02 :
                return ChapterStub.EventChoice3( EventChoiceB05_C01, KEYWORD_.KEYWORD_L.B5_C01_00,
                                                 KEYWORD_.KEYWORD_L.B5_C01_01, KEYWORD_.KEYWORD_L.B5_C01_02, KEYWORD_.KEYWORD_L.B5_C01_03 );
            // Closes No004toNo006 with STOPNONAMENOWALL after option 03's event, then initialises
            // the event NPCs.
            case EventList.FLD_EVENT.FLD_EVENT_b_05_006 :
                ChapterStub.SetFlag( (ushort)FLG.b_05_006 );
                ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No004toNo006, FieldMapJump.FLD_PASSAGE.STOPNONAMENOWALL ); //  移動禁止
                ChapterStub.FldEventNpcInit();
                break;
            // Third reward chain: queues b_05_itm03, then starts battle B5_SPB_01.
            case EventList.FLD_EVENT.FLD_EVENT_b_05_007 :
                ChapterStub.SetFlag( (ushort)FLG.b_05_007 );
                ChapterStub.FldInitSetEvent( EventList.FLD_EVENT.FLD_EVENT_b_05_itm03 );
                ChapterStub.EventToBattle( BattleParam.eBattleID.B5_SPB_01 );
                break;
            case EventList.FLD_EVENT.FLD_EVENT_b_05_008 :
                ChapterStub.EventToComicEventChapterEnd( FlashDef.IDX.COMIC_B5_END );
                break;

            //  宝箱
            case EventList.FLD_EVENT.FLD_EVENT_b_05_itm01 :
                // Each reward case sets its flag before handing out items; the flag is what
                // PreMove waits for.
                ChapterStub.SetFlag( (ushort)FLG.b_05_itm01 );
                //  pd70「超！暗黒ラーメンレシピ集 －魔界伝説－」（new #99 fm）
                ChapterStub.SetMasterBadge( (int)PlayerParam.eBADGE.PD70 );
                //  tp82「黄金つけ汁の素（番長）」（new #98 fm）
                ChapterStub.SetItemTreasure( (int)PlayerParam.eITEMTREA_NO.TP82 );
                //  tp81「黒つけ汁の素（番長）」（new #97 fm）
                ChapterStub.SetItemTreasure( (int)PlayerParam.eITEMTREA_NO.TP81 );
                break;
            case EventList.FLD_EVENT.FLD_EVENT_b_05_itm02 :
                // Second reward; PD70 is given here too, as in the first reward.
                ChapterStub.SetFlag( (ushort)FLG.b_05_itm02 );
                //  pd70「超！暗黒ラーメンレシピ集 －魔界伝説－」（new #99 fm）
                ChapterStub.SetMasterBadge( (int)PlayerParam.eBADGE.PD70 );
                //  tp83「愛染醤油の灰殻（愛染）」（new #99 fm）
                ChapterStub.SetItemTreasure( (int)PlayerParam.eITEMTREA_NO.TP83 );
                break;
            case EventList.FLD_EVENT.FLD_EVENT_b_05_itm03 :
                // Third reward: two master badges and one stock badge.
                ChapterStub.SetFlag( (ushort)FLG.b_05_itm03 );
                //  pd71「超！暗黒ラーメンレシピ集 －魔界神伝説－」（new #100 sb）
                ChapterStub.SetMasterBadge( (int)PlayerParam.eBADGE.PD71 );
                //  pd70「超！暗黒ラーメンレシピ集 －魔界伝説－」（new #99 fm）
                ChapterStub.SetMasterBadge( (int)PlayerParam.eBADGE.PD70 );
                //  pd15「必修！ラーメン伝説 金のスープとの出会い編」（new #22 sb）
                ChapterStub.SetStockBadge( (int)PlayerParam.eBADGE.PD15 );
                break;

            //  宝箱
            case EventList.FLD_EVENT.FLD_EVENT_b_05_box :
                // The flag is set first, so the b_05_003_i05 case stops offering the box whichever
                // branch runs.
                ChapterStub.SetFlag( (ushort)FLG.b_05_ChapterItem_01 );
                // A player who already holds EM76 gets badge PD20 instead, so EM76 is never given
                // twice here.
                if ( ChapterStub.CheickItemEquipHave( (int)PlayerParam.eITEMEQU_NO.EM76, 1 ) )
                {
                    ChapterStub.SetMasterBadge( (int)PlayerParam.eBADGE.PD20 );
                }
                else
                {
                    ChapterStub.SetItemEquip( (int)PlayerParam.eITEMEQU_NO.EM76 );
                }
                ChapterStub.FldEventNpcInit();
                break;
        }

        return false;
    }
}
