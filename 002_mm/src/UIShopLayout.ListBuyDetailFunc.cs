/*
 * Refreshes the shop list's price plates, applies a purchase, converts layout and touch
 * coordinates, formats numbers, sends fade callbacks on to the next scene, and pages through an
 * item's detail text. S_SaleItemBuy charges the item at Sh_Work.lastPosID and advances the cast's
 * gauge and level. It then calls S_ItemInfoUpdate and S_ListDataUpdate so the plates show the new
 * state. detailfunc reads mUITouch on each call and sets mDetailAnimDir and mOnAnimation for the
 * page animation, while detrailindicatorupdate shows the target page's indicator frame. All shared
 * state lives in Sh_Work.
 */
using UnityEngine;

public partial class UIShopLayout : MonoBehaviour
{
	/// <summary>
	/// Slot casi shows saleLst[iscrID - 2 + casi], so the list is offset two slots behind the
	/// scroll position; e.g. iscrID 5 puts saleLst[3] in slot 0 and saleLst[5] in slot 2.
	/// </summary>
	public void S_ListDataUpdate(ushort iscrID)
	{
		// The first two slots are filled only from iscrID 2 upward, since below that their index
		// iscrID - 2 + casi would be negative; otherwise they are set empty.
		if (iscrID >= 2)
		{
			for (int casi = 0; casi < 2; casi++)
			{
				Sh_Work.pst[casi] = Sh_Work.saleLst[iscrID - 2 + casi];

				if (Sh_Work.pst[casi].quest == true)
				{
					pricetagtext[casi].Hide(true);
					// Plate frame for a quest item: base 30 if isJP else 62, plus 2 when stock is
					// exactly 1, plus 1 when the quest flag is already set; e.g. non-JP, stock 3,
					// flag set gives 62 + 0 + 1 = 63.
					int Sh_ItemFlg = ((isJP) ? 30 : 62) + ((Sh_Work.pst[casi].stock == 1) ? 2 : 0) + ((Sh_Work.Global_IsShopQuestFlag(Sh_Work.pst[casi].qID) == true) ? 1 : 0);
					// Only the flag-set, stock-not-1 frames (33 and 65) are checked against
					// SH_ItemDragEnableChk, and a failed check swaps them for 51 or 66.
					if (Sh_ItemFlg == 33 || Sh_ItemFlg == 65)
					{
						if (Sh_Work.SH_ItemDragEnableChk((short)casi) == false)
						{
							Sh_ItemFlg = (isJP == true) ? 51 : 66;
						}
					}
					priceplate_spr[casi].PlayAnim(Sh_ItemFlg);
				}
				else
				{
					// Non-quest items show their price as text on the fixed plate frame 23.
					pricetagtext[casi].Text = Sh_Work.pst[casi].price.ToString();
					pricetagtext[casi].Hide(false);
					priceplate_spr[casi].PlayAnim(23);
				}
				// The ability icon simply mirrors the abl flag of the entry in this slot.
				if (Sh_Work.pst[casi].abl == true)
				{
					ablicon_spr[casi].Hide(false);
				}
				else
				{
					ablicon_spr[casi].Hide(true);
				}
			}
		}
		else
		{
			for (int casi = 0; casi < 2; casi++)
			{
				// With iscrID 0 or 1 the first two slots hold an empty item rather than a list
				// entry.
				Sh_Work.pst[casi] = UIShopLayout.MenuShopItem.SetNull();
			}
		}

		// Remaining slots up to PSTPOS_MAX use the same plate rules; iscrID is unsigned, so iscrID
		// - 2 + casi is at least iscrID here, and iscrID 0 puts saleLst[0] in slot 2.
		for (int casi = 2; casi < PSTPOS_MAX; casi++)
		{
			Sh_Work.pst[casi] = Sh_Work.saleLst[iscrID - 2 + casi];

			if (Sh_Work.pst[casi].quest == true)
			{
				pricetagtext[casi].Hide(true);
				int Sh_ItemFlg = ((isJP) ? 30 : 62) + ((Sh_Work.pst[casi].stock == 1) ? 2 : 0) + ((Sh_Work.Global_IsShopQuestFlag(Sh_Work.pst[casi].qID) == true) ? 1 : 0);
				if (Sh_ItemFlg == 33 || Sh_ItemFlg == 65)
				{
					if (Sh_Work.SH_ItemDragEnableChk((short)casi) == false)
					{
						Sh_ItemFlg = (isJP == true) ? 51 : 66;
					}
				}
				priceplate_spr[casi].PlayAnim(Sh_ItemFlg);
			}
			else
			{
				pricetagtext[casi].Text = Sh_Work.pst[casi].price.ToString();
				pricetagtext[casi].Hide(false);
				priceplate_spr[casi].PlayAnim(23);
			}
			if (Sh_Work.pst[casi].abl == true)
			{
				ablicon_spr[casi].Hide(false);
			}
			else
			{
				ablicon_spr[casi].Hide(true);
			}
		}
	}

	/// <summary>
	/// Buys the item in slot Sh_Work.lastPosID, updating money, gauge, level, quest flag, message,
	/// sound and sequence, then redraws the item info and list.
	/// </summary>
	public void S_SaleItemBuy()
	{
		bool islev = false;
		// The price is subtracted directly from money here, and the money text is refreshed at
		// once.
		Sh_Work.money -= Sh_Work.pst[(int)Sh_Work.lastPosID].price;
		moneytextupdate();
		//成果
		if (Sh_Work.pst[(int)Sh_Work.lastPosID].price >= 10000)
		{
			// エスパーポイントに１追加
			Sh_Work.Global_EsperPointPlus(1);
		}
		// The gauge grows only while below fsgMax; the price is added and the result clamped to
		// fsgMax.
		if (Sh_Work.cast.fsgNow < Sh_Work.cast.fsgMax)
		{
			Sh_Work.cast.fsgNow += Sh_Work.pst[(int)Sh_Work.lastPosID].price;
			if (Sh_Work.cast.fsgNow > Sh_Work.cast.fsgMax)
			{
				Sh_Work.cast.fsgNow = Sh_Work.cast.fsgMax;
			}

			// Reaching the level target pins fsgNow to fsgTrg, raises lvNow (capped at lvMax),
			// fetches the next target and switches to Main_30; e.g. fsgNow 900 plus price 300 with
			// fsgTrg 1000 ends at 1000 and one level up.
			if (Sh_Work.cast.fsgNow >= Sh_Work.cast.fsgTrg)
			{
				Sh_Work.cast.fsgNow = Sh_Work.cast.fsgTrg;
				Sh_Work.cast.lvNow++;
				if (Sh_Work.cast.lvNow > Sh_Work.cast.lvMax)
				{
					Sh_Work.cast.lvNow = Sh_Work.cast.lvMax;
				}
				Sh_Work.cast.fsgTrg = Sh_Work.SH_GetCastFsgNext();
				SeqSub_Chg(SeqID.Main_30);
				islev = true;
				// Level text carries a colour tag prefix and is placed via calcoffset, with
				// langtextofsy shifting it per language.
				castleveltext.Text = "[#000000]" + Sh_Work.cast.lvNow.ToString();
				castleveltext.transform.position = calcoffset(new Vector3(84f, 200f + langtextofsy, onframe_distance));
			}
		}else
		{
		}
		// SH_FsgDataUpDate recomputes fsgPerNow and fsgPerTrg, which the bars and text below read,
		// so it must run first.
		Sh_Work.SH_FsgDataUpDate();
		// Percentages are in tenths of a percent, so 500 gives a bar width of 50 * 0.5 = 25 times
		// mItemBaseScaleW.
		fsgbar_spr[0].transform.localScale = new Vector3(50 * Sh_Work.cast.fsgPerNow / 1000f * mItemBaseScaleW, this.mItemBaseScaleH, 1);
		fsgbar_spr[1].transform.localScale = new Vector3(50 * Sh_Work.cast.fsgPerTrg / 1000f * mItemBaseScaleW, this.mItemBaseScaleH, 1);
		fsgpersenttext.Text = "[#000000]" + persenttext(Sh_Work.cast.fsgPerNow);
		fsgpersenttext.transform.position = calcoffset(new Vector3(320f, 164f + langtextofsy, onframe_distance));

		// When SH_ShopCastAnimChk passes, the cast sprite is switched to animation 1.
		if (Sh_Work.SH_ShopCastAnimChk())
		{
			Sh_Work.cast.anim = 1;
			cast_spr.PlayAnim((int)Sh_Work.cast.anim);
		}

		// Marking the quest flag here makes the next list refresh add 1 to this item's plate
		// frame.
		if (Sh_Work.pst[(int)Sh_Work.lastPosID].quest == true)
		{
			Sh_Work.Global_SetShopQuestFlag(Sh_Work.pst[(int)Sh_Work.lastPosID].qID);
		}

		S_MessageTsk_Entry(Sh_Work.cast.id, Sh_Work.cast.fsgMesLv, SHOPMESS_.ITEM_BUY);

		// Sets a wait of 300 and flag bit 8 before choosing the next sequence.
		Sh_Work.wait = 300f;
		Sh_Work.flg |= 8;
		// The execute sound plays only when flag bit 4 is set and no level-up happened.
		if ((Sh_Work.flg & 4) != 0 && islev == false)
		{
			SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
		}
		// Without a level-up, control returns to Main_00 with modeTrg 0; a level-up stays in
		// Main_30 set above.
		if (islev == false)
		{
			Sh_Work.modeTrg = 0;
			SeqSub_Chg(SeqID.Main_00);
		}
		// The list is redrawn at the current scrID so plates show the new quest flag and stock.
		S_ItemInfoUpdate();
		S_ListDataUpdate(Sh_Work.scrID);
	}
	/// <summary>
	/// Converts layout coordinates (y growing downward) to centred world coordinates with y growing
	/// upward; z passes through unchanged.
	/// </summary>
	private Vector3 calcoffset(Vector3 inpos)
	{
		Vector3 useofs = new Vector3();
		// e.g. with mBaseScaleW 1 and mBasewidth 960, x 84 maps to 84 - 480 = -396.
		useofs.x = inpos.x * mBaseScaleW - (mBasewidth / 2);
		useofs.y = ((mBaseheight / 2) - mBaseOffsetY) - inpos.y * mBaseScaleH;
		useofs.z = inpos.z;
		return useofs;
	}

	/// <summary>
	/// Scales a touch rect about the point (480, 320) unless mYtouchscale is 1, in which case the
	/// rect is returned as is.
	/// </summary>
	private Rect calctouchoffset(Rect inRect)
	{
		Rect useofs = new Rect();
		if (mYtouchscale == 1)
		{
			useofs.x = inRect.x;
			useofs.y = inRect.y;
			useofs.width = inRect.width;
			useofs.height = inRect.height;
		}
		else
		{
			float hscale = 0.9375f;
			float vscale = 0.8333333f;
			// e.g. x 0 becomes (0 - 480) * 0.9375 + 480 = 30, and y 600 becomes (600 - 320) *
			// 0.8333333 + 320 ≈ 553.3.
			useofs.x = (inRect.x - (480f) ) * hscale + (480f);
			useofs.width = inRect.width * hscale;
			useofs.y = (inRect.y - (320f)) * vscale + (320f);
			useofs.height = inRect.height * vscale;
		}
		return useofs;
	}

	/// <summary>
	/// Formats an unsigned number with commas between thousands groups, padding inner groups to
	/// three digits.
	/// </summary>
	public static string commatext(uint inum)
	{
		string usestr = string.Empty;
		uint soul = inum;
		if (soul >= 1000000)
		{
			// Everything above a million goes into one leading group, so 4294967295 becomes
			// "4294,967,295".
			usestr = (soul / 1000000).ToString() + ",";
			soul = soul % 1000000;
		}
		if (soul >= 1000)
		{
			if (usestr != string.Empty)
			{
				usestr = usestr + (soul / 1000).ToString("000") + ",";
			}else
			{
				usestr = (soul / 1000).ToString() + ",";
			}
			soul = soul % 1000;
		}else
		{
			// A zero thousands group after a millions group still needs "000,"; e.g. 1000050 gives
			// "1," then "000," then "050".
			if (usestr != string.Empty)
			{
				usestr += "000,";
			}
		}

		// Once any group is written, the last group is zero-padded; 1005007 gives "1,005,007"
		// while 42 stays "42".
		if (usestr != string.Empty)
		{
			usestr += soul.ToString("000");
		}else
		{
			usestr = soul.ToString();
		}
		return usestr;
	}

	/// <summary>
	/// Treats the input as tenths of a percent: 1234 becomes "123.4%" and 5 becomes "0.5%".
	/// </summary>
	private string persenttext(uint inum)
	{
		string usestr = string.Empty;
		usestr = (inum / 10).ToString() + "." + (inum % 10).ToString() + "%";
		return usestr;
	}

	//ここからフェードの処理
	private void FadeinDelegate()
	{
		// At the end of the fade-in, main processing is enabled and touch state gathered before it
		// is discarded.
		mMainFlg = true;
		mUITouch.ResetState();
		// The callback removes itself so it does not run again on later fades; a new delegate on
		// the same target and method compares equal for removal.
		Global.CameraFade.RemoveFadeEndFunction(new CameraFade.FadeEndDelegate(this.FadeinDelegate));
	}
	private void FadeOutDelegate()
	{
		// Terminate and ClearTargetFPS run before the scene change for the exit mode chosen
		// elsewhere.
		Terminate();
		Global.ClearTargetFPS();
		// 退出先：フィールド、部隊編成、それ以外=フレンドリスト
		switch ((UIShopLayout.EXIT_)Sh_Work.exit_mode)
		{
			case UIShopLayout.EXIT_.FIELD:	FieldManager.Enter();							break;
			case UIShopLayout.EXIT_.DEPART:	Utility.ChangeLoadLevel("UI_Depart");			break;
			case UIShopLayout.EXIT_.FRIENDLIST:
			// FRIENDLIST and any unlisted exit mode load the "Debug" level.
			default:											Utility.ChangeLoadLevel("Debug");	break;
		}
		Global.CameraFade.RemoveFadeEndFunction(new CameraFade.FadeEndDelegate(this.FadeOutDelegate));
	}
	//ここまでフェードの処理
	
	private void detrailindicatorupdate(int inpos)
	{
		// Chooses the indicator frame for page inpos from the total page count; one page or an
		// unlisted count shows ANIM_PlateShadow, and 3, 4 and 5 pages start at frames 11, 14 and
		// 18.
		switch (detailtotalpage)
		{
			default:
			case 1:  detail_ind_spr.PlayAnim(ANIM_PlateShadow + 00);			break;
			case 2:  detail_ind_spr.PlayAnim(ANIM_PlateShadow + 01 + inpos);	break;
			case 3:  detail_ind_spr.PlayAnim(11 + inpos);	break;
			case 4:  detail_ind_spr.PlayAnim(14 + inpos);	break;
			case 5:  detail_ind_spr.PlayAnim(18 + inpos);	break;
		}
	}

	// 解説アニメーション処理
	void detailfunc()
	{
   		// Detail paging runs only when flag bit ITEMGET_STKBADGE_OLD is clear, the list is neither
   		// dragged nor slid over, mItemListTop is a multiple of 108, the selected entry's id is not
   		// 9999 and no page move is pending.
   		if ( ((Sh_Work.flg & ITEMGET_STKBADGE_OLD) == 0) && !isItemListDragging && !mItemslideover && mItemListTop % 108 == 0 && Sh_Work.saleLst[(int)Sh_Work.lastLstID].id != 9999 && mDetailAnimDir == 0)
		{
			switch (detailtotalpage)
			{
				// With two pages, each dot acts once isClickRect reports it and isActiveRect no
				// longer does, and it moves only if the other page is showing.
				case 2:
					//indicator左
					if (mUITouch.isClickRect(this.calctouchoffset(new Rect(213, 600, 43, 32))) && !mUITouch.isActiveRect(this.calctouchoffset(new Rect(213, 600, 43, 32))))
					{
						if(Sh_Work.textTab == 1)
						{
							this.mDetailAnimDir = -1;
							this.mOnAnimation = true;
							SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
						}
						mUITouch.ResetState();
						detail_ind_spr.PlayAnim(ANIM_PlateShadow + 01);
					}
					//indicator右
					if (mUITouch.isClickRect(this.calctouchoffset(new Rect(256, 600, 43, 32))) && !mUITouch.isActiveRect(this.calctouchoffset(new Rect(256, 600, 43, 32))))
					{
						if(Sh_Work.textTab == 0)
						{
							this.mDetailAnimDir = 1;
							this.mOnAnimation = true;
							SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
						}
						mUITouch.ResetState();
						detail_ind_spr.PlayAnim(ANIM_PlateShadow + 02);
					}
					break;
				// With three pages the step is always ±1 with wrap-around; e.g. the left dot from
				// page 2 gives +1 (2 to 0), and a tap on the current page leaves the direction 0,
				// so nothing animates.
				case 3:
					//indicator左
					if (mUITouch.isClickRect(this.calctouchoffset(new Rect(192, 600, 43, 32))) && !mUITouch.isActiveRect(this.calctouchoffset(new Rect(192, 600, 43, 32))))
					{
						if (Sh_Work.textTab == 1)
						{
							mDetailAnimDir = -1;
						}else
						if (Sh_Work.textTab == 2)
						{
							mDetailAnimDir = 1;
						}
						if(mDetailAnimDir != 0)
						{
							mOnAnimation = true;
							SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
						}
						mUITouch.ResetState();
						detail_ind_spr.PlayAnim(11);
					}
					//indicator中央
					if (mUITouch.isClickRect(this.calctouchoffset(new Rect(235, 600, 43, 32))) && !mUITouch.isActiveRect(this.calctouchoffset(new Rect(235, 600, 43, 32))))
					{
						if(Sh_Work.textTab == 0)
						{
							mDetailAnimDir = 1;
						}else
						if(Sh_Work.textTab == 2)
						{
							mDetailAnimDir = -1;
						}
						if(mDetailAnimDir != 0)
						{
							mOnAnimation = true;
							SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
						}
						mUITouch.ResetState();
						detail_ind_spr.PlayAnim(12);
					}
					//indicator右
					if (mUITouch.isClickRect(this.calctouchoffset(new Rect(278, 600, 43, 32))) && !mUITouch.isActiveRect(this.calctouchoffset(new Rect(278, 600, 43, 32))))
					{
						if(Sh_Work.textTab == 0)
						{
							mDetailAnimDir = -1;
						}else
						if(Sh_Work.textTab == 1)
						{
							mDetailAnimDir = 1;
						}
						if(mDetailAnimDir != 0)
						{
							mOnAnimation = true;
							SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
						}
						mUITouch.ResetState();
						detail_ind_spr.PlayAnim(13);
					}
					break;
				case 4:
					//indicator左
					if (mUITouch.isClickRect(this.calctouchoffset(new Rect(176, 600, 40, 32))) && !mUITouch.isActiveRect(this.calctouchoffset(new Rect(176, 600, 40, 32))))
					{
						// Four pages: direction is minus the current page, so it can reach -2;
						// from page 3 the -3 is replaced by the wrapped step +1.
						mDetailAnimDir = 0 - Sh_Work.textTab;
						if(mDetailAnimDir == -3)
						{
							mDetailAnimDir = 1;
						}
						if(mDetailAnimDir != 0)
						{
							mOnAnimation = true;
							SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
						}
						mUITouch.ResetState();
						detail_ind_spr.PlayAnim(14);
					}
					//indicator中左
					if (mUITouch.isClickRect(this.calctouchoffset(new Rect(216, 600, 40, 32))) && !mUITouch.isActiveRect(this.calctouchoffset(new Rect(216, 600, 40, 32))))
					{
						mDetailAnimDir = 1 - Sh_Work.textTab;

						if(mDetailAnimDir != 0)
						{
							mOnAnimation = true;
							SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
						}
						mUITouch.ResetState();
						detail_ind_spr.PlayAnim(15);
					}
					//indicator中右
					if (mUITouch.isClickRect(this.calctouchoffset(new Rect(256, 600, 40, 32))) && !mUITouch.isActiveRect(this.calctouchoffset(new Rect(256, 600, 40, 32))))
					{
						mDetailAnimDir = 2 - Sh_Work.textTab;

						if(mDetailAnimDir != 0)
						{
							mOnAnimation = true;
							SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
						}
						mUITouch.ResetState();
						detail_ind_spr.PlayAnim(16);
					}
					//indicator右
					if (mUITouch.isClickRect(this.calctouchoffset(new Rect(296, 600, 40, 32))) && !mUITouch.isActiveRect(this.calctouchoffset(new Rect(296, 600, 40, 32))))
					{
						// From page 0 the +3 is replaced by the wrapped step -1, while from page 1
						// the right dot gives +2.
						mDetailAnimDir = 3 - Sh_Work.textTab;
						if(mDetailAnimDir == 3)
						{
							mDetailAnimDir = -1;
						}
						if(mDetailAnimDir != 0)
						{
							mOnAnimation = true;
							SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
						}
						mUITouch.ResetState();
						detail_ind_spr.PlayAnim(17);
					}
					break;
				case 5:
					//indicator左
					if (mUITouch.isClickRect(this.calctouchoffset(new Rect(161, 600, 38, 32))) && !mUITouch.isActiveRect(this.calctouchoffset(new Rect(161, 600, 38, 32))))
					{
						// Five pages: each dot uses the shortest wrapped step, within -2..2; from
						// page 3 the left dot gives 5 - 3 = +2 instead of -3.
						mDetailAnimDir = 0 - Sh_Work.textTab;
						if(Sh_Work.textTab >= 3)
						{
							mDetailAnimDir = 5 - Sh_Work.textTab;
						}
						if(mDetailAnimDir != 0)
						{
							mOnAnimation = true;
							SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
						}
						mUITouch.ResetState();
						detail_ind_spr.PlayAnim(18);
					}
					//indicator左中
					if (mUITouch.isClickRect(this.calctouchoffset(new Rect(199, 600, 38, 32))) && !mUITouch.isActiveRect(this.calctouchoffset(new Rect(199, 600, 38, 32))))
					{
						// From page 4 the plain value -3 becomes +2 by wrapping forward.
						mDetailAnimDir = 1 - Sh_Work.textTab;
						if(Sh_Work.textTab == 4)
						{
							mDetailAnimDir = 2;
						}
						if(mDetailAnimDir != 0)
						{
							mOnAnimation = true;
							SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
						}
						mUITouch.ResetState();
						detail_ind_spr.PlayAnim(19);
					}
					//indicator中央
					if (mUITouch.isClickRect(this.calctouchoffset(new Rect(237, 600, 38, 32))) && !mUITouch.isActiveRect(this.calctouchoffset(new Rect(237, 600, 38, 32))))
					{
						mDetailAnimDir = 2 - Sh_Work.textTab;
						if(mDetailAnimDir != 0)
						{
							mOnAnimation = true;
							SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
						}
						mUITouch.ResetState();
						detail_ind_spr.PlayAnim(20);
					}
					//indicator右中
					if (mUITouch.isClickRect(this.calctouchoffset(new Rect(275, 600, 38, 32))) && !mUITouch.isActiveRect(this.calctouchoffset(new Rect(275, 600, 38, 32))))
					{
						// From page 0 the plain value +3 becomes -2 by wrapping backward.
						mDetailAnimDir = 3 - Sh_Work.textTab;
						if(Sh_Work.textTab == 0)
						{
							mDetailAnimDir = -2;
						}
						if(mDetailAnimDir != 0)
						{
							mOnAnimation = true;
							SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
						}
						mUITouch.ResetState();
						detail_ind_spr.PlayAnim(21);
					}
					//indicator右
					if (mUITouch.isClickRect(this.calctouchoffset(new Rect(313, 600, 38, 32))) && !mUITouch.isActiveRect(this.calctouchoffset(new Rect(313, 600, 38, 32))))
					{
						// From pages 0 and 1 the plain values +4 and +3 become -1 and -2.
						mDetailAnimDir = 4 - Sh_Work.textTab;
						if(Sh_Work.textTab <= 1)
						{
							mDetailAnimDir = -1 - Sh_Work.textTab;
						}
						if(mDetailAnimDir != 0)
						{
							mOnAnimation = true;
							SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
						}
						mUITouch.ResetState();
						detail_ind_spr.PlayAnim(22);
					}
					break;
				default:
				case 1:
					// One page or an unlisted count shows the single-page indicator and accepts no
					// dot taps.
					detail_ind_spr.PlayAnim(ANIM_PlateShadow + 00);
					break;
			}

			// ボタンによるページ移動
			if(detailtotalpage > 1 && !isItemListDragging)
			{
				//モバイルにはホバー処理無し
				if (mUITouch.isClickRect(this.calctouchoffset(new Rect(0, 592, 92, 48))))//解説左クリック判定
				{
					// The left button acts once the touch has stopped being active on it; while
					// still active it only shows its pressed frame.
					if(!mUITouch.isActiveRect(this.calctouchoffset(new Rect(0, 592, 92, 48))))
					{
						detail_left_spr.PlayAnim(0);
						mUITouch.ResetState();
						mDetailAnimDir = -1;
						mOnAnimation = true;
						// The indicator target wraps backward; e.g. page 0 of 3 shows page 2.
						int indtrg = Sh_Work.textTab - 1;
						if(indtrg < 0)
						{ indtrg = detailtotalpage - 1; }
						SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);

						detrailindicatorupdate(indtrg);
					}
					else
					{ detail_left_spr.PlayAnim(1);}
				}
				else
				{
					detail_left_spr.PlayAnim(0);
				}

				if (mUITouch.isClickRect(this.calctouchoffset(new Rect(420, 592, 92, 48))))//解説右クリック判定
				{
					// The right button does the same as the left, stepping forward.
					if(!mUITouch.isActiveRect(this.calctouchoffset(new Rect(420, 592, 92, 48))))
					{
						detail_right_spr.PlayAnim(2);
						mUITouch.ResetState();
						mDetailAnimDir = 1;
						mOnAnimation = true;
						// The indicator target wraps forward, so the last page leads back to page
						// 0.
						int indtrg = Sh_Work.textTab + 1;
						if(indtrg >= detailtotalpage)
						{ indtrg = 0; }
						SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);

						detrailindicatorupdate(indtrg);
					}
					else
					{ detail_right_spr.PlayAnim(3);}
				}
				else
				{
					detail_right_spr.PlayAnim(2);
				}

				//"左"へのフリック 	
				if (mUITouch.isFlickLeft()) 
				{
					// A flick counts only if both its start and current points lie in the detail
					// area, x below 512 and y 362 or more, in raw touch coordinates.
					if(mUITouch.OPosition.x < 512)
					{
						if(mUITouch.StartPosition.x < 512)
						{
							if(mUITouch.StartPosition.y >= 362)
							{
								if(mUITouch.OPosition.y >= 362)
								{
									this.mDetailAnimDir = 1;
									this.mOnAnimation = true;
									mUITouch.ResetFlick();
									int indtrg = Sh_Work.textTab + 1;
									if(indtrg >= detailtotalpage)
									{ indtrg = 0; }
									SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_flick);
									isflicked = true;
									detrailindicatorupdate(indtrg);
									// Returning here skips the drag handling below for this call.
									return;
								}
							}
						}
					}
				}				//"右"へのフリック
				// A right flick mirrors the left one and steps one page back.
				if (mUITouch.isFlickRight())
				{
					if(mUITouch.OPosition.x < 512)
					{
						if(mUITouch.StartPosition.x < 512)
						{
							if(mUITouch.StartPosition.y >= 362)
							{
								if(mUITouch.OPosition.y >= 362)
								{
									this.mDetailAnimDir = -1;
									this.mOnAnimation = true;
									mUITouch.ResetFlick();
									int indtrg = Sh_Work.textTab - 1;
									if(indtrg < 0)
									{ indtrg = detailtotalpage - 1; }
									SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_flick);
									isflicked = true;
									detrailindicatorupdate(indtrg);
									return;
								}
							}
						}
					}
				}
				// While the finger stays in the detail area, mDetailXofs follows it; once it
				// leaves, an offset beyond ±256 turns the page.
				if (mDetailDrugf == true)
				{
					if (mUITouch.isInSideRect(calctouchoffset(new Rect(0, 362, 512, 230))) == true)
					{
						mDetailXofs = mUITouch.OPosition.x - mDetailDrugOfs;					
					}else
					{
						if (mDetailXofs > 0)
						{
							// Dragging right past 256 goes back a page; e.g. a start at 20 with
							// the finger at 300 gives +280.
							if (mDetailXofs > 256)
							{
								mDetailAnimDir = -1;
								int indtrg = Sh_Work.textTab - 1;
								if(indtrg < 0)
								{ indtrg = detailtotalpage - 1; }
								SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
								detrailindicatorupdate(indtrg);
							}
						}else
						if (mDetailXofs < 0)
						{
							if (mDetailXofs < -256)
							{
								mDetailAnimDir = 1;
								int indtrg = Sh_Work.textTab + 1;
								if(indtrg >= detailtotalpage)
								{ indtrg = 0; }
								SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
								detrailindicatorupdate(indtrg);
							}
						}
						// Any nonzero offset sets mOnAnimation, even below the threshold when
						// mDetailAnimDir stays 0.
						if (mDetailXofs != 0)
						{
							mOnAnimation = true;
							isflicked = true;
						}
						mUITouch.ResetState();
						mDetailDrugf = false;
					}
				}else
				{
					// A drag starts when isActiveRect reports the detail area, recording the start
					// x and clearing the offset.
					if (mUITouch.isActiveRect(calctouchoffset(new Rect(0, 362, 512, 230))) == true)
					{
						mDetailDrugOfs = mUITouch.OPosition.x;
						mDetailXofs = 0.0f;
						mDetailDrugf = true;
					}
				}
			}
		}
	}
}
