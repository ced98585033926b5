/// <summary>
/// Runs one chapter's field script as a chain of steps, each guarded by FLG bits. Init sets the
/// starting roads, map, opening event, comic and partner state, and sets r_02_GameClear from a
/// treasure check. PreMove and Move look at the current field map and flags; a branch that starts
/// an event first sets its own FLG bit so it cannot fire again. EventEnd dispatches on the number
/// of the event that just finished, and from there it chains the next event, grants rewards,
/// reopens roads, or starts battles and mini-games. Flags set in one method are what the others
/// test, and that is how the chapter moves forward.
/// </summary>
public class ChapterR2
{
	/// <summary>
	/// The shop roads are set before the blanket FldInitSetRoadAllSet(STOP) call, and the
	/// ce001/no00x roads are set after it. Keep any new per-road call on the side of that call that
	/// matches the intent, because what the blanket call does to earlier settings is decided inside
	/// ChapterStub.
	/// </summary>
	public static void Init()
	{
		// r_02_GameClear is set only when treasure item 712 is held at init time. EventEnd reads
		// it in the r_02_010_i02 case to decide whether the box event runs.
		if (ChapterStub.CheickItemTreasureHave(712,1))
			ChapterStub.SetFlag((int)FLG.r_02_GameClear);

		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.ShopStart);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce004toShop);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No001toShop);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No003toShop);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No004toShop);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No005toShop);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No006toShopUp);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No006toShopDown);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No008toShop);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No009toShop);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No010toShop);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ea003toShopL);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ea003toShopR);
		ChapterStub.FldCloseDarkRamen();
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We001toShopM);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We001toShopR);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We003toShop);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We004toShop);
		ChapterStub.FldInitSetMap(FieldMap.eIdx.ce001);
		// Event 33031 is passed as a raw number cast to FLD_EVENT and is paired with the CATCH_R2
		// comic on the next line.
		ChapterStub.FldInitSetEvent((EventList.FLD_EVENT)33031);
		ChapterStub.FldInitSetComicEvent(FlashDef.IDX.CATCH_R2);
		ChapterStub.FldInitSetRoadAllSet(FieldMapJump.FLD_PASSAGE.STOP);
		// Both exits from ce001 start as STOPNAME. They are set again with the one-argument call
		// when event r_02_006 ends.
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toCe003, FieldMapJump.FLD_PASSAGE.STOPNAME);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toNo008, FieldMapJump.FLD_PASSAGE.STOPNAME);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No001toNo002);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No002toNo003);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No005toNo009);
		// No005toShop stays STOPNAME until event r_02_018 ends, and EventEnd reopens it there.
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No005toShop, FieldMapJump.FLD_PASSAGE.STOPNAME);
		// The partner is cleared here and set again when event r_02_006 ends.
		ChapterStub.PARTNER_RESET();
	}
	/// <summary>
	/// Checks run in order and the first match wins. The method returns true after starting an
	/// event or comic, and false when nothing fired.
	/// </summary>
	static public bool PreMove()
	{
		if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.no005)
		{
			// Ending the chapter on no005 takes two calls. Example: with r_02_018_i01 on, the
			// first call sets r_02_019 and queues event 33061 with comic COMIC_R2_03. The next
			// call on that map sets r_02_ChapterEnd and starts the chapter-end comic. Any call
			// after that falls through this block.
			if (ChapterStub.isFlagON((int)FLG.r_02_018_i01) && ChapterStub.isFlagOFF((int)FLG.r_02_019))
			{
				ChapterStub.SetFlag((int)FLG.r_02_019);
				ChapterStub.FldInitSetEvent((EventList.FLD_EVENT)33061);
				ChapterStub.EventToComicEvent(FlashDef.IDX.COMIC_R2_03);
				return true;
			}
			if (ChapterStub.isFlagON((int)FLG.r_02_019) && ChapterStub.isFlagOFF((int)FLG.r_02_ChapterEnd))
			{
				ChapterStub.SetFlag((int)FLG.r_02_ChapterEnd);
				ChapterStub.EventToComicEventChapterEnd(FlashDef.IDX.COMIC_R2_END);
				return true;
			}
		}
		// Fires once after R2_NEGA_01 is on. When the event ends, EventEnd grants treasure 724.
		if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.no008 && ChapterStub.isFlagON((int)FLG.R2_NEGA_01) && ChapterStub.isFlagOFF((int)FLG.r_02_007))
		{
			ChapterStub.SetFlag((int)FLG.r_02_007);
			ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_02_007);
			return true;
		}
		// r_02_itm01 is set only by the end of event r_02_itm01, which EventEnd queues ahead of
		// the battle that follows event r_02_009.
		if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.no009 && ChapterStub.isFlagON((int)FLG.r_02_itm01) && ChapterStub.isFlagOFF((int)FLG.r_02_010))
		{
			ChapterStub.SetFlag((int)FLG.r_02_010);
			ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_02_010);
			return true;
		}
		return false;
	}
	/// <summary>
	/// The food-tracking block runs on every call on any map and never returns. After it come the
	/// map-specific checks, which each return as soon as one fires.
	/// </summary>
	static public bool Move()
	{
		// While the w04 side step is open (w04b on, w04 off), this tracks whether food item 594 is
		// held. Gaining it sets w04c. Later, no longer holding it clears w04c and sets w04c_OFF,
		// and this method never resets w04c_OFF.
		if (ChapterStub.isFlagON((int)FLG.r_02_w04b) && ChapterStub.isFlagOFF((int)FLG.r_02_w04))
		{
			if (ChapterStub.isFlagOFF((int)FLG.r_02_w04c))
			{
				if (ChapterStub.CheickItemFoodHave(594, 1))
					ChapterStub.SetFlag((int)FLG.r_02_w04c);
			}
			else
			{
				if (!ChapterStub.CheickItemFoodHave(594, 1))
				{
					ChapterStub.SetFlag((int)FLG.r_02_w04c_OFF);
					ChapterStub.ResetFlag((int)FLG.r_02_w04c);
				}
			}
		}
		if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.ce001)
		{
			// The first Move call on ce001 always fires r_02_002, before any exit or scan check.
			if (ChapterStub.isFlagOFF((int)FLG.r_02_002))
			{
				ChapterStub.SetFlag((int)FLG.r_02_002);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_02_002);
				return true;
			}
			if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toCe003) || ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toNo008))
			{
				if (ChapterStub.isFlagOFF((int)FLG.r_02_002_i02) && ChapterStub.isFlagON((int)FLG.r_02_002) && ChapterStub.isFlagOFF((int)FLG.r_02_003))
				{
					ChapterStub.SetFlag((int)FLG.r_02_002_i02);
					ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_02_002_i02);
					return true;
				}
			}
			if (!ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toCe003) && !ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toNo008))
				ChapterStub.ResetFlag((int)FLG.r_02_002_i02);
			// Completing scan 135 sets r_02_003 and queues comic COMIC_R2_01 with event 33035.
			// Unlike the other branches, it returns false afterward.
			if (ChapterStub.isFlagOFF((int)FLG.r_02_003) && ChapterStub.isScanEnd(135))
			{
				ChapterStub.SetFlag((int)FLG.r_02_003);
				ChapterStub.FldInitSetEvent((EventList.FLD_EVENT)33035);
				ChapterStub.EventToComicEvent(FlashDef.IDX.COMIC_R2_01);
				return false;
			}
			// r_02_004 is set by EventEnd when event r_02_003 ends, so this branch follows that
			// event.
			if (ChapterStub.isFlagON((int)FLG.r_02_004) && ChapterStub.isFlagOFF((int)FLG.r_02_006))
			{
				ChapterStub.SetFlag((int)FLG.r_02_006);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_02_006);
				return true;
			}
		}
		// Runs only on ce003, inside the area given to isSquare, once both r_02_w01a and r_02_010
		// are on.
		if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.ce003 &&
			ChapterStub.isSquare(200,1000,800,1100) &&
			ChapterStub.isFlagON((int)FLG.r_02_w01a) &&
			ChapterStub.isFlagON((int)FLG.r_02_010) &&
			ChapterStub.isFlagOFF((int)FLG.r_02_010_i01))
		{
			ChapterStub.SetFlag((int)FLG.r_02_010_i01);
			ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_02_010_i01);
			return true;
		}
		if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.no003 &&
			ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No003toShop) &&
			ChapterStub.isFlagON((int)FLG.r_02_010) &&
			ChapterStub.isFlagOFF((int)FLG.r_02_010_i02))
		{
			ChapterStub.SetFlag((int)FLG.r_02_010_i02);
			// Event 16661 is passed as a raw number cast to FLD_EVENT.
			ChapterStub.MoveToEvent((EventList.FLD_EVENT)16661);
			return true;
		}
		if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.no008)
		{
			// Sets r_02_w02c once both NEGA flags are on, without starting anything. EventEnd's
			// r_02_w02a case reads it to choose the w02c branch.
			if (ChapterStub.isFlagON((int)FLG.R2_NEGA_01) && ChapterStub.isFlagON((int)FLG.R2_NEGA_02) && ChapterStub.isFlagOFF((int)FLG.r_02_w02c))
				ChapterStub.SetFlag((int)FLG.r_02_w02c);
			// r_02_w02 and the No008toNo009 road are both set when event r_02_w02c ends, so this
			// can only fire after that event.
			if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No008toNo009) && ChapterStub.isFlagON((int)FLG.r_02_w02) && ChapterStub.isFlagOFF((int)FLG.r_02_008))
			{
				ChapterStub.SetFlag((int)FLG.r_02_008);
				ChapterStub.MoveToEvent((EventList.FLD_EVENT)33041);
				return true;
			}
		}
		// Requires r_02_008, which is set when the branch above fires.
		if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.no009 && ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No005toNo009) && ChapterStub.isFlagON((int)FLG.r_02_008) && ChapterStub.isFlagOFF((int)FLG.r_02_009))
		{
			ChapterStub.SetFlag((int)FLG.r_02_009);
			ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_02_009);
			return true;
		}
		if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.no005)
		{
			// The first entry into No005toShop fires r_02_011. The next entry fires r_02_011_i01,
			// which starts the mini-game chain in EventEnd.
			if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No005toShop) && ChapterStub.isFlagOFF((int)FLG.r_02_011))
			{
				ChapterStub.SetFlag((int)FLG.r_02_011);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_02_011);
				return true;
			}
			if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No005toShop) && ChapterStub.isFlagON((int)FLG.r_02_011) && ChapterStub.isFlagOFF((int)FLG.r_02_011_i01))
			{
				ChapterStub.SetFlag((int)FLG.r_02_011_i01);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_02_011_i01);
				return true;
			}
			// r_02_017 is set when event r_02_017 ends, and that event's end also moves the player
			// to no005.
			if (ChapterStub.isFlagON((int)FLG.r_02_017) && ChapterStub.isFlagOFF((int)FLG.r_02_018))
			{
				ChapterStub.SetFlag((int)FLG.r_02_018);
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_02_018);
				return true;
			}
			// Entering by either route after r_02_018 fires r_02_018_i01, which PreMove needs to
			// begin the ending.
			if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No003toNo005) || ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.No005toNo009))
			{
				if (ChapterStub.isFlagON((int)FLG.r_02_018) && ChapterStub.isFlagOFF((int)FLG.r_02_018_i01))
				{
					ChapterStub.SetFlag((int)FLG.r_02_018_i01);
					ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_02_018_i01);
					return true;
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Reads the chosen keyword through choiceTbl[choice]. R2_C01_01 jumps to i05, which replays
	/// the same mini-game stage. R2_C01_02 jumps to i06, which leads on to r_02_012. Any other
	/// keyword returns false.
	/// </summary>
	static public bool EventChoiceR02_C01()
	{
		switch (EventManager.instance.choiceTbl[EventManager.instance.choice])
		{
		case KEYWORD_.KEYWORD_L.R2_C01_01:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_02_011_i05);
			return true;
		case KEYWORD_.KEYWORD_L.R2_C01_02:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_02_011_i06);
			return true;
		}
		return false;
	}
	/// <summary>
	/// Returns true after chaining another event with EventJump, or when EventObjectsLeave reports
	/// true. Otherwise it returns false after a break. For each `if (EventObjectsLeave()) return
	/// true;` line, the jump after it runs only on a call where EventObjectsLeave returns false.
	/// </summary>
	static public bool EventEnd()
	{
		switch ((EventList.FLD_EVENT)Global.GetFieldParam().EventNum)
		{
		case EventList.FLD_EVENT.FLD_EVENT_r_02_001:
			ChapterStub.SET_MAPJUMP(FieldMap.eIdx.ce001, 1080, 310, true);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_02_002:
			// NPC free talk is switched off here and switched back on when event r_02_006 ends.
			ChapterStub.FldSetCanNotNPCFreeTalk();
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_02_003:
			// Setting r_02_004 here is what lets Move fire r_02_006 on ce001.
			ChapterStub.SetFlag((int)FLG.r_02_004);
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_02_004);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_r_02_004:
			if (ChapterStub.EventObjectsLeave()) return true;
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_02_005);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_r_02_005:
			// Event 33038 is a raw number cast, queued together with comic COMIC_R2_02.
			ChapterStub.FldInitSetEvent((EventList.FLD_EVENT)33038);
			ChapterStub.EventToComicEvent(FlashDef.IDX.COMIC_R2_02);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_02_005_i01:
			ChapterStub.SET_MAPJUMP(FieldMap.eIdx.ce001, 1080, 310, false);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_02_006:
			// Reopens both ce001 exits, sets the partner, restores free talk and moves the chapter
			// progress counter up. This is the first of two FldCapterProgressInc calls, and the
			// second runs at the end of event r_02_010.
			ChapterStub.FldSetMailEvent(EventList.FLD_EVENT.FLD_EVENT_r_02_mail01);
			ChapterStub.SetMenuMapExcalmationFlg(FieldMap.eIdx.no005);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toCe003);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toNo008);
			ChapterStub.PARTNER_SET(PlayerParam.ePartnerType.Joshua);
			ChapterStub.FldSetCanNPCFreeTalk();
			ChapterStub.FldCapterProgressInc();
			ChapterStub.FldNoiseSymbolInit();
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_02_007:
			ChapterStub.SetItemTreasure(724);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_02_008:
			ChapterStub.SET_MAPJUMP(FieldMap.eIdx.no009, 130, 95, true);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_02_009:
			// The reward event r_02_itm01 is queued before the battle starts.
			ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_r_02_itm01);
			ChapterStub.EventToBattle(BattleParam.eBattleID.R2_SPB_01);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_02_010:
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce003toNo001);
			ChapterStub.FldCapterProgressInc();
			ChapterStub.FldNoiseSymbolInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_02_010_i02:
			// The box event runs only when r_02_GameClear (from Init) is on and
			// r_02_ChapterItem_01 is off. The box case sets ChapterItem_01, so it runs at most
			// once.
			if (ChapterStub.isFlagON((int)FLG.r_02_GameClear) && ChapterStub.isFlagOFF((int)FLG.r_02_ChapterItem_01))
			{
				if (ChapterStub.EventObjectsLeave()) return true;
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_02_box);
				return true;
			}
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_02_011_i01:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_02_011_i02);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_r_02_011_i02:
			// Either mini-game result event, i03 or i04, leads to the same choice prompt.
			ChapterStub.EventToMiniGameSetRound(EventList.FLD_EVENT.FLD_EVENT_r_02_011_i03, EventList.FLD_EVENT.FLD_EVENT_r_02_011_i04,BeBadge_SingleData.stage.MABSLA_YS_02);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_02_011_i03:
		case EventList.FLD_EVENT.FLD_EVENT_r_02_011_i04:
			// EventChoice2 takes the choice callback and three keywords, and its return value is
			// passed straight back to the caller.
			return ChapterStub.EventChoice2(EventChoiceR02_C01, KEYWORD_.KEYWORD_L.R2_C01_00, KEYWORD_.KEYWORD_L.R2_C01_01, KEYWORD_.KEYWORD_L.R2_C01_02);
		case EventList.FLD_EVENT.FLD_EVENT_r_02_011_i05:
			ChapterStub.EventToMiniGameSetRound(EventList.FLD_EVENT.FLD_EVENT_r_02_011_i03, EventList.FLD_EVENT.FLD_EVENT_r_02_011_i04,BeBadge_SingleData.stage.MABSLA_YS_02);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_02_011_i06:
			if (ChapterStub.EventObjectsLeave()) return true;
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_02_012);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_r_02_012:
			// Both results of this stage continue to r_02_015, so the outcome does not change the
			// path here.
			ChapterStub.EventToMiniGameSetRound(EventList.FLD_EVENT.FLD_EVENT_r_02_013, EventList.FLD_EVENT.FLD_EVENT_r_02_014,BeBadge_SingleData.stage.MABSLA_YS_01);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_02_013:
		case EventList.FLD_EVENT.FLD_EVENT_r_02_014:
			if (ChapterStub.EventObjectsLeave()) return true;
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_02_015);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_r_02_015:
			if (ChapterStub.EventObjectsLeave()) return true;
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_02_017);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_r_02_017:
			ChapterStub.SetFlag((int)FLG.r_02_017);
			ChapterStub.SET_MAPJUMP(FieldMap.eIdx.no005, 930, 890, false);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_02_018:
			// Reopens No005toShop, which Init left as STOPNAME, and grants the chapter rewards.
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No005toShop);
			ChapterStub.SetItemTreasure(780);
			ChapterStub.SetStockBadge(230);
			ChapterStub.SetStockBadge(229);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_02_019:
			if (ChapterStub.EventObjectsLeave()) return true;
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_02_020);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_r_02_020:
			ChapterStub.SET_MAPJUMP(FieldMap.eIdx.no005, 780, 460, false);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_02_w01a:
			ChapterStub.SetFlag((int)FLG.r_02_w01a);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_02_w02a:
			// r_02_w02c is set by Move on no008. Without it, the w02b event plays instead.
			if (ChapterStub.isFlagON((int)FLG.r_02_w02c))
			{
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_02_w02c);
				return true;
			}
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_02_w02b);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_r_02_w02b:
			// The flag test limits the NPC re-initialization to the first time w02b ends.
			if (ChapterStub.isFlagOFF((int)FLG.r_02_w02b))
			{
				ChapterStub.SetFlag((int)FLG.r_02_w02b);
				ChapterStub.FldEventNpcInit();
			}
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_02_w02c:
			ChapterStub.SetFlag((int)FLG.r_02_w02);
			ChapterStub.SetMasterBadge(253);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No008toNo009);
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_02_w03a:
			// Continues to w03b only after r_02_003; otherwise the event just ends.
			if (ChapterStub.isFlagON((int)FLG.r_02_003))
			{
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_02_w03b);
				return true;
			}
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_02_w03b:
			ChapterStub.SetFlag((int)FLG.r_02_w03b);
			// w03c runs only if the partner-equipment brand check passes. If it fails, only
			// r_02_w03b is set.
			if (ChapterStub.Fld_PartnerEquipSameBrandCheck(PlayerParam.ePartnerType.Joshua, PlayerParam.eBrandType.Dog))
			{
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_02_w03c);
				return true;
			}
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_02_w03c:
			// Both this case and w04c grant master badge 251.
			ChapterStub.SetFlag((int)FLG.r_02_w03);
			ChapterStub.SetFlag((int)FLG.r_02_w03c);
			ChapterStub.SetMasterBadge(251);
			ChapterStub.SetItemTreasure(641);
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_02_w04a:
			ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_02_w04b);
			return true;
		case EventList.FLD_EVENT.FLD_EVENT_r_02_w04b:
			ChapterStub.SetFlag((int)FLG.r_02_w04b);
			// Setting r_02_w04b here turns on Move's food tracking. w04c follows at once only if
			// food item 594 is already held.
			if (ChapterStub.CheickItemFoodHave(594, 1))
			{
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_02_w04c);
				return true;
			}
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_02_w04c:
			ChapterStub.SetFlag((int)FLG.r_02_w04);
			ChapterStub.SetFlag((int)FLG.r_02_w04c);
			ChapterStub.SetMasterBadge(251);
			ChapterStub.SetItemTreasure(629);
			// Opens No003toNo005, which is one of the two routes Move checks before firing
			// r_02_018_i01.
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.No003toNo005);
			ChapterStub.FldEventNpcInit();
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_02_itm01:
			ChapterStub.SetFlag((int)FLG.r_02_itm01);
			ChapterStub.SetMasterBadge(254);
			ChapterStub.SetStockBadge(86);
			ChapterStub.SetItemTreasure(725);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_02_box:
			ChapterStub.SetFlag((int)FLG.r_02_ChapterItem_01);
			// When equipment item 574 is already held, master badge 250 is given instead of a
			// second copy.
			if (ChapterStub.CheickItemEquipHave(574, 1))
				ChapterStub.SetMasterBadge(250);
			else
				ChapterStub.SetItemEquip(574);
			ChapterStub.FldEventNpcInit();
			break;
		}
		return false;
	}
	/// <summary>
	/// Each member is cast to int before it reaches ChapterStub, so the number, not the name, is
	/// what identifies the flag. Values run without gaps from 0 to 57, and each one is unique.
	/// </summary>
	public enum FLG
	{
		r_02_GameClear = 0,
		r_02_ChapterItem_01 = 1,
		r_02_ChapterItem_02 = 2,
		r_02_w02 = 3,
		r_02_w02b = 4,
		r_02_w03 = 5,
		r_02_w04 = 6,
		r_02_006 = 7,
		r_02_010 = 8,
		r_02_017 = 9,
		R2_NEGA_01 = 10,
		R2_NEGA_02 = 11,
		r_02_Bit_01 = 12,
		r_02_Bit_02 = 13,
		r_02_Bit_03 = 14,
		r_02_Bit_04 = 15,
		r_02_Bit_05 = 16,
		r_02_Bit_06 = 17,
		r_02_Bit_07 = 18,
		r_02_Bit_08 = 19,
		r_02_Bit_09 = 20,
		r_02_Bit_10 = 21,
		r_02_Bit_11 = 22,
		r_02_Bit_12 = 23,
		r_02_Bit_13 = 24,
		r_02_Bit_14 = 25,
		r_02_Bit_15 = 26,
		r_02_Bit_16 = 27,
		r_02_Bit_17 = 28,
		r_02_Bit_18 = 29,
		r_02_Bit_19 = 30,
		r_02_Bit_20 = 31,
		r_02_002 = 32,
		r_02_002_i02 = 33,
		r_02_003 = 34,
		r_02_007 = 35,
		r_02_008 = 36,
		r_02_009 = 37,
		r_02_010_i01 = 38,
		r_02_010_i02 = 39,
		r_02_011 = 40,
		r_02_011_i01 = 41,
		r_02_012 = 42,
		r_02_018 = 43,
		r_02_018_i01 = 44,
		r_02_w01a = 45,
		r_02_w02c = 46,
		r_02_w03b = 47,
		r_02_w03c = 48,
		r_02_itm01 = 49,
		r_02_001 = 50,
		r_02_004 = 51,
		r_02_019 = 52,
		r_02_ChapterEnd = 53,
		r_02_w03c_OFF = 54,
		r_02_w04b = 55,
		r_02_w04c = 56,
		r_02_w04c_OFF = 57,
	};
}
