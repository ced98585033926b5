/*
 * Runs chapter R6's field script: Init sets the starting map, road access and opening event, while
 * PreMove and Move are polled on the current map and start at most one event per call, based on
 * the map, any map-jump entry and the flags in FLG. EventEnd switches on the event that just ended
 * to grant rewards, start battles, open choice menus or chain into the next event. The shared
 * state is the flag store indexed by FLG ordinals; every one-shot trigger sets its flag before
 * MoveToEvent so it cannot fire again. The EventChoiceR06_C01 to C04 handlers are passed to
 * EventChoice2/3/4 and branch on the keyword the player picked.
 */
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;


public class ChapterR6
{
	/// <summary>
	/// Members are cast to int and used as flag indices, so inserting, removing or reordering any
	/// member changes which stored flag every later name refers to.
	/// </summary>
	public enum FLG
	{
		r_06_GameClear,
		r_06_ChapterItem_01,

		r_06_002_i03,


		r_06_004,
		r_06_005_i01,
		r_06_005_i04,

		r_06_Bit_01,
		r_06_Bit_02,
		r_06_Bit_03,
		r_06_Bit_04,
		r_06_Bit_05,
		r_06_Bit_06,
		r_06_Bit_07,
		r_06_Bit_08,
		r_06_Bit_09,
		r_06_Bit_10,
		r_06_Bit_11,
		r_06_Bit_12,
		r_06_Bit_13,
		r_06_Bit_14,
		r_06_Bit_15,
		r_06_Bit_16,
		r_06_Bit_17,
		r_06_Bit_18,
		r_06_Bit_19,
		r_06_Bit_20,
		r_06_Bit_21,
		r_06_Bit_22,
		r_06_Bit_23,
		r_06_Bit_24,
		r_06_Bit_25,
		r_06_Bit_26,

		r_06_002,
		r_06_001_i01,
		r_06_002_i01,
		r_06_002_i02,
		r_06_002_i04,
		r_06_002_i05,
		r_06_002_i06,
		r_06_003,
		r_06_003_i02,
		r_06_005,
		r_06_006,
		r_06_007,

		r_06_mini,
		r_06_mini_retry,
		r_06_mini02,
		r_06_mini02_retry,
		r_06_mini_hero_win,
		r_06_mini_rival_win,
		r_06_mini02_mix_win,

		r_06_itm01,
		r_06_itm02,
		r_06_itm03,
		r_06_itm04,
		r_06_itm05,

		/// <summary>
		/// Set by PreMove on the first ce001 check, so the tutorial jump event plays only once.
		/// </summary>
		tutrial_R_jump,
	}

	public ChapterR6()
	{
	}

	public static void Init()
	{
		//アイテムを持っている
		if (ChapterStub.CheickItemTreasureHave(712, 1))
		{
			// Holding at least one of treasure 712 at chapter start sets r_06_GameClear, one of
			// the four conditions EventEnd checks before jumping to the r_06_box chapter item.
			ChapterStub.SetFlag((int)FLG.r_06_GameClear);
		}

		// Shop entrances get ALLPASS, except No002toShop, which gets STOPNAME.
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

		// The chapter starts on ce001 with r_06_tutrial_root as its opening field event.
		ChapterStub.FldInitSetMap(FieldMap.eIdx.ce001);
		ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_r_06_tutrial_root);
		// Every road is stopped, then only the chain Ce001→Ce003→No001→No002→No004→No006 is
		// reopened. These individual settings must follow the all-stop call so that it does not
		// override them.
		ChapterStub.FldInitSetRoadAllSet(FieldMapJump.FLD_PASSAGE.STOP);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toCe003, FieldMapJump.FLD_PASSAGE.ALLPASS);

		// チュートリアル
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce003toNo001, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No001toNo002, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No002toNo004, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No004toNo006, FieldMapJump.FLD_PASSAGE.ALLPASS);

		ChapterStub.FldInitSetComicEvent(FlashDef.IDX.CATCH_R6);

	}

	/**
	マップジャンプ位置取得
	 * 
	 * @return ture jump ,false continue
	 */
	public static bool PreMove()
	{
		// チュートリアル
		if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.ce001)
		{
			// Each PreMove block follows one pattern: match the current map, test the flags, set
			// the one-shot flag, start the event and return true so the caller treats it as a
			// jump. Maps are checked in order and the first hit wins.
			if (ChapterStub.isFlagOFF((int)FLG.tutrial_R_jump))
			{
				ChapterStub.SetFlag((int)FLG.tutrial_R_jump);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_tutrial_R_jump);
				return true;
			}
		}
		if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.no001)
		{
			// r_06_itm02 is set when the r_06_itm02 event ends, after the battle reached by the
			// first C01 option; only then does r_06_002_i05 play here once.
			if (ChapterStub.isFlagON((int)FLG.r_06_itm02) && ChapterStub.isFlagOFF((int)FLG.r_06_002_i05))
			{
				ChapterStub.SetFlag((int)FLG.r_06_002_i05);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_06_002_i05);
				return true;
			}
		}
		if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.no002)
		{
			// r_06_itm03 is set only by its own EventEnd case.
			if (ChapterStub.isFlagON((int)FLG.r_06_itm03) && ChapterStub.isFlagOFF((int)FLG.r_06_004))
			{
				ChapterStub.SetFlag((int)FLG.r_06_004);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_06_004);
				return true;
			}
		}
		if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.no004)
		{
			// r_06_itm04 is likewise set only by its own EventEnd case. r_06_005_i04 is also set
			// by the r_06_005_i03 and r_06_005_i04 end handlers, and either of those stops this
			// event.
			if (ChapterStub.isFlagON((int)FLG.r_06_itm04) && ChapterStub.isFlagOFF((int)FLG.r_06_005_i04))
			{
				ChapterStub.SetFlag((int)FLG.r_06_005_i04);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_06_005_i04);
				return true;
			}
		}
		if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.no006)
		{
			// r_06_itm05 gates r_06_007, whose end jumps to r_06_008 and the chapter-end comic.
			if (ChapterStub.isFlagON((int)FLG.r_06_itm05) && ChapterStub.isFlagOFF((int)FLG.r_06_007))
			{
				ChapterStub.SetFlag((int)FLG.r_06_007);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_06_007);
				return true;
			}
		}
		return false;
	}
	public static bool Move()
	{
		if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.ce001)
		{
			// The first entry into Ce001toCe003 plays r_06_001_i01. Its end handler registers
			// r_06_itm01 and starts battle R6_SPB_01.
			if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toCe003) && ChapterStub.isFlagOFF((int)FLG.r_06_001_i01))
			{
				ChapterStub.SetFlag((int)FLG.r_06_001_i01);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_06_001_i01);
				return true;
			}
			// Once r_06_itm01 is set by its end handler, the next Move check on ce001 plays
			// r_06_002 once.
			if (ChapterStub.isFlagON((int)FLG.r_06_itm01) && ChapterStub.isFlagOFF((int)FLG.r_06_002))
			{
				ChapterStub.SetFlag((int)FLG.r_06_002);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_06_002);
				return true;
			}
		}
		if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.ce003)
		{
			if (ChapterStub.isFlagOFF((int)FLG.r_06_002_i01))
			{
				ChapterStub.SetFlag((int)FLG.r_06_002_i01);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_06_002_i01);
				return true;
			}
		}
		if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.no001)
		{
			// The first arrival on no001 plays r_06_002_i02, which ends in the C01 two-way choice.
			if (ChapterStub.isFlagOFF((int)FLG.r_06_002_i02))
			{
				ChapterStub.SetFlag((int)FLG.r_06_002_i02);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_06_002_i02);
				return true;
			}
			if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No001toNo002))
			{
				// Leaving no001 for no002 before r_06_002_i05 has played triggers r_06_002_i06
				// once. Its end also sets r_06_002_i03, the same flag the C01 battle route sets.
				if (ChapterStub.isFlagOFF((int)FLG.r_06_002_i05) && ChapterStub.isFlagOFF((int)FLG.r_06_002_i06))
				{
					ChapterStub.SetFlag((int)FLG.r_06_002_i06);
					ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_06_002_i06);
					return true;
				}
			}
		}
		if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.no002)
		{
			// The flag is r_06_003, but the event started is r_06_003_i00. Changing one name does
			// not change the other.
			if (ChapterStub.isFlagOFF((int)FLG.r_06_003))
			{
				ChapterStub.SetFlag((int)FLG.r_06_003);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_06_003_i00);
				return true;
			}
			// The first jump from no002 to no004 plays r_06_005.
			if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No002toNo004))
			{
				if (ChapterStub.isFlagOFF((int)FLG.r_06_005))
				{
					ChapterStub.SetFlag((int)FLG.r_06_005);
					ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_06_005);
					return true;
				}
			}

			// The entry test is read once and reused by all four mini-game checks. r_06_mini marks
			// that the first offer was seen, r_06_mini_retry marks that it was already shown this
			// visit, and r_06_mini02 and r_06_mini02_retry do the same for the second stage.
			bool shopEnter = ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No002toShop);
			if (shopEnter && ChapterStub.isFlagOFF((int)FLG.r_06_mini) && ChapterStub.isFlagOFF((int)FLG.r_06_mini02))
			{
				if (MoveMiniGame())
					return true;
			}
			if (shopEnter && ChapterStub.isFlagON((int)FLG.r_06_mini) && ChapterStub.isFlagOFF((int)FLG.r_06_mini_retry) && ChapterStub.isFlagOFF((int)FLG.r_06_mini02))
			{
				if (MoveMiniGame())
					return true;
			}
			// Any Move call on no002 without a shop entry clears the per-visit flag. Trace: the
			// first entry sets mini and mini_retry; another entry while mini_retry is still on
			// fires nothing; after a non-entry call the next entry plays r_06_mini_retry.
			if (!shopEnter && ChapterStub.isFlagON((int)FLG.r_06_mini_retry) && ChapterStub.isFlagOFF((int)FLG.r_06_mini02))
			{
				ChapterStub.ResetFlag((int)FLG.r_06_mini_retry);
			}
			if (shopEnter && ChapterStub.isFlagON((int)FLG.r_06_mini02) && ChapterStub.isFlagOFF((int)FLG.r_06_mini02_retry))
			{
				if (MoveMiniGame())
					return true;
			}
			// Does the same for the second stage, so r_06_mini02_retry can be offered again on the
			// next entry.
			if (!shopEnter && ChapterStub.isFlagON((int)FLG.r_06_mini02) && ChapterStub.isFlagON((int)FLG.r_06_mini02_retry))
			{
				ChapterStub.ResetFlag((int)FLG.r_06_mini02_retry);
			}
		}
		if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.no004)
		{
			// The flag is r_06_005_i01, while the event started is r_06_005_i00.
			if (ChapterStub.isFlagOFF((int)FLG.r_06_005_i01))
			{
				ChapterStub.SetFlag((int)FLG.r_06_005_i01);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_06_005_i00);
				return true;
			}
		}
		if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.no006)
		{
			// The first arrival on no006 plays r_06_006, which leads to battle R6_SPB_03.
			if (ChapterStub.isFlagOFF((int)FLG.r_06_006))
			{
				ChapterStub.SetFlag((int)FLG.r_06_006);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_06_006);
				return true;
			}
		}
		// This map is given by number, not by FieldMap.eIdx. Any arrival here offers the mini-game,
		// using the same flag state as the shop entrance.
		if (Global.GetFieldParam().FldMap == 37)
		{
			if (MoveMiniGame())
				return true;
		}


		return false;
	}

	/// <summary>
	/// Picks which mini-game offer to play from the four mini flags and returns false when none
	/// applies. Branches are tested in order: never offered; offered but not yet shown this visit;
	/// second stage unlocked but not yet shown this visit.
	/// </summary>
	private static bool MoveMiniGame()
	{
		if (ChapterStub.isFlagOFF((int)FLG.r_06_mini) && ChapterStub.isFlagOFF((int)FLG.r_06_mini02))
		{
			// Setting mini_retry together with mini makes the first offer count as shown for this
			// visit, so the second branch cannot fire until Move clears mini_retry.
			ChapterStub.SetFlag((int)FLG.r_06_mini);
			ChapterStub.SetFlag((int)FLG.r_06_mini_retry);
			ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_06_mini);
			return true;
		}
		if (ChapterStub.isFlagON((int)FLG.r_06_mini) && ChapterStub.isFlagOFF((int)FLG.r_06_mini_retry) && ChapterStub.isFlagOFF((int)FLG.r_06_mini02))
		{
			ChapterStub.SetFlag((int)FLG.r_06_mini_retry);
			ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_06_mini_retry);
			return true;
		}
		// After r_06_mini02 is set, the first two branches can no longer match, so only this
		// second-stage offer remains.
		if (ChapterStub.isFlagON((int)FLG.r_06_mini02) && ChapterStub.isFlagOFF((int)FLG.r_06_mini02_retry))
		{
			ChapterStub.SetFlag((int)FLG.r_06_mini02_retry);
			ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_06_mini02_retry);
			return true;
		}
		return false;
	}

	/**
		2択選択肢チェック
	 * 
	 * @return ture jump ,false continue
	 */
	public static bool EventChoiceR06_C01()
	{
		// Looks up the keyword at the player's selected position in choiceTbl. Any keyword not
		// listed in the cases returns false.
		switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
			case KEYWORD_.KEYWORD_L.R6_C01_01:
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_06_002_i03);
				return true;
			case KEYWORD_.KEYWORD_L.R6_C01_02:
				// The second option records r_06_002_i04, one of the flags EventEnd needs before
				// it jumps to r_06_box.
				ChapterStub.SetFlag((int)FLG.r_06_002_i04);
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_06_002_i04);
				return true;
			default:
				return false;
		}
	}

	/**
	2択選択肢チェック
	 */
	public static bool EventChoiceR06_C02()
	{
		switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
			case KEYWORD_.KEYWORD_L.R6_C02_01:
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_06_003_i01);
				return true;
			case KEYWORD_.KEYWORD_L.R6_C02_02:
				// The second option records r_06_003_i02, another of the r_06_box conditions.
				ChapterStub.SetFlag((int)FLG.r_06_003_i02);
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_06_003_i02);
				return true;
			default:
				return false;
		}
	}

	/**
	2択選択肢チェック
	 */
	public static bool EventChoiceR06_C03()
	{
		switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
			// Neither option records a flag. Option 01 leads through r_06_005_i02 to battle
			// R6_SPB_05; option 02 leads to r_06_005_i03 and the r_06_box check.
			case KEYWORD_.KEYWORD_L.R6_C03_01:
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_06_005_i02);
				return true;
			case KEYWORD_.KEYWORD_L.R6_C03_02:
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_06_005_i03);
				return true;
			default:
				return false;
		}
	}

	public static bool EventChoiceR06_C04()
	{
		// Serves all four mini-game menus. The EventChoice3 calls pass options 01, 02 and 04, so
		// option 03 (the mix round) is offered only through the EventChoice4 menus after
		// r_06_mini02.
		switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
			case KEYWORD_.KEYWORD_L.R6_C04_01:

				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_06_mini_hero);
				return true;
			case KEYWORD_.KEYWORD_L.R6_C04_02:

				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_06_mini_rival);
				return true;
			case KEYWORD_.KEYWORD_L.R6_C04_03:

				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_06_mini02_mix);
				return true;
			case KEYWORD_.KEYWORD_L.R6_C04_04:

				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_06_mini_quit);
				return true;
			default:
				return false;
		}
	}



	/**
	 * イベント終了時
	 * 
	 * @return ture jump ,false continue
	 */
	public static bool EventEnd()
	{ 	
		// The event number is cast to FLD_EVENT. Cases that return true have started a choice or
		// an event jump; cases that break fall through to return false.
		switch ((EventList.FLD_EVENT)Global.GetFieldParam().EventNum)
		{
			case EventList.FLD_EVENT.FLD_EVENT_r_06_001:
				{
					// The end of r_06_001 registers mail r_06_mail01 and grants treasures 728 and
					// 771.
					ChapterStub.FldSetMailEvent(EventList.FLD_EVENT.FLD_EVENT_r_06_mail01);
					ChapterStub.SetItemTreasure(728);
					ChapterStub.SetItemTreasure(771);
				}
				break;
			case EventList.FLD_EVENT.FLD_EVENT_r_06_001_i01:
				{
					// Registers r_06_itm01 as the field event, then starts battle R6_SPB_01. The
					// r_06_itm01 end handler sets the flag that Move waits on for r_06_002.
					ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_r_06_itm01);
					ChapterStub.EventToBattle(BattleParam.eBattleID.R6_SPB_01);
				}
				break;
			case EventList.FLD_EVENT.FLD_EVENT_r_06_002_i02:
				{
					// Returns EventChoice2's result, with EventChoiceR06_C01 handling the
					// selection.
					return ChapterStub.EventChoice2(EventChoiceR06_C01, KEYWORD_.KEYWORD_L.R6_C01_00, KEYWORD_.KEYWORD_L.R6_C01_01,KEYWORD_.KEYWORD_L.R6_C01_02);
				}
			case EventList.FLD_EVENT.FLD_EVENT_r_06_002_i03:
				{
					// This is the first C01 option's route; it records r_06_002_i03 before battle
					// R6_SPB_04, which is followed by r_06_itm02.
					ChapterStub.SetFlag((int)FLG.r_06_002_i03);
					ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_r_06_itm02);
					ChapterStub.EventToBattle(BattleParam.eBattleID.R6_SPB_04);
				}
				break;
			case EventList.FLD_EVENT.FLD_EVENT_r_06_002_i05:
				{
					ChapterStub.SetStockBadge(145);
				}
				break;
			case EventList.FLD_EVENT.FLD_EVENT_r_06_002_i06:
				{
					// Sets r_06_002_i03 as the first C01 option does, then calls FldEventNpcInit.
					ChapterStub.SetFlag((int)FLG.r_06_002_i03);
					ChapterStub.FldEventNpcInit();
				}
				break;
			case EventList.FLD_EVENT.FLD_EVENT_r_06_003:
				{
					return ChapterStub.EventChoice2(EventChoiceR06_C02, KEYWORD_.KEYWORD_L.R6_C02_00, KEYWORD_.KEYWORD_L.R6_C02_01, KEYWORD_.KEYWORD_L.R6_C02_02);
				}
			// Both C02 outcomes lead to the same r_06_003_i03 registration and battle R6_SPB_02.
			// Only the second option also leaves r_06_003_i02 set.
			case EventList.FLD_EVENT.FLD_EVENT_r_06_003_i01:
			case EventList.FLD_EVENT.FLD_EVENT_r_06_003_i02:
				{
					ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_r_06_003_i03);
					ChapterStub.EventToBattle(BattleParam.eBattleID.R6_SPB_02);
				}
				break;
			case EventList.FLD_EVENT.FLD_EVENT_r_06_004:
				{
					// r_06_004 is already set by PreMove before this event starts; setting it
					// again leaves the state unchanged.
					ChapterStub.SetFlag((int)FLG.r_06_004);
					ChapterStub.SetStockBadge(138);
					ChapterStub.FldEventNpcInit();
				}
				break;
			case EventList.FLD_EVENT.FLD_EVENT_r_06_005_i01:
				{
					return ChapterStub.EventChoice2(EventChoiceR06_C03, KEYWORD_.KEYWORD_L.R6_C03_00, KEYWORD_.KEYWORD_L.R6_C03_01, KEYWORD_.KEYWORD_L.R6_C03_02);
				}
			case EventList.FLD_EVENT.FLD_EVENT_r_06_005_i02:
				{
					ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_r_06_005_i05);
					ChapterStub.EventToBattle(BattleParam.eBattleID.R6_SPB_05);
				}
				break;
			case EventList.FLD_EVENT.FLD_EVENT_r_06_005_i03:
				{
					// Sets r_06_005_i04. The r_06_box jump requires r_06_GameClear, both
					// second-option choice flags and no earlier box. If EventObjectsLeave returns
					// true, the handler returns true without jumping.
					ChapterStub.SetFlag((int)FLG.r_06_005_i04);
					if (ChapterStub.isFlagON((int)FLG.r_06_GameClear) && ChapterStub.isFlagON((int)FLG.r_06_002_i04) && ChapterStub.isFlagON((int)FLG.r_06_003_i02) && ChapterStub.isFlagOFF((int)FLG.r_06_ChapterItem_01))
					{
						if (ChapterStub.EventObjectsLeave())
							return true;

						ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_06_box);
						return true;
					}
					else
						ChapterStub.FldEventNpcInit();
				}
				break;
			case EventList.FLD_EVENT.FLD_EVENT_r_06_005_i04:
				{
					ChapterStub.SetFlag((int)FLG.r_06_005_i04);
					ChapterStub.FldEventNpcInit();
				}
				break;
			case EventList.FLD_EVENT.FLD_EVENT_r_06_006:
				{
					// Registers r_06_006_i01, then starts battle R6_SPB_03.
					ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_r_06_006_i01);
					ChapterStub.EventToBattle(BattleParam.eBattleID.R6_SPB_03);
				}
				break;
			case EventList.FLD_EVENT.FLD_EVENT_r_06_007:
				{
					// If EventObjectsLeave returns true, the handler returns true without the
					// r_06_008 jump.
					if (ChapterStub.EventObjectsLeave())
						return true;

					ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_06_008);
					return true;
				}
			case EventList.FLD_EVENT.FLD_EVENT_r_06_008:
				{
					// r_06_008 ends the chapter with the COMIC_R6_END comic event.
					ChapterStub.EventToComicEventChapterEnd(FlashDef.IDX.COMIC_R6_END);
				}
				break;
			case EventList.FLD_EVENT.FLD_EVENT_r_06_mini:
				{
					// r_06_mini is already set by MoveMiniGame. The menu offers three options:
					// hero, rival and quit.
					ChapterStub.SetFlag((int)FLG.r_06_mini);
					return ChapterStub.EventChoice3(EventChoiceR06_C04, KEYWORD_.KEYWORD_L.R6_C04_00, KEYWORD_.KEYWORD_L.R6_C04_01, KEYWORD_.KEYWORD_L.R6_C04_02, KEYWORD_.KEYWORD_L.R6_C04_04);
				}

			case EventList.FLD_EVENT.FLD_EVENT_r_06_mini_retry:
				{
					return ChapterStub.EventChoice3(EventChoiceR06_C04, KEYWORD_.KEYWORD_L.R6_C04_00, KEYWORD_.KEYWORD_L.R6_C04_01, KEYWORD_.KEYWORD_L.R6_C04_02, KEYWORD_.KEYWORD_L.R6_C04_04);
				}
			case EventList.FLD_EVENT.FLD_EVENT_r_06_mini_hero:
				{
					// Each round passes its win event, lose event and stage to
					// EventToMiniGameSetRound.
					ChapterStub.EventToMiniGameSetRound(EventList.FLD_EVENT.FLD_EVENT_r_06_mini_hero_win, EventList.FLD_EVENT.FLD_EVENT_r_06_mini_hero_lose, BeBadge_SingleData.stage.MABSLA_GECEN_04);

				}
				break;
			case EventList.FLD_EVENT.FLD_EVENT_r_06_mini_rival:
				{
					ChapterStub.EventToMiniGameSetRound(EventList.FLD_EVENT.FLD_EVENT_r_06_mini_rival_win, EventList.FLD_EVENT.FLD_EVENT_r_06_mini_rival_lose, BeBadge_SingleData.stage.MABSLA_GECEN_03);

				}
				break;
			case EventList.FLD_EVENT.FLD_EVENT_r_06_mini_hero_win:
				{
					ChapterStub.SetFlag((int)FLG.r_06_mini_hero_win);

					// The first win that completes both win flags jumps to r_06_mini02. Trace: a
					// hero win with rival_win off returns to no002; a later rival win finds both
					// flags on and mini02 off, so r_06_mini02 plays.
					if (ChapterStub.isFlagON((int)FLG.r_06_mini_hero_win) && ChapterStub.isFlagON((int)FLG.r_06_mini_rival_win) && ChapterStub.isFlagOFF((int)FLG.r_06_mini02))
					{
						ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_06_mini02);
						return true;
					}
					else
						ChapterStub.SET_MAPJUMP(FieldMap.eIdx.no002, 495, 205, false);
				}

				break;
			case EventList.FLD_EVENT.FLD_EVENT_r_06_mini_rival_win:
				{
					ChapterStub.SetFlag((int)FLG.r_06_mini_rival_win);

					if (ChapterStub.isFlagON((int)FLG.r_06_mini_hero_win) && ChapterStub.isFlagON((int)FLG.r_06_mini_rival_win) && ChapterStub.isFlagOFF((int)FLG.r_06_mini02))
					{
						ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_06_mini02);
						return true;
					}
					else
						ChapterStub.SET_MAPJUMP(FieldMap.eIdx.no002, 495, 205, false);

				}
				break;

			case EventList.FLD_EVENT.FLD_EVENT_r_06_mini02:
				{
					// Setting mini02_retry here keeps Move from offering r_06_mini02_retry until a
					// non-entry call on no002 clears it.
					ChapterStub.SetFlag((int)FLG.r_06_mini02);
					ChapterStub.SetFlag((int)FLG.r_06_mini02_retry);
					return ChapterStub.EventChoice4(EventChoiceR06_C04, KEYWORD_.KEYWORD_L.R6_C04_00, KEYWORD_.KEYWORD_L.R6_C04_01, KEYWORD_.KEYWORD_L.R6_C04_02,KEYWORD_.KEYWORD_L.R6_C04_03, KEYWORD_.KEYWORD_L.R6_C04_04);
				}

			case EventList.FLD_EVENT.FLD_EVENT_r_06_mini02_retry:
				{
					return ChapterStub.EventChoice4(EventChoiceR06_C04, KEYWORD_.KEYWORD_L.R6_C04_00, KEYWORD_.KEYWORD_L.R6_C04_01, KEYWORD_.KEYWORD_L.R6_C04_02,KEYWORD_.KEYWORD_L.R6_C04_03, KEYWORD_.KEYWORD_L.R6_C04_04);
				}

			case EventList.FLD_EVENT.FLD_EVENT_r_06_mini02_mix:
				{
					ChapterStub.EventToMiniGameSetRound(EventList.FLD_EVENT.FLD_EVENT_r_06_mini02_mix_win, EventList.FLD_EVENT.FLD_EVENT_r_06_mini02_mix_lose, BeBadge_SingleData.stage.MABSLA_GECEN_05);

				}
				break;
			case EventList.FLD_EVENT.FLD_EVENT_r_06_mini02_mix_win:
				{
					// The first mix win grants stock badges 231 and 237; every later mix win
					// grants master badge 250 instead.
					if (ChapterStub.isFlagOFF((int)FLG.r_06_mini02_mix_win))
					{
						ChapterStub.SetFlag((int)FLG.r_06_mini02_mix_win);
						ChapterStub.SetStockBadge(231);
						ChapterStub.SetStockBadge(237);
					}
					else
					{
						ChapterStub.SetMasterBadge(250);
					}


					ChapterStub.SET_MAPJUMP(FieldMap.eIdx.no002, 495, 205, false);
				}
				break;
			// Quitting and every losing result return to the same no002 point without changing any
			// flag.
			case EventList.FLD_EVENT.FLD_EVENT_r_06_mini_quit:   //ミニゲーム終了
			case EventList.FLD_EVENT.FLD_EVENT_r_06_mini_hero_lose:
			case EventList.FLD_EVENT.FLD_EVENT_r_06_mini_rival_lose:
			case EventList.FLD_EVENT.FLD_EVENT_r_06_mini02_mix_lose:
				{
					ChapterStub.SET_MAPJUMP(FieldMap.eIdx.no002, 495, 205, false);
				}
				break;

			//ゲットしたアイテム
			case EventList.FLD_EVENT.FLD_EVENT_r_06_itm01:
				{
					// Each r_06_itmNN handler sets the flag that gates a later event: itm01 gates
					// r_06_002 on ce001, itm02 gates r_06_002_i05 on no001, itm03 gates r_06_004
					// on no002, itm04 gates r_06_005_i04 on no004, and itm05 gates r_06_007 on
					// no006.
					ChapterStub.SetFlag((int)FLG.r_06_itm01);
					ChapterStub.SetStockBadge(45);
				}
				break;
			case EventList.FLD_EVENT.FLD_EVENT_r_06_itm02:
				{
					ChapterStub.SetFlag((int)FLG.r_06_itm02);
					ChapterStub.SetMasterBadge(252);
				}
				break;
			case EventList.FLD_EVENT.FLD_EVENT_r_06_itm03:
				{
					ChapterStub.SetFlag((int)FLG.r_06_itm03);
					ChapterStub.SetItemTreasure(725);
				}
				break;
			case EventList.FLD_EVENT.FLD_EVENT_r_06_itm04:
				{
					ChapterStub.SetFlag((int)FLG.r_06_itm04);
					ChapterStub.SetMasterBadge(252);
				}
				break;
			case EventList.FLD_EVENT.FLD_EVENT_r_06_itm05:
				{
					ChapterStub.SetFlag((int)FLG.r_06_itm05);
					ChapterStub.SetMasterBadge(254);
					ChapterStub.SetMasterBadge(253);
					ChapterStub.SetItemTreasure(724);
				}
				break;

			//ChapterItem
			case EventList.FLD_EVENT.FLD_EVENT_r_06_box:
				{
					// Setting r_06_ChapterItem_01 first makes the r_06_box condition false from
					// now on. If equip 575 is already held, master badge 250 is granted instead.
					ChapterStub.SetFlag((int)FLG.r_06_ChapterItem_01);

					if (ChapterStub.CheickItemEquipHave(575, 1))
					{
						ChapterStub.SetMasterBadge(250);
					}
					else
					{
						ChapterStub.SetItemEquip(575);
					}
					ChapterStub.FldEventNpcInit();
				}
				break;
		}

		// False tells the caller no jump was started, so play continues.
		return false;
	}
}
