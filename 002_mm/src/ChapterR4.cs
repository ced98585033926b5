/*
 * Runs the story logic for one chapter of a field game. Init sets the starting map, event, comic
 * and road passability. PreMove and Move check the current field map number, roads entered and
 * chapter flags, and return true after starting one event. EventEnd runs when an event finishes,
 * keyed on its event number. It chains follow-up events, opens or closes roads, grants badges and
 * items, or opens a choice menu that one of the EventChoiceR04 methods resolves. Flags are integer
 * indices shared by all of these, and each trigger sets its own flag before firing so it fires
 * once.
 */
using UnityEngine;

public class ChapterR4
{
	/// <summary>
	/// Names for the chapter flag indices. The methods below pass flags as raw integers, not
	/// through this enum, so reordering or renumbering members changes nothing in the code; for
	/// example SetFlag(35) here is r_04_007 and SetFlag(61) is r_04_w01c.
	/// </summary>
	public enum FLG : int
	{
		r_04_GameClear = 0,
		r_04_ChapterItem_01 = 1,
		r_04_w01 = 2,
		r_04_w02 = 3,
		r_04_w03 = 4,
		r_04_005 = 5,
		r_04_010 = 6,
		r_04_011 = 7,
		r_04_012 = 8,
		r_04_014 = 9,
		r_04_015 = 10,
		r_04_016_i04 = 11,
		r_04_018_i03 = 12,
		r_04_020_i03 = 13,
		r_04_021 = 14,
		r_04_026 = 15,
		r_04_029 = 16,
		r_04_030 = 17,
		r_04_Bit_01 = 18,
		r_04_Bit_02 = 19,
		r_04_Bit_03 = 20,
		r_04_Bit_04 = 21,
		r_04_Bit_05 = 22,
		r_04_Bit_06 = 23,
		r_04_Bit_07 = 24,
		r_04_Bit_08 = 25,
		r_04_Bit_09 = 26,
		r_04_Bit_10 = 27,
		r_04_Bit_11 = 28,
		r_04_Bit_12 = 29,
		r_04_Bit_13 = 30,
		r_04_Bit_14 = 31,
		r_04_003 = 32,
		r_04_004 = 33,
		r_04_006 = 34,
		r_04_007 = 35,
		r_04_008 = 36,
		r_04_009 = 37,
		r_04_011_i01 = 38,
		r_04_013 = 39,
		r_04_015_i01 = 40,
		r_04_015_i02 = 41,
		r_04_016_i01 = 42,
		r_04_016_i02 = 43,
		r_04_016_i03 = 44,
		r_04_017 = 45,
		r_04_018 = 46,
		r_04_019 = 47,
		r_04_020_i01 = 48,
		r_04_020_i02 = 49,
		r_04_027 = 50,
		r_04_028 = 51,
		r_04_itm01 = 52,
		r_04_mini = 53,
		r_04_mini_win = 54,
		r_04_mini_retry = 55,
		r_04_w01b = 56,
		r_04_w02b = 57,
		r_04_w02c = 58,
		r_04_w03b = 59,
		r_04_w03c = 60,
		r_04_w01c = 61,
		r_04_w01c_OFF = 62
	}

	public static void Init()
	{
		// Flag 0 is set only when treasure 712 is already held at chapter start; EventEnd offers
		// the r_04_box event after r_04_028 only while flag 0 is on and flag 1 is off.
		if (ChapterStub.CheickItemTreasureHave(712, 1))
		{
			ChapterStub.SetFlag(0);
		}
		// Shop entrances are set one by one: No002toShop gets STOPNAME and every other shop road
		// listed gets ALLPASS.
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.ShopStart, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce004toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No001toShop, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No002toShop, FieldMapJump.FLD_PASSAGE.STOPNAME);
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
		// Starting map is ce001, with the start event given by a raw event number.
		ChapterStub.FldInitSetMap(FieldMap.eIdx.ce001);
		ChapterStub.FldInitSetEvent((EventList.FLD_EVENT)33128);
		// The six STOP settings come after the blanket ALLPASS so that call cannot undo them.
		// EventEnd reopens four of these roads: Ce001toNo008 (r_04_016_i04), Ce004toSo001 (w03c),
		// Ce003toNo001 (w01c) and No001toNo002 (r_04_016_i04 and w02c). We001toMk001 and
		// So002toEx001 are not touched again in this class.
		ChapterStub.FldInitSetRoadAllSet(FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toNo008, FieldMapJump.FLD_PASSAGE.STOP);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce004toSo001, FieldMapJump.FLD_PASSAGE.STOP);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce003toNo001, FieldMapJump.FLD_PASSAGE.STOP);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No001toNo002, FieldMapJump.FLD_PASSAGE.STOP);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We001toMk001, FieldMapJump.FLD_PASSAGE.STOP);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.So002toEx001, FieldMapJump.FLD_PASSAGE.STOP);
		// Queues the chapter's opening comic through FldInitSetComicEvent.
		ChapterStub.FldInitSetComicEvent(FlashDef.IDX.CATCH_R4);
	}

	/// <summary>
	/// Returns true only when it starts an event; otherwise it returns false and leaves all state
	/// unchanged.
	/// </summary>
	public static bool PreMove()
	{
		// On map 7, once flag 52 is on (set by the r_04_itm01 event end) and flag 35 is still off,
		// this fires r_04_007 once. EventEnd has no follow-up for r_04_007.
		if (Global.GetFieldParam().FldMap == 7 && ChapterStub.isFlagON(52) && ChapterStub.isFlagOFF(35))
		{
			ChapterStub.SetFlag(35);
			ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_04_007);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Checks the field triggers in a fixed order and returns true as soon as one starts an event,
	/// so triggers further down are not evaluated on that call. Triggers that only set or clear
	/// flags do not return, and checking continues past them.
	/// </summary>
	public static bool Move()
	{
		// Badge watch runs between the w01b event end (flag 56) and the w01c event end (flag 2).
		// Flag 61 follows whether badge 6 is held. Losing the badge after holding it sets flag 62
		// and clears 61, and a later pickup sets 61 again while 62 stays set. Because w01c sets
		// flag 2, this block stops running after it.
		if (ChapterStub.isFlagON(56) && ChapterStub.isFlagOFF(2))
		{
			if (ChapterStub.isFlagOFF(61))
			{
				if (ChapterStub.CheickItemBadgeHave(6, 1, 0))
				{
					ChapterStub.SetFlag(61);
				}
			}
			else if (!ChapterStub.CheickItemBadgeHave(6, 1, 0))
			{
				ChapterStub.SetFlag(62);
				ChapterStub.ResetFlag(61);
			}
		}
		if (Global.GetFieldParam().FldMap == 0)
		{
			// Flag 11 is set only by the fourth option of choice C02_c, so map 0 plays r_04_017
			// once after that answer.
			if (ChapterStub.isFlagON(11) && ChapterStub.isFlagOFF(45))
			{
				ChapterStub.SetFlag(45);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_04_017);
				return true;
			}
			// Leaving map 0 by any of these four exits fires r_04_005 once, after flag 12 is set
			// by the second option of choice C03 (which needs flag 14).
			if ((ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toCe002) || ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toCe003) || ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toCe004) || ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toNo008)) && ChapterStub.isFlagON(12) && ChapterStub.isFlagOFF(5))
			{
				ChapterStub.SetFlag(5);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_04_005);
				return true;
			}
		}
		// Encounter goal: flag 59 is set in the w03b event end, and the count starts there. On map
		// 3 a count of 9 does nothing and a count of 10 sets flag 60. After that, w03a branches to
		// w03c.
		if (Global.GetFieldParam().FldMap == 3 && ChapterStub.Get_EncountCnt() >= 10 && ChapterStub.isFlagON(59) && ChapterStub.isFlagOFF(60))
		{
			ChapterStub.SetFlag(60);
		}
		// Chain goal, same pattern: w02b sets flag 57 and starts the chain count. At 4 or more on
		// map 4, flag 58 is set, and w02a then branches to w02c.
		if (Global.GetFieldParam().FldMap == 4 && ChapterStub.Get_ChainCnt() >= 4 && ChapterStub.isFlagON(57) && ChapterStub.isFlagOFF(58))
		{
			ChapterStub.SetFlag(58);
		}
		if (Global.GetFieldParam().FldMap == 5)
		{
			// The first arrival on map 5 always plays r_04_013 before any road trigger below can
			// fire.
			if (ChapterStub.isFlagOFF(39))
			{
				ChapterStub.SetFlag(39);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_04_013);
				return true;
			}
			// The first entry onto No002toNo004 plays r_04_014. That event's end also sets flag 9
			// and opens choice C01, and both C01 answers close this road with STOP.
			if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No002toNo004) && ChapterStub.isFlagOFF(9))
			{
				ChapterStub.SetFlag(9);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_04_014);
				return true;
			}
			// Between r_04_015 (flag 10) and r_04_026 (flag 15), stepping onto No002toNo004 plays
			// r_04_015_i01. Flag 40 keeps it from repeating while the player stays on the road.
			if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No002toNo004) && ChapterStub.isFlagON(10) && ChapterStub.isFlagOFF(40) && ChapterStub.isFlagOFF(15))
			{
				ChapterStub.SetFlag(40);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_04_015_i01);
				return true;
			}
			// Re-arms the trigger above. After the player steps off the road, flag 40 is cleared,
			// so the next entry plays r_04_015_i01 again.
			if (!ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No002toNo004) && ChapterStub.isFlagON(10) && ChapterStub.isFlagON(40))
			{
				ChapterStub.ResetFlag(40);
			}
			// Same fire-and-re-arm pattern for the No001toNo002 and No002toNo003 roads, using flag
			// 41. It stops once flag 11 is set by the last C02 option.
			if ((ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No001toNo002) || ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No002toNo003)) && ChapterStub.isFlagON(10) && ChapterStub.isFlagOFF(41) && ChapterStub.isFlagOFF(11))
			{
				ChapterStub.SetFlag(41);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_04_015_i02);
				return true;
			}
			if (!ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No001toNo002) && !ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No002toNo003) && ChapterStub.isFlagON(10) && ChapterStub.isFlagON(41))
			{
				ChapterStub.ResetFlag(41);
			}
			// Mini-game offer at the shop road. With flag 53 off, the first offer r_04_mini plays.
			// It sets 53 (seen) and 55 (blocks a retry while the player is still on the road).
			if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No002toShop) && ChapterStub.isFlagOFF(53))
			{
				if (ChapterStub.isFlagOFF(53))
				{
					ChapterStub.SetFlag(53);
					ChapterStub.SetFlag(55);
					ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_04_mini);
					return true;
				}
				if (ChapterStub.isFlagON(53) && ChapterStub.isFlagOFF(55))
				{
					ChapterStub.SetFlag(55);
					ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_04_mini_retry);
					return true;
				}
			}
			// After the first offer, 53 is on. Entering the road again once flag 55 has been
			// cleared goes to the inner retry branch and plays r_04_mini_retry.
			if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No002toShop) && ChapterStub.isFlagON(53) && ChapterStub.isFlagOFF(55))
			{
				if (ChapterStub.isFlagOFF(53))
				{
					ChapterStub.SetFlag(53);
					ChapterStub.SetFlag(55);
					ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_04_mini);
					return true;
				}
				if (ChapterStub.isFlagON(53) && ChapterStub.isFlagOFF(55))
				{
					ChapterStub.SetFlag(55);
					ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_04_mini_retry);
					return true;
				}
			}
			// Clears flag 55 once the player is off the shop road, so the next entry can offer the
			// retry. Only this line clears 55, including for the map 37 trigger below.
			if (!ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No002toShop) && ChapterStub.isFlagON(55))
			{
				ChapterStub.ResetFlag(55);
			}
		}
		// Map 6 plays r_04_019 once after flag 11 is set.
		if (Global.GetFieldParam().FldMap == 6 && ChapterStub.isFlagON(11) && ChapterStub.isFlagOFF(47))
		{
			ChapterStub.SetFlag(47);
			ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_04_019);
			return true;
		}
		// The first visit to map 7 plays r_04_006, whose end starts battle R4_SPB_01.
		if (Global.GetFieldParam().FldMap == 7 && ChapterStub.isFlagOFF(34))
		{
			ChapterStub.SetFlag(34);
			ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_04_006);
			return true;
		}
		// Map 8 plays r_04_004 once after flag 11 is set; that event's end adds stock badge 243.
		if (Global.GetFieldParam().FldMap == 8 && ChapterStub.isFlagON(11) && ChapterStub.isFlagOFF(33))
		{
			ChapterStub.SetFlag(33);
			ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_04_004);
			return true;
		}
		if (Global.GetFieldParam().FldMap == 9)
		{
			// The first visit to map 9 plays r_04_009, and the other map 9 triggers require flag
			// 37 from it.
			if (ChapterStub.isFlagOFF(37))
			{
				ChapterStub.SetFlag(37);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_04_009);
				return true;
			}
			// When isSquare reports true for this area, this fires the event given by the raw
			// number once, guarded by flag 6.
			if (ChapterStub.isSquare(345, 480, 750, 620) && ChapterStub.isFlagON(37) && ChapterStub.isFlagOFF(6))
			{
				ChapterStub.SetFlag(6);
				ChapterStub.MoveToEvent((EventList.FLD_EVENT)33189);
				return true;
			}
			// After r_04_011 sets flag 7, each fresh entry onto No004toNo006 plays r_04_011_i01.
			// Flag 38 blocks a repeat, and the next check clears it once the player leaves the
			// road. Before this, r_04_010 sets the road to STOPNAME.
			if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No004toNo006) && ChapterStub.isFlagON(7) && ChapterStub.isFlagOFF(38))
			{
				ChapterStub.SetFlag(38);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_04_011_i01);
				return true;
			}
			if (!ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No004toNo006) && ChapterStub.isFlagON(7) && ChapterStub.isFlagON(38))
			{
				ChapterStub.ResetFlag(38);
			}
			// Once scan 167 has ended, this queues the next event and switches to the COMIC_R4_01
			// comic, guarded by flag 8. It does not return true, so the checks below still run on
			// this call.
			if (ChapterStub.isScanEnd(167) && ChapterStub.isFlagOFF(8))
			{
				ChapterStub.SetFlag(8);
				ChapterStub.FldInitSetEvent((EventList.FLD_EVENT)33192);
				ChapterStub.EventToComicEvent(FlashDef.IDX.COMIC_R4_01);
			}
		}
		if (Global.GetFieldParam().FldMap == 8 && ChapterStub.isFlagON(11) && ChapterStub.isFlagOFF(33))
		{
			ChapterStub.SetFlag(33);
			ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_04_004);
			return true;
		}
		// The first visit to map 13 plays r_04_027, whose end clears the menu-map wave mark on
		// no010 that r_04_001 set.
		if (Global.GetFieldParam().FldMap == 13 && ChapterStub.isFlagOFF(50))
		{
			ChapterStub.SetFlag(50);
			ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_04_027);
			return true;
		}
		// On map 16, entering Ea003toShopR after flag 14 is set (by r_04_021) fires the event
		// given by the raw number once, guarded by flag 51.
		if (Global.GetFieldParam().FldMap == 16 && ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ea003toShopR) && ChapterStub.isFlagON(14) && ChapterStub.isFlagOFF(51))
		{
			ChapterStub.SetFlag(51);
			ChapterStub.MoveToEvent((EventList.FLD_EVENT)16798);
			return true;
		}
		// Map 37 uses the same first-offer and retry logic as the shop road on map 5, with no road
		// check. Flag 55 is cleared only by the map 5 code above, so a retry here waits for that.
		if (Global.GetFieldParam().FldMap == 37)
		{
			if (ChapterStub.isFlagOFF(53))
			{
				ChapterStub.SetFlag(53);
				ChapterStub.SetFlag(55);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_04_mini);
				return true;
			}
			if (ChapterStub.isFlagON(53) && ChapterStub.isFlagOFF(55))
			{
				ChapterStub.SetFlag(55);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_04_mini_retry);
				return true;
			}
		}
		// No trigger fired on this call.
		return false;
	}

	/// <summary>
	/// Each EventChoice method reads the keyword at the selected index (choiceTbl[choice]), jumps
	/// to the matching event and returns true. For a keyword it does not list, it returns false and
	/// does nothing.
	/// </summary>
	public static bool EventChoiceR04_C01()
	{
		switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
		case KEYWORD_.KEYWORD_L.R4_C01_01:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_014_i02);
			return true;
		case KEYWORD_.KEYWORD_L.R4_C01_02:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_014_i03);
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// The C02 menus share answers. Options 1 to 3 set flags 42, 43 and 44, which EventEnd reads to
	/// pick how many options the next menu shows. This variant has two options.
	/// </summary>
	public static bool EventChoiceR04_C02_a()
	{
		switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
		case KEYWORD_.KEYWORD_L.R4_C02_01:
			ChapterStub.SetFlag(42);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_016_i01);
			return true;
		case KEYWORD_.KEYWORD_L.R4_C02_02:
			ChapterStub.SetFlag(43);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_016_i02);
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// Three-option variant, shown once flag 43 is on. Option 3 sets flag 44.
	/// </summary>
	public static bool EventChoiceR04_C02_b()
	{
		switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
		case KEYWORD_.KEYWORD_L.R4_C02_01:
			ChapterStub.SetFlag(42);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_016_i01);
			return true;
		case KEYWORD_.KEYWORD_L.R4_C02_02:
			ChapterStub.SetFlag(43);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_016_i02);
			return true;
		case KEYWORD_.KEYWORD_L.R4_C02_03:
			ChapterStub.SetFlag(44);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_016_i03);
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// Four-option variant, shown after all of 42, 43 and 44 are set. Option 4 sets flag 11, which
	/// arms several Move triggers, and jumps to r_04_016_i04, whose end reopens three roads.
	/// </summary>
	public static bool EventChoiceR04_C02_c()
	{
		switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
		case KEYWORD_.KEYWORD_L.R4_C02_01:
			ChapterStub.SetFlag(42);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_016_i01);
			return true;
		case KEYWORD_.KEYWORD_L.R4_C02_02:
			ChapterStub.SetFlag(43);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_016_i02);
			return true;
		case KEYWORD_.KEYWORD_L.R4_C02_03:
			ChapterStub.SetFlag(44);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_016_i03);
			return true;
		case KEYWORD_.KEYWORD_L.R4_C02_04:
			ChapterStub.SetFlag(11);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_016_i04);
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// Option 1 goes to r_04_018_i01, whose end reopens this same menu. Option 2 depends on flag
	/// 14: with it, flag 12 is set (arming the map 0 exit trigger) and r_04_018_i03 follows;
	/// without it, r_04_018_i02 plays.
	/// </summary>
	public static bool EventChoiceR04_C03()
	{
		switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
		case KEYWORD_.KEYWORD_L.R4_C03_01:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_018_i01);
			return true;
		case KEYWORD_.KEYWORD_L.R4_C03_02:
			if (ChapterStub.isFlagON(14))
			{
				ChapterStub.SetFlag(12);
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_018_i03);
				return true;
			}
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_018_i02);
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// Each answer sets its own flag (48 or 49). EventEnd's r_04_020 case leaves this menu for
	/// r_04_020_i03 once both are set.
	/// </summary>
	public static bool EventChoiceR04_C04()
	{
		switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
		case KEYWORD_.KEYWORD_L.R4_C04_01:
			ChapterStub.SetFlag(48);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_020_i01);
			return true;
		case KEYWORD_.KEYWORD_L.R4_C04_02:
			ChapterStub.SetFlag(49);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_020_i02);
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// Maps the three answers to r_04_021_i02, i03 and i04, in order.
	/// </summary>
	public static bool EventChoiceR04_C05()
	{
		switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
		case KEYWORD_.KEYWORD_L.R4_C05_01:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_021_i02);
			return true;
		case KEYWORD_.KEYWORD_L.R4_C05_02:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_021_i03);
			return true;
		case KEYWORD_.KEYWORD_L.R4_C05_03:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_021_i04);
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// Answers 1 and 2 go to r_04_023_i02 and i03, which EventEnd sends back to this menu through
	/// i01. Only answer 3 (i04) moves on.
	/// </summary>
	public static bool EventChoiceR04_C06()
	{
		switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
		case KEYWORD_.KEYWORD_L.R4_C06_01:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_023_i02);
			return true;
		case KEYWORD_.KEYWORD_L.R4_C06_02:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_023_i03);
			return true;
		case KEYWORD_.KEYWORD_L.R4_C06_03:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_023_i04);
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// Answers 1 and 3 both go to r_04_023_i06, which EventEnd sends back to r_04_023_i05 and this
	/// menu. Only answer 2 (i07) leaves the loop.
	/// </summary>
	public static bool EventChoiceR04_C07()
	{
		switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
		case KEYWORD_.KEYWORD_L.R4_C07_01:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_023_i06);
			return true;
		case KEYWORD_.KEYWORD_L.R4_C07_02:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_023_i07);
			return true;
		case KEYWORD_.KEYWORD_L.R4_C07_03:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_023_i06);
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// Answers 1 to 3 all go to r_04_025_i01, which EventEnd answers by opening this menu again.
	/// Only answer 4 (r_04_025_i02) continues the chain.
	/// </summary>
	public static bool EventChoiceR04_C08()
	{
		switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
		case KEYWORD_.KEYWORD_L.R4_C08_01:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_025_i01);
			return true;
		case KEYWORD_.KEYWORD_L.R4_C08_02:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_025_i01);
			return true;
		case KEYWORD_.KEYWORD_L.R4_C08_03:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_025_i01);
			return true;
		case KEYWORD_.KEYWORD_L.R4_C08_04:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_025_i02);
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// Yes starts the mini-game through r_04_mini_yes. No returns the player to no002 through
	/// r_04_mini_no.
	/// </summary>
	public static bool EventChoiceR04_C09()
	{
		switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
		case KEYWORD_.KEYWORD_L.R4_C09_01:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_mini_yes);
			return true;
		case KEYWORD_.KEYWORD_L.R4_C09_02:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_mini_no);
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// Returns true when it has jumped to another event. For choice prompts it returns what
	/// EventChoice2, 3 or 4 returns. Cases that only change state break out and return false.
	/// </summary>
	public static bool EventEnd()
	{
		switch ((EventList.FLD_EVENT)Global.GetFieldParam().EventNum)
		{
		// Marks three menu maps with a wave flag, then jumps to r_04_002 only when
		// EventObjectsLeave returns false. Both paths return true. The same guard precedes several
		// later jumps.
		case EventList.FLD_EVENT.FLD_EVENT_r_04_001:
			ChapterStub.SetMenuMapWaveFlg(FieldMap.eIdx.no002);
			ChapterStub.SetMenuMapWaveFlg(FieldMap.eIdx.no006);
			ChapterStub.SetMenuMapWaveFlg(FieldMap.eIdx.no010);
			if (!ChapterStub.EventObjectsLeave())
			{
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_002);
				return true;
			}
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_r_04_002:
			if (!ChapterStub.EventObjectsLeave())
			{
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_003);
				return true;
			}
			return true;
		// Flag 32 is set here and not read in this class.
		case EventList.FLD_EVENT.FLD_EVENT_r_04_003:
			ChapterStub.SetFlag(32);
			break;
		// Sets flag 9 so the map 5 entry trigger for r_04_014 cannot fire again, then opens choice
		// C01.
		case EventList.FLD_EVENT.FLD_EVENT_r_04_014:
		case EventList.FLD_EVENT.FLD_EVENT_r_04_014_i01:
			ChapterStub.SetFlag(9);
			return ChapterStub.EventChoice2(EventChoiceR04_C01, KEYWORD_.KEYWORD_L.R4_C01_00, KEYWORD_.KEYWORD_L.R4_C01_01, KEYWORD_.KEYWORD_L.R4_C01_02);
		// Either C01 answer closes No002toNo004, which stays closed until r_04_026 reopens it.
		case EventList.FLD_EVENT.FLD_EVENT_r_04_014_i02:
		case EventList.FLD_EVENT.FLD_EVENT_r_04_014_i03:
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No002toNo004, FieldMapJump.FLD_PASSAGE.STOP);
			ChapterStub.FldEventNpcInit();
			break;
		// Flag 10 arms the map 5 road triggers. Two roads become STOPNAME, and the badges and
		// treasure are granted.
		case EventList.FLD_EVENT.FLD_EVENT_r_04_015:
			ChapterStub.SetFlag(10);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No001toNo002, FieldMapJump.FLD_PASSAGE.STOPNAME);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No002toNo003, FieldMapJump.FLD_PASSAGE.STOPNAME);
			ChapterStub.SetMasterBadge(246);
			ChapterStub.SetMasterBadge(253);
			ChapterStub.SetMasterBadge(253);
			ChapterStub.SetMasterBadge(253);
			ChapterStub.SetItemTreasure(725);
			ChapterStub.FldEventNpcInit();
			break;
		// Menu size grows with the answers already heard. Example: after answers 1 and 2, flags 42
		// and 43 are on and 44 is off, so C02_b shows three options. After answer 3 as well, C02_c
		// adds option 4. If 43 is off, the two-option C02_a is shown.
		case EventList.FLD_EVENT.FLD_EVENT_r_04_016:
		case EventList.FLD_EVENT.FLD_EVENT_r_04_016_i01:
		case EventList.FLD_EVENT.FLD_EVENT_r_04_016_i02:
		case EventList.FLD_EVENT.FLD_EVENT_r_04_016_i03:
			if (ChapterStub.isFlagON(42) && ChapterStub.isFlagON(43) && ChapterStub.isFlagON(44))
			{
				return ChapterStub.EventChoice4(EventChoiceR04_C02_c, KEYWORD_.KEYWORD_L.R4_C02_00, KEYWORD_.KEYWORD_L.R4_C02_01, KEYWORD_.KEYWORD_L.R4_C02_02, KEYWORD_.KEYWORD_L.R4_C02_03, KEYWORD_.KEYWORD_L.R4_C02_04);
			}
			if (ChapterStub.isFlagON(43))
			{
				return ChapterStub.EventChoice3(EventChoiceR04_C02_b, KEYWORD_.KEYWORD_L.R4_C02_00, KEYWORD_.KEYWORD_L.R4_C02_01, KEYWORD_.KEYWORD_L.R4_C02_02, KEYWORD_.KEYWORD_L.R4_C02_03);
			}
			return ChapterStub.EventChoice2(EventChoiceR04_C02_a, KEYWORD_.KEYWORD_L.R4_C02_00, KEYWORD_.KEYWORD_L.R4_C02_01, KEYWORD_.KEYWORD_L.R4_C02_02);
		// Reopens the three roads that Init and r_04_015 closed or restricted.
		case EventList.FLD_EVENT.FLD_EVENT_r_04_016_i04:
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toNo008, FieldMapJump.FLD_PASSAGE.ALLPASS);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No001toNo002, FieldMapJump.FLD_PASSAGE.ALLPASS);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No002toNo003, FieldMapJump.FLD_PASSAGE.ALLPASS);
			break;
		// r_04_018 sets flag 46 and opens C03. r_04_018_i01 reopens the same menu without setting
		// the flag.
		case EventList.FLD_EVENT.FLD_EVENT_r_04_018:
			ChapterStub.SetFlag(46);
			return ChapterStub.EventChoice2(EventChoiceR04_C03, KEYWORD_.KEYWORD_L.R4_C03_00, KEYWORD_.KEYWORD_L.R4_C03_01, KEYWORD_.KEYWORD_L.R4_C03_02);
		case EventList.FLD_EVENT.FLD_EVENT_r_04_018_i01:
			return ChapterStub.EventChoice2(EventChoiceR04_C03, KEYWORD_.KEYWORD_L.R4_C03_00, KEYWORD_.KEYWORD_L.R4_C03_01, KEYWORD_.KEYWORD_L.R4_C03_02);
		case EventList.FLD_EVENT.FLD_EVENT_r_04_018_i03:
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_04_005:
			ChapterStub.SetMenuMapWaveFlg(FieldMap.eIdx.ce001);
			ChapterStub.FldEventNpcInit();
			break;
		// Example: answer 1 sets 48 and the menu reappears; answer 2 then sets 49, so on the next
		// end both are on and the chain jumps to r_04_020_i03.
		case EventList.FLD_EVENT.FLD_EVENT_r_04_020:
		case EventList.FLD_EVENT.FLD_EVENT_r_04_020_i01:
		case EventList.FLD_EVENT.FLD_EVENT_r_04_020_i02:
			if (ChapterStub.isFlagON(48) && ChapterStub.isFlagON(49))
			{
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_020_i03);
				return true;
			}
			return ChapterStub.EventChoice2(EventChoiceR04_C04, KEYWORD_.KEYWORD_L.R4_C04_00, KEYWORD_.KEYWORD_L.R4_C04_01, KEYWORD_.KEYWORD_L.R4_C04_02);
		// Flag 13 is set here and not read in this class.
		case EventList.FLD_EVENT.FLD_EVENT_r_04_020_i03:
			ChapterStub.SetFlag(13);
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_04_004:
			ChapterStub.SetStockBadge(243);
			break;
		// Flag 14 unlocks the flag 12 branch of choice C03 and the map 16 road trigger.
		case EventList.FLD_EVENT.FLD_EVENT_r_04_021:
			ChapterStub.SetFlag(14);
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_04_021_i01:
			return ChapterStub.EventChoice3(EventChoiceR04_C05, KEYWORD_.KEYWORD_L.R4_C05_00, KEYWORD_.KEYWORD_L.R4_C05_01, KEYWORD_.KEYWORD_L.R4_C05_02, KEYWORD_.KEYWORD_L.R4_C05_03);
		// Start of a long chain: r_04_023 leads to i01 and menu C06, then i05 and menu C07, then
		// i07, r_04_024 and its two steps, then r_04_025 and menu C08, then 025_i02 through i06,
		// and finally r_04_026.
		case EventList.FLD_EVENT.FLD_EVENT_r_04_023:
		case EventList.FLD_EVENT.FLD_EVENT_r_04_023_i02:
		case EventList.FLD_EVENT.FLD_EVENT_r_04_023_i03:
			if (!ChapterStub.EventObjectsLeave())
			{
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_023_i01);
				return true;
			}
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_r_04_023_i01:
			return ChapterStub.EventChoice3(EventChoiceR04_C06, KEYWORD_.KEYWORD_L.R4_C06_00, KEYWORD_.KEYWORD_L.R4_C06_01, KEYWORD_.KEYWORD_L.R4_C06_02, KEYWORD_.KEYWORD_L.R4_C06_03);
		case EventList.FLD_EVENT.FLD_EVENT_r_04_023_i04:
		case EventList.FLD_EVENT.FLD_EVENT_r_04_023_i06:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_023_i05);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_r_04_023_i05:
			return ChapterStub.EventChoice3(EventChoiceR04_C07, KEYWORD_.KEYWORD_L.R4_C07_00, KEYWORD_.KEYWORD_L.R4_C07_01, KEYWORD_.KEYWORD_L.R4_C07_02, KEYWORD_.KEYWORD_L.R4_C07_03);
		case EventList.FLD_EVENT.FLD_EVENT_r_04_023_i07:
			if (!ChapterStub.EventObjectsLeave())
			{
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_024);
				return true;
			}
			return true;
		// Straight jumps with no checks, taking the chain from r_04_024 to r_04_025.
		case EventList.FLD_EVENT.FLD_EVENT_r_04_024:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_024_i01);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_r_04_024_i01:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_024_i02);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_r_04_024_i02:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_025);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_r_04_025:
		case EventList.FLD_EVENT.FLD_EVENT_r_04_025_i01:
			return ChapterStub.EventChoice4(EventChoiceR04_C08, KEYWORD_.KEYWORD_L.R4_C08_00, KEYWORD_.KEYWORD_L.R4_C08_01, KEYWORD_.KEYWORD_L.R4_C08_02, KEYWORD_.KEYWORD_L.R4_C08_03, KEYWORD_.KEYWORD_L.R4_C08_04);
		case EventList.FLD_EVENT.FLD_EVENT_r_04_025_i02:
			if (!ChapterStub.EventObjectsLeave())
			{
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_025_i03);
				return true;
			}
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_r_04_025_i03:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_025_i04);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_r_04_025_i04:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_025_i05);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_r_04_025_i05:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_025_i06);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_r_04_025_i06:
			if (!ChapterStub.EventObjectsLeave())
			{
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_026);
				return true;
			}
			return true;
		// Ends the long chain. Flag 15 stops the map 5 r_04_015_i01 trigger, and No002toNo004
		// reopens.
		case EventList.FLD_EVENT.FLD_EVENT_r_04_026:
			ChapterStub.SetFlag(15);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No002toNo004, FieldMapJump.FLD_PASSAGE.ALLPASS);
			ChapterStub.FldEventNpcInit();
			break;
		// Queues the follow-up event by raw number, then starts the battle.
		case EventList.FLD_EVENT.FLD_EVENT_r_04_006:
			ChapterStub.FldInitSetEvent((EventList.FLD_EVENT)34027);
			ChapterStub.EventToBattle(BattleParam.eBattleID.R4_SPB_01);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_04_007:
			break;
		// Clears the partner and turns off NPC free talk. The road is set to STOPNAME and chapter
		// progress advances by one step. r_04_012 later restores the partner and free talk.
		case EventList.FLD_EVENT.FLD_EVENT_r_04_010:
			ChapterStub.PARTNER_RESET();
			ChapterStub.FldSetCanNotNPCFreeTalk();
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No004toNo006, FieldMapJump.FLD_PASSAGE.STOPNAME);
			ChapterStub.FldCapterProgressInc();
			ChapterStub.FldNoiseSymbolInit();
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_04_011:
			ChapterStub.SetFlag(7);
			ChapterStub.FldEventNpcInit();
			break;
		// Sets the partner again, re-enables NPC free talk and ends the chapter through the
		// chapter-end comic.
		case EventList.FLD_EVENT.FLD_EVENT_r_04_012:
			ChapterStub.PARTNER_SET(PlayerParam.ePartnerType.Joshua);
			ChapterStub.FldSetCanNPCFreeTalk();
			ChapterStub.EventToComicEventChapterEnd(FlashDef.IDX.COMIC_R4_END);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_04_027:
			ChapterStub.ResetMenuMapWaveFlg(FieldMap.eIdx.no010);
			break;
		// The r_04_box event follows only when flag 0 is on (set in Init) and flag 1 is off (set
		// by r_04_box). Otherwise nothing follows.
		case EventList.FLD_EVENT.FLD_EVENT_r_04_028:
			if (ChapterStub.isFlagON(0) && ChapterStub.isFlagOFF(1))
			{
				if (!ChapterStub.EventObjectsLeave())
				{
					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_box);
					return true;
				}
				return true;
			}
			break;
		// r_04_029 and r_04_030 each set their flag and clear a menu-map wave mark set earlier, by
		// r_04_001 and r_04_005 respectively.
		case EventList.FLD_EVENT.FLD_EVENT_r_04_029:
			ChapterStub.SetFlag(16);
			ChapterStub.ResetMenuMapWaveFlg(FieldMap.eIdx.no002);
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_04_030:
			ChapterStub.SetFlag(17);
			ChapterStub.ResetMenuMapWaveFlg(FieldMap.eIdx.ce001);
			ChapterStub.FldEventNpcInit();
			break;
		// The first offer re-sets flag 53, which the Move trigger already set. The retry opens the
		// same C09 prompt without changing flags.
		case EventList.FLD_EVENT.FLD_EVENT_r_04_mini:
			ChapterStub.SetFlag(53);
			return ChapterStub.EventChoice2(EventChoiceR04_C09, KEYWORD_.KEYWORD_L.R4_C09_00, KEYWORD_.KEYWORD_L.R4_C09_01, KEYWORD_.KEYWORD_L.R4_C09_02);
		case EventList.FLD_EVENT.FLD_EVENT_r_04_mini_retry:
			return ChapterStub.EventChoice2(EventChoiceR04_C09, KEYWORD_.KEYWORD_L.R4_C09_00, KEYWORD_.KEYWORD_L.R4_C09_01, KEYWORD_.KEYWORD_L.R4_C09_02);
		// Launches the mini-game round. A win continues with r_04_mini_win and a loss with
		// r_04_mini_lose.
		case EventList.FLD_EVENT.FLD_EVENT_r_04_mini_yes:
			ChapterStub.EventToMiniGameSetRound(EventList.FLD_EVENT.FLD_EVENT_r_04_mini_win, EventList.FLD_EVENT.FLD_EVENT_r_04_mini_lose, BeBadge_SingleData.stage.MABSLA_GECEN_02);
			break;
		// The first win (flag 54 off) gives stock badge 233 and sets 54. Every later win gives
		// master badge 250 instead. Every outcome returns the player to no002 at the same
		// coordinates.
		case EventList.FLD_EVENT.FLD_EVENT_r_04_mini_win:
			if (ChapterStub.isFlagOFF(54))
			{
				ChapterStub.SetFlag(54);
				ChapterStub.SetStockBadge(233);
			}
			else
			{
				ChapterStub.SetMasterBadge(250);
			}
			ChapterStub.SET_MAPJUMP(FieldMap.eIdx.no002, 495, 205, false);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_04_mini_no:
		case EventList.FLD_EVENT.FLD_EVENT_r_04_mini_lose:
			ChapterStub.SET_MAPJUMP(FieldMap.eIdx.no002, 495, 205, false);
			break;
		// r_04_w01a always continues to w01b.
		case EventList.FLD_EVENT.FLD_EVENT_r_04_w01a:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_w01b);
			return true;
		// Flag 56 arms the badge watch in Move. If badge 6 is already held, the chain goes
		// straight to w01c; otherwise it ends here.
		case EventList.FLD_EVENT.FLD_EVENT_r_04_w01b:
			ChapterStub.SetFlag(56);
			if (ChapterStub.CheickItemBadgeHave(6, 1, 0))
			{
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_w01c);
				return true;
			}
			break;
		// Sets flag 2 (ends the badge watch) and flag 61, grants badge 252 and reopens
		// Ce003toNo001.
		case EventList.FLD_EVENT.FLD_EVENT_r_04_w01c:
			ChapterStub.SetFlag(2);
			ChapterStub.SetFlag(61);
			ChapterStub.SetMasterBadge(252);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce003toNo001, FieldMapJump.FLD_PASSAGE.ALLPASS);
			ChapterStub.FldEventNpcInit();
			break;
		// Branches on whether Move has set flag 58 (chain count of 4 or more on map 4): the reward
		// event w02c if so, the goal event w02b otherwise.
		case EventList.FLD_EVENT.FLD_EVENT_r_04_w02a:
			if (ChapterStub.isFlagON(58))
			{
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_w02c);
				return true;
			}
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_w02b);
			return true;
		// Only the first w02b sets flag 57 and starts the chain count. Replays leave the running
		// count alone.
		case EventList.FLD_EVENT.FLD_EVENT_r_04_w02b:
			if (ChapterStub.isFlagOFF(57))
			{
				ChapterStub.SetFlag(57);
				ChapterStub.Start_ChainCnt();
			}
			break;
		// Reward: flag 3, badge 252 and reopening No001toNo002.
		case EventList.FLD_EVENT.FLD_EVENT_r_04_w02c:
			ChapterStub.SetFlag(3);
			ChapterStub.SetMasterBadge(252);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No001toNo002, FieldMapJump.FLD_PASSAGE.ALLPASS);
			ChapterStub.FldEventNpcInit();
			break;
		// Same pattern for encounters, using flag 60, which Move sets on map 3 when the count
		// reaches 10.
		case EventList.FLD_EVENT.FLD_EVENT_r_04_w03a:
			if (ChapterStub.isFlagON(60))
			{
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_w03c);
				return true;
			}
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_04_w03b);
			return true;
		// Only the first w03b sets flag 59 and starts the encounter count for map ce004.
		case EventList.FLD_EVENT.FLD_EVENT_r_04_w03b:
			if (ChapterStub.isFlagOFF(59))
			{
				ChapterStub.SetFlag(59);
				ChapterStub.Start_EncountCntSetMap(FieldNSymbol.NSYMBOL_KIND.NEGATIVE_MAX, FieldMap.eIdx.ce004);
			}
			break;
		// Reward: flag 4, treasure 633, badge 251 and reopening Ce004toSo001.
		case EventList.FLD_EVENT.FLD_EVENT_r_04_w03c:
			ChapterStub.SetFlag(4);
			ChapterStub.SetItemTreasure(633);
			ChapterStub.SetMasterBadge(251);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce004toSo001, FieldMapJump.FLD_PASSAGE.ALLPASS);
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_04_w04a:
			break;
		// Flag 52 arms the map 7 check in PreMove. The badges and treasure are granted here.
		case EventList.FLD_EVENT.FLD_EVENT_r_04_itm01:
			ChapterStub.SetFlag(52);
			ChapterStub.SetMasterBadge(254);
			ChapterStub.SetStockBadge(158);
			ChapterStub.SetItemTreasure(724);
			break;
		// Sets flag 1 so r_04_028 no longer leads here. Gives equipment 563, or master badge 250
		// if one is already held.
		case EventList.FLD_EVENT.FLD_EVENT_r_04_box:
			ChapterStub.SetFlag(1);
			if (ChapterStub.CheickItemEquipHave(563, 1))
			{
				ChapterStub.SetMasterBadge(250);
			}
			else
			{
				ChapterStub.SetItemEquip(563);
			}
			ChapterStub.FldEventNpcInit();
			break;
		}
		// Event ids not listed above, and cases that break, end with no follow-up.
		return false;
	}
}
