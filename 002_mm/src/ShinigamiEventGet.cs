/// <summary>
/// Chooses the field event script for one of five touch quiz sequences. The constructor maps a
/// touch-text id to an EventMode by range, and that mode stays fixed for the object's life.
/// getEventInit returns the mode's opening script. getEvent turns each touch check result into an
/// EventList.FLD_EVENT, picking first, second or third variants by chapter flags, then fetches that
/// event's int array from EventList.cEventList. Check results with no mapping yield the END_ONLY
/// data.
/// </summary>
public class ShinigamiEventGet
{
	public enum EventMode
	{
		B3_D03_Q01,
		E5_D01_Q01,
		E5_D02_Q01,
		E5_D02_Q02,
		E5_D02_Q03
	}

	/// <summary>
	/// Derived once from the text id in the constructor and never recomputed; every lookup switches
	/// on it.
	/// </summary>
	private ShinigamiEventGet.EventMode mEventMode;

	public ShinigamiEventGet(TOUCH_TEXT.TOUCH_TEXTL inTextType)
	{
		this.mEventMode = this.getEventModeFromTextType(inTextType);
	}

	private ShinigamiEventGet.EventMode getEventModeFromTextType(TOUCH_TEXT.TOUCH_TEXTL inText)
	{
		// Ids below E5_D01_Q01_stop_first_touch match no range and keep this default of
		// B3_D03_Q01.
		ShinigamiEventGet.EventMode result = ShinigamiEventGet.EventMode.B3_D03_Q01;
		// The ranges rely on the TOUCH_TEXTL order E5_D01_Q01, E5_D02_Q01, E5_D02_Q02, E5_D02_Q03,
		// B3_D03_Q01. Each mode covers its own stop_first_touch id up to, but not including, the
		// next mode's. For example, an id equal to E5_D02_Q02_stop_first_touch, or any id after it
		// and before E5_D02_Q03_stop_first_touch, yields E5_D02_Q02.
		if (inText >= TOUCH_TEXT.TOUCH_TEXTL.E5_D01_Q01_stop_first_touch && inText < TOUCH_TEXT.TOUCH_TEXTL.E5_D02_Q01_stop_first_touch)
		{
			result = ShinigamiEventGet.EventMode.E5_D01_Q01;
		}
		else if (inText >= TOUCH_TEXT.TOUCH_TEXTL.E5_D02_Q01_stop_first_touch && inText < TOUCH_TEXT.TOUCH_TEXTL.E5_D02_Q02_stop_first_touch)
		{
			result = ShinigamiEventGet.EventMode.E5_D02_Q01;
		}
		else if (inText >= TOUCH_TEXT.TOUCH_TEXTL.E5_D02_Q02_stop_first_touch && inText < TOUCH_TEXT.TOUCH_TEXTL.E5_D02_Q03_stop_first_touch)
		{
			result = ShinigamiEventGet.EventMode.E5_D02_Q02;
		}
		else if (inText >= TOUCH_TEXT.TOUCH_TEXTL.E5_D02_Q03_stop_first_touch && inText < TOUCH_TEXT.TOUCH_TEXTL.B3_D03_Q01_stop_first_touch)
		{
			result = ShinigamiEventGet.EventMode.E5_D02_Q03;
		}
		else if (inText >= TOUCH_TEXT.TOUCH_TEXTL.B3_D03_Q01_stop_first_touch)
		{
			// This range is open-ended: every id from B3_D03_Q01_stop_first_touch upward belongs
			// to B3_D03_Q01.
			result = ShinigamiEventGet.EventMode.B3_D03_Q01;
		}
		return result;
	}

	public int[] getEvent(EventManager.TOUCHCHECK inTouchNextEvent)
	{
		// Two steps: the check result is first translated into an event id for the current mode,
		// then that id's data is fetched. Unmapped results come back as the END_ONLY entry.
		EventList.FLD_EVENT eventType = this.getEventType(inTouchNextEvent);
		return this.getEventData(eventType);
	}

	public int[] getEventInit()
	{
		// Pre-filled with the B3_D03_Q01 opening so that a mode value outside the five cases still
		// returns data; each named mode overwrites it.
		int[] result = this.getEventData(EventList.FLD_EVENT.FLD_EVENT_d03_q01);
		switch (this.mEventMode)
		{
		case ShinigamiEventGet.EventMode.E5_D01_Q01:
			result = this.getEventData(EventList.FLD_EVENT.FLD_EVENT_d01_q01);
			break;
		case ShinigamiEventGet.EventMode.E5_D02_Q01:
			result = this.getEventData(EventList.FLD_EVENT.FLD_EVENT_d02_q01);
			break;
		case ShinigamiEventGet.EventMode.E5_D02_Q02:
			result = this.getEventData(EventList.FLD_EVENT.FLD_EVENT_d02_q02);
			break;
		case ShinigamiEventGet.EventMode.E5_D02_Q03:
			result = this.getEventData(EventList.FLD_EVENT.FLD_EVENT_d02_q03);
			break;
		case ShinigamiEventGet.EventMode.B3_D03_Q01:
			result = this.getEventData(EventList.FLD_EVENT.FLD_EVENT_d03_q01);
			break;
		}
		return result;
	}

	private int[] getEventData(EventList.FLD_EVENT eventType)
	{
		// Indexes the shared table by the enum's integer value, so the order of FLD_EVENT must
		// match the order of cEventList entries, and an id past the table end throws
		// IndexOutOfRangeException. The caller receives the table's own array, so any change a
		// caller makes to it shows in the table.
		return EventList.cEventList[(int)eventType];
	}

	private EventList.FLD_EVENT getEventType(EventManager.TOUCHCHECK inTouchNextEvent)
	{
		// END_ONLY is the answer for NO, for check results not listed in a mode's switch, and for
		// a mode value matching no case.
		EventList.FLD_EVENT result = EventList.FLD_EVENT.END_ONLY;
		switch (this.mEventMode)
		{
		// Each mode block has the same shape and differs only in its event ids and flag numbers.
		// This one uses flag 44 for misses, 47 and 48 for moving, and 45 and 46 for standing
		// still.
		case ShinigamiEventGet.EventMode.E5_D01_Q01:
		{
			switch (inTouchNextEvent)
			{
			case EventManager.TOUCHCHECK.NO:
				return result;
			case EventManager.TOUCHCHECK.FAIL:
				// The second miss variant is chosen once flag 44 is on; with it off, the first
				// miss event is returned.
				if (ChapterStub.isFlagON(44))
				{
					return EventList.FLD_EVENT.FLD_EVENT_d01_q01_miss2;
				}
				return EventList.FLD_EVENT.FLD_EVENT_d01_q01_miss;
			// Fast movement has a single event, with no flag variants.
			case EventManager.TOUCHCHECK.FASTMOVEING:
				return EventList.FLD_EVENT.FLD_EVENT_d01_q01_fast;
			case EventManager.TOUCHCHECK.MOVEING:
				// Moving results walk a two-flag ladder: flag 47 off gives move, 47 on but 48 off
				// gives move2, and both on give move3. For example, 47 on and 48 off returns
				// FLD_EVENT_d01_q01_move2.
				if (ChapterStub.isFlagOFF(47))
				{
					return EventList.FLD_EVENT.FLD_EVENT_d01_q01_move;
				}
				if (ChapterStub.isFlagOFF(48))
				{
					return EventList.FLD_EVENT.FLD_EVENT_d01_q01_move2;
				}
				return EventList.FLD_EVENT.FLD_EVENT_d01_q01_move3;
			case EventManager.TOUCHCHECK.NOTMOVE:
				// The same ladder applies to standing still, using flag 45 and then flag 46.
				if (ChapterStub.isFlagOFF(45))
				{
					return EventList.FLD_EVENT.FLD_EVENT_d01_q01_stop;
				}
				if (ChapterStub.isFlagOFF(46))
				{
					return EventList.FLD_EVENT.FLD_EVENT_d01_q01_stop2;
				}
				return EventList.FLD_EVENT.FLD_EVENT_d01_q01_stop3;
			// Entering or leaving a judgment area maps one to one onto the in_ or out_ event of
			// that colour or the shrine, with no flag checks.
			case EventManager.TOUCHCHECK.JUDGMENTAREA_IN_WHITE:
				return EventList.FLD_EVENT.FLD_EVENT_d01_q01_in_W;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_IN_BLACK:
				return EventList.FLD_EVENT.FLD_EVENT_d01_q01_in_B;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_IN_SHRINE:
				return EventList.FLD_EVENT.FLD_EVENT_d01_q01_in_S;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_OUT_WHITE:
				return EventList.FLD_EVENT.FLD_EVENT_d01_q01_out_W;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_OUT_BLACK:
				return EventList.FLD_EVENT.FLD_EVENT_d01_q01_out_B;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_OUT_SHRINE:
				return EventList.FLD_EVENT.FLD_EVENT_d01_q01_out_S;
			// DECIDE results pick the event for the chosen white, black or shrine answer.
			case EventManager.TOUCHCHECK.DECIDE_WHITE:
				return EventList.FLD_EVENT.FLD_EVENT_d01_q01_WHITE;
			case EventManager.TOUCHCHECK.DECIDE_BLACK:
				return EventList.FLD_EVENT.FLD_EVENT_d01_q01_BLACK;
			case EventManager.TOUCHCHECK.DECIDE_SHRINE:
				return EventList.FLD_EVENT.FLD_EVENT_d01_q01_SHRINE;
			case EventManager.TOUCHCHECK.CHECK:
				return EventList.FLD_EVENT.FLD_EVENT_d01_q01_CHECK;
			default:
				return result;
			}
		}
		// Same shape as the block above, with flag 49 for misses, 52 and 53 for moving, and 50 and
		// 51 for standing still.
		case ShinigamiEventGet.EventMode.E5_D02_Q01:
		{
			switch (inTouchNextEvent)
			{
			case EventManager.TOUCHCHECK.NO:
				return result;
			case EventManager.TOUCHCHECK.FAIL:
				if (ChapterStub.isFlagON(49))
				{
					return EventList.FLD_EVENT.FLD_EVENT_d02_q01_miss2;
				}
				return EventList.FLD_EVENT.FLD_EVENT_d02_q01_miss;
			case EventManager.TOUCHCHECK.FASTMOVEING:
				return EventList.FLD_EVENT.FLD_EVENT_d02_q01_fast;
			case EventManager.TOUCHCHECK.MOVEING:
				if (ChapterStub.isFlagOFF(52))
				{
					return EventList.FLD_EVENT.FLD_EVENT_d02_q01_move;
				}
				if (ChapterStub.isFlagOFF(53))
				{
					return EventList.FLD_EVENT.FLD_EVENT_d02_q01_move2;
				}
				return EventList.FLD_EVENT.FLD_EVENT_d02_q01_move3;
			case EventManager.TOUCHCHECK.NOTMOVE:
				if (ChapterStub.isFlagOFF(50))
				{
					return EventList.FLD_EVENT.FLD_EVENT_d02_q01_stop;
				}
				if (ChapterStub.isFlagOFF(51))
				{
					return EventList.FLD_EVENT.FLD_EVENT_d02_q01_stop2;
				}
				return EventList.FLD_EVENT.FLD_EVENT_d02_q01_stop3;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_IN_WHITE:
				return EventList.FLD_EVENT.FLD_EVENT_d02_q01_in_W;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_IN_BLACK:
				return EventList.FLD_EVENT.FLD_EVENT_d02_q01_in_B;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_IN_SHRINE:
				return EventList.FLD_EVENT.FLD_EVENT_d02_q01_in_S;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_OUT_WHITE:
				return EventList.FLD_EVENT.FLD_EVENT_d02_q01_out_W;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_OUT_BLACK:
				return EventList.FLD_EVENT.FLD_EVENT_d02_q01_out_B;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_OUT_SHRINE:
				return EventList.FLD_EVENT.FLD_EVENT_d02_q01_out_S;
			case EventManager.TOUCHCHECK.DECIDE_WHITE:
				return EventList.FLD_EVENT.FLD_EVENT_d02_q01_WHITE;
			case EventManager.TOUCHCHECK.DECIDE_BLACK:
				return EventList.FLD_EVENT.FLD_EVENT_d02_q01_BLACK;
			case EventManager.TOUCHCHECK.DECIDE_SHRINE:
				return EventList.FLD_EVENT.FLD_EVENT_d02_q01_SHRINE;
			case EventManager.TOUCHCHECK.CHECK:
				return EventList.FLD_EVENT.FLD_EVENT_d02_q01_CHECK;
			default:
				return result;
			}
		}
		// Same shape, with flag 54 for misses, 57 and 58 for moving, and 55 and 56 for standing
		// still.
		case ShinigamiEventGet.EventMode.E5_D02_Q02:
		{
			switch (inTouchNextEvent)
			{
			case EventManager.TOUCHCHECK.NO:
				return result;
			case EventManager.TOUCHCHECK.FAIL:
				if (ChapterStub.isFlagON(54))
				{
					return EventList.FLD_EVENT.FLD_EVENT_d02_q02_miss2;
				}
				return EventList.FLD_EVENT.FLD_EVENT_d02_q02_miss;
			case EventManager.TOUCHCHECK.FASTMOVEING:
				return EventList.FLD_EVENT.FLD_EVENT_d02_q02_fast;
			case EventManager.TOUCHCHECK.MOVEING:
				if (ChapterStub.isFlagOFF(57))
				{
					return EventList.FLD_EVENT.FLD_EVENT_d02_q02_move;
				}
				if (ChapterStub.isFlagOFF(58))
				{
					return EventList.FLD_EVENT.FLD_EVENT_d02_q02_move2;
				}
				return EventList.FLD_EVENT.FLD_EVENT_d02_q02_move3;
			case EventManager.TOUCHCHECK.NOTMOVE:
				if (ChapterStub.isFlagOFF(55))
				{
					return EventList.FLD_EVENT.FLD_EVENT_d02_q02_stop;
				}
				if (ChapterStub.isFlagOFF(56))
				{
					return EventList.FLD_EVENT.FLD_EVENT_d02_q02_stop2;
				}
				return EventList.FLD_EVENT.FLD_EVENT_d02_q02_stop3;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_IN_WHITE:
				return EventList.FLD_EVENT.FLD_EVENT_d02_q02_in_W;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_IN_BLACK:
				return EventList.FLD_EVENT.FLD_EVENT_d02_q02_in_B;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_IN_SHRINE:
				return EventList.FLD_EVENT.FLD_EVENT_d02_q02_in_S;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_OUT_WHITE:
				return EventList.FLD_EVENT.FLD_EVENT_d02_q02_out_W;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_OUT_BLACK:
				return EventList.FLD_EVENT.FLD_EVENT_d02_q02_out_B;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_OUT_SHRINE:
				return EventList.FLD_EVENT.FLD_EVENT_d02_q02_out_S;
			case EventManager.TOUCHCHECK.DECIDE_WHITE:
				return EventList.FLD_EVENT.FLD_EVENT_d02_q02_WHITE;
			case EventManager.TOUCHCHECK.DECIDE_BLACK:
				return EventList.FLD_EVENT.FLD_EVENT_d02_q02_BLACK;
			case EventManager.TOUCHCHECK.DECIDE_SHRINE:
				return EventList.FLD_EVENT.FLD_EVENT_d02_q02_SHRINE;
			case EventManager.TOUCHCHECK.CHECK:
				return EventList.FLD_EVENT.FLD_EVENT_d02_q02_CHECK;
			default:
				return result;
			}
		}
		// Same shape, with flag 59 for misses, 62 and 63 for moving, and 60 and 61 for standing
		// still.
		case ShinigamiEventGet.EventMode.E5_D02_Q03:
		{
			switch (inTouchNextEvent)
			{
			case EventManager.TOUCHCHECK.NO:
				return result;
			case EventManager.TOUCHCHECK.FAIL:
				if (ChapterStub.isFlagON(59))
				{
					return EventList.FLD_EVENT.FLD_EVENT_d02_q03_miss2;
				}
				return EventList.FLD_EVENT.FLD_EVENT_d02_q03_miss;
			case EventManager.TOUCHCHECK.FASTMOVEING:
				return EventList.FLD_EVENT.FLD_EVENT_d02_q03_fast;
			case EventManager.TOUCHCHECK.MOVEING:
				if (ChapterStub.isFlagOFF(62))
				{
					return EventList.FLD_EVENT.FLD_EVENT_d02_q03_move;
				}
				if (ChapterStub.isFlagOFF(63))
				{
					return EventList.FLD_EVENT.FLD_EVENT_d02_q03_move2;
				}
				return EventList.FLD_EVENT.FLD_EVENT_d02_q03_move3;
			case EventManager.TOUCHCHECK.NOTMOVE:
				if (ChapterStub.isFlagOFF(60))
				{
					return EventList.FLD_EVENT.FLD_EVENT_d02_q03_stop;
				}
				if (ChapterStub.isFlagOFF(61))
				{
					return EventList.FLD_EVENT.FLD_EVENT_d02_q03_stop2;
				}
				return EventList.FLD_EVENT.FLD_EVENT_d02_q03_stop3;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_IN_WHITE:
				return EventList.FLD_EVENT.FLD_EVENT_d02_q03_in_W;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_IN_BLACK:
				return EventList.FLD_EVENT.FLD_EVENT_d02_q03_in_B;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_IN_SHRINE:
				return EventList.FLD_EVENT.FLD_EVENT_d02_q03_in_S;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_OUT_WHITE:
				return EventList.FLD_EVENT.FLD_EVENT_d02_q03_out_W;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_OUT_BLACK:
				return EventList.FLD_EVENT.FLD_EVENT_d02_q03_out_B;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_OUT_SHRINE:
				return EventList.FLD_EVENT.FLD_EVENT_d02_q03_out_S;
			case EventManager.TOUCHCHECK.DECIDE_WHITE:
				return EventList.FLD_EVENT.FLD_EVENT_d02_q03_WHITE;
			case EventManager.TOUCHCHECK.DECIDE_BLACK:
				return EventList.FLD_EVENT.FLD_EVENT_d02_q03_BLACK;
			case EventManager.TOUCHCHECK.DECIDE_SHRINE:
				return EventList.FLD_EVENT.FLD_EVENT_d02_q03_SHRINE;
			case EventManager.TOUCHCHECK.CHECK:
				return EventList.FLD_EVENT.FLD_EVENT_d02_q03_CHECK;
			default:
				return result;
			}
		}
		// Same shape, with flag 43 for misses, 46 and 47 for moving, and 44 and 45 for standing
		// still. These numbers are one lower than E5_D01_Q01's and share 44 to 47 with it.
		case ShinigamiEventGet.EventMode.B3_D03_Q01:
		{
			switch (inTouchNextEvent)
			{
			case EventManager.TOUCHCHECK.NO:
				return result;
			case EventManager.TOUCHCHECK.FAIL:
				if (ChapterStub.isFlagON(43))
				{
					return EventList.FLD_EVENT.FLD_EVENT_d03_q01_miss2;
				}
				return EventList.FLD_EVENT.FLD_EVENT_d03_q01_miss;
			case EventManager.TOUCHCHECK.FASTMOVEING:
				return EventList.FLD_EVENT.FLD_EVENT_d03_q01_fast;
			case EventManager.TOUCHCHECK.MOVEING:
				if (ChapterStub.isFlagOFF(46))
				{
					return EventList.FLD_EVENT.FLD_EVENT_d03_q01_move;
				}
				if (ChapterStub.isFlagOFF(47))
				{
					return EventList.FLD_EVENT.FLD_EVENT_d03_q01_move2;
				}
				return EventList.FLD_EVENT.FLD_EVENT_d03_q01_move3;
			case EventManager.TOUCHCHECK.NOTMOVE:
				if (ChapterStub.isFlagOFF(44))
				{
					return EventList.FLD_EVENT.FLD_EVENT_d03_q01_stop;
				}
				if (ChapterStub.isFlagOFF(45))
				{
					return EventList.FLD_EVENT.FLD_EVENT_d03_q01_stop2;
				}
				return EventList.FLD_EVENT.FLD_EVENT_d03_q01_stop3;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_IN_WHITE:
				return EventList.FLD_EVENT.FLD_EVENT_d03_q01_in_W;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_IN_BLACK:
				return EventList.FLD_EVENT.FLD_EVENT_d03_q01_in_B;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_IN_SHRINE:
				return EventList.FLD_EVENT.FLD_EVENT_d03_q01_in_S;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_OUT_WHITE:
				return EventList.FLD_EVENT.FLD_EVENT_d03_q01_out_W;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_OUT_BLACK:
				return EventList.FLD_EVENT.FLD_EVENT_d03_q01_out_B;
			case EventManager.TOUCHCHECK.JUDGMENTAREA_OUT_SHRINE:
				return EventList.FLD_EVENT.FLD_EVENT_d03_q01_out_S;
			case EventManager.TOUCHCHECK.DECIDE_WHITE:
				return EventList.FLD_EVENT.FLD_EVENT_d03_q01_WHITE;
			case EventManager.TOUCHCHECK.DECIDE_BLACK:
				return EventList.FLD_EVENT.FLD_EVENT_d03_q01_BLACK;
			case EventManager.TOUCHCHECK.DECIDE_SHRINE:
				return EventList.FLD_EVENT.FLD_EVENT_d03_q01_SHRINE;
			case EventManager.TOUCHCHECK.CHECK:
				return EventList.FLD_EVENT.FLD_EVENT_d03_q01_CHECK;
			default:
				return result;
			}
		}
		}
		// Reached only when mEventMode holds none of the five values.
		return result;
	}
}
