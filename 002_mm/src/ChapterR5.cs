/*
 * Drives one chapter's story progress through integer flags. Init sets the starting roads, map and
 * opening event. PreMove and Move check the current field map, the road just entered and the
 * flags, and start at most one event per call. EventEnd decides what follows each finished event,
 * often chaining straight into the next one, and the EventChoice handlers are passed as callbacks
 * to ChapterStub.EventChoice2/EventChoice3 to turn a picked keyword into a flag and a next event.
 * Most triggers set a guard flag before moving to their event so they fire once, and roads closed
 * by r_05_001_i02 are reopened one at a time as side events end.
 */
using UnityEngine;

/// <summary>
/// Every member is static and the class has no fields, so all progress lives in the ChapterStub
/// flags, which are read and written by integer index.
/// </summary>
public class ChapterR5
{
	/// <summary>
	/// The methods below pass raw integers instead of these names; counted from zero, 54 falls on
	/// r_05_w05_Q1_A and 63 on r_05_mini.
	/// </summary>
	public enum FLG
	{
		r_05_GameClear,
		r_05_ChapterItem_01,
		r_05_001_i02,
		r_05_w02,
		r_05_w03,
		r_05_w05,
		r_05_w06,
		r_05_w07,
		r_05_w08,
		trivia_01_i01,
		trivia_02,
		r_05_Bit_01,
		r_05_Bit_02,
		r_05_Bit_03,
		r_05_Bit_04,
		r_05_Bit_05,
		r_05_Bit_06,
		r_05_Bit_07,
		r_05_Bit_08,
		r_05_Bit_09,
		r_05_Bit_10,
		r_05_Bit_11,
		r_05_Bit_12,
		r_05_Bit_13,
		r_05_Bit_14,
		r_05_Bit_15,
		r_05_Bit_16,
		r_05_Bit_17,
		r_05_Bit_18,
		r_05_Bit_19,
		r_05_Bit_20,
		r_05_Bit_21,
		r_05_001_i04,
		r_05_001_i05,
		r_05_002,
		r_05_003,
		r_05_004,
		r_05_005,
		r_05_006,
		r_05_006_i01,
		r_05_007,
		r_05_008,
		r_05_009,
		r_05_w01b,
		r_05_w02b,
		r_05_w03b,
		r_05_w04b,
		r_05_w05b,
		r_05_w06b,
		r_05_w07b,
		r_05_w08b,
		r_05_w08c,
		trivia_03,
		trivia_04,
		r_05_w05_Q1_A,
		r_05_w05_Q1_B,
		r_05_w05_Q1_C,
		r_05_w05_Q2_A,
		r_05_w05_Q2_B,
		r_05_w05_Q2_C,
		r_05_w05_Q3_A,
		r_05_w05_Q3_B,
		r_05_w05_Q3_C,
		r_05_mini,
		r_05_mini_hero_win,
		r_05_mini_rival_win,
		r_05_mini_itmeGet,
		r_05_mini_retry,
		r_05_itm01,
		r_05_itm02,
		r_05_w02c,
		r_05_w02c_OFF,
		r_05_w03c,
		r_05_w03c_OFF,
		r_05_w06c,
		r_05_w06c_OFF
	}

	public static void Init()
	{
		// Flag 0 records at chapter start whether at least one treasure 712 is held; r_05_w07c
		// later uses it, with flag 1 off, to offer r_05_box. This file never clears it.
		if (ChapterStub.CheickItemTreasureHave(712, 1))
		{
			ChapterStub.SetFlag(0);
		}
		// Shop roads are opened first, except No002toShop, which gets STOPNAME; Move watches
		// entries on that same road on map 5 to start the minigame.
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
		// Map, opening event and comic come after the shop roads, and the two STOP roads are set
		// after the blanket ALLPASS call, so they are the last settings made for those roads.
		ChapterStub.FldInitSetMap(FieldMap.eIdx.ce001);
		ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_r_05_011);
		ChapterStub.FldInitSetRoadAllSet(FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We001toMk001, FieldMapJump.FLD_PASSAGE.STOP);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.So002toEx001, FieldMapJump.FLD_PASSAGE.STOP);
		ChapterStub.FldInitSetComicEvent(FlashDef.IDX.CATCH_R5);
	}

	/// <summary>
	/// Checks three once-only triggers on maps 15, 16 and 18, returning true as soon as one starts
	/// an event and false when none matches. Flag 68 (set by r_05_itm01) leads to r_05_005, 34 (set
	/// when Move plays r_05_003) leads to r_05_002, and 69 (set by r_05_itm02) leads to r_05_009;
	/// the second flag of each test is set before the move so the trigger cannot repeat.
	/// </summary>
	public static bool PreMove()
	{
		if (Global.GetFieldParam().FldMap == 15 && ChapterStub.isFlagON(68) && ChapterStub.isFlagOFF(37))
		{
			ChapterStub.SetFlag(37);
			ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_05_005);
			return true;
		}
		// Continues the shop sequence begun in Move: entering Ea003toShopR on map 16 sets 34 and
		// plays r_05_003, then a later call here sets 35 and plays r_05_002, whose end closes
		// Ea003toShopR.
		if (Global.GetFieldParam().FldMap == 16 && ChapterStub.isFlagON(34) && ChapterStub.isFlagOFF(35))
		{
			ChapterStub.SetFlag(35);
			ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_05_002);
			return true;
		}
		if (Global.GetFieldParam().FldMap == 18 && ChapterStub.isFlagON(69) && ChapterStub.isFlagOFF(42))
		{
			ChapterStub.SetFlag(42);
			ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_05_009);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Runs every check in a fixed order and returns true at the first one that starts an event.
	/// The two tracking blocks at the top never return, so they run on every call before any
	/// trigger; most triggers combine FldMap, a road entry from isMapJumpEnter and a before/after
	/// flag pair.
	/// </summary>
	public static bool Move()
	{
		// Once r_05_w02b has ended (44) and r_05_w02c has not (3 off), flag 70 follows whether Cow
		// tops the brand ranking. Example: with 70 off and Cow on top, 70 is set; if a later call
		// finds another brand on top, 71 is set and 70 cleared. Nothing in this file clears 71.
		if (ChapterStub.isFlagON(44) && ChapterStub.isFlagOFF(3))
		{
			if (ChapterStub.isFlagOFF(70))
			{
				if (ChapterStub.FldGet_BrandRankingTop() == PlayerParam.eBrandType.Cow)
				{
					ChapterStub.SetFlag(70);
				}
			}
			else if (ChapterStub.FldGet_BrandRankingTop() != PlayerParam.eBrandType.Cow)
			{
				ChapterStub.SetFlag(71);
				ChapterStub.ResetFlag(70);
			}
		}
		// Same pattern for food item 605 between r_05_w03b (45) and r_05_w03c (4): holding at
		// least one sets 72, and losing it sets 73 and clears 72.
		if (ChapterStub.isFlagON(45) && ChapterStub.isFlagOFF(4))
		{
			if (ChapterStub.isFlagOFF(72))
			{
				if (ChapterStub.CheickItemFoodHave(605, 1))
				{
					ChapterStub.SetFlag(72);
				}
			}
			else if (!ChapterStub.CheickItemFoodHave(605, 1))
			{
				ChapterStub.SetFlag(73);
				ChapterStub.ResetFlag(72);
			}
		}
		if (Global.GetFieldParam().FldMap == 0)
		{
			// On map 0, the first entry into either Ce001toCe003 or Ce001toNo008 plays
			// r_05_001_i02, whose end sets eight roads, these two among them, to STOP.
			if ((ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toCe003) || ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toNo008)) && ChapterStub.isFlagOFF(2))
			{
				ChapterStub.SetFlag(2);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_05_001_i02);
				return true;
			}
			// Flag 38 comes from r_05_006 on map 13, so r_05_006_i01 plays on the first later call
			// on map 0 that reaches this check.
			if (ChapterStub.isFlagON(38) && ChapterStub.isFlagOFF(39))
			{
				ChapterStub.SetFlag(39);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_05_006_i01);
				return true;
			}
		}
		// The shop's trivia_03 plays once, on entering ShopStart while on map 1.
		if (Global.GetFieldParam().FldMap == 1 && ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.ShopStart) && ChapterStub.isFlagOFF(52))
		{
			ChapterStub.SetFlag(52);
			ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_trivia_03);
			return true;
		}
		// Minigame entry on map 5 through No002toShop. The first entry sets 63 and 67 and plays
		// r_05_mini; an entry with 63 on and 67 off sets 67 and plays r_05_mini_retry. Flag 67 is
		// cleared on any map 5 call where No002toShop is not being entered, so the retry is
		// offered again next time. Example: first entry sets 63 and 67, walking on clears 67, and
		// re-entering finds 63 on and 67 off, so the retry plays.
		if (Global.GetFieldParam().FldMap == 5)
		{
			if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No002toShop) && ChapterStub.isFlagOFF(63))
			{
				if (ChapterStub.isFlagOFF(63))
				{
					ChapterStub.SetFlag(63);
					ChapterStub.SetFlag(67);
					ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_05_mini);
					return true;
				}
				if (ChapterStub.isFlagON(63) && ChapterStub.isFlagOFF(67))
				{
					ChapterStub.SetFlag(67);
					ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_05_mini_retry);
					return true;
				}
			}
			if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No002toShop) && ChapterStub.isFlagON(63) && ChapterStub.isFlagOFF(67))
			{
				if (ChapterStub.isFlagOFF(63))
				{
					ChapterStub.SetFlag(63);
					ChapterStub.SetFlag(67);
					ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_05_mini);
					return true;
				}
				if (ChapterStub.isFlagON(63) && ChapterStub.isFlagOFF(67))
				{
					ChapterStub.SetFlag(67);
					ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_05_mini_retry);
					return true;
				}
			}
			if (!ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No002toShop) && ChapterStub.isFlagON(67))
			{
				ChapterStub.ResetFlag(67);
			}
		}
		// Entering No009toNo010 on map 12 after the quiz is passed (flag 5, set by r_05_w05_pass)
		// plays r_05_001_i05 once; its end moves the player to no010.
		if (Global.GetFieldParam().FldMap == 12 && ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No009toNo010) && ChapterStub.isFlagON(5) && ChapterStub.isFlagOFF(33))
		{
			ChapterStub.SetFlag(33);
			ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_05_001_i05);
			return true;
		}
		// Flag 37 is set when PreMove starts r_05_005 and again at its end; with it on, the first
		// call on map 13 plays r_05_006 and sets 38.
		if (Global.GetFieldParam().FldMap == 13 && ChapterStub.isFlagON(37) && ChapterStub.isFlagOFF(38))
		{
			ChapterStub.SetFlag(38);
			ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_05_006);
			return true;
		}
		// Flag 35 comes from r_05_002 in PreMove; r_05_004 then plays once on map 15, and its end
		// starts battle R5_SPB_01.
		if (Global.GetFieldParam().FldMap == 15 && ChapterStub.isFlagON(35) && ChapterStub.isFlagOFF(36))
		{
			ChapterStub.SetFlag(36);
			ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_05_004);
			return true;
		}
		if (Global.GetFieldParam().FldMap == 14)
		{
			// After r_05_w08b has ended (50) and the encounter count reaches 2 on map 14, flag 51
			// is set with no event and no return, so the road check below still runs on the same
			// call.
			if (ChapterStub.Get_EncountCnt() >= 2 && ChapterStub.isFlagON(50) && ChapterStub.isFlagOFF(51))
			{
				ChapterStub.SetFlag(51);
			}
			// Entering Ea001toEa003 after r_05_w08c (flag 8) plays r_05_001_i04 once; its end
			// reopens that road and two others.
			if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ea001toEa003) && ChapterStub.isFlagON(8) && ChapterStub.isFlagOFF(32))
			{
				ChapterStub.SetFlag(32);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_05_001_i04);
				return true;
			}
		}
		// The first entry into Ea003toShopR on map 16 plays r_05_003 and sets 34, which is what
		// lets PreMove play r_05_002.
		if (Global.GetFieldParam().FldMap == 16 && ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ea003toShopR) && ChapterStub.isFlagOFF(34))
		{
			ChapterStub.SetFlag(34);
			ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_05_003);
			return true;
		}
		if (Global.GetFieldParam().FldMap == 18)
		{
			// Two-step sequence on map 18: So002toEx001 after r_05_006 (38) plays r_05_007 and
			// sets 40, then So001toSo002 with 40 on plays r_05_008, whose end starts battle
			// R5_SPB_02.
			if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.So002toEx001) && ChapterStub.isFlagON(38) && ChapterStub.isFlagOFF(40))
			{
				ChapterStub.SetFlag(40);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_05_007);
				return true;
			}
			if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.So001toSo002) && ChapterStub.isFlagON(40) && ChapterStub.isFlagOFF(41))
			{
				ChapterStub.SetFlag(41);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_05_008);
				return true;
			}
		}
		// trivia_04 plays on the first call on map 19, with no road condition.
		if (Global.GetFieldParam().FldMap == 19 && ChapterStub.isFlagOFF(53))
		{
			ChapterStub.SetFlag(53);
			ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_trivia_04);
			return true;
		}
		// Map 37 repeats the map 5 minigame gating without a road condition. This file clears 67
		// only in the map 5 block, so the retry here plays only after 67 was cleared there.
		if (Global.GetFieldParam().FldMap == 37)
		{
			if (ChapterStub.isFlagOFF(63))
			{
				ChapterStub.SetFlag(63);
				ChapterStub.SetFlag(67);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_05_mini);
				return true;
			}
			if (ChapterStub.isFlagON(63) && ChapterStub.isFlagOFF(67))
			{
				ChapterStub.SetFlag(67);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_05_mini_retry);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Reads the keyword the player picked from EventManager's choice table, records it as one of
	/// flags 54 to 56 and jumps to r_05_w05_ans01 whichever answer it was. Any other keyword sets
	/// nothing and returns false.
	/// </summary>
	public static bool EventChoiceR5_DEATH_Q1()
	{
		switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
		case KEYWORD_.KEYWORD_L.R5_DEATH_Q1_01:
			ChapterStub.SetFlag(54);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_w05_ans01);
			return true;
		case KEYWORD_.KEYWORD_L.R5_DEATH_Q1_02:
			ChapterStub.SetFlag(55);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_w05_ans01);
			return true;
		case KEYWORD_.KEYWORD_L.R5_DEATH_Q1_03:
			ChapterStub.SetFlag(56);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_w05_ans01);
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// Same shape for the second question with flags 57 to 59; only 59, the third option, counts in
	/// the pass check at r_05_w05_ans03.
	/// </summary>
	public static bool EventChoiceR5_DEATH_Q2()
	{
		switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
		case KEYWORD_.KEYWORD_L.R5_DEATH_Q2_01:
			ChapterStub.SetFlag(57);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_w05_ans02);
			return true;
		case KEYWORD_.KEYWORD_L.R5_DEATH_Q2_02:
			ChapterStub.SetFlag(58);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_w05_ans02);
			return true;
		case KEYWORD_.KEYWORD_L.R5_DEATH_Q2_03:
			ChapterStub.SetFlag(59);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_w05_ans02);
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// Third question with flags 60 to 62; only 60, the first option, counts in the pass check.
	/// </summary>
	public static bool EventChoiceR5_DEATH_Q3()
	{
		switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
		case KEYWORD_.KEYWORD_L.R5_DEATH_Q3_01:
			ChapterStub.SetFlag(60);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_w05_ans03);
			return true;
		case KEYWORD_.KEYWORD_L.R5_DEATH_Q3_02:
			ChapterStub.SetFlag(61);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_w05_ans03);
			return true;
		case KEYWORD_.KEYWORD_L.R5_DEATH_Q3_03:
			ChapterStub.SetFlag(62);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_w05_ans03);
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// Minigame menu: the first two options pick the side to play (r_05_mini_hero or
	/// r_05_mini_rival) and the third quits. No flag is set here, so a win is recorded only when
	/// its win event ends.
	/// </summary>
	public static bool EventChoiceR05_C01()
	{
		switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
		case KEYWORD_.KEYWORD_L.R5_C01_01:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_mini_hero);
			return true;
		case KEYWORD_.KEYWORD_L.R5_C01_02:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_mini_rival);
			return true;
		case KEYWORD_.KEYWORD_L.R5_C01_03:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_mini_quit);
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// All three answers lead to trivia_01_i01, so the pick changes nothing beyond having to match
	/// one of the three keywords.
	/// </summary>
	public static bool EventChoiceR05_C02()
	{
		switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
		case KEYWORD_.KEYWORD_L.R5_C02_01:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_trivia_01_i01);
			return true;
		case KEYWORD_.KEYWORD_L.R5_C02_02:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_trivia_01_i01);
			return true;
		case KEYWORD_.KEYWORD_L.R5_C02_03:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_trivia_01_i01);
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// Only the first option leads to trivia_04_i01; the second and third share trivia_04_i02.
	/// </summary>
	public static bool EventChoiceR05_C03()
	{
		switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
		case KEYWORD_.KEYWORD_L.R5_C03_01:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_trivia_04_i01);
			return true;
		case KEYWORD_.KEYWORD_L.R5_C03_02:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_trivia_04_i02);
			return true;
		case KEYWORD_.KEYWORD_L.R5_C03_03:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_trivia_04_i02);
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// Yes/no for r_05_w07b: yes leads to the minigame round set up in EventEnd, no to
	/// r_05_w07b_no.
	/// </summary>
	public static bool EventChoiceR05_C04()
	{
		switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
		case KEYWORD_.KEYWORD_L.R5_C04_01:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_w07b_yes);
			return true;
		case KEYWORD_.KEYWORD_L.R5_C04_02:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_w07b_no);
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// Yes/no for r_05_w08b: yes leads to battle R5_SPB_03 through r_05_w08b_yes.
	/// </summary>
	public static bool EventChoiceR05_C05()
	{
		switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
		case KEYWORD_.KEYWORD_L.R5_C05_01:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_w08b_yes);
			return true;
		case KEYWORD_.KEYWORD_L.R5_C05_02:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_w08b_no);
			return true;
		default:
			return false;
		}
	}

	/// <summary>
	/// Dispatches on the event that just ended, read from the field param's EventNum. Cases that
	/// chain with EventJump or hand off to EventChoice2/EventChoice3 return true. Cases that only
	/// change flags, roads or items, or that start a battle, minigame or comic, break and return
	/// false, as do events without a case here.
	/// </summary>
	public static bool EventEnd()
	{
		switch ((EventList.FLD_EVENT)Global.GetFieldParam().EventNum)
		{
		case EventList.FLD_EVENT.FLD_EVENT_r_05_001:
			// The jump to r_05_001_i01 happens only when EventObjectsLeave returns false; while it
			// returns true the method returns true without jumping.
			if (ChapterStub.EventObjectsLeave())
			{
				return true;
			}
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_001_i01);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_001_i01:
			break;
		// Closes the eight roads of the chapter route. Side events reopen them in turn: w02c opens
		// Ce001toNo008, w03c No008toNo009, w05_pass No009toNo010, w06c No010toEa002, w07c or w07d
		// Ea001toEa002, and i04 reopens Ea001toEa003, Ce001toCe003 and No005toNo009.
		case EventList.FLD_EVENT.FLD_EVENT_r_05_001_i02:
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toCe003, FieldMapJump.FLD_PASSAGE.STOP);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toNo008, FieldMapJump.FLD_PASSAGE.STOP);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No008toNo009, FieldMapJump.FLD_PASSAGE.STOP);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No005toNo009, FieldMapJump.FLD_PASSAGE.STOP);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No009toNo010, FieldMapJump.FLD_PASSAGE.STOP);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No010toEa002, FieldMapJump.FLD_PASSAGE.STOP);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ea001toEa002, FieldMapJump.FLD_PASSAGE.STOP);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ea001toEa003, FieldMapJump.FLD_PASSAGE.STOP);
			ChapterStub.FldEventNpcInit();
			break;
		// Each wNNa event chains straight into its wNNb, and each wNNb sets one of flags 43 to 50
		// before any further check.
		case EventList.FLD_EVENT.FLD_EVENT_r_05_w01a:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_w01b);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_w01b:
			ChapterStub.SetFlag(43);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_w02a:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_w02b);
			return true;
		// Flag 44 starts the Cow tracking in Move; if Cow already tops the ranking, w02c follows
		// at once.
		case EventList.FLD_EVENT.FLD_EVENT_r_05_w02b:
			ChapterStub.SetFlag(44);
			if (ChapterStub.FldGet_BrandRankingTop() == PlayerParam.eBrandType.Cow)
			{
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_w02c);
				return true;
			}
			break;
		// Flag 3 ends the tracking in Move and 70 is set to match Cow being on top; treasure 724
		// is given and Ce001toNo008 reopened.
		case EventList.FLD_EVENT.FLD_EVENT_r_05_w02c:
			ChapterStub.SetFlag(3);
			ChapterStub.SetFlag(70);
			ChapterStub.SetItemTreasure(724);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toNo008, FieldMapJump.FLD_PASSAGE.ALLPASS);
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_w03a:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_w03b);
			return true;
		// Flag 45 starts the item 605 tracking in Move; holding one now leads straight to w03c,
		// which sets 4 to stop that tracking, gives stock badge 77 and reopens No008toNo009.
		case EventList.FLD_EVENT.FLD_EVENT_r_05_w03b:
			ChapterStub.SetFlag(45);
			if (ChapterStub.CheickItemFoodHave(605, 1))
			{
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_w03c);
				return true;
			}
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_w03c:
			ChapterStub.SetFlag(4);
			ChapterStub.SetFlag(72);
			ChapterStub.SetStockBadge(77);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No008toNo009, FieldMapJump.FLD_PASSAGE.ALLPASS);
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_w04a:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_w04b);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_w04b:
			ChapterStub.SetFlag(46);
			break;
		// The first visit (47 off) sets 47 and plays w05b; every later visit plays w05c instead.
		// Both then go to the first question.
		case EventList.FLD_EVENT.FLD_EVENT_r_05_w05a:
			if (ChapterStub.isFlagOFF(47))
			{
				ChapterStub.SetFlag(47);
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_w05b);
				return true;
			}
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_w05c);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_w05b:
			ChapterStub.SetFlag(47);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_w05_q01);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_w05c:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_w05_q01);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_w05_q01:
			// EventChoice3 gets the handler plus the _00 keyword and the three answer keywords the
			// handler switches on; its result is returned unchanged.
			return ChapterStub.EventChoice3(EventChoiceR5_DEATH_Q1, KEYWORD_.KEYWORD_L.R5_DEATH_Q1_00, KEYWORD_.KEYWORD_L.R5_DEATH_Q1_01, KEYWORD_.KEYWORD_L.R5_DEATH_Q1_02, KEYWORD_.KEYWORD_L.R5_DEATH_Q1_03);
		case EventList.FLD_EVENT.FLD_EVENT_r_05_w05_ans01:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_w05_q02);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_w05_q02:
			return ChapterStub.EventChoice3(EventChoiceR5_DEATH_Q2, KEYWORD_.KEYWORD_L.R5_DEATH_Q2_00, KEYWORD_.KEYWORD_L.R5_DEATH_Q2_01, KEYWORD_.KEYWORD_L.R5_DEATH_Q2_02, KEYWORD_.KEYWORD_L.R5_DEATH_Q2_03);
		case EventList.FLD_EVENT.FLD_EVENT_r_05_w05_ans02:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_w05_q03);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_w05_q03:
			return ChapterStub.EventChoice3(EventChoiceR5_DEATH_Q3, KEYWORD_.KEYWORD_L.R5_DEATH_Q3_00, KEYWORD_.KEYWORD_L.R5_DEATH_Q3_01, KEYWORD_.KEYWORD_L.R5_DEATH_Q3_02, KEYWORD_.KEYWORD_L.R5_DEATH_Q3_03);
		case EventList.FLD_EVENT.FLD_EVENT_r_05_w05_ans03:
			// The quiz passes only when 54, 59 and 60 are all on, that is option 1 on Q1, option 3
			// on Q2 and option 1 on Q3. Example: picks 1, 3, 1 set 54, 59 and 60 and lead to
			// w05_pass; picks 1, 2, 1 set 54, 58 and 60 and lead to w05_miss.
			if (ChapterStub.isFlagON(54) && ChapterStub.isFlagON(59) && ChapterStub.isFlagON(60))
			{
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_w05_pass);
				return true;
			}
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_w05_miss);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_w05_miss:
			// A miss clears all nine answer flags so the next attempt starts clean; otherwise a
			// right answer from an earlier run could combine with new picks to pass.
			ChapterStub.ResetFlag(54);
			ChapterStub.ResetFlag(55);
			ChapterStub.ResetFlag(56);
			ChapterStub.ResetFlag(57);
			ChapterStub.ResetFlag(58);
			ChapterStub.ResetFlag(59);
			ChapterStub.ResetFlag(60);
			ChapterStub.ResetFlag(61);
			ChapterStub.ResetFlag(62);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_w05_pass:
			// Flag 5 lets Move play r_05_001_i05 on map 12; No009toNo010 is reopened and treasure
			// 725 given.
			ChapterStub.SetFlag(5);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No009toNo010, FieldMapJump.FLD_PASSAGE.ALLPASS);
			ChapterStub.SetItemTreasure(725);
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_001_i05:
			// Moves to no010 at 1365, 415 with the last argument true, where the minigame returns
			// to no002 pass false.
			ChapterStub.SET_MAPJUMP(FieldMap.eIdx.no010, 1365, 415, true);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_w06a:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_w06b);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_w06b:
			// Flag 48 is set, then the equipment is checked for the Rat brand; a match leads
			// straight to w06c, which sets 6 and 74, reopens No010toEa002 and gives stock badge
			// 44.
			ChapterStub.SetFlag(48);
			if (ChapterStub.Fld_NekuEquipSameBrandCheck(PlayerParam.eBrandType.Rat))
			{
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_w06c);
				return true;
			}
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_w06c:
			ChapterStub.SetFlag(6);
			ChapterStub.SetFlag(74);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No010toEa002, FieldMapJump.FLD_PASSAGE.ALLPASS);
			ChapterStub.SetStockBadge(44);
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_p20:
			// Branches on the same Rat equipment check: p18 on a match, p06 otherwise.
			if (ChapterStub.Fld_NekuEquipSameBrandCheck(PlayerParam.eBrandType.Rat))
			{
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_p18);
				return true;
			}
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_p06);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_w07a:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_w07b);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_w07b:
			// Flag 49 is set before the yes/no prompt, so it stays on even if the player answers
			// no.
			ChapterStub.SetFlag(49);
			return ChapterStub.EventChoice2(EventChoiceR05_C04, KEYWORD_.KEYWORD_L.R5_C04_00, KEYWORD_.KEYWORD_L.R5_C04_01, KEYWORD_.KEYWORD_L.R5_C04_02);
		case EventList.FLD_EVENT.FLD_EVENT_r_05_w07b_yes:
			// Runs the minigame round on stage MABSLA_KABE_01 with w07d and w07c as its two
			// outcome events; both set flag 7 and reopen Ea001toEa002, so the route advances
			// either way.
			ChapterStub.EventToMiniGameSetRound(EventList.FLD_EVENT.FLD_EVENT_r_05_w07d, EventList.FLD_EVENT.FLD_EVENT_r_05_w07c, BeBadge_SingleData.stage.MABSLA_KABE_01);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_w07d:
			// w07d alone adds stock badge 235.
			ChapterStub.SetStockBadge(235);
			ChapterStub.SetFlag(7);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ea001toEa002, FieldMapJump.FLD_PASSAGE.ALLPASS);
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_w07c:
			ChapterStub.SetFlag(7);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ea001toEa002, FieldMapJump.FLD_PASSAGE.ALLPASS);
			// w07c alone may branch to r_05_box, when flag 0 was set in Init and the box has not
			// been taken (flag 1 off); on that path FldEventNpcInit is called at the end of
			// r_05_box instead of here.
			if (ChapterStub.isFlagON(0) && ChapterStub.isFlagOFF(1))
			{
				if (ChapterStub.EventObjectsLeave())
				{
					return true;
				}
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_box);
				return true;
			}
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_w08a:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_w08b);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_w08b:
			// Flag 50 is set before the prompt and also enables the encounter-count check for flag
			// 51 on map 14.
			ChapterStub.SetFlag(50);
			return ChapterStub.EventChoice2(EventChoiceR05_C05, KEYWORD_.KEYWORD_L.R5_C05_00, KEYWORD_.KEYWORD_L.R5_C05_01, KEYWORD_.KEYWORD_L.R5_C05_02);
		case EventList.FLD_EVENT.FLD_EVENT_r_05_w08b_yes:
			// w08c is set as the field event before the battle starts; the same pairing is used
			// for r_05_004 with r_05_0041, r_05_008 with r_05_0081, and r_05_009 with r_05_0091
			// before a comic.
			ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_r_05_w08c);
			ChapterStub.EventToBattle(BattleParam.eBattleID.R5_SPB_03);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_w08c:
			// Flag 8 lets Move play r_05_001_i04 on entering Ea001toEa003; the road is set to
			// STOPNAME here, and i04 later sets it to ALLPASS.
			ChapterStub.SetFlag(8);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ea001toEa003, FieldMapJump.FLD_PASSAGE.STOPNAME);
			if (ChapterStub.EventObjectsLeave())
			{
				return true;
			}
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_05_001_i03);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_001_i03:
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_001_i04:
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ea001toEa003, FieldMapJump.FLD_PASSAGE.ALLPASS);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toCe003, FieldMapJump.FLD_PASSAGE.ALLPASS);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No005toNo009, FieldMapJump.FLD_PASSAGE.ALLPASS);
			// After reopening three roads, moves to ea003 at 95, 260 and calls FldNoiseSymbolInit,
			// the only place this file does so.
			ChapterStub.SET_MAPJUMP(FieldMap.eIdx.ea003, 95, 260, true);
			ChapterStub.FldNoiseSymbolInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_002:
			// Sets the menu map wave flag for so002 and closes Ea003toShopR, the road whose first
			// entry on map 16 began this sequence.
			ChapterStub.SetMenuMapWaveFlg(FieldMap.eIdx.so002);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ea003toShopR, FieldMapJump.FLD_PASSAGE.STOP);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_004:
			ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_r_05_0041);
			ChapterStub.EventToBattle(BattleParam.eBattleID.R5_SPB_01);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_005:
			// Flag 37 is what lets map 13 play r_05_006 in Move.
			ChapterStub.SetFlag(37);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_008:
			ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_r_05_0081);
			ChapterStub.EventToBattle(BattleParam.eBattleID.R5_SPB_02);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_009:
			ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_r_05_0091);
			ChapterStub.EventToComicEvent(FlashDef.IDX.COMIC_R5_01);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_010:
			// The chapter-end comic; unlike the other battle and comic hand-offs, no
			// FldInitSetEvent call comes first.
			ChapterStub.EventToComicEventChapterEnd(FlashDef.IDX.COMIC_R5_END);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_trivia_01:
			// Opens the C02 menu, whose three answers all lead to trivia_01_i01.
			return ChapterStub.EventChoice3(EventChoiceR05_C02, KEYWORD_.KEYWORD_L.R5_C02_00, KEYWORD_.KEYWORD_L.R5_C02_01, KEYWORD_.KEYWORD_L.R5_C02_02, KEYWORD_.KEYWORD_L.R5_C02_03);
		case EventList.FLD_EVENT.FLD_EVENT_trivia_01_i01:
			// Flags 9 and 10 mark the two trivia events as seen; nothing else in this file reads
			// them.
			ChapterStub.SetFlag(9);
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_trivia_02:
			ChapterStub.SetFlag(10);
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_trivia_04:
			return ChapterStub.EventChoice3(EventChoiceR05_C03, KEYWORD_.KEYWORD_L.R5_C03_00, KEYWORD_.KEYWORD_L.R5_C03_01, KEYWORD_.KEYWORD_L.R5_C03_02, KEYWORD_.KEYWORD_L.R5_C03_03);
		case EventList.FLD_EVENT.FLD_EVENT_r_05_mini:
			// r_05_mini and r_05_mini_retry open the same C01 menu; only this one sets 63.
			ChapterStub.SetFlag(63);
			return ChapterStub.EventChoice3(EventChoiceR05_C01, KEYWORD_.KEYWORD_L.R5_C01_00, KEYWORD_.KEYWORD_L.R5_C01_01, KEYWORD_.KEYWORD_L.R5_C01_02, KEYWORD_.KEYWORD_L.R5_C01_03);
		case EventList.FLD_EVENT.FLD_EVENT_r_05_mini_retry:
			return ChapterStub.EventChoice3(EventChoiceR05_C01, KEYWORD_.KEYWORD_L.R5_C01_00, KEYWORD_.KEYWORD_L.R5_C01_01, KEYWORD_.KEYWORD_L.R5_C01_02, KEYWORD_.KEYWORD_L.R5_C01_03);
		case EventList.FLD_EVENT.FLD_EVENT_r_05_mini_hero:
			// The hero side uses stage MABSLA_GECEN_04 and the rival side MABSLA_GECEN_03, each
			// with its own win and lose event.
			ChapterStub.EventToMiniGameSetRound(EventList.FLD_EVENT.FLD_EVENT_r_05_mini_hero_win, EventList.FLD_EVENT.FLD_EVENT_r_05_mini_hero_lose, BeBadge_SingleData.stage.MABSLA_GECEN_04);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_mini_rival:
			ChapterStub.EventToMiniGameSetRound(EventList.FLD_EVENT.FLD_EVENT_r_05_mini_rival_win, EventList.FLD_EVENT.FLD_EVENT_r_05_mini_rival_lose, BeBadge_SingleData.stage.MABSLA_GECEN_03);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_mini_hero_win:
			// The first time both sides have been won (64 and 65 on, 66 off), 66 is set and stock
			// badge 236 given once; every other win gives master badge 250. Example: hero win
			// first gives 250, a rival win next finds both on and gives 236, and any later win
			// finds 66 on and gives 250.
			ChapterStub.SetFlag(64);
			if (ChapterStub.isFlagON(64) && ChapterStub.isFlagON(65) && ChapterStub.isFlagOFF(66))
			{
				ChapterStub.SetFlag(66);
				ChapterStub.SetStockBadge(236);
			}
			else
			{
				ChapterStub.SetMasterBadge(250);
			}
			// Every minigame outcome, quit and losses included, returns the player to no002 at
			// 495, 205.
			ChapterStub.SET_MAPJUMP(FieldMap.eIdx.no002, 495, 205, false);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_mini_rival_win:
			ChapterStub.SetFlag(65);
			if (ChapterStub.isFlagON(64) && ChapterStub.isFlagON(65) && ChapterStub.isFlagOFF(66))
			{
				ChapterStub.SetFlag(66);
				ChapterStub.SetStockBadge(236);
			}
			else
			{
				ChapterStub.SetMasterBadge(250);
			}
			ChapterStub.SET_MAPJUMP(FieldMap.eIdx.no002, 495, 205, false);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_mini_quit:
		case EventList.FLD_EVENT.FLD_EVENT_r_05_mini_hero_lose:
		case EventList.FLD_EVENT.FLD_EVENT_r_05_mini_rival_lose:
			ChapterStub.SET_MAPJUMP(FieldMap.eIdx.no002, 495, 205, false);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_itm01:
			// itm01 sets 68, which lets PreMove play r_05_005 on map 15; itm02 sets 69 for
			// r_05_009 on map 18.
			ChapterStub.SetFlag(68);
			ChapterStub.SetMasterBadge(253);
			ChapterStub.SetItemTreasure(723);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_itm02:
			ChapterStub.SetFlag(69);
			ChapterStub.SetMasterBadge(254);
			ChapterStub.SetMasterBadge(253);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_05_box:
			// Flag 1 stops w07c from offering the box again; equip 572 is given unless one is
			// already held, in which case master badge 250 is given instead.
			ChapterStub.SetFlag(1);
			if (ChapterStub.CheickItemEquipHave(572, 1))
			{
				ChapterStub.SetMasterBadge(250);
			}
			else
			{
				ChapterStub.SetItemEquip(572);
			}
			ChapterStub.FldEventNpcInit();
			break;
		}
		// Reached by every case that breaks and by any event without a case, meaning no EventJump
		// or choice was issued here.
		return false;
	}
}
