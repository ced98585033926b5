/*
 * Runs one chapter's field script through static hooks that share state only through the numbered
 * flags, items and roads kept behind ChapterStub. Init opens the chapter's starting roads and sets
 * the start map, event and comic. PreMove and Move check the current map index, flags, items and
 * position; each returns true when it has started an event. EventEnd switches on the event that
 * just finished and chains to the next event, a battle, a comic, a map jump or a reward. The three
 * EventChoice methods are handed to EventChoice3 as callbacks; each turns the picked answer into a
 * flag and jumps to the matching answer event.
 */
using System.IO;
using UnityEngine;

// Token: 0x0200001A RID: 26
public class ChapterE7
{
	// Token: 0x060002F2 RID: 754 RVA: 0x00042598 File Offset: 0x00040998
	public static void Init()
	{
		// Holding at least one of treasure item 712 sets flag 0 before any road or map setup.
		if (ChapterStub.CheickItemTreasureHave(712, 1))
		{
			ChapterStub.SetFlag(0);
		}
		// Opens the roads to and from the shop areas, which are set before the road-wide STOP
		// further down.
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
		// Picks the start map and start event, then stops every road, then sets the opening comic.
		ChapterStub.FldInitSetMap(FieldMap.eIdx.ce001);
		ChapterStub.FldInitSetEvent((EventList.FLD_EVENT)32994);
		// The roads opened after this call come later, so this STOP does not reset them.
		ChapterStub.FldInitSetRoadAllSet(FieldMapJump.FLD_PASSAGE.STOP);
		ChapterStub.FldInitSetComicEvent(FlashDef.IDX.CATCH_E7);
		// Only these roads and the shop roads are open at start. Ce001toCe002, Ce001toCe003,
		// Ce001toNo008 and Ce004toSo001 open only as rewards in EventEnd.
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toCe004, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.So001toSo002, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce003toNo001, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No001toNo002, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No002toNo003, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No003toNo005, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No008toNo009, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No005toNo009, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No009toNo010, FieldMapJump.FLD_PASSAGE.ALLPASS);
	}

	// Token: 0x060002F3 RID: 755 RVA: 0x00042748 File Offset: 0x00040B48
	public static bool PreMove()
	{
		// At most one branch runs per call. Each branch sets its own guard flag before starting
		// its event, so each fires once.
		bool result = false;
		// Flag 36 is set only by the third branch below, so on map 0 the chapter-end comic can
		// fire only after that branch has run on an earlier call.
		if (Global.GetFieldParam().FldMap == 0 && ChapterStub.isFlagON(36) && ChapterStub.isFlagOFF(37))
		{
			ChapterStub.SetFlag(37);
			ChapterStub.EventToComicEventChapterEnd(FlashDef.IDX.COMIC_E7_END);
			result = true;
		}
		else if (Global.GetFieldParam().FldMap == 17 && ChapterStub.isFlagON(40) && ChapterStub.isFlagOFF(39))
		{
			ChapterStub.SetFlag(39);
			ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_07_003_i05);
			result = true;
		}
		else if (ChapterStub.isFlagON(61) && ChapterStub.isFlagON(41) && ChapterStub.isFlagOFF(36))
		{
			ChapterStub.SetFlag(36);
			ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_07_006);
			result = true;
		}
		return result;
	}

	// Token: 0x060002F4 RID: 756 RVA: 0x00042828 File Offset: 0x00040C28
	public static bool Move()
	{
		// Tracks equipment 417 while flag 54 is on, and stops once flag 2 is set by the w01c case.
		// Example: with 55 off, equipping 417 sets 55. Removing it later sets 56 and clears 55, so
		// the next call checks again for putting it back on.
		if (ChapterStub.isFlagON(54) && ChapterStub.isFlagOFF(2))
		{
			if (ChapterStub.isFlagOFF(55))
			{
				if (ChapterStub.CheickItemEquipHave(417, 1))
				{
					ChapterStub.SetFlag(55);
				}
			}
			else if (!ChapterStub.CheickItemEquipHave(417, 1))
			{
				ChapterStub.SetFlag(56);
				ChapterStub.ResetFlag(55);
			}
		}
		// Same tracking as above, for badge 12 with flags 57/58/59, ending once flag 4 is set by
		// the w04c case.
		if (ChapterStub.isFlagON(57) && ChapterStub.isFlagOFF(4))
		{
			if (ChapterStub.isFlagOFF(58))
			{
				if (ChapterStub.CheickItemBadgeHave(12, 1, 0))
				{
					ChapterStub.SetFlag(58);
				}
			}
			else if (!ChapterStub.CheickItemBadgeHave(12, 1, 0))
			{
				ChapterStub.SetFlag(59);
				ChapterStub.ResetFlag(58);
			}
		}
		// The counter is started in the w05b case together with flag 43. A count of 2 does
		// nothing, and 3 or more sets flag 44, which sends the next w05a to w05c instead of w05b.
		if (ChapterStub.Get_ChainCnt() >= 3 && ChapterStub.isFlagON(43) && ChapterStub.isFlagOFF(44))
		{
			ChapterStub.SetFlag(44);
		}
		// Fires once on map 3 when the Ce004toSo001 road is entered, and not after w05b has set
		// flag 43.
		if (Global.GetFieldParam().FldMap == 3 && ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce004toSo001) && ChapterStub.isFlagOFF(33) && ChapterStub.isFlagOFF(43))
		{
			ChapterStub.SetFlag(33);
			ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_07_003_i01);
			return true;
		}
		// Nothing here sets a guard flag, so this trigger repeats on every call inside the
		// rectangle on map 17. It stops only once the i03/i04 case in EventEnd sets flag 6.
		if (Global.GetFieldParam().FldMap == 17 && ChapterStub.isSquare(0, 370, 1400, 670) && ChapterStub.isFlagOFF(6))
		{
			ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_07_003_i04);
			return true;
		}
		// The first visit to map 18 plays event 004 and returns, so the road check below is only
		// reached on later calls.
		if (Global.GetFieldParam().FldMap == 18)
		{
			if (ChapterStub.isFlagOFF(32))
			{
				ChapterStub.SetFlag(32);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_e_07_004);
				return true;
			}
			// Sets flag 61 without returning, so the check just below sees it in this same call.
			if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.So002toEx001) && ChapterStub.isFlagOFF(35))
			{
				ChapterStub.SetFlag(61);
			}
		}
		// Flag 35 makes this event play once. Flag 61 stays set afterwards, which is what
		// PreMove's third branch needs.
		if (ChapterStub.isFlagON(61) && ChapterStub.isFlagOFF(35))
		{
			ChapterStub.SetFlag(35);
			ChapterStub.MoveToEvent((EventList.FLD_EVENT)33004);
			return true;
		}
		return false;
	}

	// Token: 0x060002F5 RID: 757 RVA: 0x000429EC File Offset: 0x00040DEC
	public static bool EventChoiceE7_DEATH_Q1()
	{
		// Reads the picked keyword from choiceTbl at the current choice index. Options 01 to 03
		// set flags 45 to 47 and all continue to ans01. Any other entry returns false and changes
		// nothing.
		if (EventManager.instance.choiceTbl[EventManager.instance.choice] == KEYWORD_.KEYWORD_L.E7_DEATH_Q1_01)
		{
			ChapterStub.SetFlag(45);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_07_w02_ans01);
			return true;
		}
		if (EventManager.instance.choiceTbl[EventManager.instance.choice] == KEYWORD_.KEYWORD_L.E7_DEATH_Q1_02)
		{
			ChapterStub.SetFlag(46);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_07_w02_ans01);
			return true;
		}
		if (EventManager.instance.choiceTbl[EventManager.instance.choice] == KEYWORD_.KEYWORD_L.E7_DEATH_Q1_03)
		{
			ChapterStub.SetFlag(47);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_07_w02_ans01);
			return true;
		}
		return false;
	}

	// Token: 0x060002F6 RID: 758 RVA: 0x00042A84 File Offset: 0x00040E84
	public static bool EventChoiceE7_DEATH_Q2()
	{
		// Options 01 to 03 set flags 48 to 50, and each continues to ans02. Any other entry
		// returns false with no jump.
		if (EventManager.instance.choiceTbl[EventManager.instance.choice] == KEYWORD_.KEYWORD_L.E7_DEATH_Q2_01)
		{
			ChapterStub.SetFlag(48);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_07_w02_ans02);
			return true;
		}
		if (EventManager.instance.choiceTbl[EventManager.instance.choice] == KEYWORD_.KEYWORD_L.E7_DEATH_Q2_02)
		{
			ChapterStub.SetFlag(49);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_07_w02_ans02);
			return true;
		}
		if (EventManager.instance.choiceTbl[EventManager.instance.choice] == KEYWORD_.KEYWORD_L.E7_DEATH_Q2_03)
		{
			ChapterStub.SetFlag(50);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_07_w02_ans02);
			return true;
		}
		return false;
	}

	// Token: 0x060002F7 RID: 759 RVA: 0x00042B1C File Offset: 0x00040F1C
	public static bool EventChoiceE7_DEATH_Q3()
	{
		// Options 01 to 03 set flags 51 to 53, and each continues to ans03. Any other entry
		// returns false with no jump.
		if (EventManager.instance.choiceTbl[EventManager.instance.choice] == KEYWORD_.KEYWORD_L.E7_DEATH_Q3_01)
		{
			ChapterStub.SetFlag(51);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_07_w02_ans03);
			return true;
		}
		if (EventManager.instance.choiceTbl[EventManager.instance.choice] == KEYWORD_.KEYWORD_L.E7_DEATH_Q3_02)
		{
			ChapterStub.SetFlag(52);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_07_w02_ans03);
			return true;
		}
		if (EventManager.instance.choiceTbl[EventManager.instance.choice] == KEYWORD_.KEYWORD_L.E7_DEATH_Q3_03)
		{
			ChapterStub.SetFlag(53);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_07_w02_ans03);
			return true;
		}
		return false;
	}

	// Token: 0x060002F8 RID: 760 RVA: 0x00042BB4 File Offset: 0x00040FB4
	public static bool EventEnd()
	{
		// A case that returns true has queued further work through EventJump or a choice callback.
		// Cases that break reach the final return false.
		switch ((EventList.FLD_EVENT)Global.GetFieldParam().EventNum)
		{
		case EventList.FLD_EVENT.FLD_EVENT_e_07_001:
			ChapterStub.FldSetMailEvent(EventList.FLD_EVENT.FLD_EVENT_e_07_mail01);
			ChapterStub.SetMenuMapExcalmationFlg(FieldMap.eIdx.so002);
			// While EventObjectsLeave returns true, this case returns without the jump. The mail
			// and map mark above are set again each time the case is re-entered, and event 002
			// follows only on a call where it returns false.
			if (ChapterStub.EventObjectsLeave())
			{
				return true;
			}
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_07_002);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_e_07_002:
			if (ChapterStub.EventObjectsLeave())
			{
				return true;
			}
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_07_003);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_e_07_003:
			// Ending event 003 needs no follow-up here.
			break;
		case EventList.FLD_EVENT.FLD_EVENT_e_07_w05a:
			// Flag 44 comes from Move once the chain counter reaches 3.
			if (ChapterStub.isFlagON(44))
			{
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_07_w05c);
				return true;
			}
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_07_w05b);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_e_07_w05b:
			// Only the first w05b sets flag 43 and starts the counter, so a later w05b does not
			// restart the count. Flag 43 also blocks Move's map 3 road trigger.
			if (ChapterStub.isFlagOFF(43))
			{
				ChapterStub.SetFlag(43);
				ChapterStub.Start_ChainCnt();
			}
			break;
		case EventList.FLD_EVENT.FLD_EVENT_e_07_w05c:
			// Flag 5 and the Ce004toSo001 road are set before the EventObjectsLeave wait, so a
			// repeat of this case sets them again.
			ChapterStub.SetFlag(5);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce004toSo001, FieldMapJump.FLD_PASSAGE.ALLPASS);
			if (ChapterStub.EventObjectsLeave())
			{
				return true;
			}
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_07_003_i02);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_e_07_003_i02:
			ChapterStub.SetMasterBadge(252);
			ChapterStub.SetItemTreasure(716);
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_e_07_003_i03:
		case EventList.FLD_EVENT.FLD_EVENT_e_07_003_i04:
			// Flag 6 ends Move's rectangle trigger on map 17. The next field event is set before
			// the battle starts.
			ChapterStub.SetFlag(6);
			ChapterStub.FldInitSetEvent((EventList.FLD_EVENT)33987);
			ChapterStub.EventToBattle(BattleParam.eBattleID.E7_SPB_02);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_e_07_003_i05:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_07_003_i06);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_e_07_005:
			// Sets the field event before handing over to the comic.
			ChapterStub.FldInitSetEvent((EventList.FLD_EVENT)33988);
			ChapterStub.EventToComicEvent(FlashDef.IDX.COMIC_E7_01);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_e_07_005_w01:
			ChapterStub.FldInitSetEvent((EventList.FLD_EVENT)33988);
			ChapterStub.EventToBattle(BattleParam.eBattleID.E7_SPB_01);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_e_07_006:
			ChapterStub.PARTNER_RESET();
			ChapterStub.FldInitSetEvent((EventList.FLD_EVENT)33006);
			ChapterStub.EventToComicEvent(FlashDef.IDX.COMIC_E7_02);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_e_07_007:
			// Ends event 007 with a map jump to ce001 at 1025, 295.
			ChapterStub.SET_MAPJUMP(FieldMap.eIdx.ce001, 1025, 295, false);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_e_07_w01a:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_07_w01b);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_e_07_w01b:
			// Without equipment 417 the case breaks and returns false, so w01c does not play.
			if (ChapterStub.CheickItemEquipHave(417, 1))
			{
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_07_w01c);
				return true;
			}
			break;
		case EventList.FLD_EVENT.FLD_EVENT_e_07_w01c:
			// Flag 2 ends Move's tracking of equipment 417, and flag 55 is forced on to match.
			ChapterStub.SetFlag(2);
			ChapterStub.SetFlag(55);
			ChapterStub.SetItemTreasure(634);
			ChapterStub.SetMasterBadge(251);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toCe002, FieldMapJump.FLD_PASSAGE.ALLPASS);
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_e_07_w02a:
			// The first visit goes through w02b and sets flag 42. Every later visit goes through
			// w02c. Both lead to the first question.
			if (ChapterStub.isFlagOFF(42))
			{
				ChapterStub.SetFlag(42);
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_07_w02b);
				return true;
			}
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_07_w02c);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_e_07_w02b:
		case EventList.FLD_EVENT.FLD_EVENT_e_07_w02c:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_07_w02_q01);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_e_07_w02_q01:
			// Returns EventChoice3's own result. The answer is then handled by
			// EventChoiceE7_DEATH_Q1.
			return ChapterStub.EventChoice3(new EventManager.ChapterTalkCheckProc(ChapterE7.EventChoiceE7_DEATH_Q1), KEYWORD_.KEYWORD_L.E7_DEATH_Q1_00, KEYWORD_.KEYWORD_L.E7_DEATH_Q1_01, KEYWORD_.KEYWORD_L.E7_DEATH_Q1_02, KEYWORD_.KEYWORD_L.E7_DEATH_Q1_03);
		case EventList.FLD_EVENT.FLD_EVENT_e_07_w02_ans01:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_07_w02_q02);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_e_07_w02_q02:
			return ChapterStub.EventChoice3(new EventManager.ChapterTalkCheckProc(ChapterE7.EventChoiceE7_DEATH_Q2), KEYWORD_.KEYWORD_L.E7_DEATH_Q2_00, KEYWORD_.KEYWORD_L.E7_DEATH_Q2_01, KEYWORD_.KEYWORD_L.E7_DEATH_Q2_02, KEYWORD_.KEYWORD_L.E7_DEATH_Q2_03);
		case EventList.FLD_EVENT.FLD_EVENT_e_07_w02_ans02:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_07_w02_q03);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_e_07_w02_q03:
			return ChapterStub.EventChoice3(new EventManager.ChapterTalkCheckProc(ChapterE7.EventChoiceE7_DEATH_Q3), KEYWORD_.KEYWORD_L.E7_DEATH_Q3_00, KEYWORD_.KEYWORD_L.E7_DEATH_Q3_01, KEYWORD_.KEYWORD_L.E7_DEATH_Q3_02, KEYWORD_.KEYWORD_L.E7_DEATH_Q3_03);
		case EventList.FLD_EVENT.FLD_EVENT_e_07_w02_ans03:
			// The pass needs exactly flags 46, 50 and 53. Example: answers 02, 03, 03 pass, and
			// answers 01, 03, 03 miss because flag 45 is set instead of 46.
			if (ChapterStub.isFlagON(46) && ChapterStub.isFlagON(50) && ChapterStub.isFlagON(53))
			{
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_07_w02_pass);
				return true;
			}
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_07_w02_miss);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_e_07_w02_miss:
			// Clears all nine answer flags so a retry starts with none set. Flag 42 is not
			// cleared, so the retry goes through w02c.
			ChapterStub.ResetFlag(45);
			ChapterStub.ResetFlag(46);
			ChapterStub.ResetFlag(47);
			ChapterStub.ResetFlag(48);
			ChapterStub.ResetFlag(49);
			ChapterStub.ResetFlag(50);
			ChapterStub.ResetFlag(51);
			ChapterStub.ResetFlag(52);
			ChapterStub.ResetFlag(53);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_e_07_w02_pass:
			// Flags 3 and 60 and the Ce001toCe003 road are the pass rewards, along with the items.
			ChapterStub.SetFlag(3);
			ChapterStub.SetFlag(60);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toCe003, FieldMapJump.FLD_PASSAGE.ALLPASS);
			ChapterStub.SetItemTreasure(635);
			ChapterStub.SetMasterBadge(251);
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_e_07_w04a:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_07_w04b);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_e_07_w04b:
			// Without badge 12 the case breaks and returns false, so w04c does not play.
			if (ChapterStub.CheickItemBadgeHave(12, 1, 0))
			{
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_e_07_w04c);
				return true;
			}
			break;
		case EventList.FLD_EVENT.FLD_EVENT_e_07_w04c:
			// Flag 4 ends Move's badge 12 tracking, and flag 58 is forced on to match.
			ChapterStub.SetFlag(4);
			ChapterStub.SetFlag(58);
			ChapterStub.SetItemTreasure(631);
			ChapterStub.SetItemTreasure(626);
			ChapterStub.SetMasterBadge(251);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toNo008, FieldMapJump.FLD_PASSAGE.ALLPASS);
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_e_07_itm01:
			// Flag 40 opens PreMove's map 17 branch.
			ChapterStub.SetFlag(40);
			ChapterStub.SetStockBadge(39);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_e_07_itm02:
			// Flag 41 is the other half of PreMove's condition for event 006.
			ChapterStub.SetFlag(41);
			ChapterStub.SetItemTreasure(717);
			ChapterStub.SetStockBadge(4);
			ChapterStub.SetMasterBadge(254);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_e_07_box:
			// If equipment 564 is already held, master badge 250 is given in its place.
			ChapterStub.SetFlag(1);
			if (ChapterStub.CheickItemEquipHave(564, 1))
			{
				ChapterStub.SetMasterBadge(250);
			}
			else
			{
				ChapterStub.SetItemEquip(564);
			}
			ChapterStub.FldEventNpcInit();
			break;
		}
		// Also reached for any event number with no case.
		return false;
	}

	// Token: 0x0200010A RID: 266
	public enum FLG
	{
		// Token: 0x04000940 RID: 2368
		e_07_GameClear,
		// Token: 0x04000941 RID: 2369
		e_07_ChapterItem_01,
		// Token: 0x04000942 RID: 2370
		e_07_w01,
		// Token: 0x04000943 RID: 2371
		e_07_w02,
		// Token: 0x04000944 RID: 2372
		e_07_w04,
		// Token: 0x04000945 RID: 2373
		e_07_w05,
		// Token: 0x04000946 RID: 2374
		e_07_003_i03,
		// Token: 0x04000947 RID: 2375
		e_07_Bit_01,
		// Token: 0x04000948 RID: 2376
		e_07_Bit_02,
		// Token: 0x04000949 RID: 2377
		e_07_Bit_03,
		// Token: 0x0400094A RID: 2378
		e_07_Bit_04,
		// Token: 0x0400094B RID: 2379
		e_07_Bit_05,
		// Token: 0x0400094C RID: 2380
		e_07_Bit_06,
		// Token: 0x0400094D RID: 2381
		e_07_Bit_07,
		// Token: 0x0400094E RID: 2382
		e_07_Bit_08,
		// Token: 0x0400094F RID: 2383
		e_07_Bit_09,
		// Token: 0x04000950 RID: 2384
		e_07_Bit_10,
		// Token: 0x04000951 RID: 2385
		e_07_Bit_11,
		// Token: 0x04000952 RID: 2386
		e_07_Bit_12,
		// Token: 0x04000953 RID: 2387
		e_07_Bit_13,
		// Token: 0x04000954 RID: 2388
		e_07_Bit_14,
		// Token: 0x04000955 RID: 2389
		e_07_Bit_15,
		// Token: 0x04000956 RID: 2390
		e_07_Bit_16,
		// Token: 0x04000957 RID: 2391
		e_07_Bit_17,
		// Token: 0x04000958 RID: 2392
		e_07_Bit_18,
		// Token: 0x04000959 RID: 2393
		e_07_Bit_19,
		// Token: 0x0400095A RID: 2394
		e_07_Bit_20,
		// Token: 0x0400095B RID: 2395
		e_07_Bit_21,
		// Token: 0x0400095C RID: 2396
		e_07_Bit_22,
		// Token: 0x0400095D RID: 2397
		e_07_Bit_23,
		// Token: 0x0400095E RID: 2398
		e_07_Bit_24,
		// Token: 0x0400095F RID: 2399
		e_07_Bit_25,
		// Token: 0x04000960 RID: 2400
		e_07_004,
		// Token: 0x04000961 RID: 2401
		e_07_003_i01,
		// Token: 0x04000962 RID: 2402
		e_07_003_i06,
		// Token: 0x04000963 RID: 2403
		e_07_005,
		// Token: 0x04000964 RID: 2404
		e_07_006,
		// Token: 0x04000965 RID: 2405
		e_07_ChapterEnd,
		// Token: 0x04000966 RID: 2406
		So003toCe001_Jump,
		// Token: 0x04000967 RID: 2407
		e_07_003_i05,
		// Token: 0x04000968 RID: 2408
		e_07_itm01,
		// Token: 0x04000969 RID: 2409
		e_07_itm02,
		// Token: 0x0400096A RID: 2410
		e_07_w02b,
		// Token: 0x0400096B RID: 2411
		e_07_w05b,
		// Token: 0x0400096C RID: 2412
		e_07_w05c,
		// Token: 0x0400096D RID: 2413
		e_07_w02_Q1_A,
		// Token: 0x0400096E RID: 2414
		e_07_w02_Q1_B,
		// Token: 0x0400096F RID: 2415
		e_07_w02_Q1_C,
		// Token: 0x04000970 RID: 2416
		e_07_w02_Q2_A,
		// Token: 0x04000971 RID: 2417
		e_07_w02_Q2_B,
		// Token: 0x04000972 RID: 2418
		e_07_w02_Q2_C,
		// Token: 0x04000973 RID: 2419
		e_07_w02_Q3_A,
		// Token: 0x04000974 RID: 2420
		e_07_w02_Q3_B,
		// Token: 0x04000975 RID: 2421
		e_07_w02_Q3_C,
		// Token: 0x04000976 RID: 2422
		e_07_w01b,
		// Token: 0x04000977 RID: 2423
		e_07_w01c,
		// Token: 0x04000978 RID: 2424
		e_07_w01c_OFF,
		// Token: 0x04000979 RID: 2425
		e_07_w04b,
		// Token: 0x0400097A RID: 2426
		e_07_w04c,
		// Token: 0x0400097B RID: 2427
		e_07_w04c_OFF,
		// Token: 0x0400097C RID: 2428
		e_07_w02c,
		// Token: 0x0400097D RID: 2429
		e_07_mk014
	}
}
