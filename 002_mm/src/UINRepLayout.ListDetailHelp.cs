using UnityEngine;

public partial class UINRepLayout : MonoBehaviour
{
	// The detail's pages: the seal's info, its record, its drops by difficulty.
	private const int DETAILPAGE_MAX = 3;
	// 24 rows of four, the last four rows filling the view at the end.
	private const float listmaxtop = (GRP_SEAL_MAX / xcol - (ycol - 1)) * ybound;

	private ushort[] drpflg = new ushort[4] { NREPGLB_DRP_EASY, NREPGLB_DRP_NORM, NREPGLB_DRP_HARD, NREPGLB_DRP_ULTI };

	/// <summary>
	/// Each seal's record from the player's noise report, and the drop rates and items of the enemy that
	/// NrepGbl_.GetEnmParam finds for its number through S_cnvData.
	/// </summary>
	private void S_Init()
	{
		mm.Params param = new mm.Params();
		PlayerParam.NoizeReportInfo[] report = PlayerParam.GetPlayerParam.NoizeReport.Report;
		for (int i = 0; i < GRP_SEAL_MAX; i++)
		{
			s_NrepGlbPrm[i] = new NREPGBLPRM();
			s_NrepGlbPrm[i].defeat = report[i].DefeatNum;
			s_NrepGlbPrm[i].minLv = report[i].MinLevel;
			s_NrepGlbPrm[i].drop = report[i].Drop;
			mm.Params.Param enm = param[NrepGbl_.GetEnmParam(i)];
			for (int j = 0; j < 4; j++)
			{
				s_NrepGlbPrm[i].rate[j] = int.Parse(enm[(mm.Params.Member)((int)mm.Params.Member.MM_DROP_RATE_EASY + j)]);
				s_NrepGlbPrm[i].item[j] = int.Parse(enm[(mm.Params.Member)((int)mm.Params.Member.MM_DROP_ITEM_EASY + j)]);
			}
		}
	}

	/// <summary>
	/// The seal list. A press in the list area that moves more than 16 pixels drags the list with
	/// the finger; let go, it eases to a row in the way it moved and back inside its ends. A tap on
	/// a shown seal shows its detail.
	/// </summary>
	private void itemlistfunc()
	{
		Rect listrect = calctouchoffset(new Rect(xtop, sealypos[1], 960 - xtop, 640 - sealypos[1]));

		if (mItemListDrugf)
		{
			if (mUITouch.isInSideRect(listrect) == false)
			{
				mScrollDir = (mItemListYofs > 0) ? -1 : 1;
				mItemListYofs = 0;
				mItemListDrugOfs = 0;
				mItemListTopBack = 0;
				mItemListDrugf = false;
				mUITouch.ResetState();
			}
			else
			{
				mItemListYofs = mUITouch.Position.y - mItemListDrugOfs;
				mItemListTop = mItemListTopBack - mItemListYofs;
			}
			return;
		}

		float target = Mathf.FloorToInt(mItemListTop / ybound) * ybound;
		float rest = mItemListTop - target;
		if (rest > 0 && (mScrollDir == 1 || (mScrollDir == 0 && rest > ybound / 2)))
		{
			target += ybound;
		}
		target = Mathf.Clamp(target, 0, listmaxtop);
		mItemListTop += (target - mItemListTop) / 4;
		if (Mathf.Abs(target - mItemListTop) < 1)
		{
			mItemListTop = target;
			mScrollDir = 0;
		}

		float frac = mItemListTop - Mathf.FloorToInt(mItemListTop / ybound) * ybound;
		for (int i = 0; i < itemmax; i++)
		{
			if (Seal_isDisp[i] == false)
			{
				continue;
			}
			Rect sealrect = calctouchoffset(new Rect(sealxpos[i % xcol], sealypos[i / xcol] - frac, seal_w, seal_h));
			if (mUITouch.isClickRect(sealrect) && !mUITouch.isActiveRect(sealrect))
			{
				SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_cursor);
				mDetailDrawID = (short)(Seal_oldIdx + i);
				detailupdate();
				mUITouch.ResetState();
				return;
			}
		}

		if (mUITouch.isActiveRect(listrect))
		{
			if (mItemListDrugOfs == 0)
			{
				mItemListDrugOfs = mUITouch.Position.y;
				mItemListTopBack = mItemListTop;
			}
			else if (Mathf.Abs(mUITouch.Position.y - mItemListDrugOfs) > 16)
			{
				mItemListDrugf = true;
				mItemListYofs = mUITouch.Position.y - mItemListDrugOfs;
			}
		}
		else
		{
			mItemListDrugOfs = 0;
		}
	}

	/// <summary>
	/// Seven rows of sprites from the row above the top one. When the top row changes they are made
	/// again for the seals they now show (Seal_oldIdx is the first one's number); a seal whose
	/// report has no defeat stays hidden. Below a shown seal, a star for each difficulty whose drop
	/// its report holds.
	/// </summary>
	private void itemlistdraw()
	{
		int toprow = Mathf.FloorToInt(mItemListTop / ybound);
		float frac = mItemListTop - toprow * ybound;
		if (Seal_oldIdx != (toprow - 1) * xcol)
		{
			Seal_oldIdx = (short)((toprow - 1) * xcol);
			for (int i = 0; i < itemmax; i++)
			{
				int idx = Seal_oldIdx + i;
				if (item_spr[i] != null)
				{
					Destroy(item_spr[i].gameObject);
					item_spr[i] = null;
				}
				Seal_isDisp[i] = false;
				if (idx >= 0 && idx < GRP_SEAL_MAX)
				{
					item_spr[i] = PackedSprite.Instantiate(PackedSprite.LoadFromResource(noizeprefablist[idx]));
					item_spr[i].CalcCamera = CalcCamera.GetCamera;
					Seal_isDisp[i] = s_NrepGlbPrm[idx].defeat > 0;
					item_spr[i].Hide(!Seal_isDisp[i]);
				}
				for (int j = 0; j < 4; j++)
				{
					star_spr[i * 4 + j].Hide(!Seal_isDisp[i] || (s_NrepGlbPrm[idx].drop & drpflg[j]) == 0);
				}
			}
		}
		for (int i = 0; i < itemmax; i++)
		{
			if (item_spr[i] != null)
			{
				item_spr[i].transform.position = calcoffset(new Vector3(sealxpos[i % xcol], sealypos[i / xcol] - frac, item_distance));
			}
			for (int j = 0; j < 4; j++)
			{
				star_spr[i * 4 + j].transform.position = calcoffset(new Vector3(sealxpos[i % xcol] + 5 + 20 * j, sealypos[i / xcol] - frac + 108, onframe_distance));
			}
		}
	}

	/// <summary>
	/// The touched seal's number and name, its info, defeats, lowest level and best time (minutes,
	/// seconds and hundredths as the battle's timer counts them; none yet shows the time text), and
	/// at each difficulty its enemy's drop item and rate (in hundredths of a percent).
	/// </summary>
	private void detailupdate()
	{
		NREPGBLPRM prm = s_NrepGlbPrm[mDetailDrawID];
		float time = PlayerParam.GetPlayerParam.NoizeTime.BestTime[mDetailDrawID];
		int sec = Mathf.FloorToInt(time);

		numbertext.Text = MENU_NOIZEVAL_.GetMessage((int)MENU_NOIZEVAL_.MENU_NOIZEVAL_L.NO_LABEL) + (mDetailDrawID + 1).ToString("000");
		nametext.Text = MENU_NOIZENAME_.GetMessage(mDetailDrawID);
		infotext.Text = MENU_NOIZEHELP_.GetMessage(mDetailDrawID);
		paramtext[0].Text = MENU_NOIZEVAL_.GetMessage((int)MENU_NOIZEVAL_.MENU_NOIZEVAL_L.KILL_LABEL);
		paramtext[1].Text = prm.defeat.ToString();
		paramtext[2].Text = MENU_NOIZEVAL_.GetMessage((int)MENU_NOIZEVAL_.MENU_NOIZEVAL_L.LV_LABEL);
		paramtext[3].Text = prm.minLv.ToString();
		paramtext[4].Text = MENU_NOIZEVAL_.GetMessage((int)MENU_NOIZEVAL_.MENU_NOIZEVAL_L.TIME_LABEL);
		if (time == 0f)
		{
			besttimetext.Text = MENU_NOIZEVAL_.GetMessage((int)MENU_NOIZEVAL_.MENU_NOIZEVAL_L.TIME_VAL);
		}
		else
		{
			besttimetext.Text = (sec / 60 % 100) + MENU_NOIZEVAL_.GetMessage((int)MENU_NOIZEVAL_.MENU_NOIZEVAL_L.TIME_SINGLE) + (sec % 60).ToString("00")
				+ MENU_NOIZEVAL_.GetMessage((int)MENU_NOIZEVAL_.MENU_NOIZEVAL_L.TIME_DOUBLE) + (Mathf.FloorToInt(time * 100f) % 100).ToString("00");
		}
		dropratetext.Text = MENU_NOIZEVAL_.GetMessage((int)MENU_NOIZEVAL_.MENU_NOIZEVAL_L.DROP_LABEL);
		for (int i = 0; i < 4; i++)
		{
			if ((prm.drop & drpflg[i]) != 0)
			{
				getitemtext[i].Text = MENU_BDGNAME_.GetMessage(prm.item[i]);
				persenttext[i].Text = (prm.rate[i] / 100) + MENU_NOIZEVAL_.GetMessage((int)MENU_NOIZEVAL_.MENU_NOIZEVAL_L.DROP_PERIOD)
					+ (prm.rate[i] % 100).ToString("00") + MENU_NOIZEVAL_.GetMessage((int)MENU_NOIZEVAL_.MENU_NOIZEVAL_L.DROP_PERC);
			}
			else
			{
				getitemtext[i].Text = MENU_NOIZEVAL_.GetMessage((int)MENU_NOIZEVAL_.MENU_NOIZEVAL_L.DROP_QUESTION);
				persenttext[i].Text = getitemtext[i].Text;
			}
		}
	}

	/// <summary>
	/// The detail's pages turn when nothing slides: an arrow below them on release, a flick across
	/// them at once, a drag of more than half a page (256 of 530) when the finger leaves them.
	/// </summary>
	private void detailfunc()
	{
		if (mDetailDrawID < 0 || mDetailAnimDir != 0)
		{
			return;
		}
		Rect detailrect = calctouchoffset(new Rect(0f, 150f, 540f, 440f));
		Rect leftrect = calctouchoffset(new Rect(0f, 592f, 92f, 48f));
		Rect rightrect = calctouchoffset(new Rect(448f, 592f, 92f, 48f));
		arrow_l_spr.PlayAnim(28);
		arrow_r_spr.PlayAnim(30);
		if (mUITouch.isClickRect(leftrect))
		{
			if (!mUITouch.isActiveRect(leftrect))
			{
				mDetailAnimDir = -1;
				mUITouch.ResetState();
				SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
			}
			else
			{
				arrow_l_spr.PlayAnim(29);
			}
		}
		else if (mUITouch.isClickRect(rightrect))
		{
			if (!mUITouch.isActiveRect(rightrect))
			{
				mDetailAnimDir = 1;
				mUITouch.ResetState();
				SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
			}
			else
			{
				arrow_r_spr.PlayAnim(31);
			}
		}
		else if ((mUITouch.isFlickLeft() || mUITouch.isFlickRight()) && mUITouch.StartPosition.x < 540f && mUITouch.OPosition.x < 540f)
		{
			mDetailAnimDir = mUITouch.isFlickLeft() ? 1 : -1;
			mDetailDrugf = false;
			mUITouch.ResetFlick();
			SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_flick);
			isflicked = true;
		}
		else if (mDetailDrugf)
		{
			if (mUITouch.isInSideRect(detailrect))
			{
				mDetailXofs = mUITouch.OPosition.x - mDetailDrugOfs;
			}
			else
			{
				if (mDetailXofs > 256f)
				{
					mDetailAnimDir = -1;
				}
				else if (mDetailXofs < -256f)
				{
					mDetailAnimDir = 1;
				}
				isflicked = mDetailAnimDir != 0;
				mUITouch.ResetState();
				mDetailDrugf = false;
			}
		}
		else if (mUITouch.isActiveRect(detailrect))
		{
			mDetailDrugOfs = mUITouch.OPosition.x;
			mDetailXofs = 0f;
			mDetailDrugf = true;
		}
	}

	/// <summary>
	/// A turn slides the page out at 2560 a second, the page it turns to beside it; once it has
	/// moved a page's width (530) that page is the active one, the last page turning forward to the
	/// first and the first back to the last. A drag let go short of a turn slides back. The texts
	/// of the pages in sight move with them; the others, and all of them before a seal is touched,
	/// are hidden. The touch arrows show while the pages are dragged.
	/// </summary>
	private void detaildraw()
	{
		if (!mDetailDrugf && (mDetailAnimDir != 0 || mDetailXofs != 0f))
		{
			int dir = (mDetailAnimDir != 0) ? mDetailAnimDir : ((mDetailXofs > 0f) ? 1 : -1);
			mDetailXofs -= dir * 2560f * Time.deltaTime;
			if (mDetailAnimDir == 0 && mDetailXofs * dir <= 0f)
			{
				mDetailXofs = 0f;
			}
			else if (mDetailAnimDir != 0 && mDetailXofs * dir <= -530f)
			{
				mDetailActivePage += dir;
				if (mDetailActivePage >= DETAILPAGE_MAX)
				{
					mDetailActivePage = 0;
				}
				else if (mDetailActivePage < 0)
				{
					mDetailActivePage = DETAILPAGE_MAX - 1;
				}
				mDetailAnimDir = 0;
				mDetailXofs = 0f;
				if (isflicked)
				{
					isflicked = false;
					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
				}
			}
		}

		bool hide = mDetailDrawID < 0;
		int side = (mDetailAnimDir == 1 || mDetailXofs < 0f) ? 1 : -1;
		int other = (mDetailActivePage + side + DETAILPAGE_MAX) % DETAILPAGE_MAX;
		for (int p = 0; p < DETAILPAGE_MAX; p++)
		{
			bool active = p == mDetailActivePage;
			detailpagedraw(p, active ? mDetailXofs : mDetailXofs + 530f * side, hide || (!active && (p != other || mDetailXofs == 0f)));
		}
		detailpage_spr[0].transform.position = calcoffset(new Vector3(mDetailXofs, 150f, mainframe_distance));
		detailpage_spr[1].transform.position = calcoffset(new Vector3(mDetailXofs + 530f * side, 150f, mainframe_distance));
		detailpage_spr[0].Hide(hide);
		detailpage_spr[1].Hide(hide || mDetailXofs == 0f);
		detail_ind_spr.PlayAnim(24 + mDetailActivePage);
		detail_ind_spr.Hide(hide);
		arrow_l_spr.Hide(hide);
		arrow_r_spr.Hide(hide);
		numbertext.Hide(hide);
		nametext.Hide(hide);

		int[] leftOffsets = new int[] { -4, -8, -12, -16, -20, -16, -12, -8, -4, 0 };
		int[] rightOffsets = new int[] { 4, 8, 12, 16, 20, 16, 12, 8, 4, 0 };
		ltouch_spr.SetOffset(new Vector3(leftOffsets[(int)touchiconanimcount], 0f, 0f));
		rtouch_spr.SetOffset(new Vector3(rightOffsets[(int)touchiconanimcount], 0f, 0f));
		touchiconanimcount = (touchiconanimcount + 20f * Time.deltaTime) % 10f;
		ltouch_spr.Hide(!mDetailDrugf);
		rtouch_spr.Hide(!mDetailDrugf);
	}

	/// <summary>
	/// One page's texts with the page's left edge at x: page 0 the seal's info, page 1 its record,
	/// page 2 its drops.
	/// </summary>
	private void detailpagedraw(int page, float x, bool hide)
	{
		if (page == 0)
		{
			placetext(infotext, x + 24f, 170f, hide);
		}
		else if (page == 1)
		{
			for (int i = 0; i < 5; i++)
			{
				placetext(paramtext[i], x + ((i % 2 == 0) ? 40f : 300f), 190f + 60f * (i / 2), hide);
			}
			placetext(besttimetext, x + 300f, 310f, hide);
		}
		else
		{
			placetext(dropratetext, x + 40f, 170f, hide);
			for (int i = 0; i < 4; i++)
			{
				placetext(getitemtext[i], x + 40f, 230f + 90f * i, hide);
				placetext(persenttext[i], x + 300f, 270f + 90f * i, hide);
			}
		}
	}

	/// <summary>
	/// The bar beside the list: its length the four rows in view out of the 24, its place where
	/// the top row stands. It shows while the list is dragged or moves and fades out once it rests.
	/// </summary>
	private void scrollbardraw()
	{
		if (mItemListDrugf == false && itemlistbackpos == mItemListTop)
		{
			scrollbar_dest = 0f;
		}
		else
		{
			itemlistbackpos = mItemListTop;
			scrollbar_dest = 1f;
		}
		float barlen = (ycol - 1) * ybound / (listmaxtop + (ycol - 1) * ybound) * 532f;
		float bartop = (int)(Mathf.Clamp(mItemListTop, 0f, listmaxtop) / listmaxtop * (532f - barlen) + 92f) + 0.5f;
		scrtop_spr.transform.position = calcoffset(new Vector3(946f, bartop, item_distance));
		scrbar_spr.transform.position = calcoffset(new Vector3(946f, bartop + 10f - 1f, item_distance));
		scrbtm_spr.transform.position = calcoffset(new Vector3(946f, bartop + barlen + 10f - 2f, item_distance));
		scrbar_spr.transform.localScale = new Vector3(1f, barlen / 10f, 1f);

		scrtop_spr.Hide(scrollbar_alpha == 0);
		scrbar_spr.Hide(scrollbar_alpha == 0);
		scrbtm_spr.Hide(scrollbar_alpha == 0);
		// The alpha moves toward its target by the full range per scrollbar_time and lands on it.
		if (scrollbar_alpha > scrollbar_dest)
		{
			scrollbar_alpha = Mathf.Max(scrollbar_alpha - Time.deltaTime / scrollbar_time, scrollbar_dest);
		}
		else if (scrollbar_alpha < scrollbar_dest)
		{
			scrollbar_alpha = Mathf.Min(scrollbar_alpha + Time.deltaTime / scrollbar_time, scrollbar_dest);
		}
		scrtop_spr.SetColor(new Color(1f, 1f, 1f, scrollbar_alpha));
		scrbar_spr.SetColor(new Color(1f, 1f, 1f, scrollbar_alpha));
		scrbtm_spr.SetColor(new Color(1f, 1f, 1f, scrollbar_alpha));
	}

	private void backbtnfunc()
	{
		Rect backrect = calctouchoffset(new Rect(838, 4, 94, 62));
		if (mUITouch.isClickRect(backrect))
		{
			if (!mUITouch.isActiveRect(backrect))
			{
				if (mExitFlg == false)
				{
					SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_return);
					SoundManager.PlaySE(SoundManager.eSELabel.Menu_Mexit);
					mExitFlg = true;
				}
				backbtn_spr.PlayAnim(0);
				mUITouch.ResetState();
			}
			else
			{
				backbtn_spr.PlayAnim(1);
			}
		}
		else
		{
			backbtn_spr.PlayAnim(0);
		}
	}

	private void helpbtnfunc()
	{
		Rect helprect = calctouchoffset(new Rect(728f, 4f, 94f, 62f));
		if (mUITouch.isClickRect(helprect))
		{
			if (!mUITouch.isActiveRect(helprect))
			{
				SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowopen);
				HelpWindowSet();
				helpbtn_spr.PlayAnim(isJP ? 2 : 153);
				mUITouch.ResetState();
			}
			else
			{
				helpbtn_spr.PlayAnim(isJP ? 3 : 154);
			}
		}
		else
		{
			helpbtn_spr.PlayAnim(isJP ? 2 : 153);
		}
	}

	/// <summary>
	/// Opens the help window and dims the screen. Page 0 is the contents, with a jump button to
	/// page 1 and its title's first line. Sprites: 0 the window, 1 close, 2 left, 3 right, 4 the
	/// jump button, 5-7 the contents frame, 8 the top button.
	/// </summary>
	private void HelpWindowSet()
	{
		mIsHelpWinOpen = true;
		mHideAnimCount = 1f;
		mOnAnimation = true;
		for (int i = 0; i < 9; i++)
		{
			helpwin_spr[i].gameObject.active = true;
			helpwin_spr[i].transform.position = calcoffset(new Vector3(hwinx[i], hwiny[i], 13.98f + hwind[i]));
			helpwin_spr[i].PlayAnim((i == 8 && !isJP) ? 17 : hwina[i]);
			helpwin_spr[i].Hide(false);
			if (i == 6)
			{
				helpwin_spr[i].transform.localScale = new Vector3(1f, 152f, 1f);
			}
		}
		helpwintext[0].gameObject.active = true;
		helpwintext[0].transform.position = calcoffset(new Vector3(128f, 22f + langtextofsy, 13.97f));
		helpwintext[0].Hide(false);
		helpwintext[2].gameObject.active = true;
		helpwintext[2].transform.position = calcoffset(new Vector3(154f, 74f + langtextofsy, 13.97f));
		helpwintext[2].Hide(false);
		if (!isJP)
		{
			helpwintext[2].maxWidth = 692f * mBaseScaleW;
		}
		for (int i = 0; i < jumppage.Length; i++)
		{
			helpwintext[3 + i].gameObject.active = true;
			helpwintext[3 + i].SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
			helpwintext[3 + i].SetAlignment(SpriteText.Alignment_Type.Center);
			// Only the first line of a multi-line title is used on the jump button.
			helpwintext[3 + i].Text = "[#1C1C1C]" + MENU_HELPMESS_.GetMessage((int)MENU_HELPMESS_.MENU_HELPMESS_L.noize_s01 + jumppage[i]).Split(new char[] { '\n' })[0];
			helpwintext[3 + i].transform.position = calcoffset(new Vector3(hwinx[i + 4] + 183, hwiny[i + 4] + 33 - 8 + langtextofsy, 13.94f));
			helpwintext[3 + i].Hide(false);
		}
		HelpWindowUpdate();
	}

	/// <summary>
	/// Title and text of the page: the noise report's help lines noize_s01 and noize_01 on, one a
	/// page, pages 0 to HELP_PAGE_MAX (numbered NREPHELPPAGE_MIN to NREPHELPPAGE_MAX). Text that
	/// begins with '[' has its own colour tag.
	/// </summary>
	private void HelpWindowUpdate()
	{
		helpwintext[0].Text = "[#000000]" + MENU_HELPMESS_.GetMessage((int)MENU_HELPMESS_.MENU_HELPMESS_L.noize_s01 + helpPage).Replace("\n", string.Empty);
		string comment = MENU_HELPMESS_.GetMessage((int)MENU_HELPMESS_.MENU_HELPMESS_L.noize_01 + helpPage);
		helpwintext[2].Text = (comment[0] == '[') ? comment : "[#1C1C1C]" + comment;
		bool topPage = helpPage == 0;
		for (int i = 0; i < jumppage.Length; i++)
		{
			helpwin_spr[4 + i].gameObject.active = topPage;
			helpwintext[3 + i].gameObject.active = topPage;
		}
		helpwin_spr[5].gameObject.active = topPage;
		helpwin_spr[6].gameObject.active = topPage;
		helpwin_spr[7].gameObject.active = topPage;
		if (helpPage == 0)
		{
			helpwin_spr[2].PlayAnim(1);
		}
		if (helpPage == HELP_PAGE_MAX)
		{
			helpwin_spr[3].PlayAnim(4);
		}
	}

	private void HelpWindowClose()
	{
		mIsHelpWinOpen = false;
		mHideAnimCount = 1f;
		mOnAnimation = true;
		for (int i = 0; i < 9; i++)
		{
			helpwin_spr[i].gameObject.active = false;
		}
		for (int i = 0; i < 4; i++)
		{
			helpwintext[i].gameObject.active = false;
		}
	}

	/// <summary>
	/// The left and top buttons work only past page 0, the right button only before the last page,
	/// the jump button only on page 0.
	/// </summary>
	private void helpwindowfunc()
	{
		Rect closeRect = calctouchoffset(new Rect(760f, 16f, 92f, 52f));
		if (mUITouch.isClickRect(closeRect))
		{
			if (!mUITouch.isActiveRect(closeRect))
			{
				SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowclose);
				HelpWindowClose();
				mUITouch.ResetState();
				return;
			}
			helpwin_spr[1].PlayAnim(13);
		}
		else
		{
			helpwin_spr[1].PlayAnim(12);
		}

		if (helpPage > 0)
		{
			Rect leftRect = calctouchoffset(new Rect(108f, 574f, 132f, 48f));
			if (mUITouch.isClickRect(leftRect))
			{
				if (!mUITouch.isActiveRect(leftRect))
				{
					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
					helpPage--;
					HelpWindowUpdate();
					if (helpPage == 0)
					{
						helpwin_spr[8].PlayAnim(isJP ? 7 : 17);
					}
					else
					{
						helpwin_spr[2].PlayAnim(2);
					}
					mUITouch.ResetState();
				}
				else
				{
					helpwin_spr[2].PlayAnim(3);
				}
			}
			else
			{
				helpwin_spr[2].PlayAnim(2);
			}

			Rect topRect = calctouchoffset(new Rect(604f, 16f, 140f, 52f));
			if (mUITouch.isClickRect(topRect))
			{
				if (!mUITouch.isActiveRect(topRect))
				{
					SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
					helpPage = 0;
					HelpWindowUpdate();
					helpwin_spr[8].PlayAnim(isJP ? 7 : 17);
					mUITouch.ResetState();
				}
				else
				{
					helpwin_spr[8].PlayAnim(isJP ? 9 : 19);
				}
			}
			else if (helpPage == 0)
			{
				helpwin_spr[8].PlayAnim(isJP ? 7 : 17);
			}
			else
			{
				helpwin_spr[8].PlayAnim(isJP ? 8 : 18);
			}
		}

		if (helpPage < HELP_PAGE_MAX)
		{
			Rect rightRect = calctouchoffset(new Rect(720f, 574f, 132f, 48f));
			if (mUITouch.isClickRect(rightRect))
			{
				if (!mUITouch.isActiveRect(rightRect))
				{
					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
					helpPage++;
					HelpWindowUpdate();
					if (helpPage < HELP_PAGE_MAX)
					{
						helpwin_spr[3].PlayAnim(5);
					}
					mUITouch.ResetState();
				}
				else
				{
					helpwin_spr[3].PlayAnim(6);
				}
			}
			else
			{
				helpwin_spr[3].PlayAnim(5);
			}
		}

		if (helpPage == 0)
		{
			for (int i = 0; i < jumppage.Length; i++)
			{
				Rect pageRect = calctouchoffset(new Rect(hwinx[i + 4], hwiny[i + 4], 366f, 92f));
				if (mUITouch.isClickRect(pageRect))
				{
					if (!mUITouch.isActiveRect(pageRect))
					{
						SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
						helpPage = jumppage[i];
						helpwin_spr[i + 4].PlayAnim(10);
						HelpWindowUpdate();
						mUITouch.ResetState();
					}
					else
					{
						helpwin_spr[i + 4].PlayAnim(11);
						// The title moves 2 with the pressed button.
						helpwintext[i + 3].transform.position = calcoffset(new Vector3(hwinx[i + 4] + 183 + 2, hwiny[i + 4] + 33 - 8 + 2 + langtextofsy, 13.94f));
					}
				}
				else
				{
					helpwin_spr[i + 4].PlayAnim(10);
					helpwintext[i + 3].transform.position = calcoffset(new Vector3(hwinx[i + 4] + 183, hwiny[i + 4] + 33 - 8 + langtextofsy, 13.94f));
				}
			}
		}
	}

	/// <summary>
	/// mHideAnimCount runs from 1 to 8 at 240 a second: the dimming layer steps through fadeback
	/// when the help opens and faderev when it closes, then stays or goes.
	/// </summary>
	private void HideAnimation()
	{
		if (mHideAnimCount >= 8f)
		{
			mHideAnimCount = 8f;
		}
		if (mHideAnimCount > 0f)
		{
			float alpha = mIsHelpWinOpen ? fadeback[(int)mHideAnimCount - 1] : faderev[(int)mHideAnimCount - 1];
			hide_spr.SetColor(new Color(0.5f, 0.5f, 0.5f, alpha));
			hide_spr.Hide(false);
			if (mHideAnimCount >= 8f)
			{
				hide_spr.Hide(!mIsHelpWinOpen);
				hide_spr.SetColor(new Color(0.5f, 0.5f, 0.5f, 1f));
				mHideAnimCount = 0f;
				mOnAnimation = false;
			}
			else
			{
				mHideAnimCount += 240f * Time.deltaTime;
			}
		}
	}

	private void FadeinDelegate()
	{
		mMainFlg = true;
		mUITouch.ResetState();
		Global.CameraFade.RemoveFadeEndFunction(new CameraFade.FadeEndDelegate(FadeinDelegate));
	}

	private void FadeOutDelegate()
	{
		TextTerminate();
		Global.ClearTargetFPS();
		Utility.ChangeLoadLevel("UI_Top");
		Global.CameraFade.RemoveFadeEndFunction(new CameraFade.FadeEndDelegate(FadeOutDelegate));
	}

	private Vector3 calcoffset(Vector3 inpos)
	{
		return new Vector3(inpos.x * mBaseScaleW - mBasewidth / 2f, mBaseheight / 2f - mBaseOffsetY - inpos.y * mBaseScaleH, inpos.z);
	}

	private Rect calctouchoffset(Rect inRect)
	{
		if (mYtouchscale == 1f)
		{
			return inRect;
		}
		return new Rect((inRect.x - 480f) * 0.9375f + 480f, (inRect.y - 320f) * 0.8333333f + 320f, inRect.width * 0.9375f, inRect.height * 0.8333333f);
	}

	/// <summary>
	/// Input waits for the fade-in and the help window's dimming; while the help is open it alone
	/// takes input. The exit turns into one fade-out back to the top menu.
	/// </summary>
	private void Update()
	{
		mUITouch.Update();
		if (mMainFlg && !mOnAnimation)
		{
			if (mIsHelpWinOpen)
			{
				helpwindowfunc();
			}
			else
			{
				backbtnfunc();
				helpbtnfunc();
				itemlistfunc();
				detailfunc();
			}
		}
		if (mExitFlg)
		{
			Global.CameraFade.StartFade(new Color(1f, 1f, 1f, 1f), 0.2f, new CameraFade.FadeEndDelegate(FadeOutDelegate));
			mExitFlg = false;
			mMainFlg = false;
		}
		itemlistdraw();
		detaildraw();
		scrollbardraw();
		HideAnimation();
	}

	private SpriteText maketext(float x, float y)
	{
		SpriteText text = UnityEngine.Object.Instantiate(isJP ? basetext : basetextE);
		text.CalcCamera = CalcCamera.GetCamera;
		text.SetCharacterSize(textsize);
		placetext(text, x, y, true);
		return text;
	}

	private void placetext(SpriteText text, float x, float y, bool hide)
	{
		text.transform.position = calcoffset(new Vector3(x, y + langtextofsy, floating_distance));
		text.Hide(hide);
	}

	private PackedSprite makesprite(PackedSprite source, int anim, float x, float y, float z)
	{
		PackedSprite sprite = PackedSprite.Instantiate(source);
		sprite.CalcCamera = CalcCamera.GetCamera;
		sprite.transform.position = calcoffset(new Vector3(x, y, z));
		sprite.PlayAnim(anim);
		sprite.Hide(true);
		return sprite;
	}

	private void Awake()
	{
		Global.SetTargetFPS();
	}

	private void Start()
	{
		mUITouch.Start();
		// On an iPad the layout is scaled by 1/1.125 and centred, as on the other menu screens.
		if (CalcCamera.IsNeedIPadScreenProccess())
		{
			mYtouchscale = 1.125f;
			mBasewidth = 1440f / mYtouchscale;
			mBaseScaleH = 960f / 640f / mYtouchscale;
			mBaseOffsetY = (960f - 960f / mYtouchscale) / 2f;
		}
		else
		{
			mYtouchscale = 1f;
			mBasewidth = 1440f;
			mBaseScaleH = 960f / 640f;
			mBaseOffsetY = 0f;
		}
		mBaseheight = 960f;
		mBaseScaleW = mBasewidth / 960f;
		isJP = (Global.LanguageType == Global.eLanguageType.JA);
		langtextofsy = isJP ? jpofsy : enofsy;

		// The back and help controls are the top menu's own, the help window the other screens'.
		PackedSprite topanim = PackedSprite.LoadFromResource("Prefabs/UI/UI_Top/UI_Top");
		backbtn_spr = makesprite(topanim, 0, 838f, 4f, onframe_distance);
		backbtn_spr.Hide(false);
		helpbtn_spr = makesprite(topanim, isJP ? 2 : 153, 728f, 4f, onframe_distance);
		helpbtn_spr.Hide(false);
		hide_spr = PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Item/UI_Plate"));
		hide_spr.CalcCamera = CalcCamera.GetCamera;
		hide_spr.anchor = SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET;
		hide_spr.transform.localScale = new Vector3(85.375f, 96.0625f, 1f);
		hide_spr.transform.position = new Vector3(0f, 0f, 13.99f);
		hide_spr.PlayAnim(20);
		hide_spr.Hide(true);
		PackedSprite helpanim = PackedSprite.LoadFromResource("Prefabs/UI/UI_Mingle/UI_MingleHelp");
		for (int i = 0; i < 9; i++)
		{
			helpwin_spr[i] = makesprite(helpanim, hwina[i], hwinx[i], hwiny[i], 13.98f + hwind[i]);
			helpwin_spr[i].gameObject.active = false;
		}
		for (int i = 0; i < 4; i++)
		{
			helpwintext[i] = maketext(0f, 0f);
			helpwintext[i].gameObject.active = false;
		}

		// The detail's page plates, arrows, page indicator, touch arrows and the list's stars are
		// the badge screen's, the scroll bar the equipment screen's.
		PackedSprite detailanim = PackedSprite.LoadFromResource("Prefabs/UI/UI_Badge/UI_Badge");
		for (int i = 0; i < 2; i++)
		{
			detailpage_spr[i] = makesprite(detailanim, 36, 0f, 150f, mainframe_distance);
		}
		arrow_l_spr = makesprite(detailanim, 28, 0f, 592f, onframe_distance);
		arrow_r_spr = makesprite(detailanim, 30, 448f, 592f, onframe_distance);
		detail_ind_spr = makesprite(detailanim, 24, 220f, 600f, onframe_distance);
		ltouch_spr = makesprite(detailanim, 50, 64f, 340f, onframe_distance);
		rtouch_spr = makesprite(detailanim, 51, 440f, 340f, onframe_distance);
		for (int i = 0; i < itemmax * 4; i++)
		{
			star_spr[i] = makesprite(detailanim, 54, 0f, 0f, onframe_distance);
		}
		PackedSprite etcanim = PackedSprite.LoadFromResource("Prefabs/UI/UI_Item/UI_Etc");
		scrtop_spr = makesprite(etcanim, 12, 946f, 92f, item_distance);
		scrbar_spr = makesprite(etcanim, 13, 946f, 92f, item_distance);
		scrbtm_spr = makesprite(etcanim, 68, 946f, 92f, item_distance);

		numbertext = maketext(40f, 110f);
		nametext = maketext(200f, 110f);
		infotext = maketext(24f, 170f);
		if (!isJP)
		{
			infotext.maxWidth = mTextAreaWidth * mBaseScaleW;
		}
		for (int i = 0; i < 5; i++)
		{
			paramtext[i] = maketext(0f, 0f);
		}
		besttimetext = maketext(0f, 0f);
		dropratetext = maketext(0f, 0f);
		for (int i = 0; i < 4; i++)
		{
			getitemtext[i] = maketext(0f, 0f);
			persenttext[i] = maketext(0f, 0f);
		}

		S_Init();
		itemlistdraw();
		Global.CameraFade.StartFade(new Color(1f, 1f, 1f, 0f), 0.2f, new CameraFade.FadeEndDelegate(FadeinDelegate));
	}

	private void TextTerminate()
	{
		MENU_NOIZEVAL_.Destroy();
		MENU_NOIZENAME_.Destroy();
		MENU_NOIZEHELP_.Destroy();
		MENU_BDGNAME_.Destroy();
		MENU_HELPMESS_.Destroy();
	}
}
