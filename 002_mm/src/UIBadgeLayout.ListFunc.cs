/*
 * Runs the per-frame touch handling of a badge screen: a four-column list that scrolls by rows,
 * badges carried from that list onto deck slots or onto a sell area, a four-entry deck picker, and
 * the filling of a sell window. itemlistfunc keeps the scroll position in mItemListTop and moves
 * it in three ways: following a finger drag anchored by mItemListDrugOfs and mItemListTopBack,
 * flick inertia, and a glide that snaps to a row boundary. mItemslideover marks a list pushed past
 * either end that must spring back. A badge picked in the list is copied into Mb_Work.selBdg,
 * which the drop and sell code then read. sellwinitemset fills its text from that same copy, so
 * selBdg must be set before it runs.
 */
using UnityEngine;

public partial class UIBadgeLayout : MonoBehaviour
{
	/// <summary>
	/// Each call advances one frame. The first block moves the list while no badge is carried. The
	/// second handles a carried badge, an ongoing list drag, or taps and holds on cells when the
	/// list is at rest (mScrollDir 0). Speeds are multiplied by Time.deltaTime, and the factor 60
	/// turns per-frame amounts into per-second ones.
	/// </summary>
	private void itemlistfunc()
	{
		// Visible height of the list, three rows of 120. The furthest the top may rest at is
		// listHeight - viewHeight.
		float viewHeight = 360f;
		// The item count divided by the four columns gives the row count, which sets the
		// scrollable height.
		float listHeight = (float)(Mb_Work.MB_GetLstMax() / 4 * ybaundary);
		if (!this.mItemOnDrugging)
		{
			// Flicks only move the list while it is inside its bounds; an overscrolled list
			// ignores them until it has sprung back.
			if (this.mUITouch.isFlickUp() && !this.mItemslideover)
			{
				// Only a flick that both started and still is in the right half of the screen (x
				// at or above 480) moves the list.
				if (this.mUITouch.StartPosition.x >= 480f && this.mUITouch.OPosition.x >= 480f)
				{
					// A drag that turned into a flick is committed first. The finger offset from
					// the anchor is applied to the saved top, limited at -240, so the inertia
					// starts from where the finger left the list.
					if (this.mItemListDrugf)
					{
						this.mItemListYofs = this.mUITouch.OPosition.y - this.mItemListDrugOfs;
						mItemListTop = this.mItemListTopBack - this.mItemListYofs;
						if (mItemListTop < -240f)
						{
							mItemListTop = -240f;
						}
						// Ending the drag outside 0 to listHeight - viewHeight marks the list as
						// overscrolled, so later frames spring it back.
						if (mItemListTop < 0f || mItemListTop > listHeight - viewHeight)
						{
							this.mItemslideover = true;
						}
						this.mItemListDrugf = false;
						this.mItemListTopBack = 0f;
					}
					this.mItemListYofs = 0f;
					this.mItemListDrugOfs = 0f;
					// Flick magnitude times 60 times deltaTime covers the same distance per second
					// at any frame rate.
					mItemListTop += this.mUITouch.GetFlickMagY() * 60f * Time.deltaTime;
					// Overshoot past the end is capped at half a view beyond it. For a listHeight
					// of 1200 the cap is 1200 - 180 = 1020, and the list is then sent back with
					// direction -1.
					if (mItemListTop > listHeight - viewHeight / 2f)
					{
						mItemListTop = listHeight - viewHeight / 2f;
						this.mItemslideover = true;
						this.mScrollDir = -1;
						this.mUITouch.ResetFlick();
					}
					else if (mItemListTop > listHeight - viewHeight - 120f)
					{
						// Within 120 of the last resting top, the distance to that resting top is
						// halved. With listHeight 1200 the resting top is 840, so 900 becomes 870
						// and 780 becomes 810.
						mItemListTop = listHeight - viewHeight + (mItemListTop - (listHeight - viewHeight)) / 2f;
						this.mUITouch.ResetFlick();
						this.mScrollDir = 1;
					}
					else
					{
						this.mScrollDir = 1;
					}
					// The flag is cleared while a flick moves the list; the at-rest branches below
					// set it again.
					if (this.flicksoundenable)
					{
						this.flicksoundenable = false;
					}
				}
				// A finger held on the list area stops the flick and re-anchors a drag at the
				// current finger y and list top, so the next movement continues from here without
				// a jump.
				if (this.mUITouch.isActiveRect(this.calctouchoffset(new Rect(512f, 224f, 448f, 384f))))
				{
					this.mUITouch.ResetFlick();
					this.mItemListDrugOfs = this.mUITouch.OPosition.y;
					this.mItemListTopBack = mItemListTop;
					this.mItemListYofs = 0f;
				}
			}
			else if (this.mUITouch.isFlickDown() && !this.mItemslideover)
			{
				if (this.mUITouch.StartPosition.x >= 480f && this.mUITouch.OPosition.x >= 480f)
				{
					if (this.mItemListDrugf)
					{
						this.mItemListYofs = this.mUITouch.OPosition.y - this.mItemListDrugOfs;
						mItemListTop = this.mItemListTopBack - this.mItemListYofs;
						if (mItemListTop < -240f)
						{
							mItemListTop = -240f;
						}
						if (mItemListTop < 0f || mItemListTop > listHeight - viewHeight)
						{
							this.mItemslideover = true;
						}
						this.mItemListDrugf = false;
						this.mItemListTopBack = 0f;
					}
					this.mItemListYofs = 0f;
					this.mItemListDrugOfs = 0f;
					mItemListTop -= this.mUITouch.GetFlickMagY() * 60f * Time.deltaTime;
					// Upward overshoot is capped at half a view above the top (-180). The list
					// then reverses with direction 1.
					if (mItemListTop < -viewHeight / 2f)
					{
						mItemListTop = -viewHeight / 2f;
						this.mScrollDir = 1;
						this.mItemslideover = true;
						this.mUITouch.ResetFlick();
					}
					else if (mItemListTop < 60f)
					{
						// Within 60 of the top the flick is stopped. A negative top is halved each
						// frame, for example -40 becomes -20.
						if (mItemListTop < 0f)
						{
							mItemListTop /= 2f;
						}
						this.mUITouch.ResetFlick();
						this.mScrollDir = -1;
					}
					else
					{
						this.mScrollDir = -1;
					}
					if (this.flicksoundenable)
					{
						this.flicksoundenable = false;
					}
				}
				if (this.mUITouch.isActiveRect(this.calctouchoffset(new Rect(512f, 224f, 448f, 384f))))
				{
					this.mUITouch.ResetFlick();
					this.mItemListDrugOfs = this.mUITouch.OPosition.y;
					this.mItemListTopBack = mItemListTop;
					this.mItemListYofs = 0f;
				}
			}
			else if (mItemListTop % 120f < 1f || this.mItemslideover)
			{
				// Reached when the top lies less than one unit past a row boundary, or when the
				// list is overscrolled. Because C# % keeps the sign of its left operand, any
				// negative top also gives a remainder below 1 and lands here.
				this.flicksoundenable = true;
				// A drag starts in two steps. The first frame of a touch records the anchor, and
				// mItemListDrugf turns on only once the finger has moved more than
				// mainframe_distance from it.
				if (!this.mItemOnDrugging && !this.mItemListDrugf && this.mUITouch.isActiveRect(this.calctouchoffset(new Rect(512f, 224f, 448f, 344f))))
				{
					// A mItemListDrugOfs of 0 stands for no anchor yet.
					if (this.mItemListDrugOfs == 0f)
					{
						this.mScrollDir = 0;
						this.mItemListDrugOfs = this.mUITouch.OPosition.y;
						this.mItemListTopBack = mItemListTop;
						// The saved top is kept within -viewHeight to listHeight, so a drag begun
						// during overscroll starts no further out than that.
						if (this.mItemListTopBack < -viewHeight)
						{
							this.mItemListTopBack = -viewHeight;
						}
						if (this.mItemListTopBack > listHeight)
						{
							this.mItemListTopBack = listHeight;
						}
						this.mItemListYofs = 0f;
						this.scrollbar_dest = 1f;
					}
					else if (Mathf.Abs(this.mItemListDrugOfs - this.mUITouch.OPosition.y) > mainframe_distance)
					{
						this.mItemListDrugf = true;
						this.mItemListYofs = this.mUITouch.OPosition.y - this.mItemListDrugOfs;
					}
				}
				if (!this.mItemListDrugf)
				{
					// Without a drag, an overscrolled list springs back at 900 per second. It
					// stops exactly on 0 or on the last resting top, where the overscroll flag
					// clears and the touch state resets.
					if (mItemListTop < 0f)
					{
						mItemListTop += 900f * Time.deltaTime;
						this.mItemslideover = true;
						if (mItemListTop >= 0f)
						{
							mItemListTop = 0f;
							this.mItemslideover = false;
							this.mUITouch.ResetState();
						}
						this.mScrollDir = 0;
					}
					else if (mItemListTop > listHeight - viewHeight)
					{
						mItemListTop -= 900f * Time.deltaTime;
						this.mItemslideover = true;
						if (mItemListTop <= listHeight - viewHeight)
						{
							mItemListTop = listHeight - viewHeight;
							this.mItemslideover = false;
							this.mUITouch.ResetState();
						}
						this.mScrollDir = 0;
					}
					else
					{
						this.mScrollDir = 0;
						// Truncating top / 120 gives the row, for example 241 gives row 2, and the
						// top becomes that row times ybaundary.
						mItemListTop = (float)((int)(mItemListTop / 120f) * ybaundary);
						// Overscroll clears only after the touch and any flick are gone, since
						// flicks stay ignored while the flag is set.
						if (this.mItemslideover && this.mUITouch.State == UITouchControl.eTouchState.NONE && !this.mUITouch.isFlickDown() && !this.mUITouch.isFlickUp())
						{
							this.mItemslideover = false;
						}
					}
				}
			}
			else
			{
				// Reached mid-row with no overscroll. The same drag anchoring runs over the taller
				// 384 area, then the list glides at 240 per second in mScrollDir until it reaches
				// a row.
				this.flicksoundenable = true;
				if (!this.mItemOnDrugging && !this.mItemListDrugf && this.mUITouch.isActiveRect(this.calctouchoffset(new Rect(512f, 224f, 448f, 384f))))
				{
					if (this.mItemListDrugOfs == 0f)
					{
						this.mScrollDir = 0;
						this.mItemListDrugOfs = this.mUITouch.OPosition.y;
						this.mItemListTopBack = mItemListTop;
						if (this.mItemListTopBack < -viewHeight)
						{
							this.mItemListTopBack = -viewHeight;
						}
						if (this.mItemListTopBack > listHeight)
						{
							this.mItemListTopBack = listHeight;
						}
						this.mItemListYofs = 0f;
						this.scrollbar_dest = 1f;
					}
					else if (Mathf.Abs(this.mItemListDrugOfs - this.mUITouch.OPosition.y) > mainframe_distance)
					{
						this.mItemListDrugf = true;
						this.mItemListYofs = this.mUITouch.OPosition.y - this.mItemListDrugOfs;
					}
				}
				// The remainder before the step lets each case find the frame on which the top
				// crosses the middle of a row (60).
				float prevRemainder = mItemListTop % 120f;
				switch (this.mScrollDir)
				{
				// Moving down the list: a top of 356 (remainder 116) stepping by 4 reaches 360
				// with remainder 0. That is below 60 after being above it, so the top snaps to row
				// 3 and the glide stops.
				case 1:
					mItemListTop += 240f * Time.deltaTime;
					if (prevRemainder > 60f && mItemListTop % 120f < 60f)
					{
						mItemListTop = (float)((int)(mItemListTop / 120f) * ybaundary);
						this.mScrollDir = 0;
					}
					break;
				// Moving up the list: from 242 a step of 4 gives 238, with remainder 118. The snap
				// uses the value before the step, 242, giving row 2, so the top lands on the
				// boundary just crossed.
				case -1:
					mItemListTop -= 240f * Time.deltaTime;
					if (prevRemainder < 60f && mItemListTop % 120f > 60f)
					{
						mItemListTop = (float)((int)((mItemListTop + 240f * Time.deltaTime) / 120f) * ybaundary);
						this.mScrollDir = 0;
					}
					break;
				// With no direction, a remainder of 60 or less glides toward the lower boundary
				// and a larger one toward the higher boundary. Each snaps on crossing the middle,
				// as in the two cases above.
				default:
					if (prevRemainder <= 60f)
					{
						mItemListTop -= 240f * Time.deltaTime;
						if (mItemListTop % 120f > 60f)
						{
							mItemListTop = (float)((int)((mItemListTop + 240f * Time.deltaTime) / 120f) * ybaundary);
						}
					}
					else
					{
						mItemListTop += 240f * Time.deltaTime;
						if (mItemListTop % 120f < 60f)
						{
							mItemListTop = (float)((int)(mItemListTop / 120f) * ybaundary);
						}
					}
					break;
				}
			}
		}
		if (this.mItemOnDrugging)
		{
			// State NONE means the carrying finger has lifted. The drop point then decides between
			// a deck slot, the sell area, or nothing.
			if (this.mUITouch.State == UITouchControl.eTouchState.NONE)
			{
				bool dropHandled = false;
				// The slot bar is hit when the finger is at y 70 or more and the carried icon's
				// top is above 174. Each slot below Mb_Work.expMax then spans 96 across from
				// setboxofsx[i].
				if (this.mUITouch.OPosition.y >= 70f && this.mItemMovingPosition.y < 174f)
				{
					for (int i = 0; i < Mb_Work.expMax; i++)
					{
						if (this.mUITouch.OPosition.x >= (float)this.setboxofsx[i] && this.mUITouch.OPosition.x < (float)(this.setboxofsx[i] + 96))
						{
							// A failed class check leaves the slot unchanged and shows the error
							// whose text mode is 5 plus the badge class.
							if (Mb_Work.MB_BadgeClassLimitCheck((ushort)i))
							{
								SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_iconset);
								dropHandled = true;
								// A badge already in the slot is returned first: to the master
								// list when MB_ChkMstBdg says so, otherwise to stock.
								if (Mb_Work.setLst[(int)Mb_Work.deck, i].id != BADGE_SET_NONE)
								{
									if (Mb_Work.MB_ChkMstBdg((ushort)i))
									{
										Mb_Work.S_MstLst_Set(Mb_Work.setLst[(int)Mb_Work.deck, i]);
									}
									else
									{
										Mb_Work.S_StkLst_SchBdgSet(Mb_Work.setLst[(int)Mb_Work.deck, i]);
									}
								}
								Mb_Work.setLst[(int)Mb_Work.deck, i].Copy(Mb_Work.selBdg);
								// The slot holds a single badge, whatever count the copied entry
								// had.
								Mb_Work.setLst[(int)Mb_Work.deck, i].num = 1;
								this.levelseltext[i].Text = "[#FFFFFF]" + Mb_Work.selBdg.nowLv.ToString();
								this.levelseltext[i].transform.position = this.calcoffset(new Vector3((float)(152 + 116 * i + UIBadgeLayout.FLG_UPTAB_CHANGE), (float)(156 + this.mTextYoffset), 14.9898f));
								// A badge at max level, or with bpNow at bpMax, shows a full
								// orange bar. Otherwise the width is the progress within the
								// level: bpMin 100, bpMax 300 and bpNow 200 give 0.5.
								if (Mb_Work.selBdg.nowLv == Mb_Work.selBdg.maxLV || Mb_Work.selBdg.bpNow >= Mb_Work.selBdg.bpMax)
								{
									this.expbarsel_spr[i].transform.localScale = new Vector3(1f, 1f, 1f);
									this.expbarsel_spr[i].SetColor(this.Col_Orange);
								}
								else
								{
									this.expbarsel_spr[i].transform.localScale = new Vector3(((float)Mb_Work.selBdg.bpNow - (float)Mb_Work.selBdg.bpMin) / ((float)Mb_Work.selBdg.bpMax - (float)Mb_Work.selBdg.bpMin), 1f, 1f);
									this.expbarsel_spr[i].SetColor(this.Col_White);
								}
								// Mode 0 takes the badge from stock, clearing the first matching
								// entry in both the live list and orgStkLst. Other modes take one
								// from the first master entry with the same id.
								if (Mb_Work.mode == 0)
								{
									for (int j = 0; j < STKBDG_MAX; j++)
									{
										if (Mb_Work.stkLst[j].isSame(Mb_Work.selBdg))
										{
											Mb_Work.stkLst[j].SetNullData();
											// Setting the index to STKBDG_MAX ends the loop, so only the
											// first matching stock entry is cleared.
											j = STKBDG_MAX;
										}
									}
									for (int k = 0; k < STKBDG_MAX; k++)
									{
										if (Mb_Work.orgStkLst[k].isSame(Mb_Work.selBdg))
										{
											Mb_Work.orgStkLst[k].SetNullData();
											k = STKBDG_MAX;
										}
									}
								}
								else
								{
									for (int l = 0; l < MSTBDG_MAX; l++)
									{
										if (Mb_Work.mstLst[l].id == Mb_Work.selBdg.id)
										{
											Mb_Work.MB_Dec_MstBdgNum((ushort)l, 1);
											Mb_Work.mstLst[l].num -= 1;
											// When the last master copy is used, its btlNum moves
											// into the slot before the entry is cleared. The
											// copied selBdg cannot supply it, because its btlNum
											// was zeroed at pick-up.
											if (Mb_Work.mstLst[l].num == 0)
											{
												Mb_Work.setLst[(int)Mb_Work.deck, i].btlNum = Mb_Work.mstLst[l].btlNum;
												Mb_Work.mstLst[l].SetNullData();
											}
											l = MSTBDG_MAX;
										}
									}
									for (int m = 0; m < MSTBDG_MAX; m++)
									{
										if (Mb_Work.orgMstLst[m].id == Mb_Work.selBdg.id)
										{
											Mb_Work.orgMstLst[m].num -= 1;
											if (Mb_Work.orgMstLst[m].num == 0)
											{
												Mb_Work.orgMstLst[m].SetNullData();
											}
											m = MSTBDG_MAX;
										}
									}
								}
								Mb_Work.MB_BadgeDataSort(0, param.Neku.BadgeSortMode);
								Mb_Work.MB_BadgeDataSort(1, param.Neku.BadgeSortMode);
								// The cursor now marks the slot and deck just filled. deckselfunc
								// uses these to reload selBdg when that deck is chosen again.
								isSetUseCursor = true;
								this.SetCursorPos = i;
								this.SetCursorBank = Mb_Work.deck;
								this.setcursorpos(new Vector3((float)(this.setbadgeposx[i] - 12), (float)(this.setbadgeposy - 12), 14.05f));
							}
							else
							{
								Mb_Work.textMode = (UIBadgeLayout.TEXT_)(5 + Mb_Work.selBdg.bdgclass);
								this.errwintextset();
							}
						}
					}
				}
				// Sell area at the top right, x 824 to 960 and y 72 to 208. A drop here counts as
				// handled whatever the outcome.
				if (this.mUITouch.OPosition.x >= 824f && this.mUITouch.OPosition.x < 960f && this.mUITouch.OPosition.y >= 72f && this.mUITouch.OPosition.y < 208f)
				{
					// A price of zero means the badge cannot be sold, and only the error is shown.
					if (Mb_Work.MB_GetBadgePrice((uint)Mb_Work.selBdg.yenBase, (uint)Mb_Work.selBdg.yenAdd, (byte)Mb_Work.selBdg.nowLv) > 0u)
					{
						// The max-money error shows once. FLG_MAXMONEY_ERRORDRAW stays set, so
						// later drops skip this test and go on to sell.
						if (Mb_Work.MB_NekuMoneyMaxCheck(Mb_Work.wallet) && (Mb_Work.flg & UIBadgeLayout.FLG_MAXMONEY_ERRORDRAW) == 0u)
						{
							Mb_Work.textMode = UIBadgeLayout.TEXT_.ERROR_MONEY_MAX;
							Mb_Work.flg |= UIBadgeLayout.FLG_MAXMONEY_ERRORDRAW;
							this.errwintextset();
						}
						else if ((Mb_Work.flg & 32u) == 0u)
						{
							// With flag bit 32 clear the sale goes through the sell window; with
							// it set, the else branch below sells the badge at once.
							this.mIsSelWinOpen = true;
							this.selwindowanimcount = 1f;
							this.mOnAnimation = true;
							if (Mb_Work.mode == 0)
							{
								this.sellFrom = UIBadgeLayout.SELLFROM.STOCK;
								// STKBDG_MAX means no match found. If it stays so after the search, the
								// window is closed again.
								this.sellfromnum = STKBDG_MAX;
								// stkBdgAve counts matching stock entries, stopping at
								// BADGE_NUM_MAX, and sellfromnum keeps the first match.
								Mb_Work.stkBdgAve = 0;
								for (int n = 0; n < STKBDG_MAX; n++)
								{
									if (Mb_Work.stkBdgAve < BADGE_NUM_MAX && Mb_Work.selBdg.isSame(Mb_Work.stkLst[n]))
									{
										if (this.sellfromnum == STKBDG_MAX)
										{
											this.sellfromnum = n;
										}
										Mb_Work.stkBdgAve++;
									}
								}
								// A badge with bpBtl, bpAcc or bpSlp above zero, a level above 1,
								// or a nonzero btlNum is counted as a single badge.
								if (Mb_Work.selBdg.bpBtl > 0 || Mb_Work.selBdg.bpAcc > 0 || Mb_Work.selBdg.bpSlp > 0 || Mb_Work.selBdg.nowLv > 1 || Mb_Work.selBdg.btlNum > 0u)
								{
									Mb_Work.stkBdgAve = 1;
								}
								this.sellfromorgnum = STKBDG_MAX;
								for (int n = 0; n < STKBDG_MAX; n++)
								{
									if (Mb_Work.selBdg.isSame(Mb_Work.orgStkLst[n]))
									{
										this.sellfromorgnum = n;
										n = STKBDG_MAX;
									}
								}
								// The window is filled before the match check, so when nothing
								// matched it is closed again right after being set up.
								this.sellwinitemset();
								if (this.sellfromnum == STKBDG_MAX)
								{
									this.mIsSelWinOpen = false;
									this.selwindowanimcount = 0f;
									this.mOnAnimation = false;
								}
							}
							else
							{
								// Master entries are matched by id only, and the first match is
								// kept in each list.
								this.sellFrom = UIBadgeLayout.SELLFROM.MASTER;
								this.sellfromnum = MSTBDG_MAX;
								for (int n = 0; n < MSTBDG_MAX; n++)
								{
									if (Mb_Work.selBdg.id == Mb_Work.mstLst[n].id)
									{
										this.sellfromnum = n;
										n = MSTBDG_MAX;
									}
								}
								this.sellfromorgnum = MSTBDG_MAX;
								for (int n = 0; n < MSTBDG_MAX; n++)
								{
									if (Mb_Work.selBdg.id == Mb_Work.orgMstLst[n].id)
									{
										this.sellfromorgnum = n;
										n = MSTBDG_MAX;
									}
								}
								this.sellwinitemset();
								if (this.sellfromnum == MSTBDG_MAX)
								{
									this.mIsSelWinOpen = false;
									this.selwindowanimcount = 0f;
									this.mOnAnimation = false;
								}
							}
						}
						else
						{
							// A direct sale removes the org copy with S_DeleteBadge and sells the
							// live one with S_SellBadge, then refreshes the money text. The break
							// stops at the first match in each list.
							SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
							if (Mb_Work.mode == 0)
							{
								for (int n = 0; n < STKBDG_MAX; n++)
								{
									if (Mb_Work.selBdg.isSame(Mb_Work.orgStkLst[n]))
									{
										Mb_Work.S_DeleteBadge(ref Mb_Work.orgStkLst[n]);
										break;
									}
								}
								for (int n = 0; n < STKBDG_MAX; n++)
								{
									if (Mb_Work.selBdg.isSame(Mb_Work.stkLst[n]))
									{
										Mb_Work.S_SellBadge(ref Mb_Work.stkLst[n]);
										this.moneytextupdate();
										break;
									}
								}
							}
							else
							{
								for (int n = 0; n < MSTBDG_MAX; n++)
								{
									if (Mb_Work.selBdg.id == Mb_Work.orgMstLst[n].id)
									{
										Mb_Work.S_DeleteBadge(ref Mb_Work.orgMstLst[n]);
										break;
									}
								}
								for (int n = 0; n < MSTBDG_MAX; n++)
								{
									if (Mb_Work.selBdg.id == Mb_Work.mstLst[n].id)
									{
										Mb_Work.S_SellBadge(ref Mb_Work.mstLst[n]);
										this.moneytextupdate();
										break;
									}
								}
							}
						}
					}
					else
					{
						Mb_Work.textMode = UIBadgeLayout.TEXT_.ERROR_NOT_SELL;
						this.errwintextset();
					}
					dropHandled = true;
				}
				if (!dropHandled)
				{
					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_icondrop);
				}
				// Whatever the result, the carry ends and the touch state is reset for the next
				// gesture.
				this.mItemOnDrugging = false;
				this.mItemDrugNo = -1;
				this.mUITouch.ResetState();
			}
			else
			{
				// While held, the icon follows the finger and keeps the grab offset recorded at
				// pick-up.
				this.mItemMovingPosition.x = this.mUITouch.OPosition.x - this.mItemActiveOffset.x;
				this.mItemMovingPosition.y = this.mUITouch.OPosition.y - this.mItemActiveOffset.y;
			}
		}
		else if (this.mItemListDrugf)
		{
			// A list drag is committed once the touch is no longer inside the 960 by 640 rect. The
			// final top gets the -240 limit and the half-distance pull. An out-of-range result
			// sets overscroll, so the spring-back branch takes over.
			if (!this.mUITouch.isInSideRect(this.calctouchoffset(new Rect(1f, 1f, 960f, 640f))))
			{
				this.mItemListYofs = this.mUITouch.OPosition.y - this.mItemListDrugOfs;
				mItemListTop = this.mItemListTopBack - this.mItemListYofs;
				if (mItemListTop < -240f)
				{
					mItemListTop = -240f;
				}
				if (mItemListTop < 0f)
				{
					mItemListTop /= 2f;
				}
				else if (mItemListTop > listHeight - viewHeight)
				{
					mItemListTop = listHeight - viewHeight + (mItemListTop - (listHeight - viewHeight)) / 2f;
				}
				if (mItemListTop < 0f || mItemListTop > listHeight - viewHeight)
				{
					this.mItemslideover = true;
					this.mUITouch.ResetFlick();
				}
				this.mItemListYofs = 0f;
				this.mItemListDrugOfs = 0f;
				this.mItemListDrugf = false;
				this.mItemListTopBack = 0f;
				this.mUITouch.ResetState();
			}
			else
			{
				// While inside, the top follows the finger with overshoot halved. Dragging 40
				// above the start gives -20, and 60 past the last resting top gives 30 past it.
				this.mItemListYofs = this.mUITouch.OPosition.y - this.mItemListDrugOfs;
				mItemListTop = this.mItemListTopBack - this.mItemListYofs;
				if (mItemListTop < 0f)
				{
					mItemListTop /= 2f;
				}
				else if (mItemListTop > listHeight - viewHeight)
				{
					mItemListTop = listHeight - viewHeight + (mItemListTop - (listHeight - viewHeight)) / 2f;
				}
			}
		}
		else if (this.mScrollDir == 0)
		{
			// At rest, each visible cell is checked. firstIndex is the first item of the top row:
			// a top of 240 gives row 2 and firstIndex 8, so the three visible rows cover items 8
			// to 19.
			float cellLeft = 520f;
			int firstIndex = (int)(mItemListTop / 120f) * 4;
			for (int rowOfs = 0; rowOfs < 12; rowOfs += 4)
			{
				for (int col = 0; col < 4; col++)
				{
					// The cell holding the hold candidate counts how long the finger stays on it.
					// Leaving the cell drops the candidate and the count.
					if (this.mItemDrugNo == firstIndex + rowOfs + col)
					{
						// Cell rectangle. The row offset is rowOfs / 4 + 1, so the first visible
						// row sits one pitch below yitemtop.
						if (this.mUITouch.isActiveRect(this.calctouchoffset(new Rect(cellLeft + (float)xbaundary * (float)col, (float)(yitemtop + ybaundary * (rowOfs / 4 + 1)), 96f, 118f))))
						{
							// A hold of 8 sixtieths of a second (6 when the low-FPS target is set)
							// starts a carry, provided the entry still has a count above zero.
							if (this.mItemStaycount >= (float)((!Global.IsGetLowFPSTarget()) ? 8 : 6))
							{
								if (Mb_Work.mode == 0)
								{
									if (Mb_Work.stkLst[this.mItemDrugNo].num > 0)
									{
										this.mItemOnDrugging = true;
										this.mItemStaycount = 0f;
										this.mItemMovingPosition = new Rect(cellLeft + (float)xbaundary * (float)col, (float)(yitemtop + ybaundary * (rowOfs / 4 + 1)), 96f, 118f);
										// The grab offset keeps the icon at the same spot under
										// the finger while it moves.
										this.mItemActiveOffset.x = this.mUITouch.OPosition.x - this.mItemMovingPosition.x;
										this.mItemActiveOffset.y = this.mUITouch.OPosition.y - this.mItemMovingPosition.y;
										SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_iconfit);
									}
								}
								else if (Mb_Work.mstLst[this.mItemDrugNo].num > 0)
								{
									this.mItemOnDrugging = true;
									this.mItemStaycount = 0f;
									this.mItemMovingPosition = new Rect(cellLeft + (float)xbaundary * (float)col, (float)(yitemtop + ybaundary * (rowOfs / 4 + 1)), 96f, 118f);
									this.mItemActiveOffset.x = this.mUITouch.OPosition.x - this.mItemMovingPosition.x;
									this.mItemActiveOffset.y = this.mUITouch.OPosition.y - this.mItemMovingPosition.y;
									SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_iconfit);
								}
								if (this.mItemDrugNo >= 0)
								{
									if (Mb_Work.mode == 0)
									{
										Mb_Work.selBdg.Copy(Mb_Work.stkLst[this.mItemDrugNo]);
									}
									else
									{
										Mb_Work.selBdg.Copy(Mb_Work.mstLst[this.mItemDrugNo]);
										// Master copies taken for carrying have their btlNum
										// cleared.
										Mb_Work.selBdg.btlNum = 0u;
									}
									mItemSelNo = this.mItemDrugNo;
									SetCursorMode = Mb_Work.mode;
									this.mDetailDrawID = 65535;
									isSetUseCursor = false;
								}
							}
							else
							{
								this.mItemStaycount += 60f * Time.deltaTime;
							}
						}
						else
						{
							this.mItemDrugNo = -1;
							this.mItemStaycount = 0f;
						}
					}
					else
					{
						// A touch on a cell with a nonempty entry makes it the hold candidate.
						// Indexes outside the list size are ignored.
						if (this.mUITouch.isTouchOnRect(this.calctouchoffset(new Rect(cellLeft + (float)xbaundary * (float)col, (float)(yitemtop + ybaundary * (rowOfs / 4 + 1)), 96f, 118f))))
						{
							if (Mb_Work.mode == 0)
							{
								if (firstIndex + rowOfs + col < STKBDG_MAX && firstIndex + rowOfs + col >= 0 && Mb_Work.stkLst[firstIndex + rowOfs + col].num > 0)
								{
									this.mItemDrugNo = firstIndex + rowOfs + col;
									this.mItemStaycount = 0f;
								}
							}
							else if (firstIndex + rowOfs + col < MSTBDG_MAX && firstIndex + rowOfs + col >= 0 && Mb_Work.mstLst[firstIndex + rowOfs + col].num > 0)
							{
								this.mItemDrugNo = firstIndex + rowOfs + col;
								this.mItemStaycount = 0f;
							}
						}
						// A release on a cell (clicked and no longer active) selects its badge
						// without carrying it and plays the cursor sound.
						if (this.mUITouch.isClickRect(this.calctouchoffset(new Rect(cellLeft + (float)xbaundary * (float)col, (float)(yitemtop + ybaundary * (rowOfs / 4 + 1)), 96f, 118f))) && !this.mUITouch.isActiveRect(this.calctouchoffset(new Rect(cellLeft + (float)xbaundary * (float)col, (float)(yitemtop + ybaundary * (rowOfs / 4 + 1)), 96f, 118f))))
						{
							if (Mb_Work.mode == 0)
							{
								if (firstIndex + rowOfs + col >= 0 && firstIndex + rowOfs + col < STKBDG_MAX && Mb_Work.stkLst[firstIndex + rowOfs + col].num > 0)
								{
									Mb_Work.selBdg.Copy(Mb_Work.stkLst[firstIndex + rowOfs + col]);
									mItemSelNo = firstIndex + rowOfs + col;
									SetCursorMode = Mb_Work.mode;
									this.mDetailDrawID = 65535;
									isSetUseCursor = false;
									SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_cursor);
								}
							}
							else if (firstIndex + rowOfs + col >= 0 && firstIndex + rowOfs + col < MSTBDG_MAX && Mb_Work.mstLst[firstIndex + rowOfs + col].num > 0)
							{
								Mb_Work.selBdg.Copy(Mb_Work.mstLst[firstIndex + rowOfs + col]);
								Mb_Work.selBdg.btlNum = 0u;
								mItemSelNo = firstIndex + rowOfs + col;
								SetCursorMode = Mb_Work.mode;
								this.mDetailDrawID = 65535;
								isSetUseCursor = false;
								SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_cursor);
							}
							this.mItemStaycount = 0f;
							this.mUITouch.ResetState();
						}
					}
				}
			}
			if (!this.mItemOnDrugging)
			{
				// Drag anchoring for the resting list uses a threshold of 8 rather than
				// mainframe_distance.
				if (this.mUITouch.isActiveRect(this.calctouchoffset(new Rect(520f, 218f, 416f, 360f))))
				{
					if (this.mItemListDrugOfs == 0f)
					{
						this.mItemListDrugOfs = this.mUITouch.OPosition.y;
						this.mItemListTopBack = mItemListTop;
						this.mItemListYofs = 0f;
						this.scrollbar_dest = 1f;
					}
					else if (Mathf.Abs(this.mItemListDrugOfs - this.mUITouch.OPosition.y) > 8f)
					{
						this.mItemListDrugf = true;
						this.mItemListYofs = this.mUITouch.OPosition.y - this.mItemListDrugOfs;
					}
				}
				else
				{
					this.mItemListDrugOfs = 0f;
					this.mItemListYofs = 0f;
				}
			}
			else
			{
				this.mItemListDrugOfs = 0f;
			}
		}
		else
		{
			this.mItemListDrugOfs = 0f;
		}
		// The scrollbar target keeps its value while the list is touched or its top differs from
		// last frame's. It drops to 0 on the first frame with neither.
		if (this.mUITouch.isActiveRect(this.calctouchoffset(new Rect(520f, 218f, 416f, 360f))) || mItemListTop != this.itemlistbackpos)
		{
			this.itemlistbackpos = mItemListTop;
		}
		else
		{
			this.scrollbar_dest = 0f;
		}
	}

	/// <summary>
	/// Hides the highlight number at the start of each call, so it shows only on frames where an
	/// entry is pressed. A release on one of the four entries makes that entry the current deck.
	/// </summary>
	private void deckselfunc()
	{
		this.deck_sel_num_spr.Hide(true);
		for (int i = 0; i < 4; i++)
		{
			if (this.mUITouch.isClickRect(this.calctouchoffset(new Rect((float)this.deckselx, (float)this.decksely[i], 86f, (float)this.deckselh[i]))))
			{
				if (!this.mUITouch.isActiveRect(this.calctouchoffset(new Rect((float)this.deckselx, (float)this.decksely[i], 86f, (float)this.deckselh[i]))))
				{
					Mb_Work.deck = (ushort)i;
					this.mIsDeckSel = false;
					this.deck_sel_spr.Hide(true);
					this.deck_sel_num_spr.Hide(true);
					this.deck_plate_b_spr[1].PlayAnim(8 + i * 2);
					this.deck_plate_f_spr[1].PlayAnim(9 + i * 2);
					// Slots from Mb_Work.expMax up to index 5 get grey covers animated for the
					// chosen deck.
					for (int j = Mb_Work.expMax; j < 6; j++)
					{
						this.cover_cover_spr[j].transform.position = this.calcoffset(new Vector3((float)this.coverposx[j], (float)this.coverposy, floating_distance));
						this.cover_cover_spr[j].PlayAnim(UIBadgeLayout.FLG_BAR_DRAG2 + i);
						this.cover_cover_spr[j].SetColor(new Color(0.5f, 0.5f, 0.5f, 1f));
						this.cover_cover_spr[j].Hide(false);
					}
					this.mOnAnimation = true;
					this.deckselanimcount = 1f;
					SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
					this.mUITouch.ResetState();
					// Level text is rewritten only for slots holding a badge, but every slot's bar
					// is recomputed, using the same full or fractional rule as a drop.
					for (int k = 0; k < Mb_Work.expMax; k++)
					{
						if (Mb_Work.setLst[i, k].id != BADGE_SET_NONE)
						{
							this.levelseltext[k].Text = "[#FFFFFF]" + Mb_Work.setLst[i, k].nowLv.ToString();
							this.levelseltext[k].transform.position = this.calcoffset(new Vector3((float)(152 + 116 * k + UIBadgeLayout.FLG_UPTAB_CHANGE), (float)(156 + this.mTextYoffset), 14.9898f));
						}
						if (Mb_Work.setLst[i, k].nowLv == Mb_Work.setLst[i, k].maxLV || (int)Mb_Work.setLst[i, k].bpNow >= (int)Mb_Work.setLst[i, k].bpMax)
						{
							this.expbarsel_spr[k].transform.localScale = new Vector3(1f, 1f, 1f);
							this.expbarsel_spr[k].SetColor(this.Col_Orange);
						}
						else
						{
							this.expbarsel_spr[k].transform.localScale = new Vector3(((float)Mb_Work.setLst[i, k].bpNow - (float)Mb_Work.setLst[i, k].bpMin) / ((float)Mb_Work.setLst[i, k].bpMax - (float)Mb_Work.setLst[i, k].bpMin), 1f, 1f);
							this.expbarsel_spr[k].SetColor(this.Col_White);
						}
					}
					// If the set cursor belongs to the chosen deck, selBdg is reloaded from that
					// slot so it matches the deck now shown.
					if (isSetUseCursor && (int)Mb_Work.deck == this.SetCursorBank)
					{
						Mb_Work.selBdg.Copy(Mb_Work.setLst[i, this.SetCursorPos]);
					}
				}
				else
				{
					this.deck_sel_num_spr.transform.position = this.calcoffset(new Vector3((float)this.deckselx, (float)this.decksely[i], 13.97f));
					// Animation 15 + 2i is used when isJP is set, and 96 + 2i otherwise.
					this.deck_sel_num_spr.PlayAnim(((!this.isJP) ? 96 : 15) + i * 2);
					this.deck_sel_num_spr.Hide(false);
				}
			}
		}
	}

	/// <summary>
	/// Fills the sell window from Mb_Work.selBdg: quantity 1, the price from MB_GetBadgePrice for
	/// its current level formatted by commatext, and its name.
	/// </summary>
	private void sellwinitemset()
	{
		Mb_Work.sellNum = 1;
		this.regimoneytext.Text = "[#1C1C1C]" + commatext(Mb_Work.MB_GetBadgePrice((uint)Mb_Work.selBdg.yenBase, (uint)Mb_Work.selBdg.yenAdd, (byte)Mb_Work.selBdg.nowLv));
		this.regimoneytext.transform.position = this.calcoffset(new Vector3(566f, (float)(402 + this.mTextYoffset), 13.8f));
		this.reginumtext.Text = "[#1C1C1C]1";
		this.reginumtext.transform.position = this.calcoffset(new Vector3(510f, (float)(322 + this.mTextYoffset), 13.8f));
		// Ids from 304 up are shifted by 900 - 304 before the name lookup, so id 905 reads message
		// 309; lower ids are used directly.
		int nameIndex = (int)((Mb_Work.selBdg.id >= 304u) ? (Mb_Work.selBdg.id - 900u + 304u) : Mb_Work.selBdg.id);
		this.reginametext.Text = "[#1C1C1C]" + MENU_BDGNAME_.GetMessage(0 + nameIndex);
		this.reginametext.transform.position = this.calcoffset(new Vector3(480f, (float)(242 + this.mTextYoffset), 13.8f));
		this.badgefloat_spr.transform.position = this.calcoffset(new Vector3(434f, 146f, 13.8f));
		this.badgefloat_spr.PlayAnim((int)Mb_Work.selBdg.grpID);
		this.badgefloat_spr.transform.localScale = new Vector3(1.75f, 1.75f, 1f);
		// The enlarged badge sprite is positioned and scaled here but left hidden.
		this.badgefloat_spr.Hide(true);
		this.regi_yes_spr.transform.position = this.calcoffset(new Vector3(510f, 460f, 13.8f));
		SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowopen);
	}
}
