/*
 * Runs the input handling and drawing for a status screen's top buttons, stat numbers, partner
 * selection, player/partner icon swap and a paged help window, as part of UIButtonLayout. Layout
 * constants are in one design space: calcoffset turns design points into world positions and
 * calctouchoffset rescales touch rectangles. Every button fires when isClickRect holds but
 * isActiveRect no longer does, and shows its pressed animation while both hold. The shared flags
 * mIsHelpWinOpen, mIsErrWinopn, mMainFlag and mOnAnimation gate input; opening or closing help and
 * swapping icons set mOnAnimation, and the frame-driven counters in helpwindowdraw and
 * PlayerIconAnimation clear it when they finish.
 */
using System;
using UnityEngine;

public partial class UIButtonLayout : MonoBehaviour
{
	/// <summary>
	/// Handles the back and help buttons in the top bar, playing idle animation 3 or 10/72 when
	/// untouched, pressed animation 4 or 11/73 while held, and the action on release.
	/// </summary>
	private void backbuttonfuncanddraw()
	{
		// Input is ignored while a help or error window is up, before mMainFlag is set by the
		// fade-in, or while an icon-swap or window-fade animation runs.
		if (!this.mIsHelpWinOpen && !this.mIsErrWinopn && this.mMainFlag && !this.mOnAnimation)
		{
			// The design rect is 838,4,94,62; when mYtouchscale is not 1 it becomes about
			// 815.6,56.7,88.1,51.7 after calctouchoffset.
			if (this.mUITouch.isClickRect(this.calctouchoffset(new Rect(838f, 4f, 94f, 62f))))
			{
				if (!this.mUITouch.isActiveRect(this.calctouchoffset(new Rect(838f, 4f, 94f, 62f))))
				{
					// mExitFlag latches, so the return sound plays once even if the button is
					// released again; the exit itself is left to code reading that flag.
					if (!this.mExitFlag)
					{
						SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_return);
						this.mExitFlag = true;
					}
					((AutoSpriteBase)this.backbuttonspr).PlayAnim(3);
					this.mUITouch.ResetState();
				}
				else
				{
					((AutoSpriteBase)this.backbuttonspr).PlayAnim(4);
				}
			}
			else
			{
				((AutoSpriteBase)this.backbuttonspr).PlayAnim(3);
			}
			// Releasing the help button opens the help window, which sets mOnAnimation and
			// mIsHelpWinOpen and so blocks this method until the window closes.
			if (this.mUITouch.isClickRect(this.calctouchoffset(new Rect(728f, 4f, 94f, 62f))))
			{
				if (!this.mUITouch.isActiveRect(this.calctouchoffset(new Rect(728f, 4f, 94f, 62f))))
				{
					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowopen);
					this.HelpWindowSet();
					((AutoSpriteBase)this.helpbtn_spr).PlayAnim(this.isJP ? 10 : 72);
					this.mUITouch.ResetState();
				}
				else
				{
					((AutoSpriteBase)this.helpbtn_spr).PlayAnim(this.isJP ? 11 : 73);
				}
			}
			else
			{
				((AutoSpriteBase)this.helpbtn_spr).PlayAnim(this.isJP ? 10 : 72);
			}
		}
	}

	/// <summary>
	/// Shows the current partner's sync value, stored in tenths, as a percentage with one decimal;
	/// with no partner the text is hidden and deactivated.
	/// </summary>
	public void SyncTextUpdate()
	{
		if (this.param.Neku.Partner != PlayerParam.ePartnerType.None)
		{
			this.statusnumspr[0].gameObject.active = true;
			// For a sync of 457 the text becomes "45.7%" from 457 / 10 = 45 and 457 % 10 = 7,
			// drawn white.
			this.statusnumspr[0].Text = "[#ffffff]" + (this.Me_Work.status[(int)this.param.Neku.Partner].sync / 10).ToString() + "." + (this.Me_Work.status[(int)this.param.Neku.Partner].sync % 10).ToString() + "%";
			this.statusnumspr[0].SetAnchor(SpriteText.Anchor_Pos.Upper_Right);
			this.statusnumspr[0].SetAlignment(SpriteText.Alignment_Type.Right);
			this.statusnumspr[0].transform.position = this.calcoffset(new Vector3(284f, 162f - (float)this.mTextYOffset, 14.01f));
			this.statusnumspr[0].Hide(false);
		}
		else
		{
			// Hide runs before the object is deactivated, so the sprite is hidden before it goes
			// inactive.
			this.statusnumspr[0].Hide(true);
			this.statusnumspr[0].gameObject.active = false;
		}
	}

	/// <summary>
	/// Refreshes the stat row: statusnumspr 1/5 are HP and its bonus, 2/6 defence and its bonus,
	/// 3/7 attack and its bonus, and 4 the brave maximum. Each value is right-anchored ending at
	/// its x, and its bonus is left-anchored 2 units to the right, so the two read as one number.
	/// </summary>
	public void StatusTextUpdate()
	{
		this.statusnumspr[1].gameObject.active = true;
		this.statusnumspr[1].Text = "[#000000]" + this.Me_Work.status[0].hpNow.ToString();
		this.statusnumspr[1].SetAnchor(SpriteText.Anchor_Pos.Upper_Right);
		this.statusnumspr[1].SetAlignment(SpriteText.Alignment_Type.Right);
		this.statusnumspr[1].transform.position = this.calcoffset(new Vector3(170f, (float)this.param_y + 8f - (float)this.mTextYOffset, 14.01f));
		this.statusnumspr[1].Hide(false);
		// hpAdd is recomputed for the current partner and stored back into slot 0 before it is
		// drawn, so HP bonus text always matches the partner just chosen.
		this.Me_Work.status[0].hpAdd = this.Me_Work.ME_GetHpAdd((ushort)this.param.Neku.Partner);
		this.statusnumspr[5].gameObject.active = true;
		// Negative bonuses are drawn red with an explicit minus on the negated value, e.g. hpAdd
		// -12 gives "-12"; zero and positive ones are drawn green with a plus.
		if (this.Me_Work.status[0].hpAdd < 0)
		{
			this.statusnumspr[5].Text = "[#FF0404]-" + (-this.Me_Work.status[0].hpAdd).ToString();
		}
		else
		{
			this.statusnumspr[5].Text = "[#04FF04]+" + this.Me_Work.status[0].hpAdd.ToString();
		}
		this.statusnumspr[5].SetAnchor(SpriteText.Anchor_Pos.Upper_Left);
		this.statusnumspr[5].SetAlignment(SpriteText.Alignment_Type.Left);
		this.statusnumspr[5].transform.position = this.calcoffset(new Vector3(172f, (float)this.param_y + 8f - (float)this.mTextYOffset, 14.01f));
		this.statusnumspr[5].Hide(false);
		// statusIndex is 0, the player's slot, while the player is shown, or the partner's slot
		// while mIsPartner is set; attack and brave use it, HP always uses slot 0.
		int statusIndex = (int)((!this.mIsPartner) ? PlayerParam.ePartnerType.None : this.param.Neku.Partner);
		this.statusnumspr[2].gameObject.active = true;
		int defValue;
		int defBonus;
		// Defence shows the shown character's own defNow, and the bonus adds the other character's
		// defNow to both defAdd values.
		if (!this.mIsPartner)
		{
			defValue = this.Me_Work.status[0].defNow;
			// E.g. player defNow 10, partner defNow 5, defAdd 2 and 3 gives "10" with bonus "+10"
			// (5 + 2 + 3).
			defBonus = this.Me_Work.status[(int)this.param.Neku.Partner].defNow + this.Me_Work.status[0].defAdd + this.Me_Work.status[(int)this.param.Neku.Partner].defAdd;
		}
		else
		{
			defValue = this.Me_Work.status[(int)this.param.Neku.Partner].defNow;
			// Same sum with the roles swapped: the partner's defNow is shown and the player's
			// defNow joins the bonus.
			defBonus = this.Me_Work.status[0].defNow + this.Me_Work.status[0].defAdd + this.Me_Work.status[(int)this.param.Neku.Partner].defAdd;
		}
		this.statusnumspr[2].Text = "[#000000]" + defValue.ToString();
		this.statusnumspr[2].SetAnchor(SpriteText.Anchor_Pos.Upper_Right);
		this.statusnumspr[2].SetAlignment(SpriteText.Alignment_Type.Right);
		this.statusnumspr[2].transform.position = this.calcoffset(new Vector3(423f, (float)this.param_y + 8f - (float)this.mTextYOffset, 14.01f));
		this.statusnumspr[2].Hide(false);
		this.statusnumspr[6].gameObject.active = true;
		if (defBonus < 0)
		{
			this.statusnumspr[6].Text = "[#FF0404]-" + (-defBonus).ToString();
		}
		else
		{
			this.statusnumspr[6].Text = "[#04FF04]+" + defBonus.ToString();
		}
		this.statusnumspr[6].SetAnchor(SpriteText.Anchor_Pos.Upper_Left);
		this.statusnumspr[6].SetAlignment(SpriteText.Alignment_Type.Left);
		this.statusnumspr[6].transform.position = this.calcoffset(new Vector3(425f, (float)this.param_y + 8f - (float)this.mTextYOffset, 14.01f));
		this.statusnumspr[6].Hide(false);
		this.statusnumspr[3].gameObject.active = true;
		this.statusnumspr[3].Text = "[#000000]" + this.Me_Work.status[statusIndex].atkNow.ToString();
		this.statusnumspr[3].SetAnchor(SpriteText.Anchor_Pos.Upper_Right);
		this.statusnumspr[3].SetAlignment(SpriteText.Alignment_Type.Right);
		this.statusnumspr[3].transform.position = this.calcoffset(new Vector3(674f, (float)this.param_y + 8f - (float)this.mTextYOffset, 14.01f));
		this.statusnumspr[3].Hide(false);
		this.statusnumspr[7].gameObject.active = true;
		if (this.Me_Work.status[statusIndex].atkAdd < 0)
		{
			this.statusnumspr[7].Text = "[#FF0404]-" + (-this.Me_Work.status[statusIndex].atkAdd).ToString();
		}
		else
		{
			this.statusnumspr[7].Text = "[#04FF04]+" + this.Me_Work.status[statusIndex].atkAdd.ToString();
		}
		this.statusnumspr[7].SetAnchor(SpriteText.Anchor_Pos.Upper_Left);
		this.statusnumspr[7].SetAlignment(SpriteText.Alignment_Type.Left);
		this.statusnumspr[7].transform.position = this.calcoffset(new Vector3(676f, (float)this.param_y + 8f - (float)this.mTextYOffset, 14.01f));
		this.statusnumspr[7].Hide(false);
		this.statusnumspr[4].gameObject.active = true;
		this.statusnumspr[4].Text = "[#000000]" + this.Me_Work.status[statusIndex].braveMax.ToString();
		this.statusnumspr[4].SetAnchor(SpriteText.Anchor_Pos.Upper_Right);
		this.statusnumspr[4].SetAlignment(SpriteText.Alignment_Type.Right);
		this.statusnumspr[4].transform.position = this.calcoffset(new Vector3(931f, (float)this.param_y + 8f - (float)this.mTextYOffset, 14.01f));
		this.statusnumspr[4].Hide(false);
	}

	/// <summary>
	/// Maps a design-space point to world space. x is scaled by mBaseScaleW and shifted left by
	/// half of mBasewidth, so x 0 lands on the left edge. y is flipped, so design y grows downward
	/// from mBaseheight / 2 - mBaseOffsetY. z is passed through and orders the sprites.
	/// </summary>
	private Vector3 calcoffset(Vector3 inpos)
	{
		Vector3 result;
		// E.g. if mBaseScaleW were 1 and mBasewidth 960, a design x of 480 would map to 0, the
		// horizontal centre.
		result.x = inpos.x * this.mBaseScaleW - this.mBasewidth / 2f;
		result.y = this.mBaseheight / 2f - this.mBaseOffsetY - inpos.y * this.mBaseScaleH;
		result.z = inpos.z;
		return result;
	}

	/// <summary>
	/// Returns touch rectangles unchanged when mYtouchscale is 1. Otherwise it shrinks them towards
	/// the point 480,320 by 0.9375 horizontally and about 0.8333 vertically.
	/// </summary>
	private Rect calctouchoffset(Rect inRect)
	{
		Rect result = default(Rect);
		if (this.mYtouchscale == 1f)
		{
			result.x = inRect.x;
			result.y = inRect.y;
			result.width = inRect.width;
			result.height = inRect.height;
		}
		else
		{
			// E.g. x 838 becomes (838 - 480) * 0.9375 + 480 = 815.625; a point at 480,320 stays
			// fixed while widths and heights shrink by the same factors.
			float scaleX = 0.9375f;
			float scaleY = 0.8333333f;
			result.x = (inRect.x - 480f) * scaleX + 480f;
			result.y = (inRect.y - 320f) * scaleY + 320f;
			result.width = inRect.width * scaleX;
			result.height = inRect.height * scaleY;
		}
		return result;
	}

	/// <summary>
	/// Fade-in end callback that enables input by setting mMainFlag.
	/// </summary>
	private void FadeinDelegate()
	{
		this.mMainFlag = true;
		// Resetting touch state drops any touch made during the fade, so it cannot fire a button
		// on the first enabled frame.
		this.mUITouch.ResetState();
		// The callback unregisters itself, so it runs once; a new delegate for the same method and
		// instance compares equal, so removal finds the registered one.
		Global.CameraFade.RemoveFadeEndFunction(new CameraFade.FadeEndDelegate(this.FadeinDelegate));
	}

	/// <summary>
	/// Fade-out end callback. It saves global item data and terminates this screen before loading
	/// the "UI_Top" level, then unregisters itself like FadeinDelegate.
	/// </summary>
	private void FadeOutDelegate()
	{
		this.Me_Work.ME_SaveGlobalItemData();
		this.Terminate();
		Global.ClearTargetFPS();
		Utility.ChangeLoadLevel("UI_Top");
		Global.CameraFade.RemoveFadeEndFunction(new CameraFade.FadeEndDelegate(this.FadeOutDelegate));
	}

	/// <summary>
	/// Lets the three partner buttons change the partner, but only once GameClearFlag is set and a
	/// partner already exists.
	/// </summary>
	public void PartnerSelFunc()
	{
		if (this.GameClearFlag && this.param.Neku.Partner != PlayerParam.ePartnerType.None)
		{
			PlayerParam.ePartnerType selectedPartner = PlayerParam.ePartnerType.None;
			// Each button is tested in turn, so if several released in one frame the last one
			// checked wins.
			if (this.mUITouch.isClickRect(this.calctouchoffset(new Rect(314f, 4f, 82f, 62f))) && !this.mUITouch.isActiveRect(this.calctouchoffset(new Rect(314f, 4f, 82f, 62f))))
			{
				selectedPartner = PlayerParam.ePartnerType.Shiki;
				SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_cursor);
				this.mUITouch.ResetState();
			}
			if (this.mUITouch.isClickRect(this.calctouchoffset(new Rect(410f, 4f, 82f, 62f))) && !this.mUITouch.isActiveRect(this.calctouchoffset(new Rect(410f, 4f, 82f, 62f))))
			{
				selectedPartner = PlayerParam.ePartnerType.Joshua;
				SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_cursor);
				this.mUITouch.ResetState();
			}
			if (this.mUITouch.isClickRect(this.calctouchoffset(new Rect(506f, 4f, 82f, 62f))) && !this.mUITouch.isActiveRect(this.calctouchoffset(new Rect(506f, 4f, 82f, 62f))))
			{
				selectedPartner = PlayerParam.ePartnerType.Beat;
				SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_cursor);
				this.mUITouch.ResetState();
			}
			// Choosing the partner that is already selected does nothing, which avoids redundant
			// plate animations and text refreshes.
			if (selectedPartner != PlayerParam.ePartnerType.None && this.param.Neku.Partner != selectedPartner)
			{
				this.param.Neku.Partner = selectedPartner;
				((AutoSpriteBase)this.playerplatespr2).PlayAnim(this.isJP ? this.platenumber[(int)selectedPartner] : this.platenumberE[(int)selectedPartner]);
				((AutoSpriteBase)this.playerplatebspr2).PlayAnim(this.platebnumber[(int)selectedPartner]);
				((AutoSpriteBase)this.playericonspr2).PlayAnim(this.playericonnumber[(int)selectedPartner]);
				// The four cursor corners sit at partnerselcurofs for the partner and that value +
				// 64, at y 2 and 46, framing the chosen button.
				this.PselCursorSpr[0].transform.position = this.calcoffset(new Vector3((float)this.partnerselcurofs[(int)selectedPartner], 2f, 14.9f));
				this.PselCursorSpr[1].transform.position = this.calcoffset(new Vector3((float)(this.partnerselcurofs[(int)selectedPartner] + 64), 2f, 14.9f));
				this.PselCursorSpr[2].transform.position = this.calcoffset(new Vector3((float)this.partnerselcurofs[(int)selectedPartner], 46f, 14.9f));
				this.PselCursorSpr[3].transform.position = this.calcoffset(new Vector3((float)(this.partnerselcurofs[(int)selectedPartner] + 64), 46f, 14.9f));
				this.SyncTextUpdate();
				this.StatusTextUpdate();
				// When the partner is shown and the set cursor points into that partner's bank,
				// the selected item is reloaded from the new partner's set list, so selItem does
				// not hold the old partner's entry.
				if (this.isSetUseCursor && this.mIsPartner && this.SetCursorBank == (int)this.param.Neku.Partner)
				{
					this.Me_Work.selItem.Copy(this.Me_Work.setLst[(int)this.param.Neku.Partner, this.SetCursorPos]);
				}
				this.setboxdraw();
			}
		}
	}

	/// <summary>
	/// Animates the left and right touch hint icons sliding outward and back, and shows them only
	/// while mDetailDrugf is set.
	/// </summary>
	private void touchiconanim()
	{
		int[] leftOffsets = new int[]
		{
			-4,
			-8,
			-12,
			-16,
			-20,
			-16,
			-12,
			-8,
			-4,
			0
		};
		int[] rightOffsets = new int[]
		{
			4,
			8,
			12,
			16,
			20,
			16,
			12,
			8,
			4,
			0
		};
		// The float counter is truncated to an index 0–9; the offsets go out to ±20 and return to
		// 0.
		this.lefttouch_spr.SetOffset(new Vector3((float)leftOffsets[(int)this.touchiconanimcount], 0f, 0f));
		this.righttouch_spr.SetOffset(new Vector3((float)rightOffsets[(int)this.touchiconanimcount], 0f, 0f));
		// The counter advances 20 units per second and wraps at 10, so one full swing lasts half a
		// second regardless of frame rate.
		this.touchiconanimcount = (this.touchiconanimcount + 20f * Time.deltaTime) % 10f;
		// Offsets are applied before the visibility check, so the icons resume mid-swing when they
		// reappear.
		if (this.mDetailDrugf)
		{
			this.lefttouch_spr.gameObject.active = true;
			this.lefttouch_spr.Hide(false);
		}
		else
		{
			this.lefttouch_spr.gameObject.active = false;
		}
		if (this.mDetailDrugf)
		{
			this.righttouch_spr.gameObject.active = true;
			this.righttouch_spr.Hide(false);
		}
		else
		{
			this.righttouch_spr.gameObject.active = false;
		}
	}

	/// <summary>
	/// Releasing the player icon area, only when a partner exists, starts the swap between showing
	/// the player and the partner.
	/// </summary>
	public void PlayerIconFunc()
	{
		if (this.param.Neku.Partner != PlayerParam.ePartnerType.None && this.mUITouch.isClickRect(this.calctouchoffset(new Rect(8f, 104f, 134f, 88f))) && !this.mUITouch.isActiveRect(this.calctouchoffset(new Rect(8f, 104f, 134f, 88f))))
		{
			// mOnAnimation blocks the back and help buttons until PlayerIconAnimation finishes;
			// the counter starts at 1 because the tables are read at count - 1.
			this.mOnAnimation = true;
			this.mPlAnimCount = 1f;
			SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_cursor);
			this.mUITouch.ResetState();
		}
	}

	/// <summary>
	/// Runs the icon swap frame by frame while mPlAnimCount is above 0, reading 16-entry tables at
	/// index count - 1. The front icon dips left then slides right, while the back icon moves the
	/// other way. The outgoing plates fade from alpha 0.9375 to 0, and the z values cross between
	/// 14.5 and 14.6 so the icons change depth order.
	/// </summary>
	private void PlayerIconAnimation()
	{
		if (this.mPlAnimCount > 0f)
		{
			float[] frontX = new float[]
			{
				14f,
				12f,
				10f,
				8f,
				6f,
				4f,
				2f,
				0f,
				4f,
				8f,
				12f,
				16f,
				20f,
				24f,
				28f,
				32f
			};
			float[] backX = new float[]
			{
				34f,
				36f,
				38f,
				40f,
				42f,
				44f,
				46f,
				48f,
				44f,
				40f,
				36f,
				32f,
				28f,
				24f,
				20f,
				16f
			};
			float[] frontY = new float[]
			{
				112.625f,
				113.25f,
				113.875f,
				114.5f,
				115.125f,
				115.75f,
				116.375f,
				117f,
				117.625f,
				118.25f,
				118.875f,
				119.5f,
				120.125f,
				120.75f,
				121.375f,
				122f
			};
			float[] backY = new float[]
			{
				121.375f,
				120.75f,
				120.125f,
				119.5f,
				118.875f,
				118.25f,
				117.625f,
				117f,
				116.375f,
				115.75f,
				115.125f,
				114.5f,
				113.875f,
				113.25f,
				112.625f,
				112f
			};
			float[] fadeAlpha = new float[]
			{
				0.9375f,
				0.875f,
				0.8125f,
				0.75f,
				0.6875f,
				0.625f,
				0.5625f,
				0.5f,
				0.4375f,
				0.375f,
				0.3125f,
				0.25f,
				0.1875f,
				0.125f,
				0.0625f,
				0f
			};
			// The clamp keeps the index at or below 15 when a long frame overshoots, and
			// guarantees the final table entries are drawn before the swap completes.
			if (this.mPlAnimCount > 16f)
			{
				this.mPlAnimCount = 16f;
			}
			// Always true after the clamp above, so every call draws a frame.
			if (this.mPlAnimCount <= 16f)
			{
				if (!this.mIsPartner)
				{
					// While the player is shown, icon 1 plays the front path and icon 2 the back
					// path; the else branch swaps roles when going back.
					this.playericonspr1.transform.position = this.calcoffset(new Vector3(frontX[(int)this.mPlAnimCount - 1], frontY[(int)this.mPlAnimCount - 1], 14.5f + 0.1f * this.mPlAnimCount / 16f));
					this.playericonspr2.transform.position = this.calcoffset(new Vector3(backX[(int)this.mPlAnimCount - 1], backY[(int)this.mPlAnimCount - 1], 14.6f - 0.1f * this.mPlAnimCount / 16f));
					// The plate being left fades while the incoming plate stays at full alpha,
					// with a small z offset of 0.1 that is cleared when the swap ends.
					this.playerplatespr1.SetColor(new Color(0.5f, 0.5f, 0.5f, fadeAlpha[(int)this.mPlAnimCount - 1]));
					this.playerplatespr2.SetColor(new Color(0.5f, 0.5f, 0.5f, 1f));
					this.playerplatebspr1.SetColor(new Color(0.5f, 0.5f, 0.5f, fadeAlpha[(int)this.mPlAnimCount - 1]));
					this.playerplatebspr2.SetColor(new Color(0.5f, 0.5f, 0.5f, 1f));
					this.playerplatespr2.SetOffset(new Vector3(0f, 0f, 0.1f));
					this.playerplatebspr2.SetOffset(new Vector3(0f, 0f, 0.1f));
				}
				else
				{
					this.playericonspr2.transform.position = this.calcoffset(new Vector3(frontX[(int)this.mPlAnimCount - 1], frontY[(int)this.mPlAnimCount - 1], 14.5f + 0.1f * this.mPlAnimCount / 16f));
					this.playericonspr1.transform.position = this.calcoffset(new Vector3(backX[(int)this.mPlAnimCount - 1], backY[(int)this.mPlAnimCount - 1], 14.6f - 0.1f * this.mPlAnimCount / 16f));
					this.playerplatespr2.SetColor(new Color(0.5f, 0.5f, 0.5f, fadeAlpha[(int)this.mPlAnimCount - 1]));
					this.playerplatespr1.SetColor(new Color(0.5f, 0.5f, 0.5f, 1f));
					this.playerplatebspr2.SetColor(new Color(0.5f, 0.5f, 0.5f, fadeAlpha[(int)this.mPlAnimCount - 1]));
					this.playerplatebspr1.SetColor(new Color(0.5f, 0.5f, 0.5f, 1f));
					this.playerplatespr1.SetOffset(new Vector3(0f, 0f, 0.1f));
					this.playerplatebspr1.SetOffset(new Vector3(0f, 0f, 0.1f));
				}
			}
			// On the final frame mIsPartner flips, z offsets reset, the selected item is reloaded
			// if the set cursor points at the newly shown character's bank, and the stat texts and
			// set box are refreshed.
			if (this.mPlAnimCount >= 16f)
			{
				if (!this.mIsPartner)
				{
					this.mIsPartner = true;
					this.playerplatespr2.SetOffset(Vector3.zero);
					this.playerplatebspr2.SetOffset(Vector3.zero);
					// Bank 0 is the player's and bank equal to the partner value is the partner's,
					// matching the setLst first index.
					if (this.isSetUseCursor && this.SetCursorBank == (int)this.param.Neku.Partner)
					{
						this.Me_Work.selItem.Copy(this.Me_Work.setLst[(int)this.param.Neku.Partner, this.SetCursorPos]);
					}
				}
				else
				{
					this.mIsPartner = false;
					this.playerplatespr1.SetOffset(Vector3.zero);
					this.playerplatebspr1.SetOffset(Vector3.zero);
					if (this.isSetUseCursor && this.SetCursorBank == 0)
					{
						this.Me_Work.selItem.Copy(this.Me_Work.setLst[0, this.SetCursorPos]);
					}
				}
				// Resetting the counter to 0 stops the animation on later calls, and clearing
				// mOnAnimation re-enables the top buttons.
				this.mPlAnimCount = 0f;
				this.mOnAnimation = false;
				this.SyncTextUpdate();
				this.StatusTextUpdate();
				this.setboxdraw();
			}
			else
			{
				// 60 units per second takes the counter from 1 to 16 in a quarter second.
				this.mPlAnimCount += 60f * Time.deltaTime;
			}
		}
	}

	/// <summary>
	/// Opens the help window. It marks it open, starts the fade counter at 1 and blocks other
	/// input. It then lays out the 13 sprites and the title, body and jump-button texts before
	/// filling the current page.
	/// </summary>
	private void HelpWindowSet()
	{
		this.mIsHelpWinOpen = true;
		this.helpwindowanimcount = 1f;
		this.mOnAnimation = true;
		// Sprite positions, depths and animations come from the parallel tables hwinx, hwiny,
		// hwind and hwina, indexed by sprite number.
		for (int i = 0; i < 13; i++)
		{
			this.helpwin_spr[i].gameObject.active = true;
			this.helpwin_spr[i].transform.position = this.calcoffset(new Vector3((float)this.hwinx[i], (float)this.hwiny[i], 13.98f + this.hwind[i]));
			if (i == 12 && !this.isJP)
			{
				((AutoSpriteBase)this.helpwin_spr[i]).PlayAnim(17);
			}
			else
			{
				((AutoSpriteBase)this.helpwin_spr[i]).PlayAnim(this.hwina[i]);
			}
			this.helpwin_spr[i].Hide(false);
			// Sprite 10 is stretched to 152 times its height on y only.
			if (i == 10)
			{
				this.helpwin_spr[i].transform.localScale = new Vector3(1f, 152f, 1f);
			}
		}
		this.helpwintext[0].gameObject.active = true;
		this.helpwintext[0].Text = "[#000000]" + MENU_HELPMESS_.GetMessage(45);
		this.helpwintext[0].transform.position = this.calcoffset(new Vector3(128f, 30f - (float)this.mTextYOffset, 13.97f));
		this.helpwintext[0].Hide(false);
		this.helpwintext[2].gameObject.active = true;
		this.helpwintext[2].Text = "[#000000]" + MENU_HELPMESS_.GetMessage(54);
		this.helpwintext[2].transform.position = this.calcoffset(new Vector3(154f, 82f - (float)this.mTextYOffset, 13.97f));
		this.helpwintext[2].Hide(false);
		if (!this.isJP)
		{
			this.helpwintext[2].maxWidth = 692f * this.mBaseScaleW;
		}
		// Jump button j uses helpwin_spr[4 + j] and helpwintext[3 + j]; its label is help title 45
		// + jumppage[j], so jumppage holds page numbers.
		for (int j = 0; j < this.jumppage.Length; j++)
		{
			this.helpwintext[3 + j].gameObject.active = true;
			this.helpwintext[3 + j].SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
			this.helpwintext[3 + j].SetAlignment(SpriteText.Alignment_Type.Center);
			string message = MENU_HELPMESS_.GetMessage(45 + this.jumppage[j]);
			// The two lengths differ only if the message contains a newline, in which case just
			// the first line is used as the button label.
			if (message.Replace("\n", string.Empty).Length != message.Length)
			{
				message = message.Split(new char[]
				{
					'\n'
				})[0];
			}
			this.helpwintext[3 + j].Text = "[#1C1C1C]" + message;
			// Labels are centred 183 right of the button's left edge and 25 below its top.
			this.helpwintext[3 + j].transform.position = this.calcoffset(new Vector3((float)(this.hwinx[j + 4] + 183), (float)(this.hwiny[j + 4] + 33 - 8), 13.94f));
			this.helpwintext[3 + j].Hide(false);
		}
		// Fills in the title and body for Me_Work.helpPage, so reopening resumes on the last page
		// viewed.
		this.HelpWindowUpdate();
	}

	/// <summary>
	/// Shows page helpPage, using message 45 + page as the title and 54 + page as the body. Pages
	/// run from 0 to 8, and only page 0 shows the jump buttons and sprites 9–11.
	/// </summary>
	private void HelpWindowUpdate()
	{
		// Newlines are removed so the title stays on one line.
		this.helpwintext[0].Text = "[#000000]" + MENU_HELPMESS_.GetMessage(45 + (int)this.Me_Work.helpPage).Replace("\n", string.Empty);
		string message = MENU_HELPMESS_.GetMessage(54 + (int)this.Me_Work.helpPage);
		// A body that already starts with '[' carries its own colour tag and is used as is; others
		// get the default dark colour. The body must not be empty, since its first character is
		// read.
		if (message.ToCharArray()[0] == '[')
		{
			this.helpwintext[2].Text = message;
		}
		else
		{
			this.helpwintext[2].Text = "[#1C1C1C]" + message;
		}
		// Jump buttons and their labels are toggled together so hidden buttons cannot show stray
		// text.
		if (this.Me_Work.helpPage == 0)
		{
			for (int i = 0; i < this.jumppage.Length; i++)
			{
				this.helpwin_spr[4 + i].gameObject.active = true;
				this.helpwintext[3 + i].gameObject.active = true;
			}
			this.helpwin_spr[9].gameObject.active = true;
			this.helpwin_spr[10].gameObject.active = true;
			this.helpwin_spr[11].gameObject.active = true;
		}
		else
		{
			for (int j = 0; j < this.jumppage.Length; j++)
			{
				this.helpwin_spr[4 + j].gameObject.active = false;
				this.helpwintext[3 + j].gameObject.active = false;
			}
			this.helpwin_spr[9].gameObject.active = false;
			this.helpwin_spr[10].gameObject.active = false;
			this.helpwin_spr[11].gameObject.active = false;
		}
		// Page 0 and page 8 put the previous and next arrows, sprites 2 and 3, into their
		// end-of-range animations.
		if (this.Me_Work.helpPage == 0)
		{
			((AutoSpriteBase)this.helpwin_spr[2]).PlayAnim(1);
		}
		if (this.Me_Work.helpPage == 8)
		{
			((AutoSpriteBase)this.helpwin_spr[3]).PlayAnim(4);
		}
	}

	/// <summary>
	/// Closes the help window. Its sprites and texts are deactivated at once, while the fade
	/// counter and mOnAnimation let helpwindowdraw fade the black screen out.
	/// </summary>
	private void HelpWindowClose()
	{
		this.mIsHelpWinOpen = false;
		this.helpwindowanimcount = 1f;
		this.mOnAnimation = true;
		// 13 sprites and 8 texts cover everything HelpWindowSet activates, assuming jumppage has
		// at most 5 entries.
		for (int i = 0; i < 13; i++)
		{
			this.helpwin_spr[i].gameObject.active = false;
		}
		for (int j = 0; j < 8; j++)
		{
			this.helpwintext[j].gameObject.active = false;
		}
	}

	/// <summary>
	/// Handles help-window buttons: close always, previous and top only after page 0, next only
	/// before page 8, and the jump buttons only on page 0.
	/// </summary>
	private void helpwindowfunc()
	{
		Rect closeRect = this.calctouchoffset(new Rect(760f, 16f, 92f, 52f));
		// The close rect is computed once and reused for both checks.
		if (this.mUITouch.isClickRect(closeRect))
		{
			if (!this.mUITouch.isActiveRect(closeRect))
			{
				SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowclose);
				this.HelpWindowClose();
				this.mUITouch.ResetState();
			}
			else
			{
				((AutoSpriteBase)this.helpwin_spr[1]).PlayAnim(13);
			}
		}
		else
		{
			((AutoSpriteBase)this.helpwin_spr[1]).PlayAnim(12);
		}
		// Previous and top are inside this block, so on page 0 they are neither tested nor
		// animated.
		if (this.Me_Work.helpPage > 0)
		{
			if (this.mUITouch.isClickRect(this.calctouchoffset(new Rect(108f, 574f, 132f, 48f))))
			{
				if (!this.mUITouch.isActiveRect(this.calctouchoffset(new Rect(108f, 574f, 132f, 48f))))
				{
					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
					this.Me_Work.helpPage -= 1;
					this.HelpWindowUpdate();
					if (this.Me_Work.helpPage == 0)
					{
						((AutoSpriteBase)this.helpwin_spr[2]).PlayAnim(1);
						((AutoSpriteBase)this.helpwin_spr[12]).PlayAnim(this.isJP ? 7 : 17);
					}
					else
					{
						((AutoSpriteBase)this.helpwin_spr[2]).PlayAnim(2);
					}
					this.mUITouch.ResetState();
				}
				else
				{
					((AutoSpriteBase)this.helpwin_spr[2]).PlayAnim(3);
				}
			}
			else
			{
				((AutoSpriteBase)this.helpwin_spr[2]).PlayAnim(2);
			}
			// Top jumps straight to page 0 and resets both the previous arrow and the top button
			// to their page-0 animations.
			Rect topRect = this.calctouchoffset(new Rect(604f, 16f, 140f, 52f));
			if (this.mUITouch.isClickRect(topRect))
			{
				if (!this.mUITouch.isActiveRect(topRect))
				{
					SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
					this.Me_Work.helpPage = 0;
					this.HelpWindowUpdate();
					((AutoSpriteBase)this.helpwin_spr[2]).PlayAnim(1);
					((AutoSpriteBase)this.helpwin_spr[12]).PlayAnim(this.isJP ? 7 : 17);
					this.mUITouch.ResetState();
				}
				else
				{
					((AutoSpriteBase)this.helpwin_spr[12]).PlayAnim(this.isJP ? 9 : 19);
				}
			}
			else if (this.Me_Work.helpPage == 0)
			{
				((AutoSpriteBase)this.helpwin_spr[12]).PlayAnim(this.isJP ? 7 : 17);
			}
			else
			{
				((AutoSpriteBase)this.helpwin_spr[12]).PlayAnim(this.isJP ? 8 : 18);
			}
		}
		// This check runs after previous or top may have changed the page in the same call;
		// ResetState on those paths keeps one release from firing twice.
		if (this.Me_Work.helpPage < 8)
		{
			if (this.mUITouch.isClickRect(this.calctouchoffset(new Rect(720f, 574f, 132f, 48f))))
			{
				if (!this.mUITouch.isActiveRect(this.calctouchoffset(new Rect(720f, 574f, 132f, 48f))))
				{
					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
					this.Me_Work.helpPage += 1;
					this.HelpWindowUpdate();
					if (this.Me_Work.helpPage == 8)
					{
						((AutoSpriteBase)this.helpwin_spr[3]).PlayAnim(4);
					}
					else
					{
						((AutoSpriteBase)this.helpwin_spr[3]).PlayAnim(5);
					}
					this.mUITouch.ResetState();
				}
				else
				{
					((AutoSpriteBase)this.helpwin_spr[3]).PlayAnim(6);
				}
			}
			else
			{
				((AutoSpriteBase)this.helpwin_spr[3]).PlayAnim(5);
			}
		}
		// On page 0 each jump button sends the window to its jumppage entry.
		if (this.Me_Work.helpPage == 0)
		{
			for (int i = 0; i < this.jumppage.Length; i++)
			{
				if (this.mUITouch.isClickRect(this.calctouchoffset(new Rect((float)this.hwinx[i + 4], (float)this.hwiny[i + 4], 366f, 92f))))
				{
					if (!this.mUITouch.isActiveRect(this.calctouchoffset(new Rect((float)this.hwinx[i + 4], (float)this.hwiny[i + 4], 366f, 92f))))
					{
						SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
						this.Me_Work.helpPage = (ushort)this.jumppage[i];
						((AutoSpriteBase)this.helpwin_spr[i + 4]).PlayAnim(10);
						this.HelpWindowUpdate();
						this.mUITouch.ResetState();
					}
					else
					{
						((AutoSpriteBase)this.helpwin_spr[i + 4]).PlayAnim(11);
						// While pressed, the label moves 2 right and 2 down to follow the pressed
						// sprite, and goes back when released.
						this.helpwintext[i + 3].transform.position = this.calcoffset(new Vector3((float)(this.hwinx[i + 4] + 183 + 2), (float)(this.hwiny[i + 4] + 33 - this.mTextYOffset + 2), 13.94f));
					}
				}
				else
				{
					((AutoSpriteBase)this.helpwin_spr[i + 4]).PlayAnim(10);
					this.helpwintext[i + 3].transform.position = this.calcoffset(new Vector3((float)(this.hwinx[i + 4] + 183), (float)(this.hwiny[i + 4] + 33 - this.mTextYOffset), 13.94f));
				}
			}
		}
	}

	/// <summary>
	/// Fades the black screen in over 1–8 counter steps when a help or error window is open, and
	/// out otherwise. At the end it fixes the final alpha, resets the counter and clears
	/// mOnAnimation.
	/// </summary>
	private void helpwindowdraw()
	{
		// The clamp makes the last frame's alpha exactly 1 when opening or 0 when closing, even if
		// a long frame overshoots.
		if (this.helpwindowanimcount > 8f)
		{
			this.helpwindowanimcount = 8f;
		}
		if (this.helpwindowanimcount > 0f)
		{
			this.blackscreen_spr.gameObject.active = true;
			// Opening uses count / 8, e.g. count 4 gives alpha 0.5; closing uses (8 - count) / 8.
			if (this.mIsHelpWinOpen || this.mIsErrWinopn)
			{
				this.blackscreen_spr.SetColor(new Color(0.5f, 0.5f, 0.5f, this.helpwindowanimcount / 8f));
			}
			else
			{
				this.blackscreen_spr.SetColor(new Color(0.5f, 0.5f, 0.5f, (8f - this.helpwindowanimcount) / 8f));
			}
			this.blackscreen_spr.Hide(false);
			// When closing finishes, the black screen is hidden and deactivated; when opening
			// finishes, it is left at full alpha.
			if (this.helpwindowanimcount >= 8f)
			{
				if (!this.mIsHelpWinOpen && !this.mIsErrWinopn)
				{
					this.blackscreen_spr.Hide(true);
					this.blackscreen_spr.gameObject.active = false;
				}
				else
				{
					this.blackscreen_spr.SetColor(new Color(0.5f, 0.5f, 0.5f, 1f));
				}
				this.helpwindowanimcount = 0f;
				this.mOnAnimation = false;
			}
			else
			{
				// 240 units per second takes the counter from 1 to 8 in about 29 milliseconds.
				this.helpwindowanimcount += 240f * Time.deltaTime;
			}
		}
	}
}
