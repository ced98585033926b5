/*
 * Fills the shop's item detail panel for the sale-list entry chosen by Sh_Work.lastLstID.
 * S_ItemInfoUpdate first works out which detail page (Sh_Work.textTab) to show. It then sets the
 * page indicator and window animation, the owned count and the price, and blanks the detail text
 * lines. Next it refills those lines by item type from message tables and from badge, equip and
 * food parameter data. Entries flagged as quest trade-ins show message 27 in place of a price and
 * add rows for the required items, each with a required count and a held count. detaillasttype,
 * detaillastisQuest and textTab carry over between calls, so the open page stays put while the
 * player moves between items of the same kind.
 */
using System;
using UnityEngine;
using Item;

public partial class UIShopLayout : MonoBehaviour
{
    /// <summary>
    /// Rebuilds every part of the detail panel from the selected sale entry, so call it after
    /// lastLstID or the entry's data changes. It reads saleLst[lastLstID] several times and never
    /// caches the entry. If lastLstID is at or past saleLstNum, only the two lines before the range
    /// check run.
    /// </summary>
    public void S_ItemInfoUpdate()
	{
		int		num;
		string	text;
		
		// These two lines run before the range check, so they still run when no entry is selected.
		this.Sh_Work.mesID = 0;
		this.Sh_Work.flg |= FLG_TEXT_UPDATE;
		
		// The check is strict: with saleLstNum 10, a lastLstID of 9 is shown and 10 is skipped.
		if (this.Sh_Work.lastLstID < this.Sh_Work.saleLstNum)
		{
			// itype is used in two ways: as eItemType in the big switch, and minus one as the row
			// into detailwindownum and detailwindowanim. Type 0 has no row, so every lookup into
			// those arrays is guarded by itype > 0.
			ushort itype = this.Sh_Work.saleLst[(int)this.Sh_Work.lastLstID].type;
			// index is the item's position within its own type, not the global id. All per-type
			// message tables and parameter lookups below are keyed by it.
			ushort index = (ushort)Item.ItemParam.GetTypeItemIndex(this.Sh_Work.saleLst[(int)this.Sh_Work.lastLstID].id);
			bool isQuest = this.Sh_Work.saleLst[(int)this.Sh_Work.lastLstID].quest;
			
			// A change of item type always sends the view back to the first page, because the new
			// type's page set differs.
			if (itype != this.detaillasttype)
			{
				this.Sh_Work.textTab = 0;
				this.detaillasttype = itype;
				this.detaillastisQuest = isQuest;
			}
			else if (isQuest != this.detaillastisQuest)
			{
				// The itype == 0 test comes first so that detailwindownum[itype - 1] is never read
				// with index -1.
				if (itype == 0 || this.Sh_Work.textTab >= this.detailwindownum[itype - 1])
				{
					this.Sh_Work.textTab = 0;
				}
				this.detaillastisQuest = isQuest;
			}
			
			// The page count is the type's window count plus one page for a quest entry. Example:
			// detailwindownum gives 2 and isQuest is true, so 2 + 1 = 3 pages. Type 0 gives 0, or
			// 1 if it is a quest entry.
			this.detailtotalpage = (itype > 0 ? this.detailwindownum[itype - 1] : 0) + (isQuest ? 1 : 0);
			
			switch (this.detailtotalpage)
			{
				// A total of 1, a total of 0, or any total above 5 falls here and plays
				// ANIM_PlateShadow, whatever textTab is.
				case 1:
				default:
					this.detail_ind_spr.PlayAnim(ANIM_PlateShadow);
					break;
				// For 2 to 5 pages the indicator animation is a base id for that page count plus
				// textTab. Example: 3 pages on tab 1 plays 11 + 1 = 12. Each base leaves room for
				// one id per tab.
				case 2:
					this.detail_ind_spr.PlayAnim(39 + this.Sh_Work.textTab);
					break;
				case 3:
					this.detail_ind_spr.PlayAnim(11 + this.Sh_Work.textTab);
					break;
				case 4:
					this.detail_ind_spr.PlayAnim(14 + this.Sh_Work.textTab);
					break;
				case 5:
					this.detail_ind_spr.PlayAnim(18 + this.Sh_Work.textTab);
					break;
			}
			
			// The indicator is shown on every in-range call; for type 0 it is shown in its default
			// form.
			this.detail_ind_spr.Hide(false);
			
			// The window background animation is picked by type row and current tab. This means
			// textTab must stay within the second dimension of detailwindowanim for that row, and
			// that includes the quest page index when isQuest is set.
			if (itype > 0)
			{
				this.detailwindow_spr[0].PlayAnim((int)this.detailwindowanim[itype - 1, (int)this.Sh_Work.textTab]);
				// calcoffset converts the fixed layout position to the current screen placement
				// before it is assigned.
				this.detailwindow_spr[0].transform.position = this.calcoffset(new Vector3(-6f, 362f, 17.049f));
				this.detailwindow_spr[0].Hide(false);
			}
			else
			{
				// Types without a row in the window tables get no background window.
				this.detailwindow_spr[0].Hide(true);
			}
			
			// The owned count comes from ParameterUtility.GetItemNum using the entry's global id,
			// not the per-type index.
			this.detailownnumtext.Text = "[#000000]" + ParameterUtility.GetItemNum(this.Sh_Work.saleLst[(int)this.Sh_Work.lastLstID].id).ToString();
			this.detailownnumtext.Hide(false);
			
			// A quest trade-in has no coin price; message 27 takes the price slot instead.
			if (isQuest)
			{
				this.detailpricetext.Text = "[#000000]" + MENU_SYSTEM_.GetMessage(27);
			}
			else
			{
				// commatext formats the entry's price for the price field.
				this.detailpricetext.Text = "[#000000]" + commatext(this.Sh_Work.saleLst[(int)this.Sh_Work.lastLstID].price);
			}
			// The price sits at a fixed layout spot, shifted vertically by langtextofsy and placed
			// at depth onframe_distance through calcoffset.
			this.detailpricetext.transform.position = this.calcoffset(new Vector3(288, 250 + langtextofsy, onframe_distance));
			this.detailpricetext.Hide(false);
			
			// The first bsize detail lines are blanked and hidden before the switch fills them.
			// Any line the chosen type does not write stays empty, so text from the previously
			// viewed item cannot linger.
			for (num = 0; num < bsize; num ++)
			{
				this.detailtext[num].Text		= string.Empty;
				this.detailtext[num].Hide(true);
			}
			
			// text is a scratch string that several cases reuse for help lines before deciding
			// whether to add the "[#000000]" prefix.
			text = string.Empty;
			
			switch((eItemType)itype)
			{
				// Badge lines: 0 brand, 1 psychic or ability, 2 recovery or attack, 3 gauge, 4
				// trigger, 5 and 6 help text, 7 a fixed help line, 8 to 14 the entry's mbsPrm
				// values, then the quest rows from 15.
				case eItemType.Badge:
					this.detailnametext.Text		= "[#000000]" + MENU_BDGNAME_.GetMessage(0 + index);
					this.detailnametext.Hide(false);
					
					// Brand values from 13 upward are not looked up directly; they all show brand
					// message 14.
					if ((ushort)BadgeParam.GetBadgeData(index).Brand < 13)
					{
						this.detailtext[0].Text = "[#000000]" + MENU_BRAND_.GetMessage(0 + (int)BadgeParam.GetBadgeData(index).Brand);
					}
					else
					{
						this.detailtext[0].Text = "[#000000]" + MENU_BRAND_.GetMessage(14);
					}
					
					// A psychic id takes priority. If there is none, AbilityID 9999 shows message
					// 27, and any other AbilityID indexes the ability name table.
					if (BadgeParam.GetBadgeData(index).PsychicsID != BadgeParam.ePsychicsType.None)
					{
						this.detailtext[1].Text = "[#000000]" + MENU_BDGPSY_.GetMessage(0 + (int)BadgeParam.GetBadgeData(index).PsychicsID);
					}
					else if (BadgeParam.GetBadgeData(index).AbilityID == 9999)
					{
						this.detailtext[1].Text = "[#000000]" + MENU_SYSTEM_.GetMessage(27);
					}
					else
					{
						this.detailtext[1].Text = "[#000000]" + MENU_ABILITYNAME_.GetMessage(0 + BadgeParam.GetBadgeData(index).AbilityID);
					}
					
					// A positive recovery value takes priority over attack. Otherwise AttackBase 0
					// shows message 57, and any other value shows the S_GetLimit result built from
					// base and add with a last argument of 1.
					if (UIBadgeLayout.Global_GetBadgeRecoveryParam(index) > 0)
					{
						this.detailtext[2].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(266), new object[]{(uint)UIBadgeLayout.Global_GetBadgeRecoveryParam(index)});
					}
					else if (BadgeParam.GetBadgeData(index).AttackBase == 0)
					{
						this.detailtext[2].Text = "[#000000]" + MENU_SYSTEM_.GetMessage(57);
					}
					else
					{
						this.detailtext[2].Text = "[#000000]" + UITextControl.Sprintf("[ﾂｲBｽ [#FF0000][ﾂｲN",
							new object[]{ MENU_SYSTEM_.GetMessage(4), (uint)UIBadgeLayout.S_GetLimit((ushort)BadgeParam.GetBadgeData(index).AttackBase, (ushort)BadgeParam.GetBadgeData(index).AttackAdd, 1) });
					}
					
					// NONE and PAIR gauges show message 57. NORMAL and STOCK show a single count.
					// Any other gauge type is split by NumDivide2_frm into two numbers for message
					// 58.
					if (BadgeParam.GetBadgeData(index).GaugeType == BadgeParam.eBadgeGaugeType.NONE ||
						BadgeParam.GetBadgeData(index).GaugeType == BadgeParam.eBadgeGaugeType.PAIR)
					{
						this.detailtext[3].Text = "[#000000]" + MENU_SYSTEM_.GetMessage(57);
					}
					else if (BadgeParam.GetBadgeData(index).GaugeType == BadgeParam.eBadgeGaugeType.NORMAL ||
						BadgeParam.GetBadgeData(index).GaugeType == BadgeParam.eBadgeGaugeType.STOCK)
					{
						ushort gauge = UIBadgeLayout.S_GetLimit((ushort)BadgeParam.GetBadgeData(index).GaugeBase, (ushort)BadgeParam.GetBadgeData(index).GaugeAdd, 1);
						// A count of exactly 1 uses message 60; every other count, including 0,
						// uses message 59.
						if (gauge == 1)
						{
							this.detailtext[3].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(60), new object[]{(uint)gauge});
						}
						else
						{
							this.detailtext[3].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(59), new object[]{(uint)gauge});
						}
					}
					else
					{
						ushort gauge = UIBadgeLayout.S_GetLimit((ushort)BadgeParam.GetBadgeData(index).GaugeBase, (ushort)BadgeParam.GetBadgeData(index).GaugeAdd, 1);
						Vector2 gaugeTime = UIBadgeLayout.NumDivide2_frm(gauge);
						this.detailtext[3].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(58), new object[]{(uint)gaugeTime.x, (uint)gaugeTime.y});
					}
					
					// A nonzero trigger selects message 32 + trigger. Example: trigger 2 shows
					// message 34. Zero shows message 27.
					if ((int)BadgeParam.GetBadgeData(index).PsychicsTrigger != 0)
					{
						this.detailtext[4].Text = "[#000000]" + MENU_SYSTEM_.GetMessage(32 + (int)BadgeParam.GetBadgeData(index).PsychicsTrigger);
					}
					else
					{
						this.detailtext[4].Text = "[#000000]" + MENU_SYSTEM_.GetMessage(27);
					}
					
					text = MENU_BDGHELP1_.GetMessage(0 + index);
					// Help text that already begins with '[' carries its own leading markup and is
					// used as it is. Any other help text gets the "[#000000]" prefix.
					if (text.ToCharArray()[0] == '[')
					{
						this.detailtext[5].Text = text;
					}
					else
					{
						this.detailtext[5].Text = "[#000000]" + text;
					}
					
					this.detailtext[6].Text = "[#000000]" + MENU_BDGHELP2_.GetMessage(0 + index);
					
					this.detailtext[7].Text = "[#000000]" + MENU_BDGHELPM_.GetMessage(0);
					
					for (num = 0; num < 7; num ++)
					{
						this.detailtext[8 + num].Text = "[#FF0000]" + UITextControl.Sprintf("[ﾂｲN", new object[]{ (uint)this.Sh_Work.saleLst[(int)this.Sh_Work.lastLstID].mbsPrm[num] });
					}
					
					if (isQuest)
					{
						for (num = 0; num < QUEST_NEED_ITEM_MAX; num ++)
						{
							// needID is a global item id. Its type chooses which name table is
							// used, and its per-type index picks the row in that table.
							ushort needID 	= this.Sh_Work.saleLst[(int)this.Sh_Work.lastLstID].needID[num];
							ushort needIdx	= (ushort)Item.ItemParam.GetTypeItemIndex(needID);
							ushort needType	= (ushort)Item.ItemParam.GetItemType(needID);
							ushort needNum	= this.Sh_Work.saleLst[(int)this.Sh_Work.lastLstID].needNum[num];
							// The held count comes from Sh_Work's own lookup, not from
							// ParameterUtility.GetItemNum as the owned count above does.
							ushort hasNum	= this.Sh_Work.SH_GetItemNum_MstBdgItmLst(needID);
							
							// A required count of zero marks an unused slot, and all three of its
							// columns are blanked.
							if (needNum != 0)
							{
								if (needType == (ushort)eItemType.Badge)
								{
									this.detailtext[15 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_BDGNAME_.GetMessage(0 + needIdx) });
								}
								else if( needType == (ushort)eItemType.ExtraBadge )
								{
									// ExtraBadge names share the badge name table at a shifted
									// row: needIdx - 900 + 304. Example: needIdx 905 reads row
									// 309.
									this.detailtext[15 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_BDGNAME_.GetMessage(0 + needIdx - 900 + 304) });
								}
								else if (needType == (ushort)eItemType.Equip)
								{
									this.detailtext[15 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_ITEMNAME_.GetMessage(0 + needIdx) });
								}
								else if (needType == (ushort)eItemType.Food)
								{
									this.detailtext[15 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_FOODNAME_.GetMessage(0 + needIdx) });
								}
								else if (needType == (ushort)eItemType.ExtraFood)
								{
									this.detailtext[15 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_EXTRAFOODNAME_.GetMessage(0 + needIdx) });
								}
								else
								{
									this.detailtext[15 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_TREASURENAME_.GetMessage(0 + needIdx) });
								}
								this.detailtext[18 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(239), new object[]{ (uint)needNum });
								// Message 241 is used when the player holds fewer than required,
								// and message 240 when they hold enough. Example: needNum 3 with
								// hasNum 1 uses 241 and shows 1.
								if (needNum > hasNum)
								{
									this.detailtext[21 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(241), new object[]{ (uint)hasNum });
								}
								else
								{
									this.detailtext[21 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(240), new object[]{ (uint)hasNum });
								}
							}
							else
							{
								this.detailtext[15 + num].Text		= string.Empty;
								this.detailtext[18 + num].Text		= string.Empty;
								this.detailtext[21 + num].Text		= string.Empty;
							}
						}
					}
					break;
				
				case eItemType.ExtraBadge:
					// bidx applies the same shift to the ExtraBadge's own index, and is used only
					// for the name and help tables. BadgeParam and UIBadgeLayout lookups below
					// still take the unshifted index.
					int bidx = index - 900 + 304;
					this.detailnametext.Text		= "[#000000]" + MENU_BDGNAME_.GetMessage(0 + bidx);
					this.detailnametext.Hide(false);
					
					// From here to the quest rows, this case matches the Badge case line for line,
					// except that help text uses bidx.
					if ((ushort)BadgeParam.GetBadgeData(index).Brand < 13)
					{
						this.detailtext[0].Text = "[#000000]" + MENU_BRAND_.GetMessage(0 + (int)BadgeParam.GetBadgeData(index).Brand);
					}
					else
					{
						this.detailtext[0].Text = "[#000000]" + MENU_BRAND_.GetMessage(14);
					}
					
					if (BadgeParam.GetBadgeData(index).PsychicsID != BadgeParam.ePsychicsType.None)
					{
						this.detailtext[1].Text = "[#000000]" + MENU_BDGPSY_.GetMessage(0 + (int)BadgeParam.GetBadgeData(index).PsychicsID);
					}
					else if (BadgeParam.GetBadgeData(index).AbilityID == 9999)
					{
						this.detailtext[1].Text = "[#000000]" + MENU_SYSTEM_.GetMessage(27);
					}
					else
					{
						this.detailtext[1].Text = "[#000000]" + MENU_ABILITYNAME_.GetMessage(0 + BadgeParam.GetBadgeData(index).AbilityID);
					}
					
					if (UIBadgeLayout.Global_GetBadgeRecoveryParam(index) > 0)
					{
						this.detailtext[2].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(266), new object[]{(uint)UIBadgeLayout.Global_GetBadgeRecoveryParam(index)});
					}
					else if (BadgeParam.GetBadgeData(index).AttackBase == 0)
					{
						this.detailtext[2].Text = "[#000000]" + MENU_SYSTEM_.GetMessage(57);
					}
					else
					{
						this.detailtext[2].Text = "[#000000]" + UITextControl.Sprintf("[ﾂｲBｽ [#FF0000][ﾂｲN",
							new object[]{ MENU_SYSTEM_.GetMessage(4), (uint)UIBadgeLayout.S_GetLimit((ushort)BadgeParam.GetBadgeData(index).AttackBase, (ushort)BadgeParam.GetBadgeData(index).AttackAdd, 1) });
					}
					
					if (BadgeParam.GetBadgeData(index).GaugeType == BadgeParam.eBadgeGaugeType.NONE ||
						BadgeParam.GetBadgeData(index).GaugeType == BadgeParam.eBadgeGaugeType.PAIR)
					{
						this.detailtext[3].Text = "[#000000]" + MENU_SYSTEM_.GetMessage(57);
					}
					else if (BadgeParam.GetBadgeData(index).GaugeType == BadgeParam.eBadgeGaugeType.NORMAL ||
						BadgeParam.GetBadgeData(index).GaugeType == BadgeParam.eBadgeGaugeType.STOCK)
					{
						ushort gauge = UIBadgeLayout.S_GetLimit((ushort)BadgeParam.GetBadgeData(index).GaugeBase, (ushort)BadgeParam.GetBadgeData(index).GaugeAdd, 1);
						if (gauge == 1)
						{
							this.detailtext[3].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(60), new object[]{(uint)gauge});
						}
						else
						{
							this.detailtext[3].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(59), new object[]{(uint)gauge});
						}
					}
					else
					{
						ushort gauge = UIBadgeLayout.S_GetLimit((ushort)BadgeParam.GetBadgeData(index).GaugeBase, (ushort)BadgeParam.GetBadgeData(index).GaugeAdd, 1);
						Vector2 gaugeTime = UIBadgeLayout.NumDivide2_frm(gauge);
						this.detailtext[3].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(58), new object[]{(uint)gaugeTime.x, (uint)gaugeTime.y});
					}
					
					if ((int)BadgeParam.GetBadgeData(index).PsychicsTrigger != 0)
					{
						this.detailtext[4].Text = "[#000000]" + MENU_SYSTEM_.GetMessage(32 + (int)BadgeParam.GetBadgeData(index).PsychicsTrigger);
					}
					else
					{
						this.detailtext[4].Text = "[#000000]" + MENU_SYSTEM_.GetMessage(27);
					}
					
					text = MENU_BDGHELP1_.GetMessage(0 + bidx);
					if (text.ToCharArray()[0] == '[')
					{
						this.detailtext[5].Text = text;
					}
					else
					{
						this.detailtext[5].Text = "[#000000]" + text;
					}
					
					this.detailtext[6].Text = "[#000000]" + MENU_BDGHELP2_.GetMessage(0 + bidx);
					
					this.detailtext[7].Text = "[#000000]" + MENU_BDGHELPM_.GetMessage(0);
					
					for (num = 0; num < 7; num ++)
					{
						this.detailtext[8 + num].Text = "[#FF0000]" + UITextControl.Sprintf("[ﾂｲN", new object[]{ (uint)this.Sh_Work.saleLst[(int)this.Sh_Work.lastLstID].mbsPrm[num] });
					}
					
					if (isQuest)
					{
						for (num = 0; num < QUEST_NEED_ITEM_MAX; num ++)
						{
							ushort needID 	= this.Sh_Work.saleLst[(int)this.Sh_Work.lastLstID].needID[num];
							ushort needIdx	= (ushort)Item.ItemParam.GetTypeItemIndex(needID);
							ushort needType	= (ushort)Item.ItemParam.GetItemType(needID);
							ushort needNum	= this.Sh_Work.saleLst[(int)this.Sh_Work.lastLstID].needNum[num];
							ushort hasNum	= this.Sh_Work.SH_GetItemNum_MstBdgItmLst(needID);
							
							if (needNum != 0)
							{
								if (needType == (ushort)eItemType.Badge)
								{
									this.detailtext[15 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_BDGNAME_.GetMessage(0 + needIdx) });
								}
								else if( needType == (ushort)eItemType.ExtraBadge )
								{
									this.detailtext[15 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_BDGNAME_.GetMessage(0 + needIdx - 900 + 304) });
								}
								else if (needType == (ushort)eItemType.Equip)
								{
									this.detailtext[15 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_ITEMNAME_.GetMessage(0 + needIdx) });
								}
								else if (needType == (ushort)eItemType.Food)
								{
									this.detailtext[15 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_FOODNAME_.GetMessage(0 + needIdx) });
								}
								else if (needType == (ushort)eItemType.ExtraFood)
								{
									this.detailtext[15 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_EXTRAFOODNAME_.GetMessage(0 + needIdx) });
								}
								else
								{
									this.detailtext[15 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_TREASURENAME_.GetMessage(0 + needIdx) });
								}
								this.detailtext[18 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(239), new object[]{ (uint)needNum });
								if (needNum > hasNum)
								{
									this.detailtext[21 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(241), new object[]{ (uint)hasNum });
								}
								else
								{
									this.detailtext[21 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(240), new object[]{ (uint)hasNum });
								}
							}
							else
							{
								this.detailtext[15 + num].Text		= string.Empty;
								this.detailtext[18 + num].Text		= string.Empty;
								this.detailtext[21 + num].Text		= string.Empty;
							}
						}
					}
					break;
				
				// Equip lines: 0 brand, 1 brave requirement, 2 to 4 attack, defence and HP, 5
				// slot, 6 ability name, 7 item help, 8 ability help, then the quest rows from 9.
				case eItemType.Equip:
					this.detailnametext.Text		= "[#000000]" + MENU_ITEMNAME_.GetMessage(0 + index);
					this.detailnametext.Hide(false);
					
					// For equipment the brand comes from the sale entry itself, not from parameter
					// data. The same rule applies as for badges: values of 13 or more show message
					// 14.
					if (this.Sh_Work.saleLst[(int)this.Sh_Work.lastLstID].brand < 13)
					{
						this.detailtext[0].Text = "[#000000]" + MENU_BRAND_.GetMessage(0 + this.Sh_Work.saleLst[(int)this.Sh_Work.lastLstID].brand);
					}
					else
					{
						this.detailtext[0].Text = "[#000000]" + MENU_BRAND_.GetMessage(14);
					}
					
					int _brave	= Item.ItemParam.GetEquipData(index).Brave;
					this.detailtext[1].Text = "[#000000]" + UITextControl.Sprintf("[ﾂｲ [#FF0000][ﾂｲN", new object[]{ MENU_SYSTEM_.GetMessage(10), _brave });
					
					// iconSlot is the next free icon sprite. Icons are packed from slot 0 in the
					// order they qualify, so their positions do not match fixed characters.
					int iconSlot = 0;
					// Animation ids for partners 1 to 3, taken from this array at the partner's
					// zero-based index.
					int[] partnerIconAnim = new int[]{ 54, 55, 56 };
					// With isclearflag set, all three partners are checked, from index 2 down to
					// 0. Otherwise only the current partner is checked.
					if (this.Sh_Work.isclearflag)
					{
						// Example: partners 0 and 2 qualify. Slot 0 gets animation 56 and slot 1
						// gets 54; the player's own check can then take slot 2.
						for (int i = 2; i >= 0; i --)
						{
							if (getbravemax(PlayerParam.GetPlayerParam.Partner.PartnerArray[i].Brave, PlayerParam.GetPlayerParam.Neku.LevelMax) >= _brave)
							{
								this.braveicon_spr[iconSlot].gameObject.active	= true;
								this.braveicon_spr[iconSlot ++].PlayAnim(partnerIconAnim[i]);
							}
						}
					}
					else
					{
						// The Partner field is one-based: 0 means no partner and skips this check,
						// and 1 to 3 map to PartnerArray index 0 to 2.
						if ((int)PlayerParam.GetPlayerParam.Neku.Partner != 0)
						{
							if (getbravemax(PlayerParam.GetPlayerParam.Partner.PartnerArray[(int)PlayerParam.GetPlayerParam.Neku.Partner - 1].Brave, PlayerParam.GetPlayerParam.Neku.LevelMax) >= _brave)
							{
								this.braveicon_spr[iconSlot].gameObject.active	= true;
								this.braveicon_spr[iconSlot ++].PlayAnim(partnerIconAnim[(int)PlayerParam.GetPlayerParam.Neku.Partner - 1]);
							}
						}
					}
					
					// The player's own icon (animation 53) always comes after any partner icons.
					// At most four icons are set, three partners plus this one.
					if (getbravemax(PlayerParam.GetPlayerParam.Neku.Brave, PlayerParam.GetPlayerParam.Neku.LevelMax) >= _brave)
					{
						this.braveicon_spr[iconSlot].gameObject.active	= true;
						this.braveicon_spr[iconSlot ++].PlayAnim(53);
					}
					
					// Any slots left over up to four are switched off, so icons from a previously
					// viewed item do not stay visible.
					while (iconSlot < 4)
					{
						this.braveicon_spr[iconSlot ++].gameObject.active	= false;
					}
					
					// Zero shows message 27, a positive value uses message 29, and a negative
					// value uses message 30 with the sign removed so it fits a uint. Example:
					// Attack -5 shows message 30 with 5. Defence and HP follow the same rule.
					if (Item.ItemParam.GetEquipData(index).Attack == 0)
					{
						this.detailtext[2].Text = "[#000000]" + MENU_SYSTEM_.GetMessage(27);
					}
					else if (Item.ItemParam.GetEquipData(index).Attack > 0)
					{
						this.detailtext[2].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(29),
							new object[]{ MENU_SYSTEM_.GetMessage(4), (uint)Item.ItemParam.GetEquipData(index).Attack });
					}
					else
					{
						this.detailtext[2].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(30),
							new object[]{ MENU_SYSTEM_.GetMessage(4), (uint)(-Item.ItemParam.GetEquipData(index).Attack) });
					}
					
					if (Item.ItemParam.GetEquipData(index).Defence == 0)
					{
						this.detailtext[3].Text = "[#000000]" + MENU_SYSTEM_.GetMessage(27);
					}
					else if (Item.ItemParam.GetEquipData(index).Defence > 0)
					{
						this.detailtext[3].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(29),
							new object[]{ MENU_SYSTEM_.GetMessage(5), (uint)Item.ItemParam.GetEquipData(index).Defence });
					}
					else
					{
						this.detailtext[3].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(30),
							new object[]{ MENU_SYSTEM_.GetMessage(5), (uint)(-Item.ItemParam.GetEquipData(index).Defence) });
					}
					
					if (Item.ItemParam.GetEquipData(index).HP == 0)
					{
						this.detailtext[4].Text = "[#000000]" + MENU_SYSTEM_.GetMessage(27);
					}
					else if (Item.ItemParam.GetEquipData(index).HP > 0)
					{
						this.detailtext[4].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(29),
							new object[]{ MENU_SYSTEM_.GetMessage(6), (uint)Item.ItemParam.GetEquipData(index).HP });
					}
					else
					{
						this.detailtext[4].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(30),
							new object[]{ MENU_SYSTEM_.GetMessage(6), (uint)(-Item.ItemParam.GetEquipData(index).HP) });
					}
					
					// The slot line joins the label from message 65 with the slot name from
					// message 66 + Slot.
					this.detailtext[5].Text = "[#000000]" + UITextControl.Sprintf("[ﾂｲ[ﾂｲ", new object[]{ MENU_SYSTEM_.GetMessage(65),
						MENU_SYSTEM_.GetMessage(66 + (int)Item.ItemParam.GetEquipData(index).Slot) });
					
					if (this.Sh_Work.saleLst[(int)this.Sh_Work.lastLstID].abl)
					{
						this.detailtext[6].Text = "[#000000]" + MENU_ABILITYNAME_.GetMessage(0 + (int)Item.ItemParam.GetEquipData(index).AbilityID);
						
						text = MENU_ABILITYHELP_.GetMessage(0 + (int)Item.ItemParam.GetEquipData(index).AbilityID);
						if (text.ToCharArray()[0] == '[')
						{
							this.detailtext[8].Text = text;
						}
						else
						{
							this.detailtext[8].Text = "[#000000]" + text;
						}
					}
					else
					{
						this.detailtext[6].Text = "[#000000]" + MENU_SYSTEM_.GetMessage(194);
						this.detailtext[8].Text = "[#000000]" + MENU_SYSTEM_.GetMessage(195);
					}
					
					text = MENU_ITEMHELP_.GetMessage(0 + index);
					if (text.ToCharArray()[0] != '[')
					{
						text = "[#000000]" + text;
					}
					this.detailtext[7].Text = text;
					
					if (isQuest)
					{
						// For equipment the requirement columns start at 9, 12 and 15, because
						// lines up to 8 are already in use.
						for (num = 0; num < QUEST_NEED_ITEM_MAX; num ++)
						{
							ushort needID 	= this.Sh_Work.saleLst[(int)this.Sh_Work.lastLstID].needID[num];
							ushort needIdx	= (ushort)Item.ItemParam.GetTypeItemIndex(needID);
							ushort needType	= (ushort)Item.ItemParam.GetItemType(needID);
							ushort needNum	= this.Sh_Work.saleLst[(int)this.Sh_Work.lastLstID].needNum[num];
							ushort hasNum	= this.Sh_Work.SH_GetItemNum_MstBdgItmLst(needID);
							
							if (needNum != 0)
							{
								if (needType == (ushort)eItemType.Badge)
								{
									this.detailtext[9 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_BDGNAME_.GetMessage(0 + needIdx) });
								}
								else if( needType == (ushort)eItemType.ExtraBadge )
								{
									this.detailtext[9 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_BDGNAME_.GetMessage(0 + needIdx - 900 + 304) });
								}
								else if (needType == (ushort)eItemType.Equip)
								{
									this.detailtext[9 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_ITEMNAME_.GetMessage(0 + needIdx) });
								}
								else if (needType == (ushort)eItemType.Food)
								{
									this.detailtext[9 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_FOODNAME_.GetMessage(0 + needIdx) });
								}
								else if (needType == (ushort)eItemType.ExtraFood)
								{
									this.detailtext[9 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_EXTRAFOODNAME_.GetMessage(0 + needIdx) });
								}
								else
								{
									this.detailtext[9 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_TREASURENAME_.GetMessage(0 + needIdx) });
								}
								this.detailtext[12 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(239), new object[]{ (uint)needNum });
								if (needNum > hasNum)
								{
									this.detailtext[15 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(241), new object[]{ (uint)hasNum });
								}
								else
								{
									this.detailtext[15 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(240), new object[]{ (uint)hasNum });
								}
							}
							else
							{
								this.detailtext[9 + num].Text		= string.Empty;
								this.detailtext[12 + num].Text		= string.Empty;
								this.detailtext[15 + num].Text		= string.Empty;
							}
						}
					}
					break;
				
				case eItemType.Food:
					this.detailnametext.Text		= "[#000000]" + MENU_FOODNAME_.GetMessage(0 + index);
					this.detailnametext.Hide(false);
					
					this.detailtext[0].Text = "[#000000]" + MENU_SYSTEM_.GetMessage(72);
					
					text = MENU_FOODHELP_.GetMessage(0 + index);
					if (text.ToCharArray()[0] != '[')
					{
						text = "[#000000]" + text;
					}
					this.detailtext[1].Text = text;
					
					// A Memory value of exactly 1 uses message 214; every other value uses message
					// 213. Both receive the value.
					if (Item.ItemParam.GetFoodData(index).Memory == 1)
					{
						this.detailtext[2].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(214),
							new object[]{ (uint)Item.ItemParam.GetFoodData(index).Memory });
					}
					else
					{
						this.detailtext[2].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(213),
							new object[]{ (uint)Item.ItemParam.GetFoodData(index).Memory });
					}
					
					// The effect message is picked by TargetParamID (206 + id), and BaseSync and
					// AddValue are filled in. Example: TargetParamID 2 uses message 208.
					text = UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(206 + (int)Item.ItemParam.GetFoodData(index).TargetParamID),
						new object[]{ (uint)Item.ItemParam.GetFoodData(index).BaseSync, (uint)Item.ItemParam.GetFoodData(index).AddValue });
					if (text.ToCharArray()[0] != '[')
					{
						text = "[#000000]" + text;
					}
					this.detailtext[3].Text = text;
					
					// For food the trade-in rows start at line 4, after the four food lines. The
					// held-count column starts at line 10.
					if (isQuest)
					{
						for (num = 0; num < QUEST_NEED_ITEM_MAX; num ++)
						{
							ushort needID 	= this.Sh_Work.saleLst[(int)this.Sh_Work.lastLstID].needID[num];
							ushort needIdx	= (ushort)Item.ItemParam.GetTypeItemIndex(needID);
							ushort needType	= (ushort)Item.ItemParam.GetItemType(needID);
							ushort needNum	= this.Sh_Work.saleLst[(int)this.Sh_Work.lastLstID].needNum[num];
							ushort hasNum	= this.Sh_Work.SH_GetItemNum_MstBdgItmLst(needID);
							
							if (needNum != 0)
							{
								if (needType == (ushort)eItemType.Badge)
								{
									this.detailtext[4 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_BDGNAME_.GetMessage(0 + needIdx) });
								}
								else if( needType == (ushort)eItemType.ExtraBadge )
								{
									this.detailtext[4 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_BDGNAME_.GetMessage(0 + needIdx - 900 + 304) });
								}
								else if (needType == (ushort)eItemType.Equip)
								{
									this.detailtext[4 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_ITEMNAME_.GetMessage(0 + needIdx) });
								}
								else if (needType == (ushort)eItemType.Food)
								{
									this.detailtext[4 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_FOODNAME_.GetMessage(0 + needIdx) });
								}
								else if (needType == (ushort)eItemType.ExtraFood)
								{
									this.detailtext[4 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_EXTRAFOODNAME_.GetMessage(0 + needIdx) });
								}
								else
								{
									this.detailtext[4 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_TREASURENAME_.GetMessage(0 + needIdx) });
								}
								this.detailtext[7 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(239), new object[]{ (uint)needNum });
								if (needNum > hasNum)
								{
									this.detailtext[10 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(241), new object[]{ (uint)hasNum });
								}
								else
								{
									this.detailtext[10 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(240), new object[]{ (uint)hasNum });
								}
							}
							else
							{
								this.detailtext[4 + num].Text		= string.Empty;
								this.detailtext[7 + num].Text		= string.Empty;
								this.detailtext[10 + num].Text		= string.Empty;
							}
						}
					}
					break;
				
				case eItemType.ExtraFood:
					// Extra food follows the food layout but reads the extra food name, help and
					// data tables.
					this.detailnametext.Text		= "[#000000]" + MENU_EXTRAFOODNAME_.GetMessage(0 + index);
					this.detailnametext.Hide(false);
					
					this.detailtext[0].Text = "[#000000]" + MENU_SYSTEM_.GetMessage(72);
					
					text = MENU_EXTRAFOODHELP_.GetMessage(0 + index);
					if (text.ToCharArray()[0] != '[')
					{
						text = "[#000000]" + text;
					}
					this.detailtext[1].Text = text;
					
					if (Item.ItemParam.GetExtraFoodData(index).Memory == 1)
					{
						this.detailtext[2].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(214),
							new object[]{ (uint)Item.ItemParam.GetExtraFoodData(index).Memory });
					}
					else
					{
						this.detailtext[2].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(213),
							new object[]{ (uint)Item.ItemParam.GetExtraFoodData(index).Memory });
					}
					
					text = MENU_SYSTEM_.GetMessage(212);
					if (text.ToCharArray()[0] != '[')
					{
						text = "[#000000]" + text;
					}
					this.detailtext[3].Text = text;
					
					if (isQuest)
					{
						// The requirement columns use the same positions as food: names from 4,
						// required counts from 7, held counts from 10.
						for (num = 0; num < QUEST_NEED_ITEM_MAX; num ++)
						{
							ushort needID 	= this.Sh_Work.saleLst[(int)this.Sh_Work.lastLstID].needID[num];
							ushort needIdx	= (ushort)Item.ItemParam.GetTypeItemIndex(needID);
							ushort needType	= (ushort)Item.ItemParam.GetItemType(needID);
							ushort needNum	= this.Sh_Work.saleLst[(int)this.Sh_Work.lastLstID].needNum[num];
							ushort hasNum	= this.Sh_Work.SH_GetItemNum_MstBdgItmLst(needID);
							
							if (needNum != 0)
							{
								if (needType == (ushort)eItemType.Badge)
								{
									this.detailtext[4 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_BDGNAME_.GetMessage(0 + needIdx) });
								}
								else if( needType == (ushort)eItemType.ExtraBadge )
								{
									this.detailtext[4 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_BDGNAME_.GetMessage(0 + needIdx - 900 + 304) });
								}
								else if (needType == (ushort)eItemType.Equip)
								{
									this.detailtext[4 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_ITEMNAME_.GetMessage(0 + needIdx) });
								}
								else if (needType == (ushort)eItemType.Food)
								{
									this.detailtext[4 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_FOODNAME_.GetMessage(0 + needIdx) });
								}
								else if (needType == (ushort)eItemType.ExtraFood)
								{
									this.detailtext[4 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_EXTRAFOODNAME_.GetMessage(0 + needIdx) });
								}
								else
								{
									this.detailtext[4 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_TREASURENAME_.GetMessage(0 + needIdx) });
								}
								this.detailtext[7 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(239), new object[]{ (uint)needNum });
								if (needNum > hasNum)
								{
									this.detailtext[10 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(241), new object[]{ (uint)hasNum });
								}
								else
								{
									this.detailtext[10 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(240), new object[]{ (uint)hasNum });
								}
							}
							else
							{
								this.detailtext[4 + num].Text		= string.Empty;
								this.detailtext[7 + num].Text		= string.Empty;
								this.detailtext[10 + num].Text		= string.Empty;
							}
						}
					}
					break;
				
				case eItemType.Tresure:
					// Treasure lines: 0 a fixed message 73, 1 help, then the requirement columns
					// from 2, 5 and 8.
					this.detailnametext.Text		= "[#000000]" + MENU_TREASURENAME_.GetMessage(0 + index);
					this.detailnametext.Hide(false);
					
					this.detailtext[0].Text = "[#000000]" + MENU_SYSTEM_.GetMessage(73);
					
					text = MENU_TREASUREHELP_.GetMessage(0 + index);
					if (text.ToCharArray()[0] == '[')
					{
						this.detailtext[1].Text = text;
					}
					else
					{
						this.detailtext[1].Text = "[#000000]" + text;
					}
					
					if (isQuest)
					{
						// Treasure has the fewest info lines, so its requirement rows start
						// highest in the panel.
						for (num = 0; num < QUEST_NEED_ITEM_MAX; num ++)
						{
							ushort needID 	= this.Sh_Work.saleLst[(int)this.Sh_Work.lastLstID].needID[num];
							ushort needIdx	= (ushort)Item.ItemParam.GetTypeItemIndex(needID);
							ushort needType	= (ushort)Item.ItemParam.GetItemType(needID);
							ushort needNum	= this.Sh_Work.saleLst[(int)this.Sh_Work.lastLstID].needNum[num];
							ushort hasNum	= this.Sh_Work.SH_GetItemNum_MstBdgItmLst(needID);
							
							if (needNum != 0)
							{
								if (needType == (ushort)eItemType.Badge)
								{
									this.detailtext[2 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_BDGNAME_.GetMessage(0 + needIdx) });
								}
								else if( needType == (ushort)eItemType.ExtraBadge )
								{
									this.detailtext[2 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_BDGNAME_.GetMessage(0 + needIdx - 900 + 304) });
								}
								else if (needType == (ushort)eItemType.Equip)
								{
									this.detailtext[2 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_ITEMNAME_.GetMessage(0 + needIdx) });
								}
								else if (needType == (ushort)eItemType.Food)
								{
									this.detailtext[2 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_FOODNAME_.GetMessage(0 + needIdx) });
								}
								else if (needType == (ushort)eItemType.ExtraFood)
								{
									this.detailtext[2 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_EXTRAFOODNAME_.GetMessage(0 + needIdx) });
								}
								else
								{
									this.detailtext[2 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(238), new object[]{ MENU_TREASURENAME_.GetMessage(0 + needIdx) });
								}
								this.detailtext[5 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(239), new object[]{ (uint)needNum });
								if (needNum > hasNum)
								{
									this.detailtext[8 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(241), new object[]{ (uint)hasNum });
								}
								else
								{
									this.detailtext[8 + num].Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(240), new object[]{ (uint)hasNum });
								}
							}
							else
							{
								this.detailtext[2 + num].Text		= string.Empty;
								this.detailtext[5 + num].Text		= string.Empty;
								this.detailtext[8 + num].Text		= string.Empty;
							}
						}
					}
					break;
				
				// Type 0, or any type not listed, leaves every detail line blank and hides the
				// name. The owned count, price and indicator set above stay visible.
				default:
					this.detailnametext.Hide(true);
					break;
			}
			
			// The indicator is made visible again after the switch. It was already shown before
			// the switch, and no case above hides it.
			this.detail_ind_spr.Hide(false);
		}
	}
}
