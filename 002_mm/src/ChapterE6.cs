/// <summary>
/// Runs one chapter's field progression as a flag-driven state machine on top of the ChapterStub
/// helpers. Init sets the starting roads, map, event and comic event. PreMove and Move read the
/// current FldMap index, numbered flags, battle and encounter counts and map-jump entries; each
/// branch sets its guard flag, queues one event and returns true, which ends that call. EventEnd
/// dispatches on the finished event number to chain the next event, grant rewards, open or close
/// roads and set the flags the polling methods look for. The keyword and choice methods are passed
/// as callbacks to EventTalkSet and EventChoice3, and the FLG enum names the flag indexes.
/// </summary>
public class ChapterE6
{
    /// <summary>
    /// Every other member is static, so an instance carries no state and the constructor does
    /// nothing.
    /// </summary>
    public ChapterE6()
    {
    }

    /// <summary>
    /// Seeds the field state in a fixed order: the shop roads are opened first, the blanket STOP
    /// call comes next, and the six roads reopened with ALLPASS come after it. Because those six
    /// are set after the blanket call, they keep ALLPASS whatever that call covers.
    /// </summary>
    public static void Init()
    {
        // Flag 0 (FLG.e_06_GameClear) is set when the treasure check on 712 with count 1 passes.
        // Move's box event needs it, and the itm01 and itm03 rewards switch to master badge 250
        // when it is on.
        if (ChapterStub.CheickItemTreasureHave(712, (short)1))
            ChapterStub.SetFlag(0);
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
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ea003toShopR, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ChapterStub.FldCloseDarkRamen();
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We001toShopM, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We001toShopR, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We003toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We004toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ChapterStub.FldInitSetMap(FieldMap.eIdx.ce001);
        ChapterStub.FldInitSetEvent((EventList.FLD_EVENT)32962);
        ChapterStub.FldInitSetComicEvent(FlashDef.IDX.CATCH_E6);
        // Every road set in this method after this call overrides whatever the blanket STOP leaves
        // on that road.
        ChapterStub.FldInitSetRoadAllSet(FieldMapJump.FLD_PASSAGE.STOP);
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toCe002, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toNo008, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No001toNo002, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No002toNo003, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No008toNo009, FieldMapJump.FLD_PASSAGE.ALLPASS);
        ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No005toNo009, FieldMapJump.FLD_PASSAGE.ALLPASS);
        // Flag 42 is FLG.e_06_w01a in the enum below.
        ChapterStub.SetFlag(42);
    }

    /// <summary>
    /// Polled checks that start a story event. Each branch sets its own guard flag before
    /// MoveToEvent, so it fires at most once, and returns true at once, so one call queues at most
    /// one event. Returns false when nothing fired.
    /// </summary>
    public static bool PreMove()
    {
        if (Global.GetFieldParam().FldMap == 0)
        {
            // Setting flag 54 here also arms Move's map-0 check on flag 54, which queues event 005
            // on a later call.
            if (ChapterStub.isFlagON(2) && ChapterStub.isFlagOFF(54))
            {
                ChapterStub.SetFlag(54);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_06_itm01);
                return true;
            }

            // Flag 41 is set only by this method's final block, when event 014_i01 starts. So
            // event 016, whose end starts the chapter-end comic, can fire only on a later call
            // made on map 0.
            if (ChapterStub.isFlagON(41) && ChapterStub.isFlagOFF(70))
            {
                ChapterStub.SetFlag(70);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_06_016);
                return true;
            }
        }

        if (Global.GetFieldParam().FldMap == 1)
        {
            // Needs at least 3 antenna badge battles and flag 20, which Move sets when event
            // 009_i02 starts on map 1. For example, with a count of 2 this fails and the next
            // check is tried.
            if (ChapterStub.FldGetAntennaBadgeBattleCnt() >= 3 && ChapterStub.isFlagON(20) && ChapterStub.isFlagOFF(56))
            {
                ChapterStub.SetFlag(56);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_06_itm03);
                return true;
            }

            // Chains from the reward above. After itm03 sets flag 56, the next call on map 1
            // queues 009_i03, whose end resets the partner and increments chapter progress.
            if (ChapterStub.isFlagON(56) && ChapterStub.isFlagOFF(21))
            {
                ChapterStub.SetFlag(21);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_06_009_i03);
                return true;
            }
        }

        // Not tied to any map. Flag 40 is set when event 011 ends, and flag 71 is set when event
        // 014 ends, so this fires after both, once flag 41 is off.
        if (ChapterStub.isFlagON(71) && ChapterStub.isFlagON(40) && ChapterStub.isFlagOFF(41))
        {
            ChapterStub.SetFlag(41);
            ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_06_014_i01);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Main polled check. The two badge-tracking blocks run first and can change flags without
    /// starting an event. The map blocks follow in index order. An early return true after queuing
    /// an event skips every later check in that call, including flag-only updates further down such
    /// as map 12's PigCheck.
    /// </summary>
    public static bool Move()
    {
        // While quest flag 47 is on and completion flag 4 is off, flag 51 follows the badge check
        // on 255,3,0. Trace: the check passes and 51 turns on; on a later call it fails, so 67
        // (FLG.e_06_w02c_OFF) turns on and 51 turns off; if it passes again, 51 turns on while 67
        // stays on, since nothing here clears it.
        if (ChapterStub.isFlagON(47) && ChapterStub.isFlagOFF(4))
        {
            if (ChapterStub.isFlagOFF(51))
            {
                if (ChapterStub.CheickItemBadgeHave(255, 3, 0))
                    ChapterStub.SetFlag(51);
            }
            else if (!ChapterStub.CheickItemBadgeHave(255, 3, 0))
            {
                ChapterStub.SetFlag(67);
                ChapterStub.ResetFlag(51);
            }
        }

        // Same tracking for the quest guarded by flags 49 and 6. Flag 53 follows the badge check
        // on 92,1,3, and flag 68 is set whenever a held state is lost.
        if (ChapterStub.isFlagON(49) && ChapterStub.isFlagOFF(6))
        {
            if (ChapterStub.isFlagOFF(53))
            {
                if (ChapterStub.CheickItemBadgeHave(92, (short)1, 3))
                    ChapterStub.SetFlag(53);
            }
            else if (!ChapterStub.CheickItemBadgeHave(92, (short)1, 3))
            {
                ChapterStub.SetFlag(68);
                ChapterStub.ResetFlag(53);
            }
        }

        if (Global.GetFieldParam().FldMap == 0)
        {
            // Sets a flag without starting an event, so the checks below still run in the same
            // call. Flag 46 is set the first time event w01a ends.
            if (ChapterStub.Get_EncountCnt() >= 3 && ChapterStub.isFlagON(46) && ChapterStub.isFlagOFF(50))
                ChapterStub.SetFlag(50);
            // The map-0 event checks below run top to bottom, and only the first one that matches
            // fires in a call. Each is guarded by its own completion flag: 12, 13, 14 and 15.
            if (ChapterStub.isScanEnd(87) && ChapterStub.isFlagOFF(12))
            {
                ChapterStub.SetFlag(12);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_06_004_i01);
                return true;
            }

            if (ChapterStub.isFlagON(54) && ChapterStub.isFlagOFF(13))
            {
                ChapterStub.SetFlag(13);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_06_005);
                return true;
            }

            if (ChapterStub.isFlagON(8) && ChapterStub.isFlagOFF(14))
            {
                ChapterStub.SetFlag(14);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_06_006);
                return true;
            }

            if (ChapterStub.isFlagON(34) && ChapterStub.isFlagOFF(15))
            {
                ChapterStub.SetFlag(15);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_06_007_i02);
                return true;
            }

            // Entering any of the three jumps out of Ce001 after flag 15 and before flag 17 starts
            // event 008_i01. Flag 36 blocks a repeat while the entry is still being detected.
            if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toCe002) || 
                ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toCe003) || 
                ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toNo008))
            {
                if (ChapterStub.isFlagON(15) && ChapterStub.isFlagOFF(36) && 
                    ChapterStub.isFlagOFF(17))
                {
                    ChapterStub.SetFlag(36);
                    ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_06_008_i01);
                    return true;
                }
            }

            // Re-arms the block above. Once none of the three jumps is being entered, flag 36 is
            // cleared, so the next attempt to leave fires 008_i01 again. This repeats until event
            // 008_i02 ends and sets flag 17.
            if (!ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toCe002) && 
                !ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toCe003) && 
                !ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toNo008))
            {
                if (ChapterStub.isFlagON(15) && ChapterStub.isFlagON(36) && 
                    ChapterStub.isFlagOFF(17))
                {
                    ChapterStub.ResetFlag(36);
                }
            }

            // Flags 22–24 record the battle count cumulatively. A count of 2 sets both 22 and 23,
            // and they are set again on every call while the condition holds.
            if (ChapterStub.FldGetAntennaBadgeBattleCnt() >= 1 && ChapterStub.isFlagON(18))
                ChapterStub.SetFlag(22);
            if (ChapterStub.FldGetAntennaBadgeBattleCnt() >= 2 && ChapterStub.isFlagON(18))
                ChapterStub.SetFlag(23);
            if (ChapterStub.FldGetAntennaBadgeBattleCnt() >= 3 && ChapterStub.isFlagON(18))
                ChapterStub.SetFlag(24);
            // Same threshold as flag 24, plus guard 55, so the reward event starts once on the
            // first call that reaches 3 battles.
            if (ChapterStub.FldGetAntennaBadgeBattleCnt() >= 3 && ChapterStub.isFlagON(18) && 
                ChapterStub.isFlagOFF(55))
            {
                ChapterStub.SetFlag(55);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_06_itm02);
                return true;
            }

            // EventEnd for itm02 sets flag 55 as well, so on the next call after the reward this
            // queues 009_i01.
            if (ChapterStub.isFlagON(55) && ChapterStub.isFlagOFF(19))
            {
                ChapterStub.SetFlag(19);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_06_009_i01);
                return true;
            }

            // Same block-and-re-arm pattern as flag 36, here with flag 38 and event 009_i05 once
            // flag 21 is on. The end of 009_i05 sets the three Ce001 jumps to STOPNAME.
            if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toCe002) || 
                ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toCe003) || 
                ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toNo008))
            {
                if (ChapterStub.isFlagON(21) && ChapterStub.isFlagOFF(38))
                {
                    ChapterStub.SetFlag(38);
                    ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_06_009_i05);
                    return true;
                }
            }

            // Clears flag 38 only when no Ce001 jump is being entered, so event 009_i05 replays on
            // each new attempt.
            if (!ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toCe002) && 
                !ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toCe003) && 
                !ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toNo008) && 
                (ChapterStub.isFlagON(21) && ChapterStub.isFlagON(38)))
            {
                ChapterStub.ResetFlag(38);
            }
        }

        if (Global.GetFieldParam().FldMap == 1)
        {
            // Flag 19 is set when 009_i01 starts on map 0. This moves the chain onto map 1, where
            // the end of 009_i02 starts a new antenna badge count for CE002.
            if (ChapterStub.isFlagON(19) && ChapterStub.isFlagOFF(20))
            {
                ChapterStub.SetFlag(20);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_06_009_i02);
                return true;
            }

            // Map-1 counterparts of flags 22–24, keyed on flag 20 instead of 18.
            if (ChapterStub.FldGetAntennaBadgeBattleCnt() >= 1 && ChapterStub.isFlagON(20))
                ChapterStub.SetFlag(25);
            if (ChapterStub.FldGetAntennaBadgeBattleCnt() >= 2 && ChapterStub.isFlagON(20))
                ChapterStub.SetFlag(26);
            if (ChapterStub.FldGetAntennaBadgeBattleCnt() >= 3 && ChapterStub.isFlagON(20))
                ChapterStub.SetFlag(27);
            // Flag 37 blocks 009_i04 while one of the two Ce002 jumps is being entered, and the
            // block below clears it afterwards so it fires again.
            if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce002toWe001) || 
                ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce002toWe004))
            {
                if (ChapterStub.isFlagON(21) && ChapterStub.isFlagOFF(37))
                {
                    ChapterStub.SetFlag(37);
                    ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_06_009_i04);
                    return true;
                }
            }

            if (!ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce002toWe001) && 
                !ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce002toWe004) && 
                (ChapterStub.isFlagON(21) && ChapterStub.isFlagON(37)))
            {
                ChapterStub.ResetFlag(37);
            }
        }

        if (Global.GetFieldParam().FldMap == 2)
        {
            // This can set flag 51 even when the badge check on 255,3,0 fails. Trace: 51 turns on
            // here; on the next call, with 47 on and 4 off, the top block finds 51 on and the
            // check failing, so it sets 67 and clears 51.
            if (ChapterStub.Get_EncountCnt() >= 3 && ChapterStub.isFlagON(47) && 
                ChapterStub.isFlagOFF(51))
            {
                ChapterStub.SetFlag(51);
            }
            if (ChapterStub.isFlagON(14) && ChapterStub.isFlagOFF(33))
            {
                ChapterStub.SetFlag(33);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_06_007);
                return true;
            }

            // Needs flag 0 from Init's treasure check and flag 69, which is set when talk event
            // t03d ends.
            if (ChapterStub.isFlagON(0) && ChapterStub.isFlagON(69) && ChapterStub.isFlagOFF(1))
            {
                ChapterStub.SetFlag(1);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_06_box);
                return true;
            }
        }

        if (Global.GetFieldParam().FldMap == 6)
        {
            // Checked before the flag-9 branch. If flags 10 and 9 are both on, 007_i03 fires on
            // this call and 007_i01 on a later call on map 6.
            if (ChapterStub.isFlagON(10) && ChapterStub.isFlagOFF(35))
            {
                ChapterStub.SetFlag(35);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_06_007_i03);
                return true;
            }

            if (ChapterStub.isFlagON(9) && ChapterStub.isFlagOFF(34))
            {
                ChapterStub.SetFlag(34);
                ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_06_007_i01);
                return true;
            }
        }

        if (Global.GetFieldParam().FldMap == 8 && 
            ChapterStub.Get_EncountCnt() >= 2 && ChapterStub.isFlagON(48) && 
            ChapterStub.isFlagOFF(52))
        {
            ChapterStub.SetFlag(52);
        }

        if (Global.GetFieldParam().FldMap == 12)
        {
            if (ChapterStub.Get_EncountCnt() >= 2 && ChapterStub.isFlagON(49) && 
                ChapterStub.isFlagOFF(53))
            {
                ChapterStub.SetFlag(53);
            }
            // Flag 7 is set whenever Fld_PigCheck passes on map 12. This method only sets it, and
            // w03a reads it to pick its outcome.
            if (ChapterStub.Fld_PigCheck())
                ChapterStub.SetFlag(7);
        }

        return false;
    }

    /// <summary>
    /// Talk callback for the t01 conversation. It reads the keyword table at the current KeyWord
    /// index and maps E6_001/002/003 to t01d/t01e/t01f. Any other keyword returns false and jumps
    /// nowhere. The three keywords are registered with SetKeyWord when event 005 ends.
    /// </summary>
    public static bool chapterE6_01EventTalkCheck()
    {
        switch ((KEYWORD_.KEYWORD_L)Global.GetFieldParam().KeyWordTbl[Global.GetFieldParam().KeyWord])
        {
            case KEYWORD_.KEYWORD_L.E6_001:
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_t01d);
                return true;
            case KEYWORD_.KEYWORD_L.E6_002:
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_t01e);
                return true;
            case KEYWORD_.KEYWORD_L.E6_003:
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_t01f);
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Differs from the _b variant only on E6_002. Here E6_002 leads to t02e, and the end of t02e
    /// sets the talk up again with the _b callback.
    /// </summary>
    public static bool chapterE6_02_aEventTalkCheck()
    {
        switch ((KEYWORD_.KEYWORD_L)Global.GetFieldParam().KeyWordTbl[Global.GetFieldParam().KeyWord])
        {
            case KEYWORD_.KEYWORD_L.E6_001:
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_t02d);
                return true;
            case KEYWORD_.KEYWORD_L.E6_002:
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_t02e);
                return true;
            case KEYWORD_.KEYWORD_L.E6_003:
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_t02f);
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Used after t02e. Picking E6_002 a second time now leads to t02h, whose end sets flag 9 and
    /// reinitialises the event NPCs.
    /// </summary>
    public static bool chapterE6_02_bEventTalkCheck()
    {
        switch ((KEYWORD_.KEYWORD_L)Global.GetFieldParam().KeyWordTbl[Global.GetFieldParam().KeyWord])
        {
            case KEYWORD_.KEYWORD_L.E6_001:
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_t02d);
                return true;
            case KEYWORD_.KEYWORD_L.E6_002:
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_t02h);
                return true;
            case KEYWORD_.KEYWORD_L.E6_003:
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_t02f);
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// For the t03 conversation, the end of t03d sets flag 69, which arms the box event, and the
    /// end of t03f sets flag 10.
    /// </summary>
    public static bool chapterE6_03EventTalkCheck()
    {
        switch ((KEYWORD_.KEYWORD_L)Global.GetFieldParam().KeyWordTbl[Global.GetFieldParam().KeyWord])
        {
            case KEYWORD_.KEYWORD_L.E6_001:
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_t03d);
                return true;
            case KEYWORD_.KEYWORD_L.E6_002:
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_t03e);
                return true;
            case KEYWORD_.KEYWORD_L.E6_003:
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_t03f);
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Choice callback. It reads choiceTbl at the current choice index. All three answers jump to
    /// the same answer event, so the chosen flag (57, 58 or 59) is the only record of the pick. An
    /// unlisted keyword returns false.
    /// </summary>
    public static bool EventChoiceE6_DEATH_Q1()
    {
        switch ((KEYWORD_.KEYWORD_L)EventManager.instance.choiceTbl[EventManager.instance.choice])
        {
            case KEYWORD_.KEYWORD_L.E6_DEATH_Q1_01:
                ChapterStub.SetFlag(57);
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_w01_ans01);
                return true;
            case KEYWORD_.KEYWORD_L.E6_DEATH_Q1_02:
                ChapterStub.SetFlag(58);
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_w01_ans01);
                return true;
            case KEYWORD_.KEYWORD_L.E6_DEATH_Q1_03:
                ChapterStub.SetFlag(59);
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_w01_ans01);
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Records the second answer in flags 60–62, then jumps to answer event 02.
    /// </summary>
    public static bool EventChoiceE6_DEATH_Q2()
    {
        switch ((KEYWORD_.KEYWORD_L)EventManager.instance.choiceTbl[EventManager.instance.choice])
        {
            case KEYWORD_.KEYWORD_L.E6_DEATH_Q2_01:
                ChapterStub.SetFlag(60);
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_w01_ans02);
                return true;
            case KEYWORD_.KEYWORD_L.E6_DEATH_Q2_02:
                ChapterStub.SetFlag(61);
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_w01_ans02);
                return true;
            case KEYWORD_.KEYWORD_L.E6_DEATH_Q2_03:
                ChapterStub.SetFlag(62);
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_w01_ans02);
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Records the third answer in flags 63–65. The pass or miss decision is made when ans03 ends.
    /// </summary>
    public static bool EventChoiceE6_DEATH_Q3()
    {
        switch ((KEYWORD_.KEYWORD_L)EventManager.instance.choiceTbl[EventManager.instance.choice])
        {
            case KEYWORD_.KEYWORD_L.E6_DEATH_Q3_01:
                ChapterStub.SetFlag(63);
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_w01_ans03);
                return true;
            case KEYWORD_.KEYWORD_L.E6_DEATH_Q3_02:
                ChapterStub.SetFlag(64);
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_w01_ans03);
                return true;
            case KEYWORD_.KEYWORD_L.E6_DEATH_Q3_03:
                ChapterStub.SetFlag(65);
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_w01_ans03);
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Called with the number of the event that just ended. Cases that chain return true after
    /// EventJump or a talk or choice setup, and cases that end with break return false. Event
    /// numbers with no case do nothing and return false.
    /// </summary>
    public static bool EventEnd()
    {
        switch ((EventList.FLD_EVENT)Global.GetFieldParam().EventNum)
        {
            case EventList.FLD_EVENT.FLD_EVENT_e_06_001:
                // When EventObjectsLeave returns true, this returns true without jumping. The
                // chain to 002 happens only on a call where it returns false.
                if (ChapterStub.EventObjectsLeave())
                    return true;
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_002);
                return true;
            case EventList.FLD_EVENT.FLD_EVENT_e_06_002:
                if (ChapterStub.EventObjectsLeave())
                    return true;
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_003);
                return true;
            // Last step of the 001→002→003 opening chain: it queues a mail event, marks ce001 on
            // the menu map and grants master badge 227.
            case EventList.FLD_EVENT.FLD_EVENT_e_06_003:
                ChapterStub.FldSetMailEvent(EventList.FLD_EVENT.FLD_EVENT_e_06_mail01);
                ChapterStub.SetMenuMapExcalmationFlg(FieldMap.eIdx.ce001);
                ChapterStub.SetMasterBadge((ushort)227);
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_06_004:
                ChapterStub.SetFlag(11);
                ChapterStub.FldEventNpcInit();
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_06_004_i01:
                ChapterStub.FldEventNpcInit();
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_06_005:
                ChapterStub.SetKeyWord(KEYWORD_.KEYWORD_L.E6_001);
                ChapterStub.SetKeyWord(KEYWORD_.KEYWORD_L.E6_002);
                ChapterStub.SetKeyWord(KEYWORD_.KEYWORD_L.E6_003);
                ChapterStub.FldEventNpcInit();
                break;
            // Both t01a and t01b set up the same keyword talk. The bool from EventTalkSet is
            // returned as is, and the chosen keyword is resolved later by
            // chapterE6_01EventTalkCheck.
            case EventList.FLD_EVENT.FLD_EVENT_e_06_t01a:
            case EventList.FLD_EVENT.FLD_EVENT_e_06_t01b:
                return ChapterStub.EventTalkSet(EventDef.BUSTSHOT.npc_005_MAX, EventList.FLD_EVENT.FLD_EVENT_e_06_t01b, EventList.FLD_EVENT.FLD_EVENT_e_06_t01c, new EventManager.ChapterTalkCheckProc(chapterE6_01EventTalkCheck));
            // Flag 8 arms Move's map-0 check for event 006.
            case EventList.FLD_EVENT.FLD_EVENT_e_06_t01d:
                ChapterStub.SetFlag(8);
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_06_006:
                ChapterStub.FldEventNpcInit();
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_06_t03a:
            case EventList.FLD_EVENT.FLD_EVENT_e_06_t03b:
                return ChapterStub.EventTalkSet(EventDef.BUSTSHOT.npc_005_MAX, EventList.FLD_EVENT.FLD_EVENT_e_06_t03b, EventList.FLD_EVENT.FLD_EVENT_e_06_t03c, new EventManager.ChapterTalkCheckProc(chapterE6_03EventTalkCheck));
            case EventList.FLD_EVENT.FLD_EVENT_e_06_t03f:
                ChapterStub.SetFlag(10);
                ChapterStub.FldEventNpcInit();
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_06_t03d:
                ChapterStub.SetFlag(69);
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_06_t02a:
            case EventList.FLD_EVENT.FLD_EVENT_e_06_t02b:
                return ChapterStub.EventTalkSet(EventDef.BUSTSHOT.npc_005_MAX, EventList.FLD_EVENT.FLD_EVENT_e_06_t02b, EventList.FLD_EVENT.FLD_EVENT_e_06_t02c, new EventManager.ChapterTalkCheckProc(chapterE6_02_aEventTalkCheck));
            case EventList.FLD_EVENT.FLD_EVENT_e_06_t02e:
            case EventList.FLD_EVENT.FLD_EVENT_e_06_t02g:
                return ChapterStub.EventTalkSet(EventDef.BUSTSHOT.npc_005_MAX, EventList.FLD_EVENT.FLD_EVENT_e_06_t02g, EventList.FLD_EVENT.FLD_EVENT_e_06_t02c, new EventManager.ChapterTalkCheckProc(chapterE6_02_bEventTalkCheck));
            case EventList.FLD_EVENT.FLD_EVENT_e_06_t02h:
                ChapterStub.SetFlag(9);
                ChapterStub.FldEventNpcInit();
                break;
            // Closes the three Ce001 jumps with STOPNAME, increments progress and resets the
            // partner. The end of 008_i02 reopens the same three roads and sets the partner again.
            case EventList.FLD_EVENT.FLD_EVENT_e_06_007_i02:
                ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toCe003, FieldMapJump.FLD_PASSAGE.STOPNAME);
                ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toNo008, FieldMapJump.FLD_PASSAGE.STOPNAME);
                ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toCe002, FieldMapJump.FLD_PASSAGE.STOPNAME);
                ChapterStub.FldCapterProgressInc();
                ChapterStub.FldNoiseSymbolInit();
                ChapterStub.PARTNER_RESET();
                ChapterStub.FldEventNpcInit();
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_06_008:
                ChapterStub.SetFlag(16);
                ChapterStub.FldEventNpcInit();
                break;
            // Flag 17 ends Move's repeating 008_i01 trigger, and the three roads become ALLPASS.
            case EventList.FLD_EVENT.FLD_EVENT_e_06_008_i02:
                ChapterStub.SetFlag(17);
                ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toCe003, FieldMapJump.FLD_PASSAGE.ALLPASS);
                ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toNo008, FieldMapJump.FLD_PASSAGE.ALLPASS);
                ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toCe002, FieldMapJump.FLD_PASSAGE.ALLPASS);
                ChapterStub.FldCapterProgressInc();
                ChapterStub.FldNoiseSymbolInit();
                ChapterStub.PARTNER_SET(PlayerParam.ePartnerType.Shiki);
                ChapterStub.FldEventNpcInit();
                break;
            // Starts the CE001 antenna badge count and sets flag 18, which Move's flags 22–24 and
            // the itm02 reward depend on, before chaining to the tutorial event.
            case EventList.FLD_EVENT.FLD_EVENT_e_06_009:
                ChapterStub.FldSetAntennaBadgeInit(BattleParam.eBattleField.CE001);
                ChapterStub.SetFlag(18);
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_tutrial_trend);
                return true;
            case EventList.FLD_EVENT.FLD_EVENT_tutrial_trend:
                ChapterStub.SetItemTreasure((ushort)775);
                ChapterStub.FldEventNpcInit();
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_06_009_i01:
                ChapterStub.FldEventNpcInit();
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_06_009_i02:
                ChapterStub.FldSetAntennaBadgeInit(BattleParam.eBattleField.CE002);
                ChapterStub.FldEventNpcInit();
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_06_009_i03:
                ChapterStub.PARTNER_RESET();
                ChapterStub.FldCapterProgressInc();
                ChapterStub.FldNoiseSymbolInit();
                ChapterStub.FldEventNpcInit();
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_06_009_i05:
                ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toCe002, FieldMapJump.FLD_PASSAGE.STOPNAME);
                ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toCe003, FieldMapJump.FLD_PASSAGE.STOPNAME);
                ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toNo008, FieldMapJump.FLD_PASSAGE.STOPNAME);
                break;
            // Flag 40 is set before the EventObjectsLeave check, so it is already on even on calls
            // that return early without chaining.
            case EventList.FLD_EVENT.FLD_EVENT_e_06_011:
                ChapterStub.SetFlag(40);
                if (ChapterStub.EventObjectsLeave())
                    return true;
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_012);
                return true;
            case EventList.FLD_EVENT.FLD_EVENT_e_06_012:
                if (ChapterStub.EventObjectsLeave())
                    return true;
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_013);
                return true;
            case EventList.FLD_EVENT.FLD_EVENT_e_06_013:
                if (ChapterStub.EventObjectsLeave())
                    return true;
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_014);
                return true;
            // Flag 71 together with flag 40 lets PreMove's final block start 014_i01.
            case EventList.FLD_EVENT.FLD_EVENT_e_06_014:
                ChapterStub.SetFlag(71);
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_06_014_i01:
                if (ChapterStub.EventObjectsLeave())
                    return true;
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_015);
                return true;
            case EventList.FLD_EVENT.FLD_EVENT_e_06_015:
                ChapterStub.PARTNER_SET(PlayerParam.ePartnerType.Shiki);
                // Sets the partner and then a map jump to fixed coordinates on ce001.
                ChapterStub.SET_MAPJUMP(FieldMap.eIdx.ce001, 1025, 295, false);
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_06_016:
                ChapterStub.EventToComicEventChapterEnd(FlashDef.IDX.COMIC_E6_END);
                break;
            // The first time through, flag 46 is off, so it is set and w01b plays. Later visits
            // play w01c instead. Both lead into the first question.
            case EventList.FLD_EVENT.FLD_EVENT_e_06_w01a:
                if (ChapterStub.isFlagOFF(46))
                {
                    ChapterStub.SetFlag(46);
                    ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_w01b);
                    return true;
                }
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_w01c);
                return true;
            case EventList.FLD_EVENT.FLD_EVENT_e_06_w01b:
            case EventList.FLD_EVENT.FLD_EVENT_e_06_w01c:
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_w01_q01);
                return true;
            case EventList.FLD_EVENT.FLD_EVENT_e_06_w01_q01:
                // Starts a three-way choice and returns EventChoice3's result. The _00 keyword
                // comes first, followed by the three answer keywords that the Q1 callback handles.
                return ChapterStub.EventChoice3(new EventManager.ChapterTalkCheckProc(EventChoiceE6_DEATH_Q1), KEYWORD_.KEYWORD_L.E6_DEATH_Q1_00, KEYWORD_.KEYWORD_L.E6_DEATH_Q1_01, KEYWORD_.KEYWORD_L.E6_DEATH_Q1_02, KEYWORD_.KEYWORD_L.E6_DEATH_Q1_03);
            case EventList.FLD_EVENT.FLD_EVENT_e_06_w01_ans01:
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_w01_q02);
                return true;
            case EventList.FLD_EVENT.FLD_EVENT_e_06_w01_q02:
                return ChapterStub.EventChoice3(new EventManager.ChapterTalkCheckProc(EventChoiceE6_DEATH_Q2), KEYWORD_.KEYWORD_L.E6_DEATH_Q2_00, KEYWORD_.KEYWORD_L.E6_DEATH_Q2_01, KEYWORD_.KEYWORD_L.E6_DEATH_Q2_02, KEYWORD_.KEYWORD_L.E6_DEATH_Q2_03);
            case EventList.FLD_EVENT.FLD_EVENT_e_06_w01_ans02:
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_w01_q03);
                return true;
            case EventList.FLD_EVENT.FLD_EVENT_e_06_w01_q03:
                return ChapterStub.EventChoice3(new EventManager.ChapterTalkCheckProc(EventChoiceE6_DEATH_Q3), KEYWORD_.KEYWORD_L.E6_DEATH_Q3_00, KEYWORD_.KEYWORD_L.E6_DEATH_Q3_01, KEYWORD_.KEYWORD_L.E6_DEATH_Q3_02, KEYWORD_.KEYWORD_L.E6_DEATH_Q3_03);
            // Passes only for answers Q1_03, Q2_01 and Q3_03 (flags 59, 60, 65). For example,
            // Q1_03, Q2_02, Q3_03 sets 59, 61 and 65; flag 60 is off, so this goes to miss.
            case EventList.FLD_EVENT.FLD_EVENT_e_06_w01_ans03:
                if (ChapterStub.isFlagON(59) && ChapterStub.isFlagON(60) && ChapterStub.isFlagON(65))
                {
                    ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_w01_pass);
                    return true;
                }
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_w01_miss);
                return true;
            // Clears all nine answer flags so that a retry can pass only on its own three picks
            // and not on flags left from an earlier try.
            case EventList.FLD_EVENT.FLD_EVENT_e_06_w01_miss:
                ChapterStub.ResetFlag(57);
                ChapterStub.ResetFlag(58);
                ChapterStub.ResetFlag(59);
                ChapterStub.ResetFlag(60);
                ChapterStub.ResetFlag(61);
                ChapterStub.ResetFlag(62);
                ChapterStub.ResetFlag(63);
                ChapterStub.ResetFlag(64);
                ChapterStub.ResetFlag(65);
                break;
            // Marks the quest done (flag 3) and sets flag 50, opens Ce001toCe003 and grants two
            // master badges and a treasure.
            case EventList.FLD_EVENT.FLD_EVENT_e_06_w01_pass:
                ChapterStub.SetFlag(3);
                ChapterStub.SetFlag(50);
                ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toCe003, FieldMapJump.FLD_PASSAGE.ALLPASS);
                ChapterStub.SetMasterBadge((ushort)252);
                ChapterStub.SetMasterBadge((ushort)258);
                ChapterStub.SetItemTreasure((ushort)717);
                ChapterStub.FldEventNpcInit();
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_06_w02a:
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_w02b);
                return true;
            // Flag 47 is set whether or not the badge check passes. If it fails, this returns
            // false and Move's top block starts tracking flag 51 for later.
            case EventList.FLD_EVENT.FLD_EVENT_e_06_w02b:
                ChapterStub.SetFlag(47);
                if (ChapterStub.CheickItemBadgeHave(255, 3, 0))
                {
                    ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_w02c);
                    return true;
                }
                break;
            // Completion sets flag 4, which stops Move's tracking of flag 51, opens Ce003toNo001
            // and grants the rewards.
            case EventList.FLD_EVENT.FLD_EVENT_e_06_w02c:
                ChapterStub.SetFlag(4);
                ChapterStub.SetFlag(51);
                ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce003toNo001, FieldMapJump.FLD_PASSAGE.ALLPASS);
                ChapterStub.SetMasterBadge((ushort)253);
                ChapterStub.SetItemTreasure((ushort)627);
                ChapterStub.SetItemTreasure((ushort)716);
                ChapterStub.FldEventNpcInit();
                break;
            // The tests run in order. A passing Fld_PigCheck fails all three and gives w03b. With
            // it failing: flag 7 on and 48 off gives w03e, flag 7 on and 48 on gives w03c, and
            // flag 7 off gives w03d.
            case EventList.FLD_EVENT.FLD_EVENT_e_06_w03a:
                if (!ChapterStub.Fld_PigCheck() && ChapterStub.isFlagON(7) && ChapterStub.isFlagOFF(48))
                {
                    ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_w03e);
                    return true;
                }
                if (!ChapterStub.Fld_PigCheck() && ChapterStub.isFlagON(7))
                {
                    ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_w03c);
                    return true;
                }
                if (!ChapterStub.Fld_PigCheck() && ChapterStub.isFlagOFF(7))
                {
                    ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_w03d);
                    return true;
                }
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_w03b);
                return true;
            // Flag 48 records that w03b ran, so a later w03a with flag 7 on goes to w03c instead
            // of w03e.
            case EventList.FLD_EVENT.FLD_EVENT_e_06_w03b:
                ChapterStub.SetFlag(48);
                break;
            // Both outcomes grant master badge 251 and open No009toNo010. The w03d case below does
            // the same without the badge.
            case EventList.FLD_EVENT.FLD_EVENT_e_06_w03c:
            case EventList.FLD_EVENT.FLD_EVENT_e_06_w03e:
                ChapterStub.SetFlag(5);
                ChapterStub.SetFlag(52);
                ChapterStub.SetMasterBadge((ushort)251);
                ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No009toNo010, FieldMapJump.FLD_PASSAGE.ALLPASS);
                ChapterStub.FldEventNpcInit();
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_06_w03d:
                ChapterStub.SetFlag(5);
                ChapterStub.SetFlag(52);
                ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No009toNo010, FieldMapJump.FLD_PASSAGE.ALLPASS);
                ChapterStub.FldEventNpcInit();
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_06_w04a:
                ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_w04b);
                return true;
            // Same pattern as w02b. Flag 49 is set either way, and if the badge check on 92,1,3
            // fails, Move's tracking of flag 53 takes over.
            case EventList.FLD_EVENT.FLD_EVENT_e_06_w04b:
                ChapterStub.SetFlag(49);
                if (ChapterStub.CheickItemBadgeHave(92, (short)1, 3))
                {
                    ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_06_w04c);
                    return true;
                }
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_06_w04c:
                ChapterStub.SetFlag(6);
                ChapterStub.SetFlag(53);
                ChapterStub.SetMasterBadge((ushort)251);
                ChapterStub.SetItemTreasure((ushort)632);
                ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No003toNo005, FieldMapJump.FLD_PASSAGE.ALLPASS);
                ChapterStub.FldEventNpcInit();
                break;
            // Flag 54 is already set in PreMove before this event starts, so this repeat has no
            // further effect. The reward depends on flag 0: treasure 715 when it is off, master
            // badge 250 when it is on.
            case EventList.FLD_EVENT.FLD_EVENT_e_06_itm01:
                ChapterStub.SetFlag(54);
                if (ChapterStub.isFlagOFF(0))
                    ChapterStub.SetItemTreasure((ushort)715);
                else
                    ChapterStub.SetMasterBadge((ushort)250);
                break;
            case EventList.FLD_EVENT.FLD_EVENT_e_06_itm02:
                ChapterStub.SetFlag(55);
                ChapterStub.SetMasterBadge((ushort)250);
                break;
            // Flag 0 off gives master badge 254, and flag 0 on gives 250.
            case EventList.FLD_EVENT.FLD_EVENT_e_06_itm03:
                ChapterStub.SetFlag(56);
                if (ChapterStub.isFlagOFF(0))
                    ChapterStub.SetMasterBadge((ushort)254);
                else
                    ChapterStub.SetMasterBadge((ushort)250);
                break;
            // When the equip check on 580 with count 1 passes, master badge 250 is granted instead
            // of a second copy of equip 580.
            case EventList.FLD_EVENT.FLD_EVENT_e_06_box:
                ChapterStub.SetFlag(1);
                if (ChapterStub.CheickItemEquipHave(580, (short)1))
                    ChapterStub.SetMasterBadge((ushort)250);
                else
                    ChapterStub.SetItemEquip((ushort)580);
                ChapterStub.FldEventNpcInit();
                break;
        }
        return false;
    }

    /// <summary>
    /// Names for the flag indexes that this class passes as raw integer literals to SetFlag,
    /// ResetFlag, isFlagON and isFlagOFF. For example, 54 is e_06_itm01. Renumbering a member does
    /// not change those literals.
    /// </summary>
    public enum FLG
    {
        e_06_GameClear = 0,
        e_06_ChapterItem_01 = 1,
        E6_NEGA_01 = 2,
        e_06_w01 = 3,
        e_06_w02 = 4,
        e_06_w03 = 5,
        e_06_w04 = 6,
        e_06_PigCheck = 7,
        e_06_t01 = 8,
        e_06_t02 = 9,
        e_06_t03 = 10,
        e_06_004 = 11,
        e_06_004_i01 = 12,
        e_06_005 = 13,
        e_06_006 = 14,
        e_06_007_i02 = 15,
        e_06_008 = 16,
        e_06_008_i02 = 17,
        e_06_009 = 18,
        e_06_009_i01 = 19,
        e_06_009_i02 = 20,
        e_06_009_i03 = 21,
        /// <summary>
        /// Flags 22–27 are set in Move from the antenna badge battle counts on maps 0 and 1.
        /// </summary>
        e_06_Bit_01 = 22,
        e_06_Bit_02 = 23,
        e_06_Bit_03 = 24,
        e_06_Bit_04 = 25,
        e_06_Bit_05 = 26,
        e_06_Bit_06 = 27,
        e_06_Bit_07 = 28,
        e_06_Bit_08 = 29,
        e_06_Bit_09 = 30,
        e_06_Bit_10 = 31,
        e_06_003 = 32,
        e_06_007 = 33,
        e_06_007_i01 = 34,
        e_06_007_i03 = 35,
        e_06_008_i01 = 36,
        e_06_009_i04 = 37,
        e_06_009_i05 = 38,
        e_06_010 = 39,
        e_06_011 = 40,
        e_06_014_i01 = 41,
        e_06_w01a = 42,
        e_06_w02a = 43,
        e_06_w03a = 44,
        e_06_w04a = 45,
        e_06_w01b = 46,
        e_06_w02b = 47,
        e_06_w03b = 48,
        e_06_w04b = 49,
        e_06_w01c = 50,
        e_06_w02c = 51,
        e_06_w03c = 52,
        e_06_w04c = 53,
        e_06_itm01 = 54,
        e_06_itm02 = 55,
        e_06_itm03 = 56,
        /// <summary>
        /// Answer flags for the three questions. Only Q1_C, Q2_A and Q3_C pass, and a miss clears
        /// all nine.
        /// </summary>
        e_06_w01_Q1_A = 57,
        e_06_w01_Q1_B = 58,
        e_06_w01_Q1_C = 59,
        e_06_w01_Q2_A = 60,
        e_06_w01_Q2_B = 61,
        e_06_w01_Q2_C = 62,
        e_06_w01_Q3_A = 63,
        e_06_w01_Q3_B = 64,
        e_06_w01_Q3_C = 65,
        e_06_ChapterEnd = 66,
        /// <summary>
        /// Set by Move's tracking blocks when a quest badge stops being held, while the related w
        /// flag is cleared.
        /// </summary>
        e_06_w02c_OFF = 67,
        e_06_w04c_OFF = 68,
        e_06_t03d = 69,
        e_06_016 = 70,
        e_06_mk014 = 71,
    }
}
