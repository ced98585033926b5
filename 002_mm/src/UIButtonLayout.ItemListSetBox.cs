/*
 * Runs the touch logic of an equipment screen each frame. A four-column item list on the right
 * scrolls by flick or drag, snaps to rows and springs back when pulled past its ends. Holding an
 * icon lets it be dragged onto one of five set slots, and set items can be moved between slots or
 * dragged back to the list. itemlistfunc and setboxfunc share scroll, drag and cursor fields and
 * Me_Work.selItem; both call setboxdraw after any slot change. Me_Work.setLst is indexed by a bank
 * (partner type, or None for the player) and a slot: 0–3 hold equipment and 4 holds food.
 */
using UnityEngine;

public partial class UIButtonLayout : MonoBehaviour {

	/// <summary>
	/// Works as a chain of exclusive states: flick momentum, row snapping, overscroll return,
	/// dragging a picked-up icon, dragging the list, then hit-testing icons while the list is at
	/// rest.
	/// </summary>
	private void itemlistfunc() 
	{
		// Content height is the item count at four per row times ybaundary; the lowest allowed top
		// is this minus 306, the height of the three visible rows.
		float tempitemlistbottom = (Me_Work.itemLstMax[(int)mSortKind] / 4) * ybaundary;
		if(mItemOnDrugging == false)
		{
			// mItemslideover blocks new flick handling until an overscroll has settled back inside
			// the limits.
			if(mUITouch.isFlickUp() == true && mItemslideover == false)
			{
				// Both the start and the current touch must be on the right side (x ≥ 480), so
				// flicks over the left panel do not scroll the list.
				if(mUITouch.StartPosition.x >= 480.0f && mUITouch.OPosition.x >= 480.0f)
				{
					mItemDrugMoving = -1;
					// If a finger drag was in progress, its final offset is committed first so the
					// flick continues from where the finger left the list.
					if(mItemListDrugf == true)
					{
						mItemListYofs = mUITouch.OPosition.y - mItemListDrugOfs;
						mItemListTop = mItemListTopBack - mItemListYofs;
						
						if(mItemListTop < 0 || mItemListTop > (tempitemlistbottom - 306))
						{
							mItemslideover = true;
						}
						mItemListDrugf = false;
						mItemListTopBack = 0;
					}
					mItemListDrugOfs = 0.0f;
					mItemListYofs = 0.0f;
					// The flick magnitude is scaled by 60 × deltaTime, so the distance per second
					// does not change with frame rate.
					mItemListTop += mUITouch.GetFlickMagY() * 60.0f * Time.deltaTime ;

					// More than 153 (one and a half rows) past the end clamps, stops the flick and
					// reverses direction. Nearer the end, the overshoot is halved instead: with
					// limit 400 and top 450, the new top is 425.
					if(mItemListTop > tempitemlistbottom - 153)
					{
						mItemListTop = tempitemlistbottom - 153;
						mItemslideover = true;
						mScrollDir = -1;
						mUITouch.ResetFlick();
					}
					else if(mItemListTop > (tempitemlistbottom - 306 - 102))
					{
						mItemListTop = (tempitemlistbottom - 306) + ((mItemListTop - (tempitemlistbottom - 306)) / 2);
						mScrollDir = +1;
						mUITouch.ResetFlick();
					}
					else
					{
						mScrollDir = 1;
					}	

					if(flicksoundenable == true) 
					{
						flicksoundenable = false;
					}
				}
				 
				// A finger still on the item box stops the momentum and anchors a new drag at its
				// current y.
				if(mUITouch.isActiveRect(calctouchoffset(new Rect(512, 356-132, 448, 268+76))))//itembox
				{
					mUITouch.ResetFlick();
					mItemListDrugOfs = mUITouch.OPosition.y;
					mItemListTopBack = mItemListTop;
					mItemListYofs = 0.0f;
				}
			}
			else if(mUITouch.isFlickDown() == true && mItemslideover == false)
			{
				if(mUITouch.StartPosition.x >= 480.0f && mUITouch.OPosition.x >= 480.0f)
				{
					mItemDrugMoving = -1;
					if(mItemListDrugf == true)
					{
						mItemListYofs = mUITouch.OPosition.y - mItemListDrugOfs;
						mItemListTop = mItemListTopBack - mItemListYofs;
						
						if(mItemListTop < 0 || mItemListTop > (tempitemlistbottom - 306))
						{
							mItemslideover = true;
						}
						mItemListDrugf = false;
						mItemListTopBack = 0;
					}
					mItemListYofs = 0.0f;
					mItemListDrugOfs = 0.0f;
					mItemListTop -= mUITouch.GetFlickMagY() * 60.0f * Time.deltaTime;

					// Mirror of the upward case: a top below −153 clamps, and a top under 51 (half
					// a row) halves any negative overshoot and ends the flick.
					if(mItemListTop < -153)
					{
						mItemListTop = -153;
						mScrollDir = +1;
						mItemslideover = true;
						mUITouch.ResetFlick();
					}
					else if(mItemListTop < 51)
					{
						if(mItemListTop < 0)
							mItemListTop = mItemListTop / 2;
						mScrollDir = -1;
						mUITouch.ResetFlick();
					}
					else
					{
						mScrollDir = -1;
					}	

					if(flicksoundenable == true) 
					{
						flicksoundenable = false;
					}
				}
				 
				if(mUITouch.isActiveRect(calctouchoffset(new Rect(512, 356-132, 448, 268+76))))//itembox
				{
					mUITouch.ResetFlick();
					mItemListDrugOfs = mUITouch.OPosition.y;
					mItemListTopBack = mItemListTop;
					mItemListYofs = 0.0f;
				}
			}
			else if((mItemListTop % 102) >= 1 && mItemslideover == false)
			{
				flicksoundenable = true;

				// The first frame of a touch records the anchor y and clamps the saved top to the
				// range −306 to the content height. Later frames start a drag once the finger has
				// moved more than mainframe_distance.
				if(mItemOnDrugging == false && mItemListDrugf == false && mUITouch.isActiveRect(calctouchoffset(new Rect(512, 356-132, 448, 268+76))) == true)//itembox
				{
					if(mItemListDrugOfs == 0.0f) 
					{
						mScrollDir = 0;
						mItemListDrugOfs = mUITouch.OPosition.y;
						mItemListTopBack = mItemListTop;
						if(mItemListTopBack < -306)
							mItemListTopBack = -306;
						if(mItemListTopBack > (tempitemlistbottom))
							mItemListTopBack = tempitemlistbottom;
						mItemListYofs = 0.0f;
						scrollbar_dest = 1.0f;
					}
					else if(Mathf.Abs(mItemListDrugOfs - mUITouch.OPosition.y) > mainframe_distance)
					{
						mItemListDrugf = true;
						mItemListYofs = mUITouch.OPosition.y - mItemListDrugOfs;
					}
				}

				// The remainder is taken before moving. Crossing 51 in the direction of travel
				// means a row boundary was passed, so the list snaps there.
				float tempitelisttop = mItemListTop % 102;
				switch(mScrollDir)
				{
				case 1:
					mItemListTop += 240 * Time.deltaTime;
					mItemDrugMoving = -1;
					// Example: top 200 (remainder 98) moves to 210 (remainder 6), so it snaps to
					// row (int)(210/102) = 2, scaled by ybaundary.
					if(tempitelisttop > 51 && (mItemListTop % 102) < 51)
					{
						mItemListTop = (int)(mItemListTop / 102) * ybaundary;
						mScrollDir = 0;
					}
					break;
				case -1:
					mItemListTop -= 240 * Time.deltaTime;
					mItemDrugMoving = -1;
					if(tempitelisttop < 51 && (mItemListTop % 102) > 51)
					{
						// The row is taken from the top before this frame's step. Example: from
						// 105 to 95 the remainder jumps from 3 to 95, and (95 + step) / 102 gives
						// row 1.
						mItemListTop = (int)((mItemListTop + 240 * Time.deltaTime) / 102) * ybaundary;
						mScrollDir = 0;
					}
					break;
				default:
					mItemDrugMoving = -1;
					// With no direction set, the list rolls to the nearer boundary: forward if
					// past half a row, otherwise back.
					if(tempitelisttop > 51)
					{
						mItemListTop += 240 * Time.deltaTime;
						if((mItemListTop % 102) < 51)
						{
							mItemListTop = (int)(mItemListTop / 102) * ybaundary;
						}
					}
					else
					{
						mItemListTop -= 240 * Time.deltaTime;
						if((mItemListTop % 102) > 51)
						{
							mItemListTop = (int)((mItemListTop + 240 * Time.deltaTime) / 102) * ybaundary;
						}
					}
					break;
				}
			}
			else
			{
				flicksoundenable = true;

				if(mItemOnDrugging == false && mItemListDrugf == false && mUITouch.isActiveRect(calctouchoffset(new Rect(512, 356-132, 448, 268+76))) == true)//itembox
				{
					if(mItemListDrugOfs == 0.0f) 
					{
						mScrollDir = 0;
						mItemListDrugOfs = mUITouch.OPosition.y;
						mItemListTopBack = mItemListTop;
						if(mItemListTopBack < -306)
							mItemListTopBack = -306;
						if(mItemListTopBack > (tempitemlistbottom))
							mItemListTopBack = tempitemlistbottom;
						mItemListYofs = 0.0f;
						scrollbar_dest = 1.0f;
					}
					else if(Mathf.Abs(mItemListDrugOfs - mUITouch.OPosition.y) > mainframe_distance)
					{
						mItemDrugMoving = 1;
						mItemListDrugf = true;
						mItemListYofs = mUITouch.OPosition.y - mItemListDrugOfs;;
					}
				}
				// Without a drag, an overshoot returns at 720 per second. Touch state resets when
				// the list lands exactly on 0 or on the end limit.
				if(mItemListDrugf == false)
				{
					if(mItemListTop < 0)
					{
						mItemDrugMoving = -1;
						mItemListTop = mItemListTop + 720 * Time.deltaTime;
						mItemslideover = true;
						if(mItemListTop >= 0)
						{
							mItemListTop = 0;
							mItemslideover = false;
							mUITouch.ResetState();
						}
						mScrollDir = 0;
					}
					else if(mItemListTop > (tempitemlistbottom - 306))
					{
						mItemDrugMoving = -1;
						mItemListTop = mItemListTop - 720 * Time.deltaTime;
						mItemslideover = true;
						if(mItemListTop <= (tempitemlistbottom - 306))
						{
							mItemListTop = (tempitemlistbottom - 306);
							mItemslideover = false;
							mUITouch.ResetState();
						}
						mScrollDir = 0;
					}
					else
					{
						// Inside the limits, the top is locked to a whole row. The overscroll flag
						// clears only once the touch is idle and no flick is pending.
						mScrollDir = 0;
						mItemListTop = (int)(mItemListTop / 102) * ybaundary;
						if(mItemslideover == true)
						{
							if(mUITouch.State == UITouchControl.eTouchState.NONE)
							{
								if(mUITouch.isFlickDown() == false && mUITouch.isFlickUp() == false)
								{
									mItemslideover = false;
								}
							}
						}
					}
					// mItemListTopH keeps the last settled top, so mItemDrugMoving is reset only
					// when the top has changed.
					if(mItemListTop != mItemListTopH)
					{
						mItemListTopH = mItemListTop;
						mItemDrugMoving = -1;
					}
				}
			}
		}
		if(mItemOnDrugging == true)
		{
			// The carried icon is dropped when the touch ends.
			if(mUITouch.State == UITouchControl.eTouchState.NONE)
			{
				// 49 is half the 98-wide icon, so the drop is judged by the icon's centre x.
				float movxpos = mItemMovingPosition.x + 49;

				// A drop counts only when the finger is below y 88 and the icon top is at or above
				// y 186, the band of the set slots.
				if(mUITouch.OPosition.y >= 356 - 268 && mItemMovingPosition.y <= 186)
				{
					bool setsamef = false;
					bool samesame = false;
					// Player and partner each have their own row of set slots, chosen by this bank
					// index.
					int setBank = (int)(mIsPartner ? param.Neku.Partner : PlayerParam.ePartnerType.None);
					// Slot 4 spans x 298–396 and takes only types 3 or 5. It must be empty (9999,
					// which setboxdraw treats as no icon), and the item's stomach cost must fit
					// the bank's stomachMax. Otherwise error text 3, 2 or 1 is shown.
					if(movxpos >= (96 + 202) && movxpos <= (96 + 202 + 98))
					{	
						if(Me_Work.selItem.type == 3 || Me_Work.selItem.type == 5)
						{
							if(Me_Work.setLst[setBank, 4].id == 9999)
							{
								if(Me_Work.selItem.stomach <= Me_Work.status[setBank].stomachMax)
								{
									Me_Work.setLst[setBank, 4].Copy(Me_Work.selItem);
									Me_Work.setLst[setBank, 4].num = 1;
									// itmLstCtgr maps the dragged position in the sorted category
									// to the real itmLst index whose count is reduced.
									Me_Work.itmLst[Me_Work.itmLstCtgr[(int)mSortKind, mItemDrugNo]].num--;
									SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_iconset);
									Me_Work.ME_SetFoodTasteVoice((ushort)setBank, (ushort)Me_Work.selItem.syncAdd[setBank]);
									Me_Work.ME_PtrSyncAdd((short)setBank);
									SyncTextUpdate();
									mItemDrugMoving = -1;

									isSetUseCursor = true;
									SetCursorPos = 4;
									SetCursorBank = setBank;
									setcursorpos(new Vector3(itemboxposx[4], itemboxposy, 14.5f));

									setboxdraw();
								}
								else
								{
									Me_Work.errText = 3;
									errWindowOpen();
								}
							}
							else
							{
								Me_Work.errText = 2;
								errWindowOpen();
							}
						}
						else
						{
							Me_Work.errText = 1;
							errWindowOpen();
						}
					}
					// Equipment slots 0–3 take types 2 or 8 and need brave within braveMax. An
					// item whose type and brave fail falls through to error 4 or 6 below.
					for(int idx=0;idx<4;idx++)
					{
						if(movxpos >= itemboxposx[idx] && movxpos < (itemboxposx[idx] + itemboxposxdis)) 
						{
							if(Me_Work.selItem.type == 2 || Me_Work.selItem.type == 8)
							{
								if(Me_Work.selItem.brave <= Me_Work.status[setBank].braveMax)
								{
									// samesame is set when any slot holds an item of the same
									// part, and setsamef when that item also has the same id.
									for(int c=0;c<4;c++)
									{
										if(Me_Work.setLst[setBank, c].part == Me_Work.selItem.part)
										{
											samesame = true;
											if(Me_Work.setLst[setBank, c].id == Me_Work.selItem.id)
												setsamef = true;
										}
									}
									// An empty slot is filled only when no item of this part is
									// equipped; otherwise error 5.
									if(Me_Work.setLst[setBank, idx].id == 9999)
									{
										if(!samesame)
										{
											Me_Work.setLst[setBank, idx].Copy(Me_Work.selItem);
											Me_Work.setLst[setBank, idx].num = 1;
											Me_Work.itmLst[Me_Work.itmLstCtgr[(int)mSortKind, mItemDrugNo]].num--;
											SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_iconset);
											Me_Work.ME_UpdateStatusData();
											StatusTextUpdate();
											mItemDrugMoving = -1;

											isSetUseCursor = true;
											SetCursorPos = idx;
											SetCursorBank = setBank;
											setcursorpos(new Vector3(itemboxposx[idx], itemboxposy, 14.5f));

											setboxdraw();
										}
										else
										{
											Me_Work.errText = 5;
											errWindowOpen();
										}
									}
									else
									{
										// An occupied slot can be replaced when the item isn't
										// already equipped and either no slot shares its part or
										// this slot holds that part. The old item's count is
										// returned to every itmLst entry with its id.
										if(!setsamef)
										{
											if(!samesame || Me_Work.setLst[setBank, idx].part == Me_Work.selItem.part)
											{
												for(int c=0;c<Item.ItemParam.GetItemMax();c++){
													if(Me_Work.itmLst[c].id == Me_Work.setLst[setBank, idx].id) 
													{    
														Me_Work.itmLst[c].num++;
													}
												}
												Me_Work.setLst[setBank, idx].Copy(Me_Work.selItem);
												Me_Work.setLst[setBank, idx].num = 1;
												Me_Work.itmLst[Me_Work.itmLstCtgr[(int)mSortKind, mItemDrugNo]].num--;
												SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_iconset);
												Me_Work.ME_UpdateStatusData();
												StatusTextUpdate();
												mItemDrugMoving = -1;

												isSetUseCursor = true;
												SetCursorPos = idx;
												SetCursorBank = setBank;
												setcursorpos(new Vector3(itemboxposx[idx], itemboxposy, 14.5f));

												setboxdraw();

												continue;
											}
										}
										Me_Work.errText = 5;
										errWindowOpen();
									}
									// Skips the type/brave error below once the checks above have
									// been handled.
									continue;
								}
							}
							if(Me_Work.selItem.type == 2 || Me_Work.selItem.type == 8)
							{
								Me_Work.errText = 4;
							}
							else
							{
								Me_Work.errText = 6;
							}
							errWindowOpen();
						}
					}
				}
				else
				{
					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_icondrop);
				}
			
				// The drag ends however the drop went, and touch state is cleared so the release
				// is not read again as a click.
				mItemOnDrugging = false;
				mItemDrugNo = -1;
				mUITouch.ResetState();
			}
			else
			{
				// While the icon is held, it follows the finger and keeps the offset where it was
				// grabbed.
				mItemMovingPosition.x = mUITouch.OPosition.x - mItemActiveOffset.x;
				mItemMovingPosition.y = mUITouch.OPosition.y - mItemActiveOffset.y;
			}
		}
		else if(mItemListDrugf == true)
		{
			// The full-screen rect no longer being active means the finger was lifted. The drag is
			// committed with the same half-rate stretch past the ends, and overscroll is flagged
			// so the return logic runs.
			if(!mUITouch.isActiveRect(calctouchoffset(new Rect(1, 1, 960, 640))))
			{
				mItemListYofs = mUITouch.OPosition.y - mItemListDrugOfs;
				mItemListTop = mItemListTopBack - mItemListYofs;
				if(mItemListTop < 0)
				{
					mItemListTop = mItemListTop / 2;
				}
				else if(mItemListTop > (tempitemlistbottom - 306))
				{
					mItemListTop = (tempitemlistbottom - 306) + ((mItemListTop - (tempitemlistbottom - 306)) / 2);
				}
				if(mItemListTop < 0 || mItemListTop > (tempitemlistbottom - 306))
				{
					mItemslideover = true;
					mUITouch.ResetFlick();
				}

				mItemListYofs = 0.0f;
				mItemListDrugOfs = 0.0f;
				mItemListDrugf = false;
				mItemListTopBack = 0;
				mUITouch.ResetState();
			}
			else
			{
				mItemListYofs = mUITouch.OPosition.y - mItemListDrugOfs;
				mItemListTop = mItemListTopBack - mItemListYofs;
				// Live drag follows the finger, but past an end it moves at half rate: limit 400
				// and raw 460 give 430.
				if(mItemListTop < 0)
				{
					mItemListTop = mItemListTop / 2;
				}
				else if(mItemListTop > (tempitemlistbottom - 306))
				{
					mItemListTop = (tempitemlistbottom - 306) + ((mItemListTop - (tempitemlistbottom - 306)) / 2);
				}
			}
		}
		else if(mScrollDir == 0)
		{
			const float xStartPos = 530f;
			// First visible item index: the top rounded to a row, times four. For top 204 this is
			// row 2 and item 8. The loops test 3 rows × 4 columns.
			int iii = (int)((mItemListTop + 0.5f) / 102) * 4;
			for(int y=0;y<12;y+=4)
			{
				for(int x=0;x<4;x++)
				{
					if(mItemDrugNo == (iii + y + x))
					{
						if(mUITouch.isActiveRect(calctouchoffset(new Rect(xStartPos + xbaundary * x, yitemtop + ybaundary * ((int)y/4+1), 98, 98))))
						{
							// The hold counter counts 60 fps frames via deltaTime. It must reach 6
							// on a low-FPS target, else 8, before the icon lifts.
							if(mItemStaycount >= (Global.IsGetLowFPSTarget() ? 6.0f : 8.0f))
							{
								if(mItemDrugNo >= 0 && mItemDrugNo < Item.ItemParam.GetItemMax())
								{
									// Only items with a count above zero lift. Even with zero, the
									// item is still selected and may change the menu music.
									if(Me_Work.itmLst[Me_Work.itmLstCtgr[(int)mSortKind, mItemDrugNo]].num > 0)
									{
										mItemOnDrugging = true;
	
										mItemStaycount = 0;
										mItemMovingPosition = new Rect(xStartPos + xbaundary * x, yitemtop + ybaundary * ((int)y/4+1), 98, 98);
										mItemActiveOffset.x = mUITouch.OPosition.x - mItemMovingPosition.x;
										mItemActiveOffset.y = mUITouch.OPosition.y - mItemMovingPosition.y;
	
										SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_iconfit);
									}

									Me_Work.selItem.Copy(Me_Work.itmLst[Me_Work.itmLstCtgr[(int)mSortKind, mItemDrugNo]]);
									if(Me_Work.ME_IsItemCD(Me_Work.selItem.id))
									{
										Me_Work.ME_ChangeMenuBGM(Me_Work.selItem.id);
									}
									isSetUseCursor = false;
									mItemDrugMoving = -1;
									scrollbar_dest = 1.0f;
								}
							}
							else
							{
								mItemStaycount += 1.0f * 60.0f * Time.deltaTime;
							}
						}
						else
						{
							// Moving off the candidate icon cancels it and restarts the hold
							// count.
							mItemDrugNo = -1;
							mItemStaycount = 0;
						}
					}
					else
					{
						// Touching another icon makes it the hold candidate, unless its category
						// entry is 9999.
						if(mUITouch.isTouchOnRect(calctouchoffset(new Rect(xStartPos + xbaundary * x, (yitemtop + ybaundary * ((int)y/4+1)), 98, 98))))
						{
							if((iii + y + x) >= 0 && (iii + y + x) < Item.ItemParam.GetItemMax())
							{
								if(Me_Work.itmLstCtgr[(int)mSortKind, iii + y + x] != 9999)
								{
									mItemDrugNo = iii + y + x;
								}
							}
							mItemStaycount = 0;
							scrollbar_dest = 1.0f;
						}
						// A click that has already been released selects the item without lifting
						// it.
						if(mUITouch.isClickRect(calctouchoffset(new Rect(xStartPos + xbaundary * x, (yitemtop + ybaundary * ((int)y/4+1)), 98, 98))) && !mUITouch.isActiveRect(calctouchoffset(new Rect(xStartPos + xbaundary * x, (yitemtop + ybaundary * ((int)y/4+1)), 98, 98))))
						{
							if((iii + y + x) >= 0 && (iii + y + x) < Item.ItemParam.GetItemMax())
							{
								if(Me_Work.itmLstCtgr[(int)mSortKind, iii + y + x] != 9999)
								{
									Me_Work.selItem.Copy(Me_Work.itmLst[Me_Work.itmLstCtgr[(int)mSortKind, iii + y + x]]);
									if(Me_Work.ME_IsItemCD(Me_Work.selItem.id))
									{
										Me_Work.ME_ChangeMenuBGM(Me_Work.selItem.id);
									}
									isSetUseCursor = false;
									mItemDrugMoving = -1;
									SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
								}
							}
							mItemStaycount = 0;
							mUITouch.ResetState();
						}
					}
				}
			}
			// With no icon carried and no flick, a touch in the scroll rect anchors a list drag
			// or, past mainframe_distance, starts one; a touch elsewhere drops the anchor.
			if(mItemOnDrugging == false)
			{
				if(mUITouch.isFlickUp() == false && mUITouch.isFlickDown() == false)
				{
					if(mUITouch.isActiveRect(calctouchoffset(new Rect(530, 356-88, 416, 306))))//itembox scrollnob
					{
						if(mItemListDrugOfs == 0.0f) 
						{
							mItemListDrugOfs = mUITouch.OPosition.y;
							mItemListTopBack = mItemListTop;
							if(mItemListTopBack < -306)
								mItemListTopBack = -306;
							if(mItemListTopBack > (tempitemlistbottom))
								mItemListTopBack = tempitemlistbottom;
							mItemListYofs = 0.0f;
							scrollbar_dest = 1.0f;
						}
						else if(Mathf.Abs(mItemListDrugOfs - mUITouch.OPosition.y) > mainframe_distance)
						{
							mItemListDrugf = true;
							mItemListYofs = mUITouch.OPosition.y - mItemListDrugOfs;;
						}
					}
					else
					{
						mItemListDrugOfs = 0.0f;
						mItemListYofs = 0.0f;
					}
				}
			}
			else
			{
				mItemListDrugOfs = 0.0f;
			}
		}
		else
		{
			mItemListDrugOfs = 0.0f;
		}

		// The scrollbar fades (target 0) only when the item box isn't touched and the top hasn't
		// moved since the last frame; otherwise the current top is saved for the next comparison.
		if(mUITouch.isActiveRect(calctouchoffset(new Rect(512, 356-132, 448, 268+76))) == false && itemlistposback == mItemListTop)	//itembox
		{
			scrollbar_dest = 0.0f;
		}
		else
		{
			itemlistposback = mItemListTop;
		}
	}

	/// <summary>
	/// Handles clicks on all five set slots, hold-to-drag on the four equipment slots, and dropping
	/// a dragged set item.
	/// </summary>
	private void setboxfunc()
	{
		int setBank = (int)(mIsPartner ? param.Neku.Partner : PlayerParam.ePartnerType.None);

		// Clicking an occupied slot selects its item and moves the cursor there; a click that ends
		// a slot drag plays the set sound instead.
		for(int idx=0;idx<5;idx++)
		{
			if(Me_Work.setLst[setBank, idx].id != 9999)
			{
				if(mUITouch.isClickRect(calctouchoffset(new Rect(itemboxposx[idx], itemboxposy, 98, 98))) && !mUITouch.isActiveRect(calctouchoffset(new Rect(itemboxposx[idx], itemboxposy, 98, 98))))
				{
					Me_Work.selItem.Copy(Me_Work.setLst[setBank, idx]);
					isSetUseCursor = true;
					SetCursorPos = idx;
					SetCursorBank = setBank;
					setcursorpos(new Vector3(itemboxposx[idx], itemboxposy, 14.5f));

					if(mSetBoxOnDrugging == true)
					{
						SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_iconset);
					}
					else
					{
						SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
					}
					mUITouch.ResetState();
				}
			}
		}

		if(mSetBoxOnDrugging == true)
		{
			if(mUITouch.State == UITouchControl.eTouchState.NONE)
			{
				// Released below y 268 and right of x 512, over the list: the item goes back to
				// inventory. Its itmLst count rises, and any of slots 0–3 holding that id is
				// cleared.
				if(mUITouch.OPosition.y > 356 - 88)
				{
					if(mUITouch.OPosition.x > 512)
					{
						SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_icondrop);
						for(int i=0;i<Item.ItemParam.GetItemMax();i++)
						{
							if(Me_Work.selItem.id == Me_Work.itmLst[i].id)
							{
								Me_Work.itmLst[i].num++;
								for(int c=0;c<4;c++)
								{
									if(Me_Work.selItem.id == Me_Work.setLst[setBank, c].id)
									{
										Me_Work.setLst[setBank, c].SetNullData();
										Me_Work.ME_UpdateStatusData();
										StatusTextUpdate();
										setboxdraw();
									}
								}
								mItemDrugMoving = -1;
							}
						}
						isSetUseCursor = false;

						// Jumps past the slot-swap checks straight to ending the drag.
						goto ITEM_ON_DRUGGING_OK;
					}
				}

				// Dropping onto another equipment slot swaps it with the slot that held the
				// selected id. Dropping on the food slot shows error 1.
				float movxpos = mSetBoxMovingPosition.x + 49;

				if(mUITouch.OPosition.y >= itemboxposy && mUITouch.OPosition.y < itemboxposy + 98)
				{
					for(int cc_idx=0;cc_idx<4;cc_idx++)
					{
						if(movxpos >= itemboxposx[cc_idx] && movxpos < itemboxposx[cc_idx] + itemboxposxdis) 
						{
							SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_iconset);
							for(int i3=0;i3<4;i3++)
							{
								if(Me_Work.setLst[setBank, i3].id == Me_Work.selItem.id && i3 != cc_idx)
								{
									Me_Work.setLst[setBank, i3].Copy(Me_Work.setLst[setBank, cc_idx]);
									Me_Work.setLst[setBank, cc_idx].Copy(Me_Work.selItem);
									SetCursorPos = cc_idx;
									SetCursorBank = setBank;
									setcursorpos(new Vector3(itemboxposx[cc_idx], itemboxposy, 14.5f));
									setboxdraw();
								}
							}
						}
					}
					if(movxpos >= itemboxposx[4] && movxpos < itemboxposx[4] + 108)
					{
						Me_Work.errText = 1;
						errWindowOpen();
					}
				}
			
// Every release ends here and clears the set-drag state.
ITEM_ON_DRUGGING_OK:
				mSetBoxDrugNo = -1;
				mSetBoxOnDrugging = false;
				mUITouch.ResetState();
			}
			else
			{
				mSetBoxMovingPosition.x = mUITouch.OPosition.x - mSetBoxActiveOffset.x;
				mSetBoxMovingPosition.y = mUITouch.OPosition.y - mSetBoxActiveOffset.y;
			}
		}
		else
		{
			// Only slots 0–3 can be picked up. This counter goes up once per frame, without
			// deltaTime, and lifts at 8.
			for(int idx=0;idx<4;idx++)
			{
				if(Me_Work.setLst[setBank, idx].id != 9999)
				{
					if(idx == mSetBoxDrugNo)
					{
						if(mUITouch.isActiveRect(calctouchoffset(new Rect(itemboxposx[idx], itemboxposy, 98, 98))))
						{
							if(mSetBoxStaycount >= 8)
							{
								mSetBoxOnDrugging = true;
								mSetBoxStaycount = 0;
								mSetBoxMovingPosition = new Rect(itemboxposx[idx], itemboxposy, 98, 98);
								mSetBoxActiveOffset.x = mUITouch.OPosition.x - mSetBoxMovingPosition.x;
								mSetBoxActiveOffset.y = mUITouch.OPosition.y - mSetBoxMovingPosition.y;
											
								mItemDrugMoving = -1;
								SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_iconfit);
							}
							else
							{
								mSetBoxStaycount++;
							}
						}
						else
						{
							mSetBoxDrugNo = -1;
							mSetBoxStaycount = 0;
						}
					}
					else if(mUITouch.isActiveRect(calctouchoffset(new Rect(itemboxposx[idx], itemboxposy, 98, 98))) == true)
					{
						mSetBoxDrugNo = idx;
						mSetBoxStaycount = 0;

						Me_Work.selItem.Copy(Me_Work.setLst[setBank, idx]);

						mItemDrugMoving = -1;

						isSetUseCursor = true;
						SetCursorPos = idx;
						SetCursorBank = setBank;
						setcursorpos(new Vector3(itemboxposx[idx], itemboxposy, 14.5f));
					}
				}
			}
		}
	}

	/// <summary>
	/// Redraws the five slot icons and the food gauge from the current bank's set list.
	/// </summary>
	private void setboxdraw()
	{
		int setBank = (int)(mIsPartner ? param.Neku.Partner : PlayerParam.ePartnerType.None);

		for(int idx=0;idx<5;idx++)
		{
			if(Me_Work.setLst[setBank, idx].id != 9999)
			{
				itemiconupspr[idx].gameObject.active = true;					
				itemiconupspr[idx].PlayAnim(Me_Work.setLst[setBank, idx].grpID - 304);
				itemiconupspr[idx].Hide(false);

				// Only slots 0–3 have an ability marker; it shows when abilityFlg is 1.
				if(idx < 4)
				{
					if(Me_Work.setLst[setBank, idx].abilityFlg == 1)
					{
						abldetailspr[idx].gameObject.active = true;					
						abldetailspr[idx].Hide(false);
					}
					else
					{
						abldetailspr[idx].Hide(true);
						abldetailspr[idx].gameObject.active = false;
					}
				}
			}
			else
			{
				itemiconupspr[idx].Hide(true);					
				itemiconupspr[idx].gameObject.active = false;
				
				if(idx < 4)
				{
					abldetailspr[idx].Hide(true);
					abldetailspr[idx].gameObject.active = false;
				}
			}
		}

		// The gauge shows the food slot's stomach value against the bank's capacity; a partner
		// view with no partner uses PARAM_STOMACH_MAX.
		int nowFood	 = Me_Work.setLst[setBank, 4].stomach;
		int maxFood;
		if(mIsPartner)
		{
			if(param.Neku.Partner == PlayerParam.ePartnerType.None)
			{
				maxFood = PARAM_STOMACH_MAX;
			}
			else
			{
				maxFood = Me_Work.status[(int)param.Neku.Partner].stomachMax;
			}
		}
		else
		{
			maxFood = Me_Work.status[0].stomachMax;
		}

		// Cells below nowFood are filled (animation 2 for the first 12, else 1), cells past
		// capacity show animation 0, and the rest are hidden. Example: nowFood 5, maxFood 15 and
		// 20 cells give 0–4 filled, 5–14 hidden and 15–19 animation 0.
		for(int idx=0;idx<PARAM_STOMACH_MAX;idx++)
		{
			if(idx < nowFood)
			{
				foodiconspr[idx].gameObject.active = true;
				if(idx<12)
					foodiconspr[idx].PlayAnim(2);
				else if(idx<18)
					foodiconspr[idx].PlayAnim(1);
				else
					foodiconspr[idx].PlayAnim(1);
				foodiconspr[idx].Hide(false);
			}
			else if(idx>maxFood-1)
			{
				foodiconspr[idx].gameObject.active = true;
				foodiconspr[idx].PlayAnim(0);
				foodiconspr[idx].Hide(false);
			}
			else
			{
				foodiconspr[idx].Hide(true);
				foodiconspr[idx].gameObject.active = false;
			}
		}
	}
}
