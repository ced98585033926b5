/*
 * Runs one result-screen belt (a plate sprite, an optional object sprite and up to two text lines)
 * through a state machine scaled to frame time, and draws it against a shared vertical scroll.
 * S_ObjAnimeInit sets the starting position, speeds and plate animation, and S_FontSet_Special
 * fills the first text line. S_FuncMain then advances _mode once per frame, and Draw places every
 * part. Belts interact only through BattleResult statics: _rep_flg bits request or report moves,
 * and _scrollY and _mItemListTop decide what is on screen. _drawEntryEndFlag both freezes the
 * state machine and switches Draw to its end layout.
 */
using UnityEngine;

public partial class BattleResult : MonoBehaviour
{
	private partial class BattleResultBelt
	{
		private void S_FontSet_Special(int beltNum, int id)
		{
			int bonusType = (int)BattleResult.TempBattle.GetBonusList[id];
			string Text = MENU_RESULT_.GetMessage(5 + bonusType);
			int line = 0;
			this._FontArgLive[line] = true;
			this._FontArg[line].gameObject.active = true;
			this._FontArg[line].Text = "[#000000]" + Text;
			// This starting position comes from the belt's current _spd_x/_spd_y plus the per-line
			// offset; Draw recomputes it every frame with the scroll applied.
			this._FontArg[line].transform.position = BattleResult.calcoffset(new Vector3(this._spd_x + this.TextLineOffsetX[line], this._spd_y + this.TextLineOffsetY[line] + BattleResult.langtextofsy, 21f));
			this._FontArg[line].transform.localScale = new Vector3(BattleResult.mItemBaseScaleW, BattleResult.mItemBaseScaleH, 1f);
			this._FontArg[line].SetAnchor(SpriteText.Anchor_Pos.Upper_Left);
			this._FontArg[line].SetAlignment(SpriteText.Alignment_Type.Left);
			this._FontArg[line].Hide(false);
		}

		private void S_ObjAnimeInit(int beltNum, int id)
		{
			// Mode 0 starts the horizontal slide. _cnt counts how many upward steps the belt has
			// taken, and modes 3 and 4 use it to set their target height.
			this._mode = 0;
			this._deltaWait = BDGBELT_UPWAIT;
			this._cnt = 0;
			this._spd_x = BDGBELT_POS_X;
			this._spd_sx = BDGBELT_SPD_X;
			// This deceleration is subtracted from _spd_sx once per call in mode 0 and is not
			// scaled by deltaTime.
			this._spd_ax = -3.92f;
			this._spd_y = BDGBELT_POS_Y;
			this._spd_sy = BDGBELT_SPD_Y;
			// When isJP is false the plate animation comes from plateAnimE, otherwise from
			// plateAnim; both are indexed by beltNum.
			this._anm_no = ((!BattleResult.isJP) ? this.plateAnimE[beltNum] : this.plateAnim[beltNum]);
			this._sprBelt.gameObject.active = true;
			this._sprBelt.PlayAnim(this._anm_no);
			// The plate sits at z 22, while the object sprite and text lines use 21, which keeps
			// them on separate depths.
			this._sprBelt.transform.position = BattleResult.calcoffset(new Vector3(this._spd_x, this._spd_y, 22f));
			this._sprBelt.transform.localScale = new Vector3(BattleResult.mItemBaseScaleW, BattleResult.mItemBaseScaleH, 1f);
			this.hide = false;
			this._sprBelt.Hide(false);
			this.animcount = 0f;
		}

		private void S_FuncMain()
		{
			// Mode -1 idles the belt. Once _drawEntryEndFlag is set, no belt advances and
			// Draw_BeltEntryEnd does the drawing instead.
			if (this._mode == -1)
			{
				return;
			}
			if (BattleResult._drawEntryEndFlag)
			{
				return;
			}
			switch (this._mode)
			{
			case 0:
				// Movement is multiplied by deltaTime*60, so speeds are in units per 60 Hz frame;
				// at 30 fps each call moves twice as far. The belt steps toward BDGBELT_POS_FX
				// from whichever side it is on.
				if (this._spd_x < BDGBELT_POS_FX)
				{
					this._spd_x += this._spd_sx * (Time.deltaTime * 60f);
				}
				else if (this._spd_x > BDGBELT_POS_FX)
				{
					this._spd_x -= this._spd_sx * (Time.deltaTime * 60f);
				}
				else
				{
					this._spd_x = BDGBELT_POS_FX;
				}
				// When the speed drops to zero or below, the position snaps to BDGBELT_POS_FX and
				// the belt enters mode 1. If _spd_sx starts at zero or below, only a touch can
				// leave mode 0.
				if (this._spd_sx > 0f)
				{
					this._spd_sx += this._spd_ax;
					if (this._spd_sx <= 0f)
					{
						this._spd_sx = 0f;
						this._spd_x = BDGBELT_POS_FX;
						this._mode = 1;
					}
				}
				// A touch anywhere in the 960x640 screen rectangle skips the rest of the slide and
				// snaps the belt into place.
				if (BattleResult.mUITouch.isActiveRect(new Rect(0f, 0f, 960f, 640f)))
				{
					this._spd_x = BDGBELT_POS_FX;
					this._mode = 1;
				}
				break;
			case 1:
				if (this._deltaWait > 0f)
				{
					this._deltaWait -= Time.deltaTime * 60f;
				}
				else
				{
					// Setting bit 2 of _rep_flg reports that this belt has finished its wait.
					// Touch scrolling is enabled here only if _beltEntryEndFlag is already set.
					BattleResult._rep_flg |= 2u;
					if (BattleResult._beltEntryEndFlag)
					{
						BattleResult._beltTouchScrollOkFlag = true;
					}
					this._mode = 2;
				}
				break;
			case 2:
				// Bit 1 is checked before RESULT_FLG_BELT_UP, and both raise _cnt by one. Mode 3
				// then returns to waiting for a flag, while mode 4 goes back to mode 1 and
				// restarts the BDGBELT_UPWAIT delay.
				if ((BattleResult._rep_flg & 1u) == 1u)
				{
					this._cnt++;
					this._mode = 3;
				}
				else if ((BattleResult._rep_flg & BattleResult.RESULT_FLG_BELT_UP) == BattleResult.RESULT_FLG_BELT_UP)
				{
					this._cnt++;
					this._mode = 4;
				}
				break;
			case 3:
				this._spd_y -= this._spd_sy * (Time.deltaTime * 60f);

				// The target is absolute, not relative to the current y. With _cnt at 2 the belt
				// stops at BDGBELT_POS_Y minus two BDGBELT_SIZE_Y, and any overshoot is clamped to
				// that value.
				float targetY = BDGBELT_POS_Y - (float)this._cnt * BDGBELT_SIZE_Y;
				if (this._spd_y <= targetY)
				{
					this._spd_y = targetY;
					this._mode = 2;
				}
				break;
			case 4:
				this._spd_y -= this._spd_sy * (Time.deltaTime * 60f);

				targetY = BDGBELT_POS_Y - (float)this._cnt * BDGBELT_SIZE_Y;
				if (this._spd_y <= targetY)
				{
					this._spd_y = targetY;
					this._deltaWait = BDGBELT_UPWAIT;
					this._mode = 1;
				}
				break;
			default:
				break;
			}
		}

		public void Draw()
		{
			// _drawEntryEndFlag chooses between the live, scroll-relative layout and the end
			// layout, which pins _scrollY to the list top.
			if (!BattleResult._drawEntryEndFlag)
			{
				this.Draw_BeltEntry();
			}
			else
			{
				this.Draw_BeltEntryEnd();
			}
		}

		public void Draw_BeltEntry()
		{
			if (!this.hide)
			{
				this._sprBelt.gameObject.active = true;
				// Screen y is _spd_y minus _scrollY plus 150, so a change in _scrollY shifts every
				// belt by the same amount.
				this._sprBelt.transform.position = BattleResult.calcoffset(new Vector3(this._spd_x, this._spd_y - BattleResult._scrollY + 150f, 22f));
				this._sprBelt.Hide(false);
				if (this._sprBeltObj != null)
				{
					this._sprBeltObj.gameObject.active = true;
					this._sprBeltObj.transform.position = BattleResult.calcoffset(new Vector3(this._spd_x + this._sprBeltObjOfsX, this._spd_y - BattleResult._scrollY + 150f + this._sprBeltObjOfsY, 21f));
					this._sprBeltObj.Hide(false);
				}
				for (int i = 0; i < 2; i++)
				{
					if (this._FontArgLive[i])
					{
						this._FontArg[i].gameObject.active = true;
						this._FontArg[i].transform.position = BattleResult.calcoffset(new Vector3(this._spd_x + this.TextLineOffsetX[i], this._spd_y - BattleResult._scrollY + 150f + this.TextLineOffsetY[i] + BattleResult.langtextofsy, 21f));
						this._FontArg[i].Hide(false);
					}
				}
				// The visible band runs from _scrollY to _scrollY+224. Outside it, parts fade over
				// 112 units and are hidden and deactivated beyond that: a belt 56 below _scrollY
				// gives dist 56 and alpha 0.5. Inside the band no colour is set here, so the last
				// alpha applied stays.
				if (this._spd_y < BattleResult._scrollY)
				{
					float dist = Mathf.Abs(this._spd_y - BattleResult._scrollY);
					if (dist > 112f)
					{
						this._sprBelt.Hide(true);
						this._sprBelt.gameObject.active = false;
						if (this._sprBeltObj != null)
						{
							this._sprBeltObj.Hide(true);
							this._sprBeltObj.gameObject.active = false;
						}
						for (int j = 0; j < 2; j++)
						{
							if (this._FontArgLive[j])
							{
								this._FontArg[j].Hide(true);
								this._FontArg[j].gameObject.active = false;
							}
						}
					}
					else
					{
						float alpha = 1f - dist / 112f;
						this._sprBelt.gameObject.active = true;
						this._sprBelt.SetColor(new Color(1f, 1f, 1f, alpha));
						this._sprBelt.Hide(false);
						if (this._sprBeltObj != null)
						{
							this._sprBeltObj.gameObject.active = true;
							this._sprBeltObj.SetColor(new Color(1f, 1f, 1f, alpha));
							this._sprBeltObj.Hide(false);
						}
						for (int k = 0; k < 2; k++)
						{
							if (this._FontArgLive[k])
							{
								this._FontArg[k].gameObject.active = true;
								this._FontArg[k].SetColor(new Color(1f, 1f, 1f, alpha));
								this._FontArg[k].Hide(false);
							}
						}
					}
				}
				else if (this._spd_y > BattleResult._scrollY + 224f)
				{
					float dist = Mathf.Abs(this._spd_y - (BattleResult._scrollY + 224f));
					if (dist > 112f)
					{
						this._sprBelt.Hide(true);
						this._sprBelt.gameObject.active = false;
						if (this._sprBeltObj != null)
						{
							this._sprBeltObj.Hide(true);
							this._sprBeltObj.gameObject.active = false;
						}
						for (int l = 0; l < 2; l++)
						{
							if (this._FontArgLive[l])
							{
								this._FontArg[l].Hide(true);
								this._FontArg[l].gameObject.active = false;
							}
						}
					}
					else
					{
						float alpha = 1f - dist / 112f;
						this._sprBelt.gameObject.active = true;
						this._sprBelt.SetColor(new Color(1f, 1f, 1f, alpha));
						this._sprBelt.Hide(false);
						if (this._sprBeltObj != null)
						{
							this._sprBeltObj.gameObject.active = true;
							this._sprBeltObj.SetColor(new Color(1f, 1f, 1f, alpha));
							this._sprBeltObj.Hide(false);
						}
						for (int m = 0; m < 2; m++)
						{
							if (this._FontArgLive[m])
							{
								this._FontArg[m].gameObject.active = true;
								this._FontArg[m].SetColor(new Color(1f, 1f, 1f, alpha));
								this._FontArg[m].Hide(false);
							}
						}
					}
				}
			}
			else
			{
				this._sprBelt.Hide(true);
				this._sprBelt.gameObject.active = false;
				if (this._sprBeltObj != null)
				{
					this._sprBeltObj.Hide(true);
					this._sprBeltObj.gameObject.active = false;
				}
				for (int n = 0; n < 2; n++)
				{
					if (this._FontArgLive[n])
					{
						this._FontArg[n].Hide(true);
						this._FontArg[n].gameObject.active = false;
					}
				}
			}
		}

		public void Draw_BeltEntryEnd()
		{
			bool hidePlate = false;
			// This overwrites the shared _scrollY with _mItemListTop on every call, so any scroll
			// offset set elsewhere is replaced while the end layout is drawn.
			BattleResult._scrollY = BattleResult._mItemListTop;
			float d = this._spd_y - BattleResult._scrollY;

			float alpha;
			if (!this.hide)
			{
				// Above the band, the plate keeps full alpha for the first 10 units and then
				// fades. A d of -56 gives alpha 0.5, and below -112 the plate is hidden.
				if (d < 0f)
				{
					if (d < -112f)
					{
						alpha = 0f;
						hidePlate = true;
					}
					else
					{
						if (d > -10f)
						{
							alpha = 1f;
						}
						else
						{
							alpha = 1f - Mathf.Abs(d) / 112f;
						}
						hidePlate = false;
					}
				}
				else
				{
					if (d > 224f)
					{
						// Below the band, the plate hides only beyond slidemaxofs; between 234 and
						// that limit it fades as 1 - (d - 224) / 112, which can reach zero or go
						// negative before the hidePlate point.
						if (d > slidemaxofs)
						{
							alpha = 0f;
							hidePlate = true;
						}
						else
						{
							if (d < 234f)
							{
								alpha = 1f;
							}
							else
							{
								alpha = 1f - Mathf.Abs(224f - d) / 112f;
							}
							hidePlate = false;
						}
					}
					else
					{
						alpha = 1f;
						hidePlate = false;
					}
				}
			}
			else
			{
				// A belt flagged hide is drawn fully transparent and deactivated, but its position
				// is still updated below.
				alpha = 0f;
				hidePlate = true;
			}
			// The 150 offset is added after the alpha tests, so those tests use the unshifted
			// distance from the list top.
			d += 150f;
			this._sprBelt.gameObject.active = true;
			this._sprBelt.transform.position = BattleResult.calcoffset(new Vector3(this._spd_x, d, 22f));
			this._sprBelt.SetColor(new Color(1f, 1f, 1f, alpha));
			this._sprBelt.Hide(hidePlate);
			// Hidden parts are activated, moved and coloured, then deactivated in the same call,
			// so their position and colour are current when they reappear.
			if (hidePlate)
			{
				this._sprBelt.gameObject.active = false;
			}
			if (this._sprBeltObj != null)
			{
				this._sprBeltObj.gameObject.active = true;
				this._sprBeltObj.transform.position = BattleResult.calcoffset(new Vector3(this._spd_x + this._sprBeltObjOfsX, d + this._sprBeltObjOfsY, 21f));
				this._sprBeltObj.SetColor(new Color(1f, 1f, 1f, alpha));
				this._sprBeltObj.Hide(hidePlate);
				if (hidePlate)
				{
					this._sprBeltObj.gameObject.active = false;
				}
			}
			for (int i = 0; i < 2; i++)
			{
				if (this._FontArgLive[i])
				{
					this._FontArg[i].gameObject.active = true;
					this._FontArg[i].transform.position = BattleResult.calcoffset(new Vector3(this._spd_x + this.TextLineOffsetX[i], d + this.TextLineOffsetY[i] + BattleResult.langtextofsy, 21f));
					this._FontArg[i].SetColor(new Color(1f, 1f, 1f, alpha));
					this._FontArg[i].Hide(hidePlate);
					if (hidePlate)
					{
						this._FontArg[i].gameObject.active = false;
					}
				}
			}
		}
	}

	/// <summary>
	/// Members take implicit values 0, 1, 2 and so on in declaration order. Inserting or reordering
	/// an entry shifts every later value for any code that casts these enums to or from int.
	/// </summary>
	private enum AlphaSpr_
	{
		BeatB,
		BeatF,
		JoshuaB,
		JoshuaF,
		NekuB,
		NekuF,
		ShikiB,
		ShikiF,
		DeckAB,
		DeckAF,
		DeckBB,
		DeckBF,
		DeckCB,
		DeckCF,
		DeckDB,
		DeckDF,
		CvrA,
		CvrB,
		CvrC,
		CvrD,
		BlackMask,
		ArrEQ,
		CurEQ,
		DeckA,
		DeckB,
		DeckC,
		DeckD,
		RankA,
		RankB,
		RankC,
		RankD,
		RankE,
		RankS
	}

	public enum BadgeParts_
	{
		DeckAB,
		DeckBB,
		DeckCB,
		DeckDB,
		CoverA,
		CoverB,
		CoverC,
		CoverD,
		BarS,
		BaseBarS,
		Count1,
		Count2,
		Count3,
		Count4,
		Count5,
		Count6,
		PlateLV,
		Sub,
		Alw,
		Count1E,
		Count2E,
		Count3E,
		Count4E,
		Count5E,
		Count6E,
		PlateLVE,
		SubE,
		AlwE
	}

	public enum SPR_ID
	{
		COM_LVUP,
		COM_LVUP_STAR,
		BDG_PLT_LV,
		COM_STAR,
		COM_EVOL,
		COM_EVOL_STAR,
		RSL_OK_OFF,
		RSL_OK_ON,
		RSL_DECK_A_F,
		RSL_DECK_B_F,
		RSL_DECK_C_F,
		RSL_DECK_D_F,
		RSL_BASE_F,
		RSL_RANK_A_BASE,
		RSL_RANK_B_BASE,
		RSL_RANK_C_BASE,
		RSL_RANK_D_BASE,
		RSL_RANK_E_BASE,
		RSL_RANK_S_BASE,
		RSL_TITLE,
		COM_SCROLLBAR0,
		COM_SCROLLBAR1,
		COM_SCROLLBAR2,
		BDG_FLASH,
		RSL_ICO_FOOD,
		RSL_ICO_GET,
		RSL_ICO_SP,
		RSL_RANK_A0,
		RSL_RANK_A1,
		RSL_RANK_B0,
		RSL_RANK_B1,
		RSL_RANK_C0,
		RSL_RANK_C1,
		RSL_RANK_D0,
		RSL_RANK_D1,
		RSL_RANK_E0,
		RSL_RANK_E1,
		RSL_RANK_S0,
		RSL_RANK_S1,
		RSL_BASE_FE,
		RSL_OK_OFFE,
		RSL_OK_ONE,
		RSL_ICO_FOODE,
		RSL_ICO_GETE,
		RSL_ICO_SPE,
		RSL_RANK_A0E,
		RSL_RANK_A1E,
		RSL_RANK_B0E,
		RSL_RANK_B1E,
		RSL_RANK_C0E,
		RSL_RANK_C1E,
		RSL_RANK_D0E,
		RSL_RANK_D1E,
		RSL_RANK_E0E,
		RSL_RANK_E1E,
		RSL_RANK_S0E,
		RSL_RANK_S1E,
		RSL_TITLEE
	}

	private enum S_SeqMainBattle
	{
		Mode0,
		Battle1_0,
		Battle1_1,
		Battle2_0,
		Battle3_0,
		Battle3_1,
		Battle4_0,
		End
	}

	private enum S_SeqMainFriendEx
	{
		Mode0,
		Fex1_0,
		Fex1_1,
		Fex2_0,
		Fex3_0,
		End
	}

	private enum S_SeqMainMbs
	{
		Mode0,
		Mbs1_0,
		Mbs1_1,
		Mbs2_0,
		Mbs3_0,
		End
	}

	private enum S_SeqMainSleep
	{
		Mode0,
		Sleep1_0,
		Sleep1_1,
		Sleep2_0,
		Sleep3_0,
		End
	}
}
