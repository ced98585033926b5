/*
 * Runs one chapter's story on the field. Init sets the starting map, the road states, the opening
 * comic and the partner. PreMove and then Move pick at most one pending story event from the
 * current map index and the progress flags. For the first matching condition, each sets that
 * event's guard flag, calls MoveToEvent and returns true. EventEnd reacts to the finished event
 * number by setting flags, queuing follow-up events, battles, comics, mail or rewards, and that in
 * turn unlocks the next trigger.
 */
using UnityEngine;
using static EventList;
using static FieldMapJump;
using static BattleParam;


public class ChapterE1
{
  /// <summary>
  /// These event numbers are cast to FLD_EVENT rather than named members. PreMove starts the first
  /// one on map 0 after e_01_003_i01. EventEnd queues the other two after e_01_005 and e_01_006.
  /// </summary>
  private const int EVENT_AFTER_E01_003_I01 = 32811;
  private const int EVENT_AFTER_E01_005 = 32813;
  private const int EVENT_AFTER_E01_006 = 32814;

  /// <summary>
  /// Members are passed to ChapterStub as int, so declaration order fixes each flag's number.
  /// Inserting or reordering a member shifts every later flag.
  /// </summary>
  public enum FLG
  {
    e_01_GameClear = 0,
    e_01_ChapterItem_01,
    e_01_006_i01,

    e_01_010,
    //bit管理
    e_01_Bit_01,
    e_01_Bit_02,
    e_01_Bit_03,
    e_01_Bit_04,
    e_01_Bit_05,
    e_01_Bit_06,
    e_01_Bit_07,
    e_01_Bit_08,
    e_01_Bit_09,
    e_01_Bit_10,
    e_01_Bit_11,
    e_01_Bit_12,
    e_01_Bit_13,
    e_01_Bit_14,
    e_01_Bit_15,
    e_01_Bit_16,
    e_01_Bit_17,
    e_01_Bit_18,
    e_01_Bit_19,
    e_01_Bit_20,
    e_01_Bit_21,
    e_01_Bit_22,
    e_01_Bit_23,
    e_01_Bit_24,
    e_01_Bit_25,
    e_01_Bit_26,
    e_01_Bit_27,
    e_01_Bit_28,

    //key管理

    tutrial_scan,   //チュートリアルスキャン実行
    e_01_002,
    e_01_003,
    e_01_003_i01,
    e_01_005,
    e_01_007,
    e_01_008,
    e_01_009,
    e_01_011,
    e_01_011_i01,
    e_01_011_i02,
    e_01_012,

    /// <summary>
    /// Each of these is set the first time the player enters the matching road out of map 0 after
    /// e_01_008, so that entry check is made only once.
    /// </summary>
    wall_to_Ce003,
    wall_to_No008,
    wall_to_So001,

    /// <summary>
    /// EventEnd sets these when the matching item event ends, and PreMove tests them to start the
    /// next story event.
    /// </summary>
    e_01_itm01,
    e_01_itm02,
    e_01_itm03,
    e_01_itm04,
    e_01_itm05,

    e_01_004,

    e_01_mk014,
  }

  /// <summary>
  /// Holding treasure 712 at init turns on e_01_GameClear. The item cases in EventEnd then give
  /// master badge 250 instead of most of their normal treasure.
  /// </summary>
  public static void Init()
  {
    if (ChapterStub.CheickItemTreasureHave(712, 1))
    {
      ChapterStub.SetFlag((int)FLG.e_01_GameClear);
    }

    ChapterStub.FldInitSetMap(FieldMap.eIdx.ce001);
    ChapterStub.FldInitSetEvent((FLD_EVENT)FLD_EVENT.STARTEVENT);
    ChapterStub.FldInitSetRoadAllSet(FLD_PASSAGE.STOP);//マップ遷移不可　全開駄目
    // After the blanket STOP, these five roads out of the starting maps get STOPNONAMENOWALL.
    // Later events reopen or close them one at a time.
    ChapterStub.FldInitSetRoadStatus(eRoad.Ce001toCe002, FLD_PASSAGE.STOPNONAMENOWALL);
    ChapterStub.FldInitSetRoadStatus(eRoad.Ce001toCe003, FLD_PASSAGE.STOPNONAMENOWALL);
    ChapterStub.FldInitSetRoadStatus(eRoad.Ce001toCe004, FLD_PASSAGE.STOPNONAMENOWALL);
    ChapterStub.FldInitSetRoadStatus(eRoad.Ce001toNo008, FLD_PASSAGE.STOPNONAMENOWALL);
    ChapterStub.FldInitSetRoadStatus(eRoad.Ce004toSo001, FLD_PASSAGE.STOPNONAMENOWALL);
    ChapterStub.FldInitSetComicEvent(FlashDef.IDX.COMIC_E1_01);
    // The partner is cleared here, and EventEnd sets Shiki when e_01_006_i01 ends.
    ChapterStub.PARTNER_RESET();
  }


  /// <summary>
  /// The map blocks are separate ifs, but every branch returns, so one call starts at most one
  /// event. On map 0 the branches are ordered by priority. For example, with tutrial_scan off and
  /// e_01_itm05 on, the first call runs the scan tutorial, the next starts e_01_003_i01 and the
  /// third starts the follow-up event while setting e_01_004.
  /// </summary>
  public static bool PreMove()
  {
    if (Global.GetFieldParam().FldMap == 0)
    {
      // e_01_004 records that the follow-up event was started, so it plays once.
      if (ChapterStub.isFlagON((int)FLG.e_01_003_i01) && ChapterStub.isFlagOFF((int)FLG.e_01_004))
      {
        ChapterStub.SetFlag((int)FLG.e_01_004);
        ChapterStub.MoveToEvent((FLD_EVENT)EVENT_AFTER_E01_003_I01);
        return true;
      }
      else if (ChapterStub.isFlagOFF((int)FLG.tutrial_scan))
      {
        ChapterStub.SetFlag((int)FLG.tutrial_scan);
        ChapterStub.MoveToEvent(FLD_EVENT.FLD_EVENT_tutrial_scan);
        return true;
      }
      else if (ChapterStub.isFlagON((int)FLG.e_01_itm05) && ChapterStub.isFlagOFF((int)FLG.e_01_003_i01))
      {
        ChapterStub.SetFlag((int)FLG.e_01_003_i01);
        ChapterStub.MoveToEvent(FLD_EVENT.FLD_EVENT_e_01_003_i01);
        return true;

      }

    }

    // Map 1 forms a chain. When itm02 ends, its flag starts e_01_011_i01, whose end queues itm03
    // and battle SPB_04. The itm03 flag then starts e_01_011_i02, and the itm04 flag finally
    // starts e_01_012, whose end shows the chapter-end comic.
    if (Global.GetFieldParam().FldMap == 1)
    {
      if (ChapterStub.isFlagON((int)FLG.e_01_itm02) && ChapterStub.isFlagOFF((int)FLG.e_01_011_i01))
      {
        ChapterStub.SetFlag((int)FLG.e_01_011_i01);
        ChapterStub.MoveToEvent(FLD_EVENT.FLD_EVENT_e_01_011_i01);
        return true;

      }
      else if (ChapterStub.isFlagON((int)FLG.e_01_itm03) && ChapterStub.isFlagOFF((int)FLG.e_01_011_i02))
      {
        ChapterStub.SetFlag((int)FLG.e_01_011_i02);
        ChapterStub.MoveToEvent(FLD_EVENT.FLD_EVENT_e_01_011_i02);
        return true;

      }
      else if (ChapterStub.isFlagON((int)FLG.e_01_itm04) && ChapterStub.isFlagOFF((int)FLG.e_01_012))
      {
        ChapterStub.SetFlag((int)FLG.e_01_012);
        ChapterStub.MoveToEvent(FLD_EVENT.FLD_EVENT_e_01_012);
        return true;

      }

    }

    // e_01_007 needs the itm01 flag, which only the FLD_EVENT_e_01_itm01 case of EventEnd sets.
    if (Global.GetFieldParam().FldMap == 3)
    {
      if (ChapterStub.isFlagON((int)FLG.e_01_itm01) && ChapterStub.isFlagOFF((int)FLG.e_01_007))
      {
        ChapterStub.SetFlag((int)FLG.e_01_007);
        ChapterStub.MoveToEvent(FLD_EVENT.FLD_EVENT_e_01_007);
        return true;

      }
    }
    return false;

  }

  /// <summary>
  /// Move is only reached when nothing in PreMove matched for the same step, assuming the caller
  /// checks the return values in that order.
  /// </summary>
  public static bool Move()
  {
    if (Global.GetFieldParam().FldMap == 0)
    {

      // Besides starting e_01_002, this first map-0 event opens Ce001toCe004 fully.
      if (ChapterStub.isFlagOFF((int)FLG.e_01_002) && ChapterStub.isScanEnd(-2))
      {
        ChapterStub.SetFlag((int)FLG.e_01_002);
        ChapterStub.FldInitSetRoadStatus(eRoad.Ce001toCe004, FLD_PASSAGE.ALLPASS);
        ChapterStub.MoveToEvent(FLD_EVENT.FLD_EVENT_e_01_002);
        return true;

      }
      else if (ChapterStub.isFlagON((int)FLG.e_01_007) && ChapterStub.isFlagOFF((int)FLG.e_01_008))
      {
        // e_01_007 closed Ce001toCe002 when it ended, and here it is changed to STOPNAME.
        ChapterStub.SetFlag((int)FLG.e_01_008);
        ChapterStub.MoveToEvent(FLD_EVENT.FLD_EVENT_e_01_008);
        ChapterStub.FldInitSetRoadStatus(eRoad.Ce001toCe002, FLD_PASSAGE.STOPNAME);
        return true;

      }
      else if (ChapterStub.isMapJumpEnter(eRoad.Ce001toCe003) && ChapterStub.isFlagON((int)FLG.e_01_008) && ChapterStub.isFlagOFF((int)FLG.wall_to_Ce003))
      {
        // The wall flag is set even when e_01_009 has already played. In that case no event starts
        // and the code falls through to the checks below in the same call.
        ChapterStub.SetFlag((int)FLG.wall_to_Ce003);
        if (ChapterStub.isFlagOFF((int)FLG.e_01_009))
        {
          ChapterStub.SetFlag((int)FLG.e_01_009);
          ChapterStub.MoveToEvent(FLD_EVENT.FLD_EVENT_e_01_009);
          return true;

        }

      }
      // This is a plain if, not else if, so it is still tested after the Ce003 check falls
      // through. e_01_009 is shared, and whichever of the two roads is entered first plays it.
      if (ChapterStub.isMapJumpEnter(eRoad.Ce001toNo008) && ChapterStub.isFlagON((int)FLG.e_01_008) && ChapterStub.isFlagOFF((int)FLG.wall_to_No008))
      {
        ChapterStub.SetFlag((int)FLG.wall_to_No008);
        if (ChapterStub.isFlagOFF((int)FLG.e_01_009))
        {
          ChapterStub.SetFlag((int)FLG.e_01_009);
          ChapterStub.MoveToEvent(FLD_EVENT.FLD_EVENT_e_01_009);
          return true;

        }

      }
      // When e_01_010 ends, EventEnd opens Ce001toCe002 fully.
      if (ChapterStub.isMapJumpEnter(eRoad.Ce001toCe002) && ChapterStub.isFlagON((int)FLG.e_01_008) && ChapterStub.isFlagOFF((int)FLG.e_01_010))
      {
        ChapterStub.SetFlag((int)FLG.e_01_010);
        ChapterStub.MoveToEvent(FLD_EVENT.FLD_EVENT_e_01_010);
        return true;

      }
    }
    else if (Global.GetFieldParam().FldMap == 1)
    {
      // e_01_011 plays on the first Move on map 1 and begins the chain of battles traced in
      // PreMove.
      if (ChapterStub.isFlagOFF((int)FLG.e_01_011))
      {
        ChapterStub.SetFlag((int)FLG.e_01_011);
        ChapterStub.MoveToEvent(FLD_EVENT.FLD_EVENT_e_01_011);
        return true;

      }

    }
    else if (Global.GetFieldParam().FldMap == 3)
    {
      // e_01_005 plays on the first Move on map 3, and EventEnd follows it with a numbered event
      // and comic E1_05.
      if (ChapterStub.isFlagOFF((int)FLG.e_01_005))
      {

        ChapterStub.SetFlag((int)FLG.e_01_005);
        ChapterStub.MoveToEvent(FLD_EVENT.FLD_EVENT_e_01_005);
        return true;

      }
    }

    return false;
  }

  /// <summary>
  /// Dispatches on the event that just ended. Event numbers without a case change nothing, and the
  /// method returns false on every path.
  /// </summary>
  public static bool EventEnd()
  {
    switch ((FLD_EVENT)Global.GetFieldParam().EventNum)
    {
      case FLD_EVENT.FLD_EVENT_e_01_002:
        // The e_01_003 flag is set here, then the mail event and the recharge event are queued
        // before switching to comic E1_03.
        ChapterStub.SetFlag((int)FLG.e_01_003);
        ChapterStub.FldSetMailEvent(FLD_EVENT.FLD_EVENT_e_01_mail01);
        ChapterStub.FldInitSetEvent((FLD_EVENT)FieldParam.RECHARGE_EVENT);
        ChapterStub.EventToComicEvent(FlashDef.IDX.COMIC_E1_03);
        break;
      case FLD_EVENT.FLD_EVENT_e_01_003:
        // As in every battle case below, the next field event is set before EventToBattle is
        // called.
        ChapterStub.FldInitSetEvent((FLD_EVENT)FLD_EVENT.FLD_EVENT_CHAREASE_BOSS_AFTER);
        ChapterStub.EventToBattle(eBattleID.E1_SPB_01);
        break;
      case FLD_EVENT.FLD_EVENT_e_01_003_i01:
        ChapterStub.EventToComicEvent(FlashDef.IDX.COMIC_E1_04);
        break;
      case FLD_EVENT.FLD_EVENT_e_01_004:
        // Jumps to map ce004 at position 940, 150.
        ChapterStub.SET_MAPJUMP(FieldMap.eIdx.ce004, 940, 150, true);
        break;


      case FLD_EVENT.FLD_EVENT_e_01_005:
        ChapterStub.FldInitSetEvent((FLD_EVENT)EVENT_AFTER_E01_005);
        ChapterStub.EventToComicEvent(FlashDef.IDX.COMIC_E1_05);

        break;
      case FLD_EVENT.FLD_EVENT_e_01_006:

        ChapterStub.FldInitSetEvent((FLD_EVENT)EVENT_AFTER_E01_006);
        ChapterStub.EventToComicEvent(FlashDef.IDX.COMIC_E1_06);

        break;
      case FLD_EVENT.FLD_EVENT_e_01_006_i01:
        {
          ChapterStub.SetFlag((int)FLG.e_01_006_i01);
          // This sets the partner that Init cleared, and battle E1_SPB_02 follows.
          ChapterStub.PARTNER_SET(PlayerParam.ePartnerType.Shiki);
          ChapterStub.FldInitSetEvent((FLD_EVENT)FieldParam.CHAREASE_BOSS_AFTER);
          ChapterStub.EventToBattle(eBattleID.E1_SPB_02);
        }

        break;
      case FLD_EVENT.FLD_EVENT_e_01_007:
        // Marks ce002 on the menu map and closes three roads out of ce001. Ce001toCe004 keeps the
        // ALLPASS set after e_01_002.
        ChapterStub.SetMenuMapExcalmationFlg(FieldMap.eIdx.ce002);
        ChapterStub.FldInitSetRoadStatus(eRoad.Ce001toCe002, FLD_PASSAGE.STOP);
        ChapterStub.FldInitSetRoadStatus(eRoad.Ce001toCe003, FLD_PASSAGE.STOP);

        ChapterStub.FldInitSetRoadStatus(eRoad.Ce001toNo008, FLD_PASSAGE.STOP);

        ChapterStub.FldEventNpcInit();

        break;
      case FLD_EVENT.FLD_EVENT_e_01_010:
        ChapterStub.FldEventNpcInit();
        ChapterStub.FldInitSetRoadStatus(eRoad.Ce001toCe002, FLD_PASSAGE.ALLPASS);
        break;
      case FLD_EVENT.FLD_EVENT_e_01_011:
        // Each of the three battles on map 1 queues the next item event. When that item event
        // ends, its flag lets PreMove advance the chain.
        ChapterStub.FldInitSetEvent(FLD_EVENT.FLD_EVENT_e_01_itm02);
        ChapterStub.EventToBattle(eBattleID.E1_SPB_03);
        break;
      case FLD_EVENT.FLD_EVENT_e_01_011_i01:
        ChapterStub.FldInitSetEvent(FLD_EVENT.FLD_EVENT_e_01_itm03);
        ChapterStub.EventToBattle(eBattleID.E1_SPB_04);
        break;
      case FLD_EVENT.FLD_EVENT_e_01_011_i02:
        ChapterStub.FldInitSetEvent(FLD_EVENT.FLD_EVENT_e_01_itm04);
        ChapterStub.EventToBattle(eBattleID.E1_SPB_05);
        break;

      case FLD_EVENT.FLD_EVENT_e_01_012:
        ChapterStub.EventToComicEventChapterEnd(FlashDef.IDX.COMIC_E1_END);
        break;

      case FLD_EVENT.FLD_EVENT_e_01_itm05:
        // Treasures 642, 675 and 698 are granted only when not already held. On a run where 712
        // was held at Init, e_01_GameClear is on, so this gives badge 250 instead of 763 and 711.
        ChapterStub.SetFlag((int)FLG.e_01_itm05);
        if (!ChapterStub.CheickItemTreasureHave(642, 1))
        {
          ChapterStub.SetItemTreasureNoEffect(642);
        }
        if (!ChapterStub.CheickItemTreasureHave(675, 1))
        {
          ChapterStub.SetItemTreasureNoEffect(675);
        }
        if (!ChapterStub.CheickItemTreasureHave(698, 1))
        {
          ChapterStub.SetItemTreasureNoEffect(698);
        }
        if (ChapterStub.isFlagOFF((int)FLG.e_01_GameClear))
        {
          ChapterStub.SetItemTreasure(763);
          ChapterStub.SetItemTreasure(711);
        }
        else
        {
          ChapterStub.SetMasterBadge(250);
        }


        break;
      case FLD_EVENT.FLD_EVENT_e_01_itm01:
        ChapterStub.SetFlag((int)FLG.e_01_itm01);
        if (ChapterStub.isFlagOFF((int)FLG.e_01_GameClear))
        {
          ChapterStub.SetItemTreasure(752);
          ChapterStub.SetItemTreasure(759);
          ChapterStub.SetItemTreasure(749);
          ChapterStub.SetStockBadge(265);
        }
        else
        {
          ChapterStub.SetMasterBadge(250);
        }


        break;
      case FLD_EVENT.FLD_EVENT_e_01_itm02:
        ChapterStub.SetFlag((int)FLG.e_01_itm02);
        if (ChapterStub.isFlagOFF((int)FLG.e_01_GameClear))
        {
          ChapterStub.SetItemTreasure(748);
        }
        else
        {
          ChapterStub.SetMasterBadge(250);
        }


        break;
      case FLD_EVENT.FLD_EVENT_e_01_itm03:
        ChapterStub.SetFlag((int)FLG.e_01_itm03);
        if (ChapterStub.isFlagOFF((int)FLG.e_01_GameClear))
        {
          ChapterStub.SetItemTreasure(747);
        }
        else
        {
          ChapterStub.SetMasterBadge(250);
        }

        break;
      case FLD_EVENT.FLD_EVENT_e_01_itm04:
        // Unlike the other item cases, this one grants its badges and treasures without checking
        // e_01_GameClear.
        ChapterStub.SetFlag((int)FLG.e_01_itm04);
        ChapterStub.SetMasterBadge(254);
        ChapterStub.SetMasterBadge(250);
        ChapterStub.SetItemTreasure(750);
        ChapterStub.SetItemTreasure(751);

        break;
      case FLD_EVENT.FLD_EVENT_e_01_box:
        ChapterStub.SetFlag((int)FLG.e_01_ChapterItem_01);
        // When equipment 562 is already held, master badge 250 is given instead of a second copy.
        if(ChapterStub.CheickItemEquipHave(562, 1))
        {
          ChapterStub.SetMasterBadge(250);
        }
        else
        {
          ChapterStub.SetItemEquip(562);
        }


        ChapterStub.FldEventNpcInit();
        break;
    }

    return false;
  }

}
