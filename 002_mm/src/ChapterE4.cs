/*
 * Runs the story script for chapter E4 as a set of static hooks that keep all their state in
 * numbered flags, read and written through ChapterStub using FLG ordinals. Init sets up the
 * chapter's road passages, starting map, first event and comic. PreMove and Move check the current
 * field map index plus flags and start at most one event per call, setting the guarding flag first
 * so each trigger fires only once unless the code clears it again. EventEnd reacts to the event
 * that just finished: it grants items, opens roads, chains into follow-up events or opens choice
 * menus. The EventChoiceE04_C01 methods resolve the player's pick in those menus.
 */
using UnityEngine;

public class ChapterE4
{
    /// <summary>
    /// Each member is cast to int and used as a flag index, so the order is meaningful: the first
    /// member is 0 and each later one is one higher. Inserting, removing or reordering a member
    /// shifts every later index and changes which flag each name reaches.
    /// </summary>
    public enum FLG
    {
        e_04_GameClear,
        e_04_ChapterItem_01,
        e_04_w01,
        e_04_w02,

        e_04_002_i01,
        e_04_006_i01,
        e_04_007,
        e_04_Bit_01,

        e_04_Bit_02,
        e_04_Bit_03,
        e_04_Bit_04,
        e_04_Bit_05,
        e_04_Bit_06,
        e_04_Bit_07,
        e_04_Bit_08,
        e_04_Bit_09,

        e_04_Bit_10,
        e_04_Bit_11,
        e_04_Bit_12,
        e_04_Bit_13,
        e_04_Bit_14,
        e_04_Bit_15,
        e_04_Bit_16,
        e_04_Bit_17,

        e_04_Bit_18,
        e_04_Bit_19,
        e_04_Bit_20,
        e_04_Bit_21,
        e_04_Bit_22,
        e_04_Bit_23,
        e_04_Bit_24,
        e_04_Bit_25,

        e_04_002_i02,
        e_04_004,
        e_04_004_i01,
        e_04_004_i02,
        e_04_004_i03,
        e_04_004_i04,
        e_04_004_i05,
        e_04_004_i06,

        e_04_005,
        e_04_008,
        e_04_008_i01,
        e_04_009,
        e_04_002_w01,
        e_04_itm01,
        e_04_itm02,
        e_04_w01b,

        e_04_w02b,
        e_04_w02c,
        tutrial_lvdown,
        tutrial_chain,
        e_04_w01c,
        e_04_w01c_OFF,
        e_04_w02c_OFF,
        e_04_002,
        tutrial_E_counter,
    }

    //--------------------------------------------------------
    /**
    * @brief		初期化
    */
    //--------------------------------------------------------
    public static void Init()
    {
        // Sets e_04_GameClear only when treasure 712 passes the check. EventEnd later reads this
        // flag to decide whether the e_04_002_w01 event chains into e_04_box.
        if (ChapterStub.CheickItemTreasureHave(712, 1))
        {
            ChapterStub.SetFlag((int)FLG.e_04_GameClear);
        }

        //Shop
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.ShopStart, FieldMapJump.FLD_PASSAGE.ALLPASS);

        // The shop roads are opened to ALLPASS here. ShopStart is the exception: it is set back to
        // STOP further down, after all roads are stopped, so its final state at the end of Init is
        // STOP.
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
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ea003toShopR, FieldMapJump.FLD_PASSAGE.ALLPASS);

        ChapterStub.FldCloseDarkRamen();

        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We001toShopM, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We001toShopR, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We003toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We004toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);

        //マップ
        ChapterStub.FldInitSetMap(FieldMap.eIdx.ce002);

        //初期イベント
        ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_e_04_tutrial_E02);

        //コミック
        ChapterStub.FldInitSetComicEvent(FlashDef.IDX.CATCH_E4);

        //マップジャンプ
        ChapterStub.FldInitSetRoadAllSet(FieldMapJump.FLD_PASSAGE.STOP);
        //Shop
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.ShopStart, FieldMapJump.FLD_PASSAGE.STOP);

        // These two roads are set to STOPNAME after every road was stopped. They stay that way
        // until EventEnd opens them: Ce001toCe002 when tutrial_shop2 ends, and No009toNo010 when
        // e_04_007 ends.
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toCe002, FieldMapJump.FLD_PASSAGE.STOPNAME);
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No009toNo010, FieldMapJump.FLD_PASSAGE.STOPNAME);
    }

    //--------------------------------------------------------
    /**
    * @brief		イベント前処理
    */
    //--------------------------------------------------------
    public static bool PreMove()
    {
        // Each map block tests its triggers in a fixed order. The first match sets its flag,
        // starts its event and returns true, so at most one event starts per call. When nothing
        // matches, the method returns false.
        if (Global.GetFieldParam().FldMap == 1)
        {
            // The map-1 opening event is checked first. Until it has played, the e_04_itm02
            // trigger below cannot fire on this map.
            if (ChapterStub.isFlagOFF((int)FLG.e_04_002))
            {
                ChapterStub.SetFlag((int)FLG.e_04_002);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_04_002);
                return true;
            }
            else if (ChapterStub.isFlagON((int)FLG.e_04_004_i04) && ChapterStub.isFlagOFF((int)FLG.e_04_004_i05))
            {
                // This needs e_04_004_i04, which is set only when option E4_C01_04 is picked in
                // the EventChoiceE04_C01_b or _c menu. The e_04_itm02 event's end then sets
                // e_04_itm02, and that flag unlocks e_04_009 on map 13.
                ChapterStub.SetFlag((int)FLG.e_04_004_i05);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_04_itm02);
                return true;
            }
        }

        if (Global.GetFieldParam().FldMap == 0)
        {
            // e_04_w01b is set when the e_04_w01b event ends, so this tutorial plays on the next
            // PreMove on map 0 after that event.
            if (ChapterStub.isFlagON((int)FLG.e_04_w01b) && ChapterStub.isFlagOFF((int)FLG.tutrial_lvdown))
            {
                ChapterStub.SetFlag((int)FLG.tutrial_lvdown);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_tutrial_lvdown);
                return true;
            }
        }

        if (Global.GetFieldParam().FldMap == 11)
        {
            // e_04_005 is set by Move's area check on this same map. If both tutorials are ready
            // at once, E_counter plays first and chain plays on a later call.
            if (ChapterStub.isFlagON((int)FLG.e_04_005) && ChapterStub.isFlagOFF((int)FLG.tutrial_E_counter))
            {
                ChapterStub.SetFlag((int)FLG.tutrial_E_counter);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_tutrial_E_counter);
                return true;
            }
            else if (ChapterStub.isFlagON((int)FLG.e_04_w02b) && ChapterStub.isFlagOFF((int)FLG.tutrial_chain))
            {
                ChapterStub.SetFlag((int)FLG.tutrial_chain);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_tutrial_chain);
                return true;
            }
        }

        if (Global.GetFieldParam().FldMap == 13)
        {
            // e_04_itm01 and e_04_itm02 are set when their events end in EventEnd. Each one
            // unlocks one follow-up event here, with the itm01 follow-up checked first.
            if (ChapterStub.isFlagON((int)FLG.e_04_itm01) && ChapterStub.isFlagOFF((int)FLG.e_04_008_i01))
            {
                ChapterStub.SetFlag((int)FLG.e_04_008_i01);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_04_008_i01);
                return true;
            }
            else if (ChapterStub.isFlagON((int)FLG.e_04_itm02) && ChapterStub.isFlagOFF((int)FLG.e_04_009))
            {
                ChapterStub.SetFlag((int)FLG.e_04_009);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_04_009);
                return true;
            }
        }

        return false;
    }

    //--------------------------------------------------------
    /**
    * @brief		イベント後処理
    */
    //--------------------------------------------------------
    public static bool Move()
    {
        //--------------------------------
        //レベルダウンフラグ
        //--------------------------------
        if (ChapterStub.isFlagON((int)FLG.e_04_w01b) && ChapterStub.isFlagOFF((int)FLG.e_04_w01))
        {
            // Runs on every call, whatever the map, and never returns. While e_04_w01b is on and
            // e_04_w01 is off, e_04_w01c follows the result of the badge check. When the check
            // stops passing, e_04_w01c_OFF is set and e_04_w01c is cleared. This code never clears
            // e_04_w01c_OFF. Once the e_04_w01c event ends and sets e_04_w01, this tracking stops.
            if (ChapterStub.isFlagOFF((int)FLG.e_04_w01c))
            {
                if (ChapterStub.CheickItemBadgeHave(251, 2, 0))
                {
                    ChapterStub.SetFlag((int)FLG.e_04_w01c);
                }
            }
            else
            {
                if (ChapterStub.CheickItemBadgeHave(251, 2, 0) == false)
                {
                    ChapterStub.SetFlag((int)FLG.e_04_w01c_OFF);
                    ChapterStub.ResetFlag((int)FLG.e_04_w01c);
                }
            }
        }
        // Same tracking as the block above, for e_04_w02c with the badge 250 check. It stops once
        // the e_04_w02c event sets e_04_w02.
        if (ChapterStub.isFlagON((int)FLG.e_04_w02b) && ChapterStub.isFlagOFF((int)FLG.e_04_w02))
        {
            if (ChapterStub.isFlagOFF((int)FLG.e_04_w02c))
            {
                if (ChapterStub.CheickItemBadgeHave(250, 5, 0))
                {
                    ChapterStub.SetFlag((int)FLG.e_04_w02c);
                }
            }
            else
            {
                if (ChapterStub.CheickItemBadgeHave(250, 5, 0) == false)
                {
                    ChapterStub.SetFlag((int)FLG.e_04_w02c_OFF);
                    ChapterStub.ResetFlag((int)FLG.e_04_w02c);
                }
            }
        }
        //--------------------------------

        if (Global.GetFieldParam().FldMap == 1)
        {
            // Fires only after e_04_002_i01 is on, so it cannot fire on the first entry, which the
            // check below handles. e_04_002_w01 is set before the event starts, so it fires at
            // most once while the road stays entered.
            if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toCe002)
                 && ChapterStub.isFlagON((int)FLG.e_04_002_i01)
                 && ChapterStub.isFlagOFF((int)FLG.e_04_004_i04)
                 && ChapterStub.isFlagOFF((int)FLG.e_04_002_w01))
            {
                ChapterStub.SetFlag((int)FLG.e_04_002_w01);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_04_002_w01);
                return true;
            }

            // Clearing e_04_002_w01 whenever the road is not being entered re-arms the check
            // above, so the event can play again on each new entry. This holds until e_04_004_i04
            // is set.
            if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toCe002) == false)
            {
                ChapterStub.ResetFlag((int)FLG.e_04_002_w01);
            }

            // The flag set here is e_04_002_i01, but the event started is e_04_002_i02. Trace of
            // the first entry: e_04_002_i01 is set, e_04_002_i02 plays, and its EventEnd sets
            // e_04_002_w01. Because of that, the check above stays quiet until the player leaves
            // and re-enters the road.
            if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toCe002) && ChapterStub.isFlagOFF((int)FLG.e_04_002_i01))
            {
                ChapterStub.SetFlag((int)FLG.e_04_002_i01);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_04_002_i02);
                return true;
            }

            // ShopStart is set to STOPNAME when e_04_002_i01 or e_04_002_i02 ends. Entering it
            // afterwards plays e_04_004 once, and the end of that event opens the first choice
            // menu.
            if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.ShopStart)
                && ChapterStub.isFlagON((int)FLG.e_04_002_i01)
                && ChapterStub.isFlagOFF((int)FLG.e_04_004))
            {
                ChapterStub.SetFlag((int)FLG.e_04_004);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_04_004);
                return true;
            }
        }

        if (Global.GetFieldParam().FldMap == 0)
        {
            // Fires once on map 0 when Fld_PigCheck passes. EventEnd gives treasures 761 and 769
            // when this event finishes.
            if (ChapterStub.Fld_PigCheck() && ChapterStub.isFlagOFF((int)FLG.e_04_004_i06))
            {
                ChapterStub.SetFlag((int)FLG.e_04_004_i06);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_04_004_i06);
                return true;
            }
        }

        if (Global.GetFieldParam().FldMap == 11)
        {
            // Fires once on map 11 when isSquare passes for these bounds. The event's end chains
            // into e_04_006, and the flag set here also unlocks the tutrial_E_counter event in
            // PreMove.
            if (ChapterStub.isSquare(400, 0, 635, 367) && ChapterStub.isFlagOFF((int)FLG.e_04_005))
            {
                ChapterStub.SetFlag((int)FLG.e_04_005);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_04_005);
                return true;
            }
        }

        if (Global.GetFieldParam().FldMap == 12)
        {
            // The No009toNo010 road stays STOPNAME from Init until the end of e_04_007 sets it to
            // ALLPASS.
            if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No009toNo010) && ChapterStub.isFlagOFF((int)FLG.e_04_007))
            {
                ChapterStub.SetFlag((int)FLG.e_04_007);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_04_007);
                return true;
            }
        }

        if (Global.GetFieldParam().FldMap == 13)
        {
            // On the first Move on map 13, this queues js01 as the init event and switches to the
            // COMIC_E4_01 comic. Unlike the other branches, it returns false after doing so.
            if (ChapterStub.isFlagOFF((int)FLG.e_04_008))
            {
                ChapterStub.SetFlag((int)FLG.e_04_008);
                ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_e_04_js01);
                ChapterStub.EventToComicEvent(FlashDef.IDX.COMIC_E4_01);
                return false;
            }
        }
        return false;
    }

    //--------------------------------------------------------
    /**
    * @brief		イベントで再生されている最中の監視関数
    */
    //--------------------------------------------------------
    public static bool EventChoiceE04_C01_a()
    {
        // Reads the picked keyword through choiceTbl[choice]. Option 01 or 02 sets its e_04_004
        // flag and jumps to the matching event, whose end returns to EventEnd's menu case. Any
        // keyword not listed, such as E4_C01_00, returns false.
        switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
        {
            case KEYWORD_.KEYWORD_L.E4_C01_01:
                ChapterStub.SetFlag((int)FLG.e_04_004_i01);
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_04_004_i01);
                return true;
            case KEYWORD_.KEYWORD_L.E4_C01_02:
                ChapterStub.SetFlag((int)FLG.e_04_004_i02);
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_04_004_i02);
                return true;
        }
        return false;
    }
    /// <summary>
    /// Adds options 03 and 04 to the cases of EventChoiceE04_C01_a. Picking 04 sets e_04_004_i04,
    /// which stops Move's map-1 road warning and enables the e_04_itm02 trigger in PreMove.
    /// </summary>
    public static bool EventChoiceE04_C01_b()
    {
        switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
        {
            case KEYWORD_.KEYWORD_L.E4_C01_01:
                ChapterStub.SetFlag((int)FLG.e_04_004_i01);
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_04_004_i01);
                return true;
            case KEYWORD_.KEYWORD_L.E4_C01_02:
                ChapterStub.SetFlag((int)FLG.e_04_004_i02);
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_04_004_i02);
                return true;
            case KEYWORD_.KEYWORD_L.E4_C01_03:
                ChapterStub.SetFlag((int)FLG.e_04_004_i03);
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_04_004_i03);
                return true;
            case KEYWORD_.KEYWORD_L.E4_C01_04:
                ChapterStub.SetFlag((int)FLG.e_04_004_i04);
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_04_004_i04);
                return true;
        }
        return false;
    }
    /// <summary>
    /// Option 05 sets no flag before jumping to tutrial_shop2. Since this menu is reused while all
    /// four flags stay on, that option remains available on every later visit to this menu.
    /// </summary>
    public static bool EventChoiceE04_C01_c()
    {
        switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
        {
            case KEYWORD_.KEYWORD_L.E4_C01_01:
                ChapterStub.SetFlag((int)FLG.e_04_004_i01);
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_04_004_i01);
                return true;
            case KEYWORD_.KEYWORD_L.E4_C01_02:
                ChapterStub.SetFlag((int)FLG.e_04_004_i02);
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_04_004_i02);
                return true;
            case KEYWORD_.KEYWORD_L.E4_C01_03:
                ChapterStub.SetFlag((int)FLG.e_04_004_i03);
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_04_004_i03);
                return true;
            case KEYWORD_.KEYWORD_L.E4_C01_04:
                ChapterStub.SetFlag((int)FLG.e_04_004_i04);
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_04_004_i04);
                return true;
            case KEYWORD_.KEYWORD_L.E4_C01_05:
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_tutrial_shop2);
                return true;
        }
        return false;
    }

    //--------------------------------------------------------
    /**
    * @brief		イベントの終わり
    */
    //--------------------------------------------------------
    public static bool EventEnd()
    {
        // Dispatches on the finished event number, cast to FLD_EVENT. Cases that chain into
        // another event or open a menu return true; cases that break fall through to return false.
        switch ((EventList.FLD_EVENT)(Global.GetFieldParam().EventNum))
        {
            case EventList.FLD_EVENT.FLD_EVENT_e_04_001:
                // After e_04_001, the player is moved to map ce002 at 1350, 270, with true passed
                // as the last argument.
                ChapterStub.SET_MAPJUMP(FieldMap.eIdx.ce002, 1350, 270, true);
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_04_002:
                ChapterStub.FldSetMailEvent(EventList.FLD_EVENT.FLD_EVENT_e_04_mail01);
                ChapterStub.SetMenuMapExcalmationFlg(FieldMap.eIdx.no010);
                // When EventObjectsLeave returns true, the method returns true without jumping.
                // The jump to e_04_003 happens only on a call where it returns false. The same
                // pattern is used for e_04_box and e_04_006.
                if (ChapterStub.EventObjectsLeave())
                {
                    return true;
                }
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_04_003);
                return true;
            case EventList.FLD_EVENT.FLD_EVENT_e_04_002_i01:
                // Also sets e_04_002_w01, so Move's road warning does not fire during this same
                // entry. ShopStart is set to STOPNAME, which lets Move's ShopStart check start
                // e_04_004.
                ChapterStub.SetFlag((int)FLG.e_04_002_i01);
                ChapterStub.SetFlag((int)FLG.e_04_002_w01);
                ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.ShopStart, FieldMapJump.FLD_PASSAGE.STOPNAME);
                ChapterStub.SetItemTreasure(744);
                ChapterStub.FldEventNpcInit();
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_04_002_i02:
                // Same as the case above except that e_04_002_i01 is not set here, because Move
                // already set it before starting e_04_002_i02.
                ChapterStub.SetFlag((int)FLG.e_04_002_w01);
                ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.ShopStart, FieldMapJump.FLD_PASSAGE.STOPNAME);
                ChapterStub.SetItemTreasure(744);
                ChapterStub.FldEventNpcInit();
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_04_002_w01:
                // Chains to e_04_box only when Init set e_04_GameClear and the box has not been
                // handled. The end of e_04_box sets e_04_ChapterItem_01, so this chain happens at
                // most once.
                if (ChapterStub.isFlagON((int)FLG.e_04_GameClear) && ChapterStub.isFlagOFF((int)FLG.e_04_ChapterItem_01))
                {
                    if (ChapterStub.EventObjectsLeave())
                    {
                        return true;
                    }
                    ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_04_box);
                    return true;
                }
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_04_004:
            case EventList.FLD_EVENT.FLD_EVENT_e_04_004_i01:
            case EventList.FLD_EVENT.FLD_EVENT_e_04_004_i02:
            case EventList.FLD_EVENT.FLD_EVENT_e_04_004_i03:
            case EventList.FLD_EVENT.FLD_EVENT_e_04_004_i04:
                // Menu size depends on the flags. With all four flags on, a 5-option menu adds the
                // shop option. With e_04_004_i02 on, a 4-option menu adds 03 and 04. Otherwise a
                // 2-option menu shows 01 and 02. Trace: at first nothing is set, so the 2-option
                // menu shows. Picking 02 sets e_04_004_i02, and when that event ends this case
                // runs again and shows the 4-option menu. Having only e_04_004_i01 on still gives
                // the 2-option menu.
                if (ChapterStub.isFlagON((int)FLG.e_04_004_i01)
                     && ChapterStub.isFlagON((int)FLG.e_04_004_i02)
                     && ChapterStub.isFlagON((int)FLG.e_04_004_i03)
                     && ChapterStub.isFlagON((int)FLG.e_04_004_i04))
                {
                    return ChapterStub.EventChoice5(new EventManager.ChapterTalkCheckProc(EventChoiceE04_C01_c), KEYWORD_.KEYWORD_L.E4_C01_00, KEYWORD_.KEYWORD_L.E4_C01_01, KEYWORD_.KEYWORD_L.E4_C01_02, KEYWORD_.KEYWORD_L.E4_C01_03, KEYWORD_.KEYWORD_L.E4_C01_04, KEYWORD_.KEYWORD_L.E4_C01_05);
                }
                else
                {
                    if (ChapterStub.isFlagON((int)FLG.e_04_004_i02))
                    {
                        return ChapterStub.EventChoice4(new EventManager.ChapterTalkCheckProc(EventChoiceE04_C01_b), KEYWORD_.KEYWORD_L.E4_C01_00, KEYWORD_.KEYWORD_L.E4_C01_01, KEYWORD_.KEYWORD_L.E4_C01_02, KEYWORD_.KEYWORD_L.E4_C01_03, KEYWORD_.KEYWORD_L.E4_C01_04);
                    }
                    else
                    {
                        return ChapterStub.EventChoice2(new EventManager.ChapterTalkCheckProc(EventChoiceE04_C01_a), KEYWORD_.KEYWORD_L.E4_C01_00, KEYWORD_.KEYWORD_L.E4_C01_01, KEYWORD_.KEYWORD_L.E4_C01_02);
                    }
                }
            case EventList.FLD_EVENT.FLD_EVENT_tutrial_shop2:
                // Opens the two roads held at STOPNAME and enters shop CE002_D.
                ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toCe002, FieldMapJump.FLD_PASSAGE.ALLPASS);
                ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.ShopStart, FieldMapJump.FLD_PASSAGE.ALLPASS);
                ChapterStub.EventToShop(PlayerParam.eShopType.CE002_D);
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_04_004_i05:
                // Chains into tutrial_brand, whose end gives treasures 779 and 710.
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_tutrial_brand);
                return true;
            case EventList.FLD_EVENT.FLD_EVENT_tutrial_brand:
                ChapterStub.SetItemTreasure(779);
                ChapterStub.SetItemTreasure(710);
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_04_004_i06:
                ChapterStub.SetItemTreasure(761);
                ChapterStub.SetItemTreasure(769);
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_04_005:
                if (ChapterStub.EventObjectsLeave())
                {
                    return true;
                }
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_04_006);
                return true;
            case EventList.FLD_EVENT.FLD_EVENT_e_04_006:
                // Reached through the e_04_005 chain above. It gives treasure 718 and stock badge
                // 30.
                ChapterStub.SetItemTreasure(718);
                ChapterStub.SetStockBadge(30);
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_04_007:
                // Sets e_04_007 again, although Move already set it before starting the event,
                // then opens the road Move watched.
                ChapterStub.SetFlag((int)FLG.e_04_007);
                ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No009toNo010, FieldMapJump.FLD_PASSAGE.ALLPASS);
                ChapterStub.SetItemTreasure(746);
                ChapterStub.FldEventNpcInit();
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_04_008:
                // The next init event is queued with FldInitSetEvent before the battle call, the
                // same order Move uses for js01 before its comic.
                ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_e_04_js02);
                ChapterStub.EventToBattle(BattleParam.eBattleID.E4_SPB_02);
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_04_008_i01:
                ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_e_04_js03);
                ChapterStub.EventToBattle(BattleParam.eBattleID.E4_SPB_01);
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_04_009:
                // Ends the chapter with the COMIC_E4_END comic. This is reached through the
                // e_04_itm02 then e_04_009 chain on map 13.
                ChapterStub.EventToComicEventChapterEnd(FlashDef.IDX.COMIC_E4_END);
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_04_006_i01:
                // Sets e_04_006_i01 and reinitialises the field NPCs.
                ChapterStub.SetFlag((int)FLG.e_04_006_i01);
                ChapterStub.FldEventNpcInit();
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_04_w01a:
                // e_04_w01a always chains into e_04_w01b. That event's end sets e_04_w01b and
                // moves on to e_04_w01c only when the badge check already passes. Otherwise it
                // stops, and Move's tracking block takes over from there.
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_04_w01b);
                return true;
            case EventList.FLD_EVENT.FLD_EVENT_e_04_w01b:
                ChapterStub.SetFlag((int)FLG.e_04_w01b);
                if (ChapterStub.CheickItemBadgeHave(251, 2, 0))
                {
                    ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_04_w01c);
                    return true;
                }
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_04_w01c:
                // Sets e_04_w01, which ends Move's tracking, and opens Ce001toNo008. It also gives
                // master badge 252 and treasures 737 and 706.
                ChapterStub.SetFlag((int)FLG.e_04_w01);
                ChapterStub.SetFlag((int)FLG.e_04_w01c);
                ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toNo008, FieldMapJump.FLD_PASSAGE.ALLPASS);
                ChapterStub.SetMasterBadge(252);
                ChapterStub.SetItemTreasure(737);
                ChapterStub.SetItemTreasure(706);
                ChapterStub.FldEventNpcInit();
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_04_w02a:
                // Mirrors the w01 chain with the badge 250 check.
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_04_w02b);
                return true;
            case EventList.FLD_EVENT.FLD_EVENT_e_04_w02b:
                ChapterStub.SetFlag((int)FLG.e_04_w02b);
                if (ChapterStub.CheickItemBadgeHave(250, 5, 0))
                {
                    ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_04_w02c);
                    return true;
                }
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_04_w02c:
                // Sets e_04_w02, which ends Move's tracking, and opens No008toNo009. It also gives
                // master badge 252 and treasures 766 and 717.
                ChapterStub.SetFlag((int)FLG.e_04_w02);
                ChapterStub.SetFlag((int)FLG.e_04_w02c);
                ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No008toNo009, FieldMapJump.FLD_PASSAGE.ALLPASS);
                ChapterStub.SetMasterBadge(252);
                ChapterStub.SetItemTreasure(766);
                ChapterStub.SetItemTreasure(717);
                ChapterStub.FldEventNpcInit();
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_04_itm01:
                // The flag set here enables the e_04_008_i01 trigger on map 13 in PreMove.
                ChapterStub.SetFlag((int)FLG.e_04_itm01);
                ChapterStub.SetStockBadge(59);
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_04_itm02:
                // The flag set here enables the e_04_009 trigger on map 13 in PreMove, alongside
                // master badge 254, stock badge 80 and treasure 716.
                ChapterStub.SetFlag((int)FLG.e_04_itm02);
                ChapterStub.SetMasterBadge(254);
                ChapterStub.SetStockBadge(80);
                ChapterStub.SetItemTreasure(716);
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_04_box:
                // The flag is set first so the e_04_002_w01 case never chains here again. If equip
                // 569 already passes the check, master badge 250 is given instead of a second copy
                // of the equip.
                ChapterStub.SetFlag((int)FLG.e_04_ChapterItem_01);
                if (ChapterStub.CheickItemEquipHave(569, 1))
                {
                    ChapterStub.SetMasterBadge(250);
                }
                else
                {
                    ChapterStub.SetItemEquip(569);
                }
                ChapterStub.FldEventNpcInit();
                break;
        }

        return false;
    }
}
