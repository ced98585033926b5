/*
 * Drives the paged badge detail panel: touch handling picks which page to show, and a per-frame
 * routine draws and slides the four windows. modefunc turns taps on the two halves of a header
 * strip into a scroll direction and a header animation. detailfunc turns indicator taps, arrow
 * presses, flicks and drags into a page-step count in mDetailAnimDir, or a drag offset in
 * mDetailXofs. detaildrawoffset rebuilds all text for the selected badge in Mb_Work.selBdg only
 * when its id changes, places the windows around mDetailActivePage and moves mDetailXofs until the
 * step count is used up. mOnAnimation and isflicked are raised by the touch code and cleared when
 * a slide finishes.
 */
using UnityEngine;

public partial class UIBadgeLayout : MonoBehaviour
{
	/// <summary>
	/// The strip spans x 512 to 960 and is split at x 736. A tap on the right half acts only in
	/// mode 0 and a tap on the left half only in mode 1, so repeating a tap on the current side
	/// does nothing. The method does not change Mb_Work.mode itself; it only sets mItemScrollDir,
	/// mOnAnimation and the header frames.
	/// </summary>
	private void modefunc()
	{
		// The action runs once isClickRect reports the strip and isActiveRect no longer does.
		// ResetState then clears the touch so the same tap is not handled again on a later frame.
		if (mUITouch.isClickRect(calctouchoffset(new Rect(512f, 590f, 448f, 50f)))
			&& !mUITouch.isActiveRect(calctouchoffset(new Rect(512f, 590f, 448f, 50f))))
		{
			// Right half: header animation 1, the second frame is shown, and the scroll direction
			// is -1.
			if (mUITouch.OPosition.x > 736f && Mb_Work.mode == 0U)
			{
				badgebase_spr.PlayAnim(1);
				badgeframe_spr[0].gameObject.active = false;
				badgeframe_spr[1].gameObject.active = true;
				mItemScrollDir = -1;
				mOnAnimation = true;
				mUITouch.ResetState();

				SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
			}
			else if (mUITouch.OPosition.x < 736f && Mb_Work.mode == 1U)
			{
				badgebase_spr.PlayAnim(2);
				badgeframe_spr[0].gameObject.active = true;
				badgeframe_spr[1].gameObject.active = false;
				mItemScrollDir = 1;
				mOnAnimation = true;
				mUITouch.ResetState();

				SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
			}
		}
	}

	/// <summary>
	/// Touch input is read only while no page slide is pending (mDetailAnimDir == 0). Every path
	/// ends by setting mDetailAnimDir, the signed number of one-page steps, or by setting up a
	/// drag. The slide itself is carried out by detaildrawoffset. Pages 0 to 3 wrap around.
	/// </summary>
	private void detailfunc()
	{
		if (mDetailAnimDir == 0)
		{
			if (mUITouch.isClickRect(calctouchoffset(new Rect(176f, 600f, 40f, 32f)))
				&& !mUITouch.isActiveRect(calctouchoffset(new Rect(176f, 600f, 40f, 32f))))
			{
				// The four indicator buttons, 40 px apart from x 176, choose pages 0 to 3, and the
				// step count is the target page minus the active page. For example, active page 1
				// and a tap on page 3 give +2, so the panel slides two pages forward. A tap on the
				// active page gives 0: no sound plays and no animation starts, but the indicator
				// frame is still set.
				mDetailAnimDir = 0 - mDetailActivePage;

				// Going from page 3 to page 0 would be -3 steps, so it is turned into one forward
				// step across the wrap.
				if (mDetailAnimDir == -3)
				{
					mDetailAnimDir = 1;
				}

				if (mDetailAnimDir != 0)
				{
					mOnAnimation = true;

					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
				}

				mUITouch.ResetState();
				detail_ind_spr.PlayAnim(24);
			}

			if (mUITouch.isClickRect(calctouchoffset(new Rect(216f, 600f, 40f, 32f)))
				&& !mUITouch.isActiveRect(calctouchoffset(new Rect(216f, 600f, 40f, 32f))))
			{
				mDetailAnimDir = 1 - mDetailActivePage;

				if (mDetailAnimDir != 0)
				{
					mOnAnimation = true;

					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
				}

				mUITouch.ResetState();
				detail_ind_spr.PlayAnim(25);
			}

			if (mUITouch.isClickRect(calctouchoffset(new Rect(256f, 600f, 40f, 32f)))
				&& !mUITouch.isActiveRect(calctouchoffset(new Rect(256f, 600f, 40f, 32f))))
			{
				mDetailAnimDir = 2 - mDetailActivePage;

				if (mDetailAnimDir != 0)
				{
					mOnAnimation = true;

					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
				}

				mUITouch.ResetState();
				detail_ind_spr.PlayAnim(26);
			}

			if (mUITouch.isClickRect(calctouchoffset(new Rect(296f, 600f, 40f, 32f)))
				&& !mUITouch.isActiveRect(calctouchoffset(new Rect(296f, 600f, 40f, 32f))))
			{
				// Going from page 0 to page 3 would be +3 steps, so it is turned into one backward
				// step.
				mDetailAnimDir = 3 - mDetailActivePage;

				if (mDetailAnimDir == 3)
				{
					mDetailAnimDir = -1;
				}

				if (mDetailAnimDir != 0)
				{
					mOnAnimation = true;

					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
				}

				mUITouch.ResetState();
				detail_ind_spr.PlayAnim(27);
			}

			// While the left arrow is still held (isActiveRect true), the pressed frame 29 shows.
			// Once the touch is no longer active over it, one backward step starts and the
			// indicator jumps straight to the destination page.
			if (mUITouch.isClickRect(calctouchoffset(new Rect(0f, 592f, 92f, 48f))))
			{
				if (!mUITouch.isActiveRect(calctouchoffset(new Rect(0f, 592f, 92f, 48f))))
				{
					mDetailAnimDir = -1;
					mOnAnimation = true;
					mUITouch.ResetState();
					detail_arleft_spr.PlayAnim(28);
					int prevPage = mDetailActivePage - 1;

					if (prevPage < 0)
					{
						prevPage = 3;
					}

					detail_ind_spr.PlayAnim(24 + prevPage);

					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
				}
				else
				{
					detail_arleft_spr.PlayAnim(29);
				}
			}
			else
			{
				detail_arleft_spr.PlayAnim(28);
			}

			// The right arrow works the same way as the left one, with frames 30 and 31 and one
			// forward step.
			if (mUITouch.isClickRect(calctouchoffset(new Rect(420f, 592f, 92f, 48f))))
			{
				if (!mUITouch.isActiveRect(calctouchoffset(new Rect(420f, 592f, 92f, 48f))))
				{
					mDetailAnimDir = 1;
					mOnAnimation = true;
					mUITouch.ResetState();
					detail_arright_spr.PlayAnim(30);
					int nextPage = mDetailActivePage + 1;

					if (nextPage > 3)
					{
						nextPage = 0;
					}

					detail_ind_spr.PlayAnim(24 + nextPage);

					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
				}
				else
				{
					detail_arright_spr.PlayAnim(31);
				}
			}
			else
			{
				detail_arright_spr.PlayAnim(30);
			}

			// Flicks count only when both the start point and the current point lie strictly
			// between x 0 and 512. A left flick moves forward and a right flick moves backward.
			// isflicked makes detaildrawoffset play a second page-change sound when the slide
			// ends.
			if (mUITouch.isFlickLeft()
				&& mUITouch.OPosition.x < 512f
				&& mUITouch.StartPosition.x < 512f
				&& mUITouch.OPosition.x > 0f
				&& mUITouch.StartPosition.x > 0f)
			{
				mDetailAnimDir = 1;
				mOnAnimation = true;
				mUITouch.ResetFlick();
				int flickNextPage = mDetailActivePage + 1;

				if (flickNextPage > 3)
				{
					flickNextPage = 0;
				}

				detail_ind_spr.PlayAnim(24 + flickNextPage);
				SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_flick);
				isflicked = true;
			}
			else if (mUITouch.isFlickRight()
				&& mUITouch.OPosition.x < 512f
				&& mUITouch.StartPosition.x < 512f
				&& mUITouch.OPosition.x > 0f
				&& mUITouch.StartPosition.x > 0f)
			{
				mDetailAnimDir = -1;
				mOnAnimation = true;
				mUITouch.ResetFlick();
				int flickPrevPage = mDetailActivePage - 1;

				if (flickPrevPage < 0)
				{
					flickPrevPage = 3;
				}

				detail_ind_spr.PlayAnim(24 + flickPrevPage);
				SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_flick);
				isflicked = true;
			}
			else if (mDetailDrugf)
			{
				// While the drag flag is set and the touch stays inside the 512×260 page area, the
				// panel simply follows the finger. For example, a start at x 300 and a current x
				// of 180 give an offset of -120.
				if (mUITouch.isInSideRect(calctouchoffset(new Rect(0f, 330f, 512f, 260f))))
				{
					mDetailXofs = mUITouch.OPosition.x - mDetailDrugOfs;
				}
				else
				{
					// On leaving the area, a drag of more than 256 px (half the area width)
					// commits one step: a positive offset steps back and a negative one steps
					// forward. A shorter drag leaves mDetailAnimDir at 0, so detaildrawoffset
					// eases the offset back to 0.
					if (mDetailXofs > 0f)
					{
						if (mDetailXofs > 256f)
						{
							mDetailAnimDir = -1;
						}
					}
					else if (mDetailXofs < 0f && mDetailXofs < -256f)
					{
						mDetailAnimDir = 1;
					}

					// The target page wraps the same way the slide will, so the indicator matches
					// the page the panel ends on.
					int targetPage = mDetailActivePage + mDetailAnimDir;

					if (targetPage < 0)
					{
						targetPage = 3;
					}
					else if (targetPage > 3)
					{
						targetPage = 0;
					}

					detail_ind_spr.PlayAnim(24 + targetPage);

					// A drag that never moved leaves the offset at 0, and then no animation or
					// closing sound is queued.
					if (mDetailXofs != 0f)
					{
						mOnAnimation = true;
						isflicked = true;
					}

					mUITouch.ResetState();
					mDetailDrugf = false;
				}
			}
			else if (mUITouch.isActiveRect(calctouchoffset(new Rect(0f, 330f, 512f, 260f))))
			{
				// A drag starts when a touch is active inside the page area. The start x is
				// recorded so later frames can measure the offset from it.
				mDetailDrugOfs = mUITouch.OPosition.x;
				mDetailXofs = 0f;
				mDetailDrugf = true;
			}
		}
	}

	/// <summary>
	/// Value at a level, growing linearly from level 1: for example, base 10, add 3 and level 4
	/// give 10 + 3×3 = 19. iadd may be negative. The sum is cut to 16 bits, and level 0 yields
	/// ibase - iadd.
	/// </summary>
	public static ushort S_GetSpec(ushort ibase, short iadd, ushort ilvNow)
	{
		return (ushort)(ibase + iadd * (ilvNow - 1));
	}

	/// <summary>
	/// Same formula as S_GetSpec, but with an unsigned step.
	/// </summary>
	public static ushort S_GetLimit(ushort ibase, ushort iadd, ushort ilvNow)
	{
		return (ushort)(ibase + iadd * (ilvNow - 1));
	}

	/// <summary>
	/// Splits a count into whole units of 60 (x) and one tenths digit of the remainder (y). For
	/// example, 150 gives x = 2; the remainder 30 becomes 30×100/60 = 50, so y = 5.
	/// </summary>
	public static Vector2 NumDivide2_frm(ushort inum)
	{
		var result = new Vector2();
		ushort frames = inum;

		// Inputs of 6040 or more are capped at 99 and 9.
		if (frames >= 6040u)
		{
			result.x = 99f;
			result.y = 9f;
		}
		else
		{
			result.x = frames / 60;
			frames %= 60;
			// The remainder is scaled to 0–99 in ushort arithmetic, and the division by 10 drops
			// the hundredths.
			frames = (ushort)(frames * 100 / 60);
			result.y = frames / 10;
		}

		return result;
	}

	/// <summary>
	/// Bar length as a fraction of iconst. A zero input returns 0 straight away.
	/// </summary>
	private float S_BpGauge_SetBarScale(float ibp, float iconst)
	{
		if (ibp == 0f)
		{
			return 0f;
		}

		float scale = ibp / iconst;

		// Fractions below 1% become 0, so callers deactivate a bar that would be barely visible.
		if (scale < 0.01f)
		{
			scale = 0f;
		}

		return scale;
	}

	/// <summary>
	/// Runs every frame. It refreshes the selected badge's texts only when the selection changes,
	/// lays out the four detail windows around mDetailActivePage shifted by mDetailXofs, and then
	/// moves mDetailXofs on.
	/// </summary>
	private void detaildrawoffset()
    {
		// Depth for the plate and windows: 0 normally, -0.95 while the item list is scrolling, and
		// 2.5 while a detail page is moving or being dragged, which overrides both.
		float zOffset = (mItemScrollDir == 0) ? 0f : (-0.95f);

		if (mDetailAnimDir != 0 || mDetailDrugf || mDetailXofs != 0f)
		{
			zOffset = 2.5f;
		}

		detailplate_spr.SetOffset(new Vector3(0f, 0f, zOffset));

		// An id of 65535 means no badge is selected.
		if (Mb_Work.selBdg.id != 65535)
		{
			// mDetailDrawID caches the id whose texts were last built, so this costly rebuild
			// happens only when the selection changes.
			if (Mb_Work.selBdg.id != mDetailDrawID)
			{
				// The number shown is one-based and zero-padded to three digits; for example, id 4
				// shows as 005.
				int displayNo = Mb_Work.selBdg.id + 1;
				detailnumtxt.Text = "[#000000]" + displayNo.ToString("000");
				detailnumtxt.Hide(false);
				mDetailDrawID = Mb_Work.selBdg.id;
				badgedetail_spr.PlayAnim((int)Mb_Work.selBdg.grpID);
				badgedetail_spr.Hide(false);

				// Brand values 0 to 12 map to brand frames 62 to 74. Other values hide the brand
				// icon.
				if (Mb_Work.selBdg.brand >= 0 && Mb_Work.selBdg.brand < 13)
				{
					brand_spr.PlayAnim(Mb_Work.selBdg.brand + 62);
					brand_spr.Hide(false);
				}
				else
				{
					brand_spr.Hide(true);
				}

				lvtext.Text = "[#000000]" + Mb_Work.selBdg.nowLv + "/" + Mb_Work.selBdg.maxLV;
				// The level text is centred on x 244 by subtracting half its rendered width.
				lvtext.transform.position = calcoffset(new Vector3(252f - lvtext.TotalScreenWidth / 2f - 8f, (float)(254 + mTextYoffset), 15f));
				lvtext.Hide(false);

				if (Mb_Work.selBdg.nowLv == Mb_Work.selBdg.maxLV)
				{
					detailstar_spr.Hide(false);
				}
				else
				{
					detailstar_spr.Hide(true);
				}

				// Ids of 304 and above are shifted down by 596, so id 900 reads message 304. The
				// same index is used for the help texts further on.
				uint nameIndex = (uint)((Mb_Work.selBdg.id >= 304u) ? (Mb_Work.selBdg.id - 900u + 304u) : Mb_Work.selBdg.id);
				badgenametext.Text = "[#000000]" + MENU_BDGNAME_.GetMessage((int)(0u + nameIndex));
				badgenametext.Hide(false);

				// Brands above 12 use message 14 of the brand table.
				if (Mb_Work.selBdg.brand <= 12)
				{
					brandnametext.Text = "[#000000]" + MENU_BRAND_.GetMessage((int)(0 + Mb_Work.selBdg.brand));
				}
				else
				{
					brandnametext.Text = "[#000000]" + MENU_BRAND_.GetMessage(14);
				}

				// A psyID of 9999 means none. Then the ability name is used, or message 27 if
				// ability is also 9999.
				if (Mb_Work.selBdg.psyID != 9999)
				{
					if (Mb_Work.selBdg.psyID >= 304)
					{
					}
					else
					{
						psynametext.Text = "[#000000]" + MENU_BDGPSY_.GetMessage((int)(0 + Mb_Work.selBdg.psyID));
					}
				}
				else if (Mb_Work.selBdg.ability == 9999)
				{
					psynametext.Text = "[#000000]" + MENU_SYSTEM_.GetMessage(27);
				}
				else
				{
					psynametext.Text = "[#000000]" + MENU_ABILITYNAME_.GetMessage((int)(0 + Mb_Work.selBdg.ability));
				}

				// Below max level the text shows the points still needed, bpMax - bpNow. At max
				// level it shows message 27.
				if (Mb_Work.selBdg.nowLv != Mb_Work.selBdg.maxLV)
				{
					string nextFormat = "ÿÐ";
					nextleveltext.Text = "[#000000]" + UITextControl.Sprintf(nextFormat, (uint)Mb_Work.selBdg.bpMax - (uint)Mb_Work.selBdg.bpNow);
				}
				else
				{
					nextleveltext.Text = "[#000000]" + MENU_SYSTEM_.GetMessage(27);
				}

				// At max level one full orange bar replaces the three-part gauge.
				if (Mb_Work.selBdg.nowLv == Mb_Work.selBdg.maxLV)
				{
					detailbar_spr[0].gameObject.active = true;
					detailbar_spr[0].transform.localScale = new Vector3(1f, 1f, 1f);
					detailbar_spr[0].SetColor(Col_Orange);
					detailbar_spr[0].Hide(false);
					detailbar_spr[1].gameObject.active = false;
					detailbar_spr[2].gameObject.active = false;
				}
				else
				{
					// The three point sources are stacked as cumulative bars: battle, then
					// battle+sleep, then all three.
					float bpBattle = Mb_Work.selBdg.bpBtl;
					float bpSleep = Mb_Work.selBdg.bpSlp;
					float bpAccessory = Mb_Work.selBdg.bpAcc;
					float bpConst = Mb_Work.selBdg.bpConst;
					float barValue = bpBattle + bpSleep + bpAccessory;

					// Before the bars are drawn, sleep is weighted ×9 and accessory ×20, and then
					// everything is rescaled so the total is unchanged. For example, battle 10 and
					// sleep 10 (sum 20) weight to 10 and 90; the ratio 20/100 gives battle 2 and
					// sleep 18.
					if (barValue > 0f)
					{
						float weightedBattle = bpBattle;
						float weightedSleep = bpSleep * 9f;
						float weightedAccessory = bpAccessory * 20f;
						float weightedTotal = weightedBattle + weightedSleep + weightedAccessory;
						float ratio = barValue / weightedTotal;
						bpBattle = weightedBattle * ratio;
						bpSleep = weightedSleep * ratio;
						bpAccessory = weightedAccessory * ratio;
					}

					// Each bar is scaled against bpConst. A bar whose scale comes out 0 is
					// deactivated instead of being drawn.
					barValue = S_BpGauge_SetBarScale(bpBattle, bpConst);
					if (barValue > 0f)
					{
						detailbar_spr[0].gameObject.active = true;
						detailbar_spr[0].transform.localScale = new Vector3(barValue, 1f, 1f);
						detailbar_spr[0].SetColor(Col_Blue);
						detailbar_spr[0].Hide(false);
					}
					else
					{
						detailbar_spr[0].gameObject.active = false;
					}

					barValue = S_BpGauge_SetBarScale(bpBattle + bpSleep, bpConst);
					if (barValue > 0f)
					{
						detailbar_spr[1].gameObject.active = true;
						detailbar_spr[1].transform.localScale = new Vector3(barValue, 1f, 1f);
						detailbar_spr[1].SetColor(Col_Green);
						detailbar_spr[1].Hide(false);
					}
					else
					{
						detailbar_spr[1].gameObject.active = false;
					}

					barValue = S_BpGauge_SetBarScale(bpBattle + bpSleep + bpAccessory, bpConst);
					if (barValue > 0f)
					{
						detailbar_spr[2].gameObject.active = true;
						detailbar_spr[2].transform.localScale = new Vector3(barValue, 1f, 1f);
						detailbar_spr[2].SetColor(Col_Red);
						detailbar_spr[2].Hide(false);
					}
					else
					{
						detailbar_spr[2].gameObject.active = false;
					}
				}

				// A positive recovery parameter replaces the attack text. Otherwise an atkBase of
				// 0 shows message 57, and anything else shows the attack for the current level.
				if (Global_GetBadgeRecoveryParam(Mb_Work.selBdg.id) > 0)
				{
					spectext.Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(266),
						(uint)Global_GetBadgeRecoveryParam(Mb_Work.selBdg.id));
				}
				else
				{
					if (Mb_Work.selBdg.atkBase == 0)
					{
						spectext.Text = "[#000000]" + MENU_SYSTEM_.GetMessage(57);
					}
					else
					{
						string specFormat = "ÿÒ [#FF0000]ÿÐ";
						spectext.Text = "[#000000]" + UITextControl.Sprintf(specFormat, MENU_SYSTEM_.GetMessage(4),
							(uint)S_GetSpec((ushort)Mb_Work.selBdg.atkBase, (short)Mb_Work.selBdg.atkAdd, (ushort)Mb_Work.selBdg.nowLv));
					}
				}

				// The class message, and the boot and reboot messages below, are prefixed with the
				// black colour tag only if they do not already start with a '[' tag.
				string classMessage = MENU_SYSTEM_.GetMessage(19 + Mb_Work.selBdg.bdgclass);
				if (classMessage.ToCharArray()[0] != '[')
				{
					classMessage = "[#000000]" + classMessage;
				}
				classtext.Text = classMessage;

				// gaugeType 0 and 4 have no limit text. Types 1 and 2 show a plain count, with a
				// separate message when the count is exactly 1. Other types show the limit split
				// by NumDivide2_frm.
				if (Mb_Work.selBdg.gaugeType == 0
					|| Mb_Work.selBdg.gaugeType == 4)
				{
					limittext.Text = "[#000000]" + MENU_SYSTEM_.GetMessage(57);
				}
				else if (Mb_Work.selBdg.gaugeType == 1
					|| Mb_Work.selBdg.gaugeType == 2)
				{
					var limit = S_GetLimit((ushort)Mb_Work.selBdg.gaugeBase, (ushort)Mb_Work.selBdg.gaugeAdd, (ushort)Mb_Work.selBdg.nowLv);

					if (limit == 1)
					{
						limittext.Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(60), (uint)limit);
					}
					else
					{
						limittext.Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(59), (uint)limit);
					}
				}
				else
				{
					var limit = S_GetLimit((ushort)Mb_Work.selBdg.gaugeBase, (ushort)Mb_Work.selBdg.gaugeAdd, (ushort)Mb_Work.selBdg.nowLv);
					var limitTime = NumDivide2_frm(limit);
					limittext.Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(58), (uint)limitTime.x, (uint)limitTime.y);
				}

				pricetext.Text = "[#000000]" + commatext(Mb_Work.MB_GetBadgePrice(Mb_Work.selBdg.yenBase, (short)Mb_Work.selBdg.yenAdd, Mb_Work.selBdg.nowLv));

				// bootType 0 and 1 use system messages 61 and 62, and any other value uses map
				// message 42.
				if (Mb_Work.selBdg.bootType == 0)
				{
					boottext.Text = "[#000000]" + MENU_SYSTEM_.GetMessage(61);
				}
				else if (Mb_Work.selBdg.bootType == 1)
				{
					var bootLimit = S_GetLimit((ushort)Mb_Work.selBdg.bootBase, (ushort)Mb_Work.selBdg.bootAdd, (ushort)Mb_Work.selBdg.nowLv);
					var bootTime = NumDivide2_frm(bootLimit);
					string bootMessage = UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(62), (uint)bootTime.x, (uint)bootTime.y);
					if (bootMessage.ToCharArray()[0] != '[')
					{
						bootMessage = "[#000000]" + bootMessage;
					}
					boottext.Text = bootMessage;
				}
				else
				{
					boottext.Text = "[#000000]" + MENU_MAP_.GetMessage(42);
				}

				// Only rebootType 0 and 1 set this text. Other values leave reboottext as it was.
				if (Mb_Work.selBdg.rebootType == 0)
				{
					reboottext.Text = "[#000000]" + MENU_SYSTEM_.GetMessage(63);
				}
				else if (Mb_Work.selBdg.rebootType == 1)
				{
					var rebootLimit = S_GetLimit((ushort)Mb_Work.selBdg.rebootBase, (ushort)Mb_Work.selBdg.rebootAdd, (ushort)Mb_Work.selBdg.nowLv);
					var rebootTime = NumDivide2_frm(rebootLimit);
					string rebootMessage = UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(64), (uint)rebootTime.x, (uint)rebootTime.y);
					if (rebootMessage.ToCharArray()[0] != '[')
					{
						rebootMessage = "[#000000]" + rebootMessage;
					}
					reboottext.Text = rebootMessage;
				}

				if (Mb_Work.selBdg.trgType != 0)
				{
					trgtypetext.Text = "[#000000]" + MENU_SYSTEM_.GetMessage((int)(32 + Mb_Work.selBdg.trgType));
				}
				else
				{
					trgtypetext.Text = "[#000000]" + MENU_SYSTEM_.GetMessage(27);
				}

				// help1 may bring its own colour tag, which is kept as it is.
				string help1Message = MENU_BDGHELP1_.GetMessage((int)(0u + nameIndex));

				if (help1Message.ToCharArray()[0] == '[')
				{
					help1text.Text = help1Message;
				}
				else
				{
					help1text.Text = "[#000000]" + help1Message;
				}

				help2text.Text = "[#000000]" + MENU_BDGHELP2_.GetMessage((int)(0u + nameIndex));

				// The seven parameter values are written in red.
				for (int i = 0; i < 7; i++)
				{
					mbstext[i].Text = "[#FF0000]" + UITextControl.Sprintf("ÿÐ", Mb_Work.selBdg.mbsPrm[i]);
				}
			}
		}
		else
		{
			// With nothing selected, the cache is reset so the next selection rebuilds every text.
			mDetailDrawID = ushort.MaxValue;
			detailnumtxt.Hide(true);
			badgedetail_spr.Hide(true);
			brand_spr.Hide(true);
			lvtext.Hide(true);
			badgenametext.Hide(true);
			detailstar_spr.Hide(true);
		}

		// The row is the active page and the column is window j. The active window sits at 0, the
		// next at +530, the one after at +1060 and the previous at -530. For example, when page 3
		// is active, window 0 is at +530.
		int[,] pageOffsets = new int[4, 4]
		{
			{
				0,
				530,
				1060,
				-530
			},
			{
				-530,
				0,
				530,
				1060
			},
			{
				1060,
				-530,
				0,
				530
			},
			{
				530,
				1060,
				-530,
				0
			}
		};

		for (int j = 0; j < 4; j++)
		{
			// Every window slides by the shared drag or animation offset, 6 px left of its slot.
			detailwin_spr[j].transform.position = calcoffset(new Vector3(mDetailXofs - 6f + (float)pageOffsets[mDetailActivePage, j], 330f, 17f + zOffset));
			// `&&` binds first: a window is hidden when it is not active and nothing is sliding,
			// or whenever it is two pages away, where a one-page slide never reaches it.
			if (mDetailXofs == 0f && pageOffsets[mDetailActivePage, j] != 0 || pageOffsets[mDetailActivePage, j] == 1060)
			{
				detailwin_spr[j].Hide(true);
				switch (j)
				{
					case 0:
						brandnametext.Hide(true);
						psynametext.Hide(true);
						nextleveltext.Hide(true);
						detailbar_spr[0].Hide(true);
						detailbar_spr[1].Hide(true);
						detailbar_spr[2].Hide(true);
						spectext.Hide(true);
						classtext.Hide(true);
						limittext.Hide(true);
						pricetext.Hide(true);
						boottext.Hide(true);
						reboottext.Hide(true);
						trgtypetext.Hide(true);
						break;

					case 1:
						help1text.Hide(true);
						break;

					case 2:
						help2text.Hide(true);
						break;

					case 3:
						mbsbasetext.Hide(true);

						for (int j2 = 0; j2 < 7; j2++)
						{
							mbstext[j2].Hide(true);
						}

						break;

					default:
						break;
				}
			}
			else
			{
				// Texts sit 0.001 in front of their window's depth, and their x follows winX so
				// they move with their page.
				float winX = mDetailXofs - 6f + (float)pageOffsets[mDetailActivePage, j];
				float textZ = 17f + zOffset - 0.001f;
				detailwin_spr[j].Hide(false);

				if (Mb_Work.selBdg.id != 65535)
				{
					switch (j)
					{
						case 0:
							brandnametext.transform.position = calcoffset(new Vector3(winX + 296f, (float)(328 + mTextYoffset), textZ));
							brandnametext.Hide(false);
							psynametext.transform.position = calcoffset(new Vector3(winX + 296f, (float)(360 + mTextYoffset), textZ));
							psynametext.Hide(false);
							nextleveltext.transform.position = calcoffset(new Vector3(winX + 166f, (float)(392 + mTextYoffset), textZ));
							nextleveltext.Hide(false);
							detailbar_spr[0].transform.position = calcoffset(new Vector3(winX + 294f, 406f, textZ - 0.02f));
							detailbar_spr[0].Hide(false);
							detailbar_spr[1].transform.position = calcoffset(new Vector3(winX + 294f, 406f, textZ - 0.01f));
							detailbar_spr[1].Hide(false);
							detailbar_spr[2].transform.position = calcoffset(new Vector3(winX + 294f, 406f, textZ));
							detailbar_spr[2].Hide(false);
							spectext.transform.position = calcoffset(new Vector3(winX + 166f, (float)(424 + mTextYoffset), textZ));
							spectext.Hide(false);
							classtext.transform.position = calcoffset(new Vector3(winX + 430f, (float)(424 + mTextYoffset), textZ));
							classtext.Hide(false);
							limittext.transform.position = calcoffset(new Vector3(winX + 166f, (float)(456 + mTextYoffset), textZ));
							limittext.Hide(false);
							pricetext.transform.position = calcoffset(new Vector3(winX + 430f, (float)(456 + mTextYoffset), textZ));
							pricetext.Hide(false);
							boottext.transform.position = calcoffset(new Vector3(winX + 296f, (float)(488 + mTextYoffset), textZ));
							boottext.Hide(false);
							reboottext.transform.position = calcoffset(new Vector3(winX + 296f, (float)(520 + mTextYoffset), textZ));
							reboottext.Hide(false);
							trgtypetext.transform.position = calcoffset(new Vector3(winX + 296f, (float)(552 + mTextYoffset), textZ));
							trgtypetext.Hide(false);
							break;

						case 1:
							help1text.transform.position = calcoffset(new Vector3(winX + 34f - 8f, (float)(378 + mTextYoffset), textZ));
							help1text.Hide(false);
							break;

						case 2:
							help2text.transform.position = calcoffset(new Vector3(winX + 34f - 8f, (float)(378 + mTextYoffset), textZ));
							help2text.Hide(false);
							break;

						case 3:
							// LanguageType 0 uses the mbsxofs/mbsyofs offset tables. Other
							// languages use the mbsxofse/mbsyofse tables and move the header 48 px
							// left.
							if (Global.LanguageType == 0)
							{
								mbsbasetext.transform.position = calcoffset(new Vector3(winX + 34f + 32f, (float)(378 + mTextYoffset), textZ));
							}
							else
							{
								mbsbasetext.transform.position = calcoffset(new Vector3(winX + 34f + 32f - 48f, (float)(378 + mTextYoffset), textZ));
							}

							mbsbasetext.Hide(false);

							for (int j3 = 0; j3 < 7; j3++)
							{
								if (Global.LanguageType == 0)
								{
									mbstext[j3].transform.position = calcoffset(new Vector3(winX + 34f + (float)mbsxofs[j3], (float)(378 + mbsyofs[j3] + mTextYoffset), textZ));
								}
								else
								{
									mbstext[j3].transform.position = calcoffset(new Vector3(winX + 34f + (float)mbsxofse[j3], (float)(378 + mbsyofse[j3] + mTextYoffset), textZ));
								}

								mbstext[j3].Hide(false);
							}

							break;

						default:
							break;
					}
				}
				else
				{
					// A window is visible but no badge is selected, so every page's text is
					// hidden.
					brandnametext.Hide(true);
					psynametext.Hide(true);
					nextleveltext.Hide(true);
					detailbar_spr[0].Hide(true);
					detailbar_spr[1].Hide(true);
					detailbar_spr[2].Hide(true);
					spectext.Hide(true);
					classtext.Hide(true);
					limittext.Hide(true);
					pricetext.Hide(true);
					boottext.Hide(true);
					reboottext.Hide(true);
					trgtypetext.Hide(true);
					help1text.Hide(true);
					help2text.Hide(true);
					mbsbasetext.Hide(true);

					for (int k = 0; k < 7; k++)
					{
						mbstext[k].Hide(true);
					}
				}
			}
		}

		// The slide runs at 2560 units per second. Each time the offset passes one page width
		// (530), one step is used up and the active page wraps.
		if (mDetailAnimDir != 0)
		{
			if (mDetailAnimDir > 0)
			{
				mDetailXofs -= 2560f * Time.deltaTime;
				if (mDetailXofs <= -530f)
				{
					mDetailActivePage++;
					if (mDetailActivePage > 3)
					{
						mDetailActivePage = 0;
					}

					// If steps remain, adding 530 carries the overshoot into the next page. For
					// example, +2 from page 1 passes -530, becomes page 2 and keeps sliding from
					// about 0 to page 3.
					mDetailAnimDir--;

					if (mDetailAnimDir == 0)
					{
						mDetailXofs = 0f;
						mOnAnimation = false;

						if (isflicked)
						{
							isflicked = false;

							SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
						}
					}
					else
					{
						// Here the new active page is already one slot closer, so the offset is
						// rebased from about -530 to about 0.
						mDetailXofs += 530f;
					}
				}
			}
			else
			{
				// The backward slide mirrors the forward one, with the signs reversed.
				mDetailXofs += 2560f * Time.deltaTime;
				if (mDetailXofs >= 530f)
				{
					mDetailActivePage--;
					if (mDetailActivePage < 0)
					{
						mDetailActivePage = 3;
					}

					mDetailAnimDir++;

					if (mDetailAnimDir == 0)
					{
						mDetailXofs = 0f;
						mOnAnimation = false;

						if (isflicked)
						{
							isflicked = false;

							SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
						}
					}
					else
					{
						mDetailXofs -= 530f;
					}
				}
			}
		}
		else if (!mDetailDrugf)
		{
			// With no step pending and no drag in progress, a leftover offset eases back to 0.
			if (mDetailXofs > 0f)
			{
				mDetailXofs -= 2560f * Time.deltaTime;
				if (mDetailXofs <= 0f)
				{
					mDetailXofs = 0f;
					mOnAnimation = false;

					if (isflicked)
					{
						isflicked = false;

						SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
					}
				}
			}
			else
			{
				// An offset of exactly 0 also takes this branch, so mOnAnimation is cleared on
				// every idle frame.
				mDetailXofs += 2560f * Time.deltaTime;
				if (mDetailXofs >= 0f)
				{
					mDetailXofs = 0f;
					mOnAnimation = false;

					if (isflicked)
					{
						isflicked = false;

						SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
					}
				}
			}
		}
	}
}
