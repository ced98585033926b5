
/// <summary>
/// Runs the next chapter's scripted progress with the same hook layout as ChapterB5, but with no
/// choice callback and only one PreMove check. Init sets the clear flag, and the dark ramen flag
/// comes from holding treasure FM0032_01; that flag decides whether We001toShopL opens and whether
/// the ramen event on we001 can fire. Move plays an opening line on any of four maps and drives an
/// ordered chain: ea001 entry, the Ea003toShopR shop gate, an event on no009, then a return-to-shop
/// event. EventEnd chains events, starts the ramen battle and gives rewards based on the clear
/// flag. The reward flag b_06_itm01 lets PreMove start the final event on no009.
/// </summary>
public class ChapterB6
{
    /// <summary>
    /// As in ChapterB5, each member's position is its flag id once cast to ushort, so the order
    /// must stay fixed.
    /// </summary>
    public enum FLG
    {
        /// <summary>
        /// Set by Init from treasure FM0018_01; it changes the b_06_itm01 reward and gates the
        /// chapter box.
        /// </summary>
        b_06_GameClear,
        b_06_ChapterItem_01,

        /// <summary>
        /// Set in Init only when FM0032_01 is held; Move on we001 requires it before the ramen
        /// event.
        /// </summary>
        b_06_DarkRamen,

        /// <summary>
        /// Set the first time Ea003toShopR is entered on ea003; on no009 it allows event b_06_006.
        /// </summary>
        b_06_004,
        b_06_Bit_01,
        b_06_Bit_02,
        b_06_Bit_03,
        b_06_Bit_04,
        b_06_Bit_05,
        b_06_Bit_06,
        b_06_Bit_07,
        b_06_Bit_08,
        b_06_Bit_09,
        b_06_Bit_10,
        b_06_Bit_11,
        b_06_Bit_12,
        b_06_Bit_13,
        b_06_Bit_14,
        b_06_Bit_15,
        b_06_Bit_16,
        b_06_Bit_17,
        b_06_Bit_18,
        b_06_Bit_19,
        b_06_Bit_20,
        b_06_Bit_21,
        b_06_Bit_22,
        b_06_Bit_23,
        b_06_Bit_24,
        b_06_Bit_25,
        b_06_Bit_26,
        b_06_Bit_27,
        b_06_Bit_28,

        /// <summary>
        /// One shared guard for the opening line on ce001, no008, no009 and no010.
        /// </summary>
        b_06_002,
        /// <summary>
        /// Set when Ea001toEa003 is entered on ea001; after that the opening line can no longer
        /// play.
        /// </summary>
        b_06_003,

        /// <summary>
        /// b_06_005 and b_06_005_i01 are both set when event b_06_005 ends; b_06_005_i01 is then
        /// cleared and set again by the retry logic on ea003.
        /// </summary>
        b_06_005,
        b_06_005_i01,
        b_06_006,
        b_06_007,
        /// <summary>
        /// Flag b_06_011 guards event b_06_006_i02 on we001, and flag b_06_006_i02 guards event
        /// b_06_011 on no009, so the flag names don't match the events they guard.
        /// </summary>
        b_06_011,

        //  i02
        b_06_006_i02,

        //  宝箱
        b_06_itm01,
    }

    public static void Init()
    {
        // Same clear check as ChapterB5, on the same treasure.
        if( ChapterStub.CheickItemTreasureHave( (int)PlayerParam.eITEMTREA_NO.FM0018_01, 1 ) ) { ChapterStub.SetFlag( (ushort)FLG.b_06_GameClear ); }

        //  通行制御初期化
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.ShopStart,       FieldMapJump.FLD_PASSAGE.ALLPASS );
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Ce004toShop,     FieldMapJump.FLD_PASSAGE.ALLPASS );
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No001toShop,     FieldMapJump.FLD_PASSAGE.ALLPASS );
        // No002toShop is set to STOP here, and Ea003toShopR to STOPNAME, unlike the other shop
        // roads.
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No002toShop,     FieldMapJump.FLD_PASSAGE.STOP );
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No003toShop,     FieldMapJump.FLD_PASSAGE.ALLPASS );
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No004toShop,     FieldMapJump.FLD_PASSAGE.ALLPASS );
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No005toShop,     FieldMapJump.FLD_PASSAGE.ALLPASS );
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No006toShopUp,   FieldMapJump.FLD_PASSAGE.ALLPASS );
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No006toShopDown, FieldMapJump.FLD_PASSAGE.ALLPASS );
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No008toShop,     FieldMapJump.FLD_PASSAGE.ALLPASS );
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No009toShop,     FieldMapJump.FLD_PASSAGE.ALLPASS );
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.No010toShop,     FieldMapJump.FLD_PASSAGE.ALLPASS );
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Ea003toShopL,    FieldMapJump.FLD_PASSAGE.ALLPASS );
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.Ea003toShopR,    FieldMapJump.FLD_PASSAGE.STOPNAME );


        //  暗黒ラーメンイベントを見たかどうか
        if( ChapterStub.CheickItemTreasureHave( (int)PlayerParam.eITEMTREA_NO.FM0032_01, 1 ) )
        {
            // The treasure stands for the dark ramen event having been seen; holding it also opens
            // the left shop road on we001, which the ramen event in Move needs.
            ChapterStub.SetFlag( (ushort)FLG.b_06_DarkRamen ); //  宝箱取得済み
            ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We001toShopL, FieldMapJump.FLD_PASSAGE.ALLPASS );
        }
        else
        {
            // Without the treasure, the dark ramen shop stays closed and DarkRamen stays off.
            ChapterStub.FldCloseDarkRamen();
        }

        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We001toShopM,    FieldMapJump.FLD_PASSAGE.ALLPASS );
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We001toShopR,    FieldMapJump.FLD_PASSAGE.ALLPASS );
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We003toShop,     FieldMapJump.FLD_PASSAGE.ALLPASS );
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We004toShop,     FieldMapJump.FLD_PASSAGE.ALLPASS );

        ChapterStub.FldInitSetMap( FieldMap.eIdx.ce001 );                                   //  catch開始場所
        ChapterStub.FldInitSetEvent( EventList.FLD_EVENT.FLD_EVENT_b_06_100 );              //  イベント発動

        ChapterStub.FldInitSetComicEvent( FlashDef.IDX.CATCH_B6 );   //  増え過ぎたので追加-catch

        //  捩れ伝説 ＝ 通行禁止一括変更
        ChapterStub.FldInitSetRoadAllSet( FieldMapJump.FLD_PASSAGE.ALLPASS );

        // Set after the bulk ALLPASS call, so these two roads end up STOP.
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.So002toEx001,    FieldMapJump.FLD_PASSAGE.STOP );
        ChapterStub.FldInitSetRoadStatus( FieldMapJump.eRoad.We001toMk001,    FieldMapJump.FLD_PASSAGE.STOP );

        //　さるわた不在
        ChapterStub.FldBrakeSaruwataCafe();

        // Same encounter ratio as ChapterB5.
        ChapterStub.FldSetMapJumpEncountRatio( 20 ); // マップ移動時のエンカウント率

        // Free NPC talk is off from the start of this chapter; no case in this file turns it back
        // on.
        ChapterStub.FldSetCanNotNPCFreeTalk();

        return;
    }





    //***************************************************************
    //　移動フック
    //***************************************************************
    public static bool PreMove()
    {
        // Compares against the enum index cast to int rather than a literal map number.
        if ( Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.no009 )
        {
            // b_06_itm01 is set when the ramen battle's reward event ends; the next call on no009
            // plays b_06_007, whose end starts the chapter-end comic.
            if ( ChapterStub.isFlagON( (ushort)FLG.b_06_itm01 ) && ChapterStub.isFlagOFF( (ushort)FLG.b_06_007 ) )
            {
                ChapterStub.SetFlag( (ushort)FLG.b_06_007 );
                ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_b_06_007 );
                return true;
            }
        }

        return false;
    }


    /// <summary>
    /// Checks run by map in this order, and the first event that starts returns true.
    /// </summary>
    public static bool Move()
    {
        //  開始セリフ
        if ( Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.ce001 )
        {
            // The same opening line is checked on ce001, no008, no009 and no010, and b_06_002
            // makes sure it plays only once in total. It never plays once b_06_003 has played.
            if ( ChapterStub.isScanEnd( -2 ) && ChapterStub.isFlagOFF( (ushort)FLG.b_06_003 ) && ChapterStub.isFlagOFF( (ushort)FLG.b_06_002 ) )
            {
                ChapterStub.SetFlag( (ushort)FLG.b_06_002 );
                ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_b_06_002 );
                return true;
            }
        }

        if ( Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.no008 )
        {
            // Same opening check as on ce001, sharing guard b_06_002.
            if ( ChapterStub.isScanEnd( -2 ) && ChapterStub.isFlagOFF( (ushort)FLG.b_06_003 ) && ChapterStub.isFlagOFF( (ushort)FLG.b_06_002 ) )
            {
                ChapterStub.SetFlag( (ushort)FLG.b_06_002 );
                ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_b_06_002 );
                return true;
            }
        }

        //  ラストバトル
        if ( Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.no009 )
        {
            //  開始セリフ
            if ( ChapterStub.isScanEnd( -2 ) && ChapterStub.isFlagOFF( (ushort)FLG.b_06_003 ) && ChapterStub.isFlagOFF( (ushort)FLG.b_06_002 ) )
            {
                // The opening line is checked before the b_06_006 event, so on no009 it plays
                // first.
                ChapterStub.SetFlag( (ushort)FLG.b_06_002 );
                ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_b_06_002 );
                return true;
            }

            // After the ea003 shop entry sets b_06_004, the next call on no009 plays b_06_006
            // once.
            if ( ChapterStub.isFlagON( (ushort)FLG.b_06_004 ) && ChapterStub.isFlagOFF( (ushort)FLG.b_06_006 ) )
            {
                ChapterStub.SetFlag( (ushort)FLG.b_06_006 );
                ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_b_06_006 );
                return true;
            }

            //  No.005OR008-No.009へ
            if ( ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.No005toNo009 ) || ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.No008toNo009 ) )
            {
                // After b_06_006, arriving from No005toNo009 or No008toNo009 plays event b_06_011
                // once; its end sends the player to shop WE001_S3.
                if ( ChapterStub.isFlagON( (ushort)FLG.b_06_006 ) && ChapterStub.isFlagOFF( (ushort)FLG.b_06_006_i02 ) )
                {
                    ChapterStub.SetFlag( (ushort)FLG.b_06_006_i02 );
                    ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_b_06_011 );
                    return true;
                }
            }
        }

        //  クリア後会話
        if ( Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.no010 )
        {
            // Same shared opening check on no010.
            if ( ChapterStub.isScanEnd( -2 ) && ChapterStub.isFlagOFF( (ushort)FLG.b_06_003 ) && ChapterStub.isFlagOFF( (ushort)FLG.b_06_002 ) )
            {
                ChapterStub.SetFlag( (ushort)FLG.b_06_002 );
                ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_b_06_002 );
                return true;
            }
        }

        if ( Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.we001 )
        {
            //  ラーメンイベント
            if ( ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.We001toShopL ) && ChapterStub.isFlagON( (ushort)FLG.b_06_DarkRamen ) && ChapterStub.isFlagOFF( (ushort)FLG.b_06_011 ) )
            {
                // Needs DarkRamen, so it can only fire when Init found FM0032_01 and opened
                // We001toShopL. The event's end queues b_06_itm01 and starts battle B6_SPB_01.
                ChapterStub.SetFlag( (ushort)FLG.b_06_011 );
                ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_b_06_006_i02 );
                return true;
            }
            //  ラーメンイベント → 宝箱
            if ( ChapterStub.isFlagON( (ushort)FLG.b_06_011 ) && ChapterStub.isFlagON( (ushort)FLG.b_06_GameClear ) && ChapterStub.isFlagOFF( (ushort)FLG.b_06_ChapterItem_01 ) )
            {
                // Unlike ChapterB5, the box flag is set here in Move before the box event starts,
                // so this check fails on later calls.
                ChapterStub.SetFlag( (ushort)FLG.b_06_ChapterItem_01 );
                ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_b_06_box );
                return true;
            }
        }

        //  最初の部長戦ムービー後 No.014へ
        if ( Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.ea001 )
        {
            if ( ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.Ea001toEa003 ) && ChapterStub.isFlagOFF( (ushort)FLG.b_06_003 ) )
            {
                // Entering Ea001toEa003 sets b_06_003, which also stops the opening line on the
                // other maps.
                ChapterStub.SetFlag( (ushort)FLG.b_06_003 );
                ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_b_06_003 );
                return true;
            }
        }

        //  さるわた前
        if ( Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.ea003 )
        {
            //  ウーロン茶を差し出されている
            if ( ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.Ea003toShopR ) && ChapterStub.isFlagOFF( (ushort)FLG.b_06_004 ) )
            {
                // The first entry to Ea003toShopR plays b_06_005_i01 and sets b_06_004, which the
                // no009 event needs.
                ChapterStub.SetFlag( (ushort)FLG.b_06_004 );
                ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_b_06_005_i01 );
                return true;
            }

            //  ウーロン茶無しで入店を試みた
            if ( ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.Ea003toShopR ) && ChapterStub.isFlagON( (ushort)FLG.b_06_005 ) && ChapterStub.isFlagOFF( (ushort)FLG.b_06_005_i01 ) )
            {
                // After event b_06_005 ends, b_06_005_i01 is already on, so this needs the reset
                // below before it fires. For example: event 005 ends (i01 on), the player steps
                // off the road (i01 cleared), then enters again (i01 set, b_06_005_i02 plays).
                ChapterStub.SetFlag( (ushort)FLG.b_06_005_i01 );
                ChapterStub.MoveToEvent( EventList.FLD_EVENT.FLD_EVENT_b_06_005_i02 );
                return true;
            }
            //  リトライのフラグリセット
            if ( !ChapterStub.isMapJumpEnter( FieldMapJump.eRoad.Ea003toShopR ) && ChapterStub.isFlagON( (ushort)FLG.b_06_005 ) && ChapterStub.isFlagON( (ushort)FLG.b_06_005_i01 ) )
            {
                // Clears the retry guard whenever the road isn't being entered, so every new
                // attempt on Ea003toShopR plays b_06_005_i02 again.
                ChapterStub.ResetFlag( (ushort)FLG.b_06_005_i01 );
            }
        }

        // No map or condition matched.
        return false;
    }





    //***************************************************************
    //　イベント終了後フック
    //***************************************************************
    public static bool EventEnd()
    {
        // The ended event's number selects the case; unlisted events return false.
        switch ( (EventList.FLD_EVENT)Global.GetFieldParam().EventNum )
        {
            case EventList.FLD_EVENT.FLD_EVENT_b_06_004 :
                // Returns true after jumping straight on to event b_06_005.
                ChapterStub.EventJump( EventList.FLD_EVENT.FLD_EVENT_b_06_005 );
                return true;
            case EventList.FLD_EVENT.FLD_EVENT_b_06_005:   //  0011 本戦直前のつけ麺
                // Setting b_06_005_i01 along with b_06_005 keeps the ea003 retry event from firing
                // until the player has stepped off the road once.
                ChapterStub.SetFlag( (ushort)FLG.b_06_005 );
                ChapterStub.SetFlag( (ushort)FLG.b_06_005_i01 );
                ChapterStub.SetMasterBadge( (int)PlayerParam.eBADGE.PD70 );
                ChapterStub.SetMasterBadge( (int)PlayerParam.eBADGE.PD70 );
                break;
            case EventList.FLD_EVENT.FLD_EVENT_b_06_006_i01 : //  ラーメン戦
            case EventList.FLD_EVENT.FLD_EVENT_b_06_006_i02 :
                // Both ramen battle events queue the b_06_itm01 reward event and then start battle
                // B6_SPB_01.
                ChapterStub.FldInitSetEvent( EventList.FLD_EVENT.FLD_EVENT_b_06_itm01 );
                ChapterStub.EventToBattle( BattleParam.eBattleID.B6_SPB_01 );
                break;
            case EventList.FLD_EVENT.FLD_EVENT_b_06_007: //  最終戦前のイベント
                // Final event: starts the chapter-end comic.
                ChapterStub.EventToComicEventChapterEnd( FlashDef.IDX.COMIC_B6_END );
                break;
            case EventList.FLD_EVENT.FLD_EVENT_b_06_011: //  帰店のため添い始める
                // Sends the player to shop WE001_S3.
                ChapterStub.EventToShop( PlayerParam.eShopType.WE001_S3 );
                break;

            //  宝箱
            case EventList.FLD_EVENT.FLD_EVENT_b_06_itm01 :
                // The flag is set before the rewards so that PreMove can start b_06_007. A save
                // without the clear flag gets TP83, TP82 and PD71, and a cleared save gets only
                // PD20.
                ChapterStub.SetFlag( (ushort)FLG.b_06_itm01 );
                if( ChapterStub.isFlagOFF( (ushort)FLG.b_06_GameClear ) )
                {
                    ChapterStub.SetItemTreasure( (int)PlayerParam.eITEMTREA_NO.TP83 );
                    ChapterStub.SetItemTreasure( (int)PlayerParam.eITEMTREA_NO.TP82 );
                    ChapterStub.SetMasterBadge( (int)PlayerParam.eBADGE.PD71 );
                }
                else
                {
                    ChapterStub.SetMasterBadge( (int)PlayerParam.eBADGE.PD20 );
                }
                break;

            //  宝箱
            case EventList.FLD_EVENT.FLD_EVENT_b_06_box :
                ChapterStub.SetFlag( (ushort)FLG.b_06_ChapterItem_01 );
                // As in ChapterB5, a player who already holds EM81 gets badge PD20 instead of a
                // second EM81.
                if ( ChapterStub.CheickItemEquipHave( (int)PlayerParam.eITEMEQU_NO.EM81, 1 ) )
                {
                    ChapterStub.SetMasterBadge( (int)PlayerParam.eBADGE.PD20 );
                }
                else
                {
                    ChapterStub.SetItemEquip( (int)PlayerParam.eITEMEQU_NO.EM81 );
                }
                ChapterStub.FldEventNpcInit();
                break;
        }

        return false;
    }
}
