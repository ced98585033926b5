/// <summary>
/// Runs one chapter's field scenario through flags read and written by ChapterStub, indexed by the
/// FLG enum. Init sets the starting map, first event and open roads. PreMove and Move inspect the
/// current map and fire at most one event per call, setting its guard flag before MoveToEvent and
/// returning true. EventEnd reacts to the event that just finished by setting flags, reopening
/// roads, chaining comics, battles or further events, and loading the noise tables. Flags set in
/// EventEnd gate later branches of Move and PreMove: r_07_itm01 lets mk002 fire r_07_005, and
/// r_07_005 then lets ce001 start the chapter-end comic.
/// </summary>
public class ChapterR7
{
	/// <summary>
	/// Members get their numbers from their order and are passed as int flag indices
	/// (r_07_GameClear is 0, r_07_ChapterItem_01 is 1), so inserting or reordering a member changes
	/// which flag every later name reads.
	/// </summary>
	public enum FLG : int
	{
		r_07_GameClear,
		r_07_ChapterItem_01,
		r_07_w01,
		r_07_w01b,
		r_07_w02,
		r_07_w02b,
		r_07_002_i01,
		r_07_002_i02,
		r_07_Bit_01,
		r_07_Bit_02,
		r_07_Bit_03,
		r_07_Bit_04,
		r_07_Bit_05,
		r_07_Bit_06,
		r_07_Bit_07,
		r_07_Bit_08,
		r_07_Bit_09,
		r_07_Bit_10,
		r_07_Bit_11,
		r_07_Bit_12,
		r_07_Bit_13,
		r_07_Bit_14,
		r_07_Bit_15,
		r_07_Bit_16,
		r_07_Bit_17,
		r_07_Bit_18,
		r_07_Bit_19,
		r_07_Bit_20,
		r_07_Bit_21,
		r_07_Bit_22,
		r_07_Bit_23,
		r_07_Bit_24,
		r_07_001_i01,
		r_07_001_i02,
		r_07_002,
		r_07_003,
		r_07_005,
		r_07_ChapterEnd,
		r_07_w01c,
		r_07_w02c,
		r_07_MK001_01,
		r_07_MK001_02,
		r_07_MK001_03,
		r_07_MK002_01,
		r_07_MK002_02,
		r_07_MK002_03,
		r_07_001_i03,
		r_07_001_i04,
		r_07_002_i05,
		We005toWe003_Enter,
		Mk002toMk014_Enter,
		Mk014toCe001_Jump,
		r_07_itm01,
		r_07_002_i06,
	};

	/// <summary>
	/// Each row passes four values to FixNoiseTbl; the first two columns match mk002_posTbl while
	/// the third runs 40 to 42 here and 43 to 45 there.
	/// </summary>
	public static readonly FieldNSymbolMgr.FixNoiseTbl[] mk001_posTbl = new FieldNSymbolMgr.FixNoiseTbl[]
	{
		new FieldNSymbolMgr.FixNoiseTbl(190,  440,  40, -1),
		new FieldNSymbolMgr.FixNoiseTbl(722,  380,  41, -1),
		new FieldNSymbolMgr.FixNoiseTbl(1522, 170,  42, -1)
	};

	public static readonly FieldNSymbolMgr.FixNoiseTbl[] mk002_posTbl = new FieldNSymbolMgr.FixNoiseTbl[]
	{
		new FieldNSymbolMgr.FixNoiseTbl(190,  440,  43, -1),
		new FieldNSymbolMgr.FixNoiseTbl(722,  380,  44, -1),
		new FieldNSymbolMgr.FixNoiseTbl(1522, 170,  45, -1)
	};

	/// <summary>
	/// The count comes from mk001_posTbl.Length, so a row added to that table is counted without
	/// editing this line; the list closes with an IMD_MAX row holding zeros and a null table, like
	/// FixNoiseDataR7_02.
	/// </summary>
	public static readonly FieldNSymbolMgr.FixNoiseData[] FixNoiseDataR7_01 = new FieldNSymbolMgr.FixNoiseData[]
	{
		new FieldNSymbolMgr.FixNoiseData(FieldMap.eIdx.mk001, 8, 8, mk001_posTbl.Length, mk001_posTbl),
		new FieldNSymbolMgr.FixNoiseData(FieldMap.eIdx.IMD_MAX, 0, 0, 0, null)
	};

	public static readonly FieldNSymbolMgr.FixNoiseData[] FixNoiseDataR7_02 = new FieldNSymbolMgr.FixNoiseData[]
	{
		new FieldNSymbolMgr.FixNoiseData(FieldMap.eIdx.mk002, 32, 32, mk002_posTbl.Length, mk002_posTbl),
		new FieldNSymbolMgr.FixNoiseData(FieldMap.eIdx.IMD_MAX, 0, 0, 0, null)
	};

	/// <summary>
	/// Opens the shop roads, sets map ce001 and first event r_07_004, then sets every road to STOP
	/// and reopens only the chapter route: Ce001 to Ce002, Ce002 to We001 and We004, We001 to We003
	/// and Mk001, We003 to We004 and We005.
	/// </summary>
	public static void Init()
	{
		if (ChapterStub.CheickItemTreasureHave(712, 1))
		{
			// Index 0 is FLG.r_07_GameClear, which EventEnd tests when r_07_001_i04 finishes to
			// decide whether to send the player to the chapter box.
			ChapterStub.SetFlag(0);
		}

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
		ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_r_07_004);
		ChapterStub.FldInitSetRoadAllSet(FieldMapJump.FLD_PASSAGE.STOP);

		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce001toCe002, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce002toWe001, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Ce002toWe004, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We001toWe003, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We001toMk001, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We003toWe004, FieldMapJump.FLD_PASSAGE.ALLPASS);
		ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We003toWe005, FieldMapJump.FLD_PASSAGE.ALLPASS);

		ChapterStub.FldInitSetComicEvent(FlashDef.IDX.CATCH_R7);
	}

	// フィールド操作前に呼ばれる処理
	public static bool PreMove()
	{
		// マップＮＯ（ケロパのへや）
		if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.ce001)
		{
			// r_07_ChapterEnd is set before the comic starts, so the ending plays only once even
			// though r_07_005 stays on.
			if (ChapterStub.isFlagON((int)FLG.r_07_005) && ChapterStub.isFlagOFF((int)FLG.r_07_ChapterEnd))
			{
				// ChapterClear
				ChapterStub.SetFlag((int)FLG.r_07_ChapterEnd);

				ChapterStub.EventToComicEventChapterEnd(FlashDef.IDX.COMIC_R7_END);
				return true;
			}
		}

		// マップＮＯ（みかん内３）
		if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.mk002)
		{
			// みかん内３で隠し階段に降りた
			if (ChapterStub.isFlagON((int)FLG.r_07_itm01) && ChapterStub.isFlagOFF((int)FLG.r_07_005))
			{
				// Setting r_07_005 first keeps this event from refiring on mk002 and also arms the
				// chapter-end branch for the next time the player is on ce001.
				ChapterStub.SetFlag((int)FLG.r_07_005);

				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_07_005);
				return true;
			}
		}

		// False tells the caller that no event was started.
		return false;
	}

	// フィールド移動後に呼ばれる処理
	public static bool Move()
	{
		if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.ce001)
		{
			if(ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toCe003)
				|| ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toCe004)
				|| ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toNo008))
			{
				// Arriving on ce001 by Ce003, Ce004 or No008 fires r_07_001_i01 while its flag is
				// off.
				if (ChapterStub.isFlagOFF((int)FLG.r_07_001_i01))
				{
					ChapterStub.SetFlag((int)FLG.r_07_001_i01);

					ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_07_001_i01);
					return true;
				}
			}

			// 一回顔出したら出さない
			if (!ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toCe003)
				&& !ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toCe004)
				&& !ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Ce001toNo008)
				&& ChapterStub.isFlagON((int)FLG.r_07_001_i01))
			{
				// Arriving by any other road clears the flag, so a later arrival through one of
				// the three roads fires r_07_001_i01 again.
				ChapterStub.ResetFlag((int)FLG.r_07_001_i01);
			}
		}


		// マップＮＯ（くりすた）
		if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.we001)
		{
			// This class never resets r_07_001_i02, so this event fires on the first visit to
			// we001 only.
			if (ChapterStub.isFlagOFF((int)FLG.r_07_001_i02))
			{
				ChapterStub.SetFlag((int)FLG.r_07_001_i02);

				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_07_001_i02);
				return true;
			}
		}

		// マップＮＯ（くりちら）
		if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.we003)
		{
			// みかん内に入る
			if (ChapterStub.isFlagOFF((int)FLG.r_07_001_i03))
			{
				// When this event ends, EventEnd sets We005toWe003_Enter and marks We003toWe005 as
				// STOPNAME until r_07_001_i04 ends.
				ChapterStub.SetFlag((int)FLG.r_07_001_i03);

				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_07_001_i03);
				return true;
			}
			// みかん内から出る(一度だけ発動)
			if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.We003toWe005))
			{
				// Needs the road entry plus both flags off; because We005toWe003_Enter is set when
				// r_07_001_i03 ends, r_07_001_i04 cannot fire until the player has entered we003
				// by another road.
				if(ChapterStub.isFlagOFF((int)FLG.We005toWe003_Enter) && ChapterStub.isFlagOFF((int)FLG.r_07_001_i04))
				{
					ChapterStub.SetFlag((int)FLG.r_07_001_i04);

					ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_07_001_i04);
					return true;
				}
			}
			if (!ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.We003toWe005)
				&& ChapterStub.isFlagON((int)FLG.We005toWe003_Enter))
			{
				// Example: i03 ends and sets the flag, an entry by another road clears it here,
				// then the next entry via We003toWe005 fires i04.
				ChapterStub.ResetFlag((int)FLG.We005toWe003_Enter);
			}
		}

		// マップＮＯ（みかん１）
		if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.mk001)
		{
			// Skipped once r_07_003 is on, so this opening event does not play after the hidden
			// stair stage.
			if (ChapterStub.isFlagOFF((int)FLG.r_07_002) && ChapterStub.isFlagOFF((int)FLG.r_07_003))
			{
				ChapterStub.SetFlag((int)FLG.r_07_002);

				// できるだけ「かくれた」の文字が重ならないように
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_07_002);
				return true;
			}
			// かげぶんしんの術バッジんぐ
			if (ChapterStub.isFlagON((int)FLG.r_07_w01) && ChapterStub.isFlagOFF((int)FLG.r_07_002_i06))
			{
				// r_07_w01 comes from the end of r_07_w01c, so this fires only after the mk001
				// hide-and-seek is cleared.
				ChapterStub.SetFlag((int)FLG.r_07_002_i06);

				// つごうのよい タイミング なし
				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_07_002_i06);
				return true;
			}
		}

		// マップＮＯ（みかん３）
		if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.mk002)
		{
			// すきおと登場イベント
			if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Mk002toMk003)
					&& ChapterStub.isFlagON((int)FLG.r_07_w02) && ChapterStub.isFlagOFF((int)FLG.r_07_002_i05))
			{
				// r_07_w02 comes from the end of r_07_w02c. When r_07_002_i05 ends, EventEnd sets
				// Mk002toMk014_Enter, which blocks the next branch.
				ChapterStub.SetFlag((int)FLG.r_07_002_i05);

				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_07_002_i05);
				return true;
			}

			// 隠し階段に入る
			if (ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Mk002toMk003)
					&& ChapterStub.isFlagON((int)FLG.r_07_002_i05)
					&& ChapterStub.isFlagOFF((int)FLG.Mk002toMk014_Enter)
					&& ChapterStub.isFlagOFF((int)FLG.r_07_003))
			{
				// Example: i05 ends and sets Mk002toMk014_Enter; an entry by another road clears
				// it; the next entry via Mk002toMk003 fires r_07_003.
				ChapterStub.SetFlag((int)FLG.r_07_003);

				ChapterStub.MoveToEvent(EventList.FLD_EVENT.FLD_EVENT_r_07_003);
				return true;
			}

			// 隠し階段を出る
			if (!ChapterStub.isMapJumpEnter(FieldMapJump.eRoad.Mk002toMk003)
					&& ChapterStub.isFlagON((int)FLG.r_07_002_i05)
					&& ChapterStub.isFlagON((int)FLG.Mk002toMk014_Enter))
			{
				ChapterStub.ResetFlag((int)FLG.Mk002toMk014_Enter);
			}
		}

		// マップＮＯ（みもりルーム）
		if (Global.GetFieldParam().FldMap == (int)FieldMap.eIdx.mk014)
		{
		}

		return false;
	}

	public static bool EventEnd()
	{
		// Dispatches on the finished event's number; cases that hand off through EventJump or
		// EventObjectsLeave return true, and the rest fall through to false.
		switch((EventList.FLD_EVENT)Global.GetFieldParam().EventNum)
		{
		case EventList.FLD_EVENT.FLD_EVENT_r_07_001:
			ChapterStub.FldSetMailEvent(EventList.FLD_EVENT.FLD_EVENT_r_07_mail01);
			break;
		case EventList.FLD_EVENT.FLD_EVENT_r_07_001_i02:
			ChapterStub.FldSetMailEvent(EventList.FLD_EVENT.FLD_EVENT_r_07_mail02);
			break;

		case EventList.FLD_EVENT.FLD_EVENT_r_07_002_i01:
			ChapterStub.SetFlag((int)FLG.r_07_002_i01);

			ChapterStub.FldEventNpcInit();
			break;

		case EventList.FLD_EVENT.FLD_EVENT_r_07_002_i02:
			ChapterStub.SetFlag((int)FLG.r_07_002_i02);

			ChapterStub.FldEventNpcInit();
			break;

		case EventList.FLD_EVENT.FLD_EVENT_r_07_002_i05:
			ChapterStub.SetFlag((int)FLG.Mk002toMk014_Enter);
			break;

		case EventList.FLD_EVENT.FLD_EVENT_r_07_003:
			// Chains the field event r_07_002_i05 and the comic COMIC_R7_02 after the hidden stair
			// event.
			ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_r_07_002_i05);
			ChapterStub.EventToComicEvent(FlashDef.IDX.COMIC_R7_02);
			break;

		case EventList.FLD_EVENT.FLD_EVENT_r_07_004:
			// r_07_004 is the first event set by Init; its end chains r_07_004_w01 with comic
			// COMIC_R7_01, and that event's end leads to battle R7_SPB_01.
			ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_r_07_004_w01);
			ChapterStub.EventToComicEvent(FlashDef.IDX.COMIC_R7_01);
			break;

		case EventList.FLD_EVENT.FLD_EVENT_r_07_004_w01:
			ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_ENENT_0415);
			ChapterStub.EventToBattle(BattleParam.eBattleID.R7_SPB_01);
			break;

		case EventList.FLD_EVENT.FLD_EVENT_r_07_005:
			// The partner is reset before r_07_005_w02 and comic COMIC_R7_03 are set up.
			ChapterStub.PARTNER_RESET();
			ChapterStub.FldInitSetEvent(EventList.FLD_EVENT.FLD_EVENT_r_07_005_w02);
			ChapterStub.EventToComicEvent(FlashDef.IDX.COMIC_R7_03);
			break;

		case EventList.FLD_EVENT.FLD_EVENT_r_07_006:
			// Jumps to ce001 with the values 1025, 295 and false.
			ChapterStub.SET_MAPJUMP(FieldMap.eIdx.ce001, 1025, 295, false);
			break;

		case EventList.FLD_EVENT.FLD_EVENT_r_07_001_i03:
			ChapterStub.SetFlag((int)FLG.We005toWe003_Enter);
			// STOPNAME holds until r_07_001_i04 ends, when the road is set back to ALLPASS.
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We003toWe005, FieldMapJump.FLD_PASSAGE.STOPNAME);

			break;

		case EventList.FLD_EVENT.FLD_EVENT_r_07_001_i04:
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.We003toWe005, FieldMapJump.FLD_PASSAGE.ALLPASS);

			// After a game clear the chapter box is offered only while r_07_ChapterItem_01 is off;
			// otherwise stock badge 2 is given here, just as the box case gives it.
			if (ChapterStub.isFlagON((int)FLG.r_07_GameClear) && ChapterStub.isFlagOFF((int)FLG.r_07_ChapterItem_01))
			{
				// 生存
				if (ChapterStub.EventObjectsLeave())
				{
					// While EventObjectsLeave returns true, this returns true without jumping to
					// the box event.
					return true;
				}
				// フラグ成立
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_07_box);

				// Skip over the rest of this function
				return true;
			}
			else
			{
				ChapterStub.SetStockBadge(2);
			}
			break;

		// ハウス学園長　かくれんぼ
		case EventList.FLD_EVENT.FLD_EVENT_r_07_w01a:
			// None of the three MK001 flags is set in this class; all three on leads to w01c,
			// anything less to w01b.
			if (ChapterStub.isFlagON((int)FLG.r_07_MK001_01) && ChapterStub.isFlagON((int)FLG.r_07_MK001_02) && ChapterStub.isFlagON((int)FLG.r_07_MK001_03))
			{
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_07_w01c);
				return true;
			}
			else
			{
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_07_w01b);
				return true;
			}

		case EventList.FLD_EVENT.FLD_EVENT_r_07_w01b:
			if (ChapterStub.isFlagOFF((int)FLG.r_07_w01b))
			{
				// Only the first w01b end loads FixNoiseDataR7_01 and reinitialises the noise
				// symbols; later ends do nothing here.
				ChapterStub.SetFlag((int)FLG.r_07_w01b);
				ChapterStub.FldSetFixNoiseDataTbl(FixNoiseDataR7_01);
				ChapterStub.FldNoiseSymbolInit();
			}
			break;

		case EventList.FLD_EVENT.FLD_EVENT_r_07_w01c:
			// r_07_w01 arms the r_07_002_i06 branch in Move; the road to mk002 opens and master
			// badge 252 and treasure 724 are granted.
			ChapterStub.SetFlag((int)FLG.r_07_w01);
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Mk001toMk002, FieldMapJump.FLD_PASSAGE.ALLPASS);

			ChapterStub.SetMasterBadge(252);
			ChapterStub.SetItemTreasure(724);

			ChapterStub.FldEventNpcInit();
			break;

		case EventList.FLD_EVENT.FLD_EVENT_r_07_w02a:
			// Same check as w01a, using the three MK002 flags.
			if (ChapterStub.isFlagON((int)FLG.r_07_MK002_01) && ChapterStub.isFlagON((int)FLG.r_07_MK002_02) && ChapterStub.isFlagON((int)FLG.r_07_MK002_03))
			{
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_07_w02c);
				return true;
			}
			else
			{
				ChapterStub.EventJump(EventList.FLD_EVENT.FLD_EVENT_r_07_w02b);
				return true;
			}

		case EventList.FLD_EVENT.FLD_EVENT_r_07_w02b:
			if (ChapterStub.isFlagOFF((int)FLG.r_07_w02b))
			{
				ChapterStub.SetFlag((int)FLG.r_07_w02b);
				// Loads FixNoiseDataR7_02 once, guarded by r_07_w02b just as w01b is by r_07_w01b.
				ChapterStub.FldSetFixNoiseDataTbl(FixNoiseDataR7_02);
				ChapterStub.FldNoiseSymbolInit();
			}
			break;

		case EventList.FLD_EVENT.FLD_EVENT_r_07_w02c:
			ChapterStub.SetFlag((int)FLG.r_07_w02);
			// r_07_w02 arms the r_07_002_i05 branch in Move; Mk002toMk003 becomes STOPNAME rather
			// than ALLPASS, and the grant repeats master badge 252 with treasure 725.
			ChapterStub.FldInitSetRoadStatus(FieldMapJump.eRoad.Mk002toMk003, FieldMapJump.FLD_PASSAGE.STOPNAME);

			ChapterStub.SetMasterBadge(252);
			ChapterStub.SetItemTreasure(725);

			ChapterStub.FldEventNpcInit();
			break;

		case EventList.FLD_EVENT.FLD_EVENT_r_07_itm01:
			// PreMove on mk002 reads this flag to fire r_07_005.
			ChapterStub.SetFlag((int)FLG.r_07_itm01);

			ChapterStub.SetMasterBadge(254);
			ChapterStub.SetMasterBadge(253);
			ChapterStub.SetStockBadge(69);
			break;

		// チャプターボックス
		case EventList.FLD_EVENT.FLD_EVENT_r_07_box:
			// 取得フラグ
			ChapterStub.SetFlag((int)FLG.r_07_ChapterItem_01);
			ChapterStub.SetStockBadge(2);

			// Holding equip 555 with count 1 gives master badge 250 instead of a second 555.
			if (ChapterStub.CheickItemEquipHave(555, 1))
			{
				ChapterStub.SetMasterBadge(250);
			}
			else
			{
				ChapterStub.SetItemEquip(555);
			}

			ChapterStub.FldEventNpcInit();
			break;
		}

		// Reached by every case that breaks and by any event not listed.
		return false;
	}
}
