using UnityEngine;

public partial class UINRepLayout : MonoBehaviour
{
	/// <summary>
	/// Each seal's record from the player's noise report, and the drop rates of the enemy that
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
		// 24 rows of four, the last four rows filling the view at the end.
		float maxtop = (GRP_SEAL_MAX / xcol - (ycol - 1)) * ybound;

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
		target = Mathf.Clamp(target, 0, maxtop);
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
	/// report has no defeat stays hidden.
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
					item_spr[i] = (PackedSprite)PackedSprite.Instantiate(PackedSprite.LoadFromResource(noizeprefablist[idx]));
					item_spr[i].CalcCamera = CalcCamera.GetCamera;
					Seal_isDisp[i] = s_NrepGlbPrm[idx].defeat > 0;
					item_spr[i].Hide(!Seal_isDisp[i]);
				}
			}
		}
		for (int i = 0; i < itemmax; i++)
		{
			if (item_spr[i] != null)
			{
				item_spr[i].transform.position = calcoffset(new Vector3(sealxpos[i % xcol], sealypos[i / xcol] - frac, item_distance));
			}
		}
	}

	/// <summary>
	/// The touched seal's number, defeats and lowest level, and its enemy's drop rate at each
	/// difficulty where the report holds a drop (in hundredths of a percent), else a question mark.
	/// </summary>
	private void detailupdate()
	{
		NREPGBLPRM prm = s_NrepGlbPrm[mDetailDrawID];
		ushort[] drpflg = new ushort[4] { NREPGLB_DRP_EASY, NREPGLB_DRP_NORM, NREPGLB_DRP_HARD, NREPGLB_DRP_ULTI };

		numbertext.Text = MENU_NOIZEVAL_.GetMessage((int)MENU_NOIZEVAL_.MENU_NOIZEVAL_L.NO_LABEL) + (mDetailDrawID + 1).ToString("000");
		paramtext[0].Text = MENU_NOIZEVAL_.GetMessage((int)MENU_NOIZEVAL_.MENU_NOIZEVAL_L.KILL_LABEL);
		paramtext[1].Text = prm.defeat.ToString();
		paramtext[2].Text = MENU_NOIZEVAL_.GetMessage((int)MENU_NOIZEVAL_.MENU_NOIZEVAL_L.LV_LABEL);
		paramtext[3].Text = prm.minLv.ToString();
		dropratetext.Text = MENU_NOIZEVAL_.GetMessage((int)MENU_NOIZEVAL_.MENU_NOIZEVAL_L.DROP_LABEL);
		for (int i = 0; i < 4; i++)
		{
			if ((prm.drop & drpflg[i]) != 0)
			{
				persenttext[i].Text = (prm.rate[i] / 100) + MENU_NOIZEVAL_.GetMessage((int)MENU_NOIZEVAL_.MENU_NOIZEVAL_L.DROP_PERIOD)
					+ (prm.rate[i] % 100).ToString("00") + MENU_NOIZEVAL_.GetMessage((int)MENU_NOIZEVAL_.MENU_NOIZEVAL_L.DROP_PERC);
			}
			else
			{
				persenttext[i].Text = MENU_NOIZEVAL_.GetMessage((int)MENU_NOIZEVAL_.MENU_NOIZEVAL_L.DROP_QUESTION);
			}
			persenttext[i].Hide(false);
		}
		numbertext.Hide(false);
		for (int i = 0; i < 4; i++)
		{
			paramtext[i].Hide(false);
		}
		dropratetext.Hide(false);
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
	/// Input waits for the fade-in; the exit turns into one fade-out back to the top menu.
	/// </summary>
	private void Update()
	{
		mUITouch.Update();
		if (mMainFlg)
		{
			backbtnfunc();
			itemlistfunc();
		}
		if (mExitFlg)
		{
			Global.CameraFade.StartFade(new Color(1f, 1f, 1f, 1f), 0.2f, new CameraFade.FadeEndDelegate(FadeOutDelegate));
			mExitFlg = false;
			mMainFlg = false;
		}
		itemlistdraw();
	}

	private SpriteText maketext(float x, float y)
	{
		SpriteText text = (SpriteText)UnityEngine.Object.Instantiate(isJP ? basetext : basetextE);
		text.CalcCamera = CalcCamera.GetCamera;
		text.SetCharacterSize(textsize);
		text.transform.position = calcoffset(new Vector3(x, y + langtextofsy, floating_distance));
		text.Hide(true);
		return text;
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

		// The back control is the top menu's own.
		backbtn_spr = (PackedSprite)PackedSprite.Instantiate(PackedSprite.LoadFromResource("Prefabs/UI/UI_Top/UI_Top"));
		backbtn_spr.CalcCamera = CalcCamera.GetCamera;
		backbtn_spr.transform.position = calcoffset(new Vector3(838f, 4f, onframe_distance));
		backbtn_spr.PlayAnim(0);
		backbtn_spr.Hide(false);

		numbertext = maketext(40f, 110f);
		for (int i = 0; i < 4; i++)
		{
			paramtext[i] = maketext((i % 2 == 0) ? 40f : 300f, 190f + 60f * (i / 2));
			persenttext[i] = maketext(300f, 390f + 56f * i);
		}
		dropratetext = maketext(40f, 330f);

		S_Init();
		itemlistdraw();
		Global.CameraFade.StartFade(new Color(1f, 1f, 1f, 0f), 0.2f, new CameraFade.FadeEndDelegate(FadeinDelegate));
	}

	private void TextTerminate()
	{
		MENU_NOIZEVAL_.Destroy();
	}
}
