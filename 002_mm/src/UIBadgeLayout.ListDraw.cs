/*
 * Draws a four-column scrolling grid of badges, a dragged floating badge and a fading scrollbar.
 * Mb_Work.mode picks which of the two lists in Mb_Work is shown. mItemListTop picks which entries
 * fill the pooled sprite slots, and each slot is placed from itemxpos/itemypos, the leftover pixel
 * offset within a row and the sideways slide mItemScrollPos. While mItemScrollDir is set, the
 * current list slides out and the other list slides in through the spare slots. When the slide
 * finishes, the mode flips and the list's scroll, drag and touch state is cleared. mItemIconID
 * caches each slot's displayed number, so label text is rebuilt only when that number changes.
 */
using UnityEngine;

public partial class UIBadgeLayout : MonoBehaviour
{
	/// <summary>
	/// Meant to run once per frame. The mode-switch slide and the scrollbar fade both advance by
	/// Time.deltaTime here, so they stop moving whenever this is not called.
	/// </summary>
	void badgelistdraw()
	{
		// Added to the depth of every list and scrollbar sprite. Overlays subtract 0.0001 or 0.001
		// more, which keeps them at a fixed depth relative to the badge icon under them.
		float scrjudge = 0.2f;

		// The slide runs at 3000 units per second. It ends once it passes 432: 384 plus 48.
		if (mItemScrollDir != 0)
		{
			mItemScrollPos += 3000f * Time.deltaTime;
			if (mItemScrollPos > 384f + 48f)
			{
				mItemScrollDir = 0;
				mItemScrollPos = 0f;
				// The mode toggles between 0 and 1. The per-slot cache and all scroll, drag and
				// touch state are then cleared so the new list starts at its top with fresh
				// labels.
				Mb_Work.mode = (ushort)(Mb_Work.mode == 0 ? 1 : 0);
				for (int i = 0; i < cItemIconListNum; i++)
				{
					mItemIconID[i] = 0;
				}
				mOnAnimation = false;
				mItemListTop = 0f;
				mItemListYofs = 0f;
				mItemListDrugOfs = 0f;
				mItemListDrugf = false;
				mItemListTopBack = 0f;
				mItemStaycount = 0f;
				mItemDrugNo = -1;
				mItemOnDrugging = false;
				mUITouch.ResetState();
				mScrollDir = 0;
			}
		}

		// Rows are 120 high and hold 4 badges. For example, mItemListTop = 250 gives ofsno = 2*4 =
		// 8 and ofsy = 10. Negative tops give negative values, because the int cast and % keep the
		// sign: -130 gives ofsno = -4 and ofsy = -10.
		int ofsno = ((int)(mItemListTop / 120f)) * 4;
		float ofsy = (int)mItemListTop % 120;

		int i4 = 0;
		// Cursor sprites and every overlay are hidden first. Only slots that are filled below are
		// shown again, so slots left empty by a shorter list do not keep stale overlays.
		if (!isSetUseCursor)
		{
			for (int i = 0; i < 4; i++)
			{
				CursorSpr[i].Hide(true);
			}
		}
		for (int i = 0; i < cItemIconListNum; i++)
		{
			levellist_spr[i].Hide(true);
			expplate_spr[i].Hide(true);
			leveltext[i].Hide(true);
			expbar_spr[i].Hide(true);
		}

		// At the top, or pulled past it, the data index is i4 + ofsno + tuki. This always comes
		// out to just i4, because tuki cancels ofsno once it reaches -4 or below. The rows are
		// instead pushed down by tuki/4 extra rows. They start at itemypos[1], so itemypos[0]
		// stays empty.
		if (ofsno <= 0)
		{
			int x = 0;
			int y = 0;
			int tuki = 0;
			if (-ofsno >= 4)
			{
				tuki = -ofsno;
			}

			i4 = y * 4 + x;
			while (i4 < 0)
			{
				i4 += 4;
				y++;
			}
			if (Mb_Work.mode == 0)
			{
				// An entry whose id is 0xFFFF ends the list. The slot bound FLG_BAR_DRAG2 applies
				// to i4 + tuki, so pulling down further leaves fewer slots for entries.
				while (Mb_Work.stkLst[i4 + ofsno + tuki].id != 0xFFFF && i4 + tuki < FLG_BAR_DRAG2 && i4 + ofsno + tuki < 256)
				{
					badgelist_spr[i4].PlayAnim(Mb_Work.stkLst[i4 + ofsno + tuki].grpID);
					badgelist_spr[i4].transform.position = calcoffset(new Vector3(
						 (float)itemxpos[x] + mItemScrollPos * (float)mItemScrollDir + 12f,
						 (float)itemypos[y + 1 + (int)(tuki / 4)] - ofsy + 12f,
						 item_distance + scrjudge));
					badgelist_spr[i4].Hide(false);
					levellist_spr[i4].transform.position = calcoffset(new Vector3(
						 (float)itemxpos[x] + mItemScrollPos * (float)mItemScrollDir + 44f,
						 (float)itemypos[y + 1 + (int)(tuki / 4)] - ofsy + lpofsy,
						 item_distance + scrjudge - 0.0001f));
					levellist_spr[i4].Hide(false);
					expplate_spr[i4].transform.position = calcoffset(new Vector3(
						 (float)itemxpos[x] + mItemScrollPos * (float)mItemScrollDir + 6f,
						 (float)itemypos[y + 1 + (int)(tuki / 4)] - ofsy + lbofsy,
						 item_distance + scrjudge - 0.0001f));
					expplate_spr[i4].PlayAnim(9);
					expplate_spr[i4].Hide(false);
					expbar_spr[i4].transform.position = calcoffset(new Vector3(
						 (float)itemxpos[x] + mItemScrollPos * (float)mItemScrollDir + 8f,
						 (float)itemypos[y + 1 + (int)(tuki / 4)] - ofsy + 110f,
						 item_distance + scrjudge - 0.001f));
					// A badge at max level, or whose bp has reached bpMax, gets a full orange bar.
					// Otherwise the bar's x scale is the fraction between bpMin and bpMax: with
					// bpMin 100, bpMax 300 and bpNow 150, the scale is 50/200 = 0.25.
					if (Mb_Work.stkLst[i4 + ofsno + tuki].nowLv == Mb_Work.stkLst[i4 + ofsno + tuki].maxLV || Mb_Work.stkLst[i4 + ofsno + tuki].bpNow >= Mb_Work.stkLst[i4 + ofsno + tuki].bpMax)
					{
						expbar_spr[i4].transform.localScale = new Vector3(1f, 1f, 1f);
						expbar_spr[i4].SetColor(Col_Orange);
					}
					else
					{
						int ff = i4 + ofsno + tuki;
						expbar_spr[i4].transform.localScale = new Vector3(((float)Mb_Work.stkLst[ff].bpNow - (float)Mb_Work.stkLst[ff].bpMin) / ((float)Mb_Work.stkLst[ff].bpMax - (float)Mb_Work.stkLst[ff].bpMin), 1f, 1f);
						expbar_spr[i4].SetColor(Col_White);
					}
					expbar_spr[i4].Hide(false);
					int t = Mb_Work.stkLst[i4 + ofsno + tuki].nowLv;
					// The label is rewritten only when this slot's cached value differs. Resetting
					// the cache on a mode switch forces the labels to be rebuilt.
					if (mItemIconID[i4] != t)
					{
						leveltext[i4].Text = "[#FFFFFF]"+t.ToString();
						mItemIconID[i4] = (ushort)t;
					}
					leveltext[i4].transform.position = calcoffset(new Vector3(
						 (float)itemxpos[x] + mItemScrollPos * (float)mItemScrollDir + 44f + 64f - mainframe_distance + 4f,
						 (float)itemypos[y + 1 + (int)(tuki / 4)] - ofsy + lpofsy + 2f - 8f + mTextYoffset,
						 item_distance + scrjudge - 0.001f));
					leveltext[i4].Hide(false);
					if (!isSetUseCursor)
					{
						// The cursor follows the selected entry here only when SetCursorMode
						// matches the mode being shown.
						if (mItemSelNo == (ofsno + i4 + tuki) && SetCursorMode == Mb_Work.mode)
						{
							setcursorpos(new Vector3((float)itemxpos[x] + mItemScrollPos * (float)mItemScrollDir,
								(float)itemypos[y + 1 + (int)(tuki / 4)] - ofsy,
								item_distance + scrjudge - RepeatCount));
						}
					}
					// Moves to the next column, wrapping to a new row after four. i4 is recomputed
					// from x and y, so after the loop it counts the slots that were used.
					x++;
					if (x >= 4)
					{
						x = 0;
						y++;
					}
					i4 = y * 4 + x;
				}
			}
			else
			{
				// The mode 1 list shows each badge's num as a yellow label on the expplate sprite.
				// It has no level plate or exp bar, and its length is bounded by MSTBDG_MAX
				// instead of 256.
				while (Mb_Work.mstLst[i4 + ofsno + tuki].id != 0xFFFF && i4 + tuki < FLG_BAR_DRAG2 && i4 + ofsno + tuki < MSTBDG_MAX)
				{
					badgelist_spr[i4].PlayAnim(Mb_Work.mstLst[i4 + ofsno + tuki].grpID);
					badgelist_spr[i4].transform.position = calcoffset(new Vector3(
						 (float)itemxpos[x] + mItemScrollPos * (float)mItemScrollDir + 12f,
						 (float)itemypos[y + 1 + (int)(tuki / 4)] - ofsy + 12f,
						 item_distance + scrjudge));
					badgelist_spr[i4].Hide(false);
					expplate_spr[i4].transform.position = calcoffset(new Vector3(
						 (float)itemxpos[x]  + mItemScrollPos * (float)mItemScrollDir + 14f + 12f,
						 (float)itemypos[y + 1 + (int)(tuki / 4)] - ofsy + lnofsy,
						 item_distance + scrjudge - 0.0001f));
					expplate_spr[i4].PlayAnim(isJP ? 28 : 29);
					expplate_spr[i4].Hide(false);
					int t = Mb_Work.mstLst[i4 + ofsno + tuki].num;
					if (mItemIconID[i4] != t)
					{
						leveltext[i4].Text = "[#FFFF00]"+t.ToString();
						mItemIconID[i4] = (ushort)t;
					}
					leveltext[i4].transform.position = calcoffset(new Vector3(
						 (float)itemxpos[x] + mItemScrollPos * (float)mItemScrollDir + 44f + 56f + 8f - 28f - 4f,
						 (float)itemypos[y + 1 + (int)(tuki / 4)] - ofsy + lnofsy + 4f - 8f - 2f + mTextYoffset,
						 item_distance + scrjudge - 0.001f));
					leveltext[i4].Hide(false);
					if (!isSetUseCursor)
					{
						if (mItemSelNo == (i4 + ofsno + tuki) && SetCursorMode == Mb_Work.mode)
						{
							setcursorpos(new Vector3((float)itemxpos[x] + mItemScrollPos * (float)mItemScrollDir,
								(float)itemypos[y + 1 + (int)(tuki / 4)] - ofsy,
								item_distance + scrjudge - RepeatCount));
						}
					}
					x++;
					if (x >= 4)
					{
						x = 0;
						y++;
					}
					i4 = y * 4 + x;
				}
			}
		}
		else
		{
			// When scrolled down, drawing starts one row earlier: entry ofsno - 4 goes to row
			// itemypos[0]. This fills the partly visible row above the view, and up to 20 slots
			// (five rows) are drawn.
			int x = 0;
			int y = 0;
			i4 = y * 4 + x;
			if (Mb_Work.mode == 0)
			{
				while (i4 < 20 && i4 + ofsno - 4 < 256)
				{
					// The sentinel test sits inside the loop, after the bounds in the while
					// condition. This way an index of 256 or more is never read.
					if (Mb_Work.stkLst[i4 + ofsno - 4].id == 0xFFFF) break;
					badgelist_spr[i4].PlayAnim(Mb_Work.stkLst[i4 + ofsno - 4].grpID);
					badgelist_spr[i4].transform.position = calcoffset(new Vector3(
						 (float)itemxpos[x] + mItemScrollPos * (float)mItemScrollDir + 12f,
						 (float)itemypos[y] - ofsy + 12f,
						 item_distance + scrjudge));
					badgelist_spr[i4].Hide(false);
					levellist_spr[i4].transform.position = calcoffset(new Vector3(
						 (float)itemxpos[x] + mItemScrollPos * (float)mItemScrollDir + 44f,
						 (float)itemypos[y] - ofsy + lpofsy,
						 item_distance + scrjudge - 0.0001f));
					levellist_spr[i4].Hide(false);
					expplate_spr[i4].transform.position = calcoffset(new Vector3(
						 (float)itemxpos[x] + mItemScrollPos * (float)mItemScrollDir + 6f,
						 (float)itemypos[y] - ofsy + lbofsy,
						 item_distance + scrjudge - 0.0001f));
					expplate_spr[i4].PlayAnim(9);
					expplate_spr[i4].Hide(false);
					expbar_spr[i4].transform.position = calcoffset(new Vector3(
						 (float)itemxpos[x] + mItemScrollPos * (float)mItemScrollDir + 8f,
						 (float)itemypos[y] - ofsy + 110f,
						 item_distance + scrjudge - 0.001f));
					if (Mb_Work.stkLst[i4 + ofsno - 4].nowLv == Mb_Work.stkLst[i4 + ofsno - 4].maxLV || Mb_Work.stkLst[i4 + ofsno - 4].bpNow >= Mb_Work.stkLst[i4 + ofsno - 4].bpMax)
					{
						expbar_spr[i4].transform.localScale = new Vector3(1f, 1f, 1f);
						expbar_spr[i4].SetColor(Col_Orange);
					}
					else
					{
						int ff = i4 + ofsno - 4;
						expbar_spr[i4].transform.localScale = new Vector3(((float)Mb_Work.stkLst[ff].bpNow - (float)Mb_Work.stkLst[ff].bpMin) / ((float)Mb_Work.stkLst[ff].bpMax - (float)Mb_Work.stkLst[ff].bpMin), 1f, 1f);
						expbar_spr[i4].SetColor(Col_White);
					}
					expbar_spr[i4].Hide(false);
					int t = Mb_Work.stkLst[i4 + ofsno - 4].nowLv;
					if (mItemIconID[i4] != t)
					{
						leveltext[i4].Text = "[#FFFFFF]"+t.ToString();
						mItemIconID[i4] = (ushort)t;
					}
					leveltext[i4].transform.position = calcoffset(new Vector3(
						 (float)itemxpos[x] + mItemScrollPos * (float)mItemScrollDir + 44f + 64f - mainframe_distance + 4f,
						 (float)itemypos[y] - ofsy + lpofsy + 2f - 8f + mTextYoffset,
						 item_distance + scrjudge - 0.001f));
					leveltext[i4].Hide(false);
					if (!isSetUseCursor)
					{
						// Unlike the top-of-list branch, this cursor test does not compare
						// SetCursorMode with the mode.
						if (mItemSelNo == (ofsno + i4 - 4))
						{
							setcursorpos(new Vector3((float)itemxpos[x] + mItemScrollPos * (float)mItemScrollDir,
								(float)itemypos[y] - ofsy,
								item_distance + scrjudge - RepeatCount));
						}
					}
					x++;
					if (x >= 4)
					{
						x = 0;
						y++;
					}
					i4 = y * 4 + x;
				}
			}
			else
			{
				while (i4 < 20 && i4 + ofsno - 4 < MSTBDG_MAX)
				{
					if (Mb_Work.mstLst[i4 + ofsno - 4].id == 0xFFFF) break;
					badgelist_spr[i4].PlayAnim(Mb_Work.mstLst[i4 + ofsno - 4].grpID);
					badgelist_spr[i4].transform.position = calcoffset(new Vector3(
						 (float)itemxpos[x] + mItemScrollPos * (float)mItemScrollDir + 12f,
						 (float)itemypos[y] - ofsy + 12f,
						 item_distance + scrjudge));
					badgelist_spr[i4].Hide(false);
					expplate_spr[i4].transform.position = calcoffset(new Vector3(
						 (float)itemxpos[x] + mItemScrollPos * (float)mItemScrollDir + 14f + 12f,
						 (float)itemypos[y] - ofsy + lnofsy,
						 item_distance + scrjudge - 0.0001f));
					expplate_spr[i4].PlayAnim(isJP ? 28 : 29);
					expplate_spr[i4].Hide(false);
					int t = Mb_Work.mstLst[i4 + ofsno - 4].num;
					if (mItemIconID[i4] != t)
					{
						leveltext[i4].Text = "[#FFFF00]"+t.ToString();
						mItemIconID[i4] = (ushort)t;
					}
					leveltext[i4].transform.position = calcoffset(new Vector3(
						 (float)itemxpos[x] + mItemScrollPos * (float)mItemScrollDir + 44f + 56f + 8f - 28f - 4f,
						 (float)itemypos[y] - ofsy + lnofsy + 4f - 8f - 2f + mTextYoffset,
						 item_distance + scrjudge - 0.001f));
					leveltext[i4].Hide(false);
					if (!isSetUseCursor)
					{
						if (mItemSelNo == (i4 + ofsno - 4))
						{
							setcursorpos(new Vector3((float)itemxpos[x] + mItemScrollPos * (float)mItemScrollDir,
								(float)itemypos[y] - ofsy,
								item_distance + scrjudge - RepeatCount));
						}
					}
					x++;
					if (x >= 4)
					{
						x = 0;
						y++;
					}
					i4 = y * 4 + x;
				}
			}
		}

		// During a slide with mSortSelReq != -1, the other list is drawn into the slots after the
		// current list's, starting from its first entry. It is offset by -448 per unit of
		// direction. At a slide of 432 it sits 16 short of rest, and the next frame flips the mode
		// so it is drawn at rest.
		if (mItemScrollDir != 0)
		{
			if (mSortSelReq != -1)
			{
				int x = 0;
				int y = 0;
				int i3 = 0;

				// Mode 1 is showing, so the incoming list is stkLst. The else branch brings in
				// mstLst while mode 0 is showing.
				if (Mb_Work.mode == 1)
				{
					while (Mb_Work.stkLst[i3].id != 0xFFFF && i3 < FLG_BAR_DRAG2)
					{
						badgelist_spr[i4].PlayAnim(Mb_Work.stkLst[i3].grpID);
						badgelist_spr[i4].transform.position = calcoffset(new Vector3(
							 (float)itemxpos[x]  - 448f * (float)mItemScrollDir + mItemScrollPos * (float)mItemScrollDir + 12f,
							(float)(itemypos[y + 1] + 12),
							 item_distance + scrjudge));
						badgelist_spr[i4].Hide(false);
						levellist_spr[i4].transform.position = calcoffset(new Vector3(
							 (float)itemxpos[x] - 448f * (float)mItemScrollDir + mItemScrollPos * (float)mItemScrollDir + 44f,
							(float)(itemypos[y + 1] + lpofsy),
							 item_distance + scrjudge - 0.0001f));
						levellist_spr[i4].Hide(false);
						expplate_spr[i4].transform.position = calcoffset(new Vector3(
							 (float)itemxpos[x]  - 448f * (float)mItemScrollDir + mItemScrollPos * (float)mItemScrollDir + 6f,
							(float)(itemypos[y + 1] + lbofsy),
							 item_distance + scrjudge - 0.0001f));
						expplate_spr[i4].PlayAnim(9);
						expplate_spr[i4].Hide(false);
						expbar_spr[i4].transform.position = calcoffset(new Vector3(
							 (float)itemxpos[x] - 448f * (float)mItemScrollDir + mItemScrollPos * (float)mItemScrollDir + 8f,
							 (float)itemypos[y + 1] - ofsy + 110f,
							 item_distance + scrjudge - 0.001f));
						if (Mb_Work.stkLst[i3].nowLv == Mb_Work.stkLst[i3].maxLV || Mb_Work.stkLst[i3].bpNow >= Mb_Work.stkLst[i3].bpMax)
						{
							expbar_spr[i4].transform.localScale = new Vector3(1f, 1f, 1f);
							expbar_spr[i4].SetColor(Col_Orange);
						}
						else
						{
							int ff = i3;
							expbar_spr[i4].transform.localScale = new Vector3(((float)Mb_Work.stkLst[ff].bpNow - (float)Mb_Work.stkLst[ff].bpMin) / ((float)Mb_Work.stkLst[ff].bpMax - (float)Mb_Work.stkLst[ff].bpMin), 1f, 1f);
							expbar_spr[i4].SetColor(Col_White);
						}
						expbar_spr[i4].Hide(false);
						int t = Mb_Work.stkLst[i3].nowLv;
						if (mItemIconID[i4] != t)
						{
							leveltext[i4].Text = "[#FFFFFF]"+t.ToString();
							mItemIconID[i4] = (ushort)t;
						}
						leveltext[i4].transform.position = calcoffset(new Vector3(
							 (float)itemxpos[x] - 448f * (float)mItemScrollDir + mItemScrollPos * (float)mItemScrollDir + 44f + 64f - mainframe_distance + 4f,
							 (float)(itemypos[y + 1] + lpofsy + 2f - 8f + mTextYoffset),
							 item_distance + scrjudge - 0.001f));
						leveltext[i4].Hide(false);
						x++;
						if (x >= 4)
						{
							x = 0;
							y++;
						}
						i3 = y * 4 + x;
						// i4 and i3 advance separately: i3 indexes the incoming list from 0, while
						// i4 continues through the shared sprite pool.
						i4++;
					}
				}
				else
				{
					while (Mb_Work.mstLst[i3].id != 0xFFFF && i3 < FLG_BAR_DRAG2)
					{
						badgelist_spr[i4].PlayAnim(Mb_Work.mstLst[i3].grpID);
						badgelist_spr[i4].transform.position = calcoffset(new Vector3(
							 (float)itemxpos[x]  - 448f * (float)mItemScrollDir + mItemScrollPos * (float)mItemScrollDir + 12f,
							(float)(itemypos[y + 1] + 12),
							 item_distance + scrjudge));
						badgelist_spr[i4].Hide(false);
						expplate_spr[i4].transform.position = calcoffset(new Vector3(
							 (float)itemxpos [x]  - 448f * (float)mItemScrollDir + mItemScrollPos * (float)mItemScrollDir + 14f + 12f,
							(float)(itemypos[y + 1] + lnofsy),
							 item_distance + scrjudge - 0.0001f));
						expplate_spr[i4].PlayAnim(isJP ? 28 : 29);
						expplate_spr[i4].Hide(false);
						int t = Mb_Work.mstLst[i3].num;
						if (mItemIconID[i4] != t)
						{
							leveltext[i4].Text = "[#FFFF00]"+t.ToString();
							mItemIconID[i4] = (ushort)t;
						}
						leveltext[i4].transform.position = calcoffset(new Vector3(
							 (float)itemxpos[x] - 448f * (float)mItemScrollDir + mItemScrollPos * (float)mItemScrollDir + 44f + 56f + 8f - 28f - 4f,
							 (float)(itemypos[y + 1] + lnofsy + 4f - 8f - 2f + mTextYoffset),
							 item_distance + scrjudge - 0.001f));
						leveltext[i4].Hide(false);
						x++;
						if (x >= 4)
						{
							x = 0;
							y++;
						}
						i3 = y * 4 + x;
						i4++;
					}
				}
			}
		}

		// Only the badge icons of the unused slots need hiding here, because every overlay was
		// already hidden before drawing.
		while (i4 < cItemIconListNum)
		{
			badgelist_spr[i4++].Hide(true);
		}
		// The floating copy follows whichever drag is active. A drag from the grid adds the same
		// 12-unit inset the grid icons use. If neither drag is active, the copy is hidden unless
		// the selection window is open, in which case it is left as it was.
		if (mItemOnDrugging)
		{
			badgefloat_spr.PlayAnim(Mb_Work.selBdg.grpID);
			badgefloat_spr.transform.position = calcoffset(new Vector3(
				mItemMovingPosition.x - upheight + 12f,
				mItemMovingPosition.y - upheight + 12f,
				floating_distance));
			badgefloat_spr.transform.localScale = new Vector3(2.625f, 2.625f, 1f);
			badgefloat_spr.Hide(false);
		}
		else if (mSetBoxOnDrugging)
		{
			badgefloat_spr.PlayAnim(Mb_Work.selBdg.grpID);
			badgefloat_spr.transform.position = calcoffset(new Vector3(
				mSetBoxMovingPosition.x - upheight,
				mSetBoxMovingPosition.y - upheight,
				floating_distance));
			badgefloat_spr.transform.localScale = new Vector3(2.625f, 2.625f, 1f);
			badgefloat_spr.Hide(false);
		}
		else if (!mIsSelWinOpen)
		{
			badgefloat_spr.Hide(true);
		}

		// The scroll range is the number of full rows of four, minus two, times ybaundary. btop
		// clamps the list top into 0 to bmax - 120 so the thumb never leaves its track.
		float bmax = (float)((Mb_Work.MB_GetLstMax() / 4 - 2) * ybaundary);
		float btop = mItemListTop;
		if (btop < 0f)
		{
			btop = 0f;
		}
		else if (btop > bmax - 120f)
		{
			btop = bmax - 120f;
		}
		// A range of 240 or less draws a fixed full-length thumb. Its bar scale of 32.4 times 10
		// spans roughly 250 to 573.
		if (bmax <= 240f)
		{
			scrtop_spr.transform.position = calcoffset(new Vector3(942f, 241f, item_distance + scrjudge));
			scrbar_spr.transform.position = calcoffset(new Vector3(942f, 250f, item_distance + scrjudge));
			scrbtm_spr.transform.position = calcoffset(new Vector3(942f, 573f, item_distance + scrjudge));
			scrbar_spr.transform.localScale = new Vector3(1f, 32.4f, 1f);
		}
		else
		{
			// The thumb top maps btop onto a 324-unit track starting at 240. The bar scale is in
			// tenths of its height: with bmax = 1200 and btop = 600, top = 402, the scale is 3.14
			// (31.4 high) and the bottom cap sits at 442.4.
			float top = (float)((int)(btop / bmax * 324f + 240f));
			float length = 120f / bmax * 314f / 10f;
			float length2 = top + (120f / bmax * 314f) + 10f;

			// A thumb shorter than 16 gets a minimum height of 16. Its top is then mapped onto a
			// 308-unit track, 324 minus that height, with the range reduced by one ybaundary.
			if (length < 1.6f)
			{
				bmax = (float)((Mb_Work.MB_GetLstMax() / 4 - 2) * ybaundary - ybaundary);
				top = (float)((int)(btop / bmax * 308f + 240f));
				length = 16f / 10.0f;
				length2 = top + length * 10f + 10f;
			}

			scrtop_spr.transform.position = calcoffset(new Vector3(942f, top + 1f, item_distance + scrjudge));
			scrbar_spr.transform.position = calcoffset(new Vector3(942f, top + 10f, item_distance + scrjudge));
			scrbtm_spr.transform.position = calcoffset(new Vector3(942f, length2 - 1f, item_distance + scrjudge));
			scrbar_spr.transform.localScale = new Vector3(1f, length, 1f);
		}
		// Visibility is decided from the alpha before this frame's fade step. The sprites are
		// hidden only when the alpha is exactly 0.
		if (scrollbar_alpha == 0f)
		{
			scrtop_spr.Hide(true);
			scrbar_spr.Hide(true);
			scrbtm_spr.Hide(true);
		}
		else
		{
			scrtop_spr.Hide(false);
			scrbar_spr.Hide(false);
			scrbtm_spr.Hide(false);
		}
		// The alpha moves toward scrollbar_dest at 1/scrollbar_time per second and is clamped at
		// the target so it cannot overshoot. For example, scrollbar_time 0.5 fades fully in or out
		// in half a second.
		if (scrollbar_alpha != scrollbar_dest)
		{
			if (scrollbar_alpha > scrollbar_dest)
			{
				scrollbar_alpha -= Time.deltaTime/scrollbar_time;
				if (scrollbar_alpha <= scrollbar_dest)
				{
					scrollbar_alpha = scrollbar_dest;
				}
			}
			else
			{
				scrollbar_alpha += Time.deltaTime/scrollbar_time;
				if (scrollbar_alpha >= scrollbar_dest)
				{
					scrollbar_alpha = scrollbar_dest;
				}
			}
		}
		scrtop_spr.SetColor(new Color(1f, 1f, 1f, scrollbar_alpha));
		scrbar_spr.SetColor(new Color(1f, 1f, 1f, scrollbar_alpha));
		scrbtm_spr.SetColor(new Color(1f, 1f, 1f, scrollbar_alpha));
	}
}
