/*
 * Builds and animates an item detail panel and a row of sort buttons, and reads touches on that
 * row. detaildraw rebuilds the detail texts only when the selected item's id differs from the
 * cached mDetailDrawID. After that it places two plate sprites and three text groups across three
 * pages that slide by mDetailXofs, moving at 2560 units per second. sortbtnfunc turns touches into
 * a requested sort index (mSortSelReq) and a scroll direction (mItemScrollDir). sortbtndraw and
 * detaildraw both read these fields to choose what to highlight and which depth to draw at.
 * mDetailActivePage cycles through 0..2, and mDetailDrugMoving is set to -1 to request one text
 * repositioning pass.
 */
using UnityEngine;

public partial class UIButtonLayout : MonoBehaviour
{
	private void detaildraw()
	{
		// The plate depth is -0.95 while the item list scrolls and 2.5 while the detail panel is
		// sliding, dragged or offset. It is 0 otherwise. The second check overrides the first, so
		// a detail slide takes precedence over a list scroll. The value is added to the z of the
		// plates and texts below.
		float plateZ = (mItemScrollDir != 0) ? (-0.95f) : 0f;
		if (mDetailAnimDir != 0 || mDetailDrugf || mDetailXofs != 0f)
		{
			plateZ = 2.5f;
		}
		baseplate2spr.SetOffset(new Vector3(0f, 0f, plateZ));
		// When the selected id is 9999, nothing is rebuilt or positioned. The else branch near the
		// end only hides sprites, and only if a repositioning pass is pending.
		if (Me_Work.selItem.id != 9999)
		{
			// Texts and icons are rebuilt only when the selection changes; mDetailDrawID is
			// updated below, so later frames skip this block.
			if (Me_Work.selItem.id != mDetailDrawID)
			{
				itemdetailiconspr.gameObject.active = true;
				itemdetailiconspr.PlayAnim(Me_Work.selItem.grpID - 304);
				itemdetailiconspr.transform.position = calcoffset(new Vector3(18f, 256f, 15f));
				itemdetailiconspr.Hide(false);
				detailnumtextspr.gameObject.active = true;
				// The displayed number is id - 304 + 1, padded to three digits: id 304 shows "001"
				// and id 350 shows "047".
				int displayNo = Me_Work.selItem.id - 304 + 1;
				detailnumtextspr.Text = "[#000000]" + displayNo.ToString("000");
				detailnumtextspr.Hide(false);
				// The brand is shown only for types 2 and 8. A brand in 0..12 indexes brandlabel
				// for the icon. Any other brand shows message 14 and hides the icon.
				if (Me_Work.selItem.type == 2 || Me_Work.selItem.type == 8)
				{
					if (Me_Work.selItem.brand >= 0 && Me_Work.selItem.brand < 13)
					{
						brandiconspr.gameObject.active = true;
						brandiconspr.PlayAnim(brandlabel[(int)Me_Work.selItem.brand]);
						brandiconspr.transform.position = calcoffset(new Vector3(300f, 250f, 15f));
						brandiconspr.Hide(false);
						brandnametext.Text = "[#000000]" + MENU_BRAND_.GetMessage(Me_Work.selItem.brand);
					}
					else
					{
						brandnametext.Text = "[#000000]" + MENU_BRAND_.GetMessage(14);
						brandiconspr.Hide(true);
						brandiconspr.gameObject.active = false;
					}
				}
				else
				{
					brandnametext.Text = "[#000000]" + MENU_SYSTEM_.GetMessage(27);
					brandiconspr.Hide(true);
					brandiconspr.gameObject.active = false;
				}
				mDetailDrawID = Me_Work.selItem.id;
				itemnamespr.gameObject.active = true;
				// The name table is chosen by type; any type not listed gets an empty name.
				switch (Me_Work.selItem.type)
				{
				case 2:
					itemnamespr.Text = "[#000000]" + MENU_ITEMNAME_.GetMessage(Item.ItemParam.GetTypeItemIndex(mDetailDrawID));
					break;
				case 3:
					itemnamespr.Text = "[#000000]" + MENU_FOODNAME_.GetMessage(Item.ItemParam.GetTypeItemIndex(mDetailDrawID));
					break;
				case 4:
					itemnamespr.Text = "[#000000]" + MENU_TREASURENAME_.GetMessage(Item.ItemParam.GetTypeItemIndex(mDetailDrawID));
					break;
				case 5:
					itemnamespr.Text = "[#000000]" + MENU_EXTRAFOODNAME_.GetMessage(Item.ItemParam.GetTypeItemIndex(mDetailDrawID));
					break;
				case 8:
					itemnamespr.Text = "[#000000]" + MENU_EXTRAITEMNAME_.GetMessage(Item.ItemParam.GetTypeItemIndex(mDetailDrawID));
					break;
				case 7:
					itemnamespr.Text = "[#000000]" + MENU_EXTRATREASURENAME_.GetMessage(Item.ItemParam.GetTypeItemIndex(mDetailDrawID));
					break;
				default:
					itemnamespr.Text = string.Empty;
					break;
				}
				itemnamespr.Hide(false);
				// Zero shows message 27, a positive value uses format 29, and a negative value
				// uses format 30 with the sign flipped so the uint cast receives the magnitude.
				// For example, atkAdd = -5 passes 5 to format 30.
				if (Me_Work.selItem.atkAdd == 0)
				{
					atkaddtext.Text = "[#000000]" + MENU_SYSTEM_.GetMessage(27);
				}
				else if (Me_Work.selItem.atkAdd > 0)
				{
					atkaddtext.Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(29), new object[] { MENU_SYSTEM_.GetMessage(4), (uint)Me_Work.selItem.atkAdd });
				}
				else
				{
					atkaddtext.Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(30), new object[] { MENU_SYSTEM_.GetMessage(4), (uint)(-Me_Work.selItem.atkAdd) });
				}
				if (Me_Work.selItem.defAdd == 0)
				{
					defaddtext.Text = "[#000000]" + MENU_SYSTEM_.GetMessage(27);
				}
				else if (Me_Work.selItem.defAdd > 0)
				{
					defaddtext.Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(29), new object[] { MENU_SYSTEM_.GetMessage(5), (uint)Me_Work.selItem.defAdd });
				}
				else
				{
					defaddtext.Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(30), new object[] { MENU_SYSTEM_.GetMessage(5), (uint)(-Me_Work.selItem.defAdd) });
				}
				if (Me_Work.selItem.hpAdd == 0)
				{
					hpaddtext.Text = "[#000000]" + MENU_SYSTEM_.GetMessage(27);
				}
				else if (Me_Work.selItem.hpAdd > 0)
				{
					hpaddtext.Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(29), new object[] { MENU_SYSTEM_.GetMessage(6), (uint)Me_Work.selItem.hpAdd });
				}
				else
				{
					hpaddtext.Text = "[#000000]" + UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(30), new object[] { MENU_SYSTEM_.GetMessage(6), (uint)(-Me_Work.selItem.hpAdd) });
				}
				// The brave line is filled only for types 2 and 8, the same types that carry a
				// brand.
				if (Me_Work.selItem.type == 2 || Me_Work.selItem.type == 8)
				{
					bravetext.Text = "[#000000]" + UITextControl.Sprintf("ÿÒ [#0000FF]ÿÐ", new object[] { MENU_SYSTEM_.GetMessage(10), Me_Work.selItem.brave });
				}
				else
				{
					bravetext.Text = "[#000000]" + MENU_SYSTEM_.GetMessage(27);
				}
				if (Me_Work.selItem.type == 2 || Me_Work.selItem.type == 8)
				{
					// For types 2 and 8, the category is message 65 followed by message 66 + part;
					// part 2 gives message 68. Types 3 and 5 use message 72, and every other type
					// uses 73.
					categorytext.Text = "[#000000]" + UITextControl.Sprintf("ÿÒÿÒ", new object[] { MENU_SYSTEM_.GetMessage(65), MENU_SYSTEM_.GetMessage(66 + Me_Work.selItem.part) });
				}
				else if (Me_Work.selItem.type == 3 || Me_Work.selItem.type == 5)
				{
					categorytext.Text = "[#000000]" + MENU_SYSTEM_.GetMessage(72);
				}
				else
				{
					categorytext.Text = "[#000000]" + MENU_SYSTEM_.GetMessage(73);
				}
				if (Me_Work.selItem.type == 2 || Me_Work.selItem.type == 8)
				{
					if (Me_Work.selItem.abilityFlg == 1)
					{
						abilitytext.Text = "[#000000]" + MENU_ABILITYNAME_.GetMessage(0 + Me_Work.selItem.ablID);
					}
					else
					{
						abilitytext.Text = "[#000000]" + MENU_SYSTEM_.GetMessage(194);
					}
				}
				else
				{
					abilitytext.Text = "[#000000]" + MENU_SYSTEM_.GetMessage(27);
				}
				if (Me_Work.selItem.type == 2)
				{
					// Help messages that begin with '[' are used as is, because they already start
					// with a tag. Others get the black prefix. This test reads the first
					// character, so each help message must be non-empty.
					help1text.Text = "[#000000]" + MENU_ITEMHELP_.GetMessage(0 + Item.ItemParam.GetTypeItemIndex(Me_Work.selItem.id));
					if (Me_Work.selItem.abilityFlg == 1)
					{
						string message = MENU_ABILITYHELP_.GetMessage(0 + Me_Work.selItem.ablID);
						if (message.ToCharArray()[0] == '[')
						{
							help2text.Text = message;
						}
						else
						{
							help2text.Text = "[#000000]" + message;
						}
					}
					else
					{
						help2text.Text = "[#000000]" + MENU_SYSTEM_.GetMessage(195);
					}
				}
				else if (Me_Work.selItem.type == 8)
				{
					help1text.Text = "[#000000]" + MENU_EXTRAITEMHELP_.GetMessage(0 + Item.ItemParam.GetTypeItemIndex(Me_Work.selItem.id));
					if (Me_Work.selItem.abilityFlg == 1)
					{
						string message = MENU_ABILITYHELP_.GetMessage(0 + Me_Work.selItem.ablID);
						if (message.ToCharArray()[0] == '[')
						{
							help2text.Text = message;
						}
						else
						{
							help2text.Text = "[#000000]" + message;
						}
					}
					else
					{
						help2text.Text = "[#000000]" + MENU_SYSTEM_.GetMessage(195);
					}
				}
				else if (Me_Work.selItem.type == 3)
				{
					help1text.Text = "[#000000]" + MENU_FOODHELP_.GetMessage(0 + Item.ItemParam.GetTypeItemIndex(Me_Work.selItem.id));
					string stomachText = string.Empty;
					// Message 214 is used when stomach is exactly 1 and message 213 otherwise. The
					// effect line picks format 206 + paramID and fills it with syncBase and
					// paramAdd. Both lines share help2text, separated by a newline.
					stomachText = ((Me_Work.selItem.stomach != 1) ? UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(213), new object[] { (uint)Me_Work.selItem.stomach }) : UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(214), new object[] { (uint)Me_Work.selItem.stomach }));
					string effectText = UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(206 + Me_Work.selItem.paramID), new object[] { (uint)Me_Work.selItem.syncBase, (uint)Me_Work.selItem.paramAdd });
					help2text.Text = "[#000000]" + stomachText + "\n" + effectText;
				}
				else if (Me_Work.selItem.type == 5)
				{
					help1text.Text = "[#000000]" + MENU_EXTRAFOODHELP_.GetMessage(0 + Item.ItemParam.GetTypeItemIndex(Me_Work.selItem.id));
					help2text.Text = "[#000000]" + MENU_SYSTEM_.GetMessage(212);
				}
				else if (Me_Work.selItem.type == 7)
				{
					string message = MENU_EXTRATREASUREHELP_.GetMessage(0 + Item.ItemParam.GetTypeItemIndex(Me_Work.selItem.id));
					if (message.ToCharArray()[0] == '[')
					{
						help1text.Text = message;
					}
					else
					{
						help1text.Text = "[#000000]" + message;
					}
					message = MENU_EXTRATREASURETIPS_.GetMessage(0 + Item.ItemParam.GetTypeItemIndex(Me_Work.selItem.id));
					if (message.ToCharArray()[0] == '[')
					{
						help2text.Text = message;
					}
					else
					{
						help2text.Text = "[#000000]" + message;
					}
				}
				else
				{
					string message = MENU_TREASUREHELP_.GetMessage(0 + Item.ItemParam.GetTypeItemIndex(Me_Work.selItem.id));
					if (message.ToCharArray()[0] == '[')
					{
						help1text.Text = message;
					}
					else
					{
						help1text.Text = "[#000000]" + message;
					}
					message = MENU_TREASURETIPS_.GetMessage(0 + Item.ItemParam.GetTypeItemIndex(Me_Work.selItem.id));
					if (message.ToCharArray()[0] == '[')
					{
						help2text.Text = message;
					}
					else
					{
						help2text.Text = "[#000000]" + message;
					}
				}
				// Marks the texts for one repositioning pass; the value is cleared to 0 at the end
				// of a frame with no page animation.
				mDetailDrugMoving = -1;
			}
			// Rows are type - 2, so types 2..8 map to rows 0..6, and columns are pages 0..2. Type
			// 3 on page 2 reads row 1, column 2, giving animation 3. Any type outside 2..8 falls
			// outside this table.
			int[,] plateAnimTbl = new int[7, 3]
			{
				{ 0, 4, 1 },
				{ 0, 4, 3 },
				{ 0, 4, 2 },
				{ 0, 4, 3 },
				{ 0, 4, 3 },
				{ 0, 4, 2 },
				{ 0, 4, 1 }
			};
			if (mDetailAnimDir == 0)
			{
				if (mDetailDrugf)
				{
					// Dragging right shows the previous page, wrapping from 0 to 2, placed 530 to
					// the left. For example, on page 0 with an offset of 100, plate 0 sits at x 94
					// and plate 1 (page 2) at x -436.
					if (mDetailXofs >= 0f)
					{
						int neighborPage = mDetailActivePage - 1;
						if (neighborPage < 0)
						{
							neighborPage = 2;
						}
						detailplatespr[0].gameObject.active = true;
						detailplatespr[1].gameObject.active = true;
						detailplatespr[0].PlayAnim(plateAnimTbl[Me_Work.selItem.type - 2, mDetailActivePage]);
						detailplatespr[1].PlayAnim(plateAnimTbl[Me_Work.selItem.type - 2, neighborPage]);
						detailplatespr[0].transform.position = calcoffset(new Vector3(mDetailXofs - 6f, 362f, 17f + plateZ));
						detailplatespr[1].transform.position = calcoffset(new Vector3(mDetailXofs - 530f - 6f, 362f, 17f + plateZ));
						detailplatespr[0].Hide(false);
						detailplatespr[1].Hide(false);
						mDetailDrugMoving = 1;
					}
					else
					{
						// Dragging left shows the next page, wrapping from 2 to 0, placed 530 to
						// the right.
						int neighborPage = mDetailActivePage + 1;
						if (neighborPage > 2)
						{
							neighborPage = 0;
						}
						detailplatespr[0].gameObject.active = true;
						detailplatespr[1].gameObject.active = true;
						detailplatespr[0].PlayAnim(plateAnimTbl[Me_Work.selItem.type - 2, mDetailActivePage]);
						detailplatespr[1].PlayAnim(plateAnimTbl[Me_Work.selItem.type - 2, neighborPage]);
						detailplatespr[0].transform.position = calcoffset(new Vector3(mDetailXofs - 6f, 362f, 17f + plateZ));
						detailplatespr[1].transform.position = calcoffset(new Vector3(530f + mDetailXofs - 6f, 362f, 17f + plateZ));
						detailplatespr[0].Hide(false);
						detailplatespr[1].Hide(false);
						mDetailDrugMoving = 1;
					}
				}
				else if (mDetailXofs > 0f)
				{
					int neighborPage = mDetailActivePage - 1;
					if (neighborPage < 0)
					{
						neighborPage = 2;
					}
					detailplatespr[0].gameObject.active = true;
					detailplatespr[1].gameObject.active = true;
					detailplatespr[0].PlayAnim(plateAnimTbl[Me_Work.selItem.type - 2, mDetailActivePage]);
					detailplatespr[1].PlayAnim(plateAnimTbl[Me_Work.selItem.type - 2, neighborPage]);
					detailplatespr[0].transform.position = calcoffset(new Vector3(mDetailXofs - 6f, 362f, 17f + plateZ));
					detailplatespr[1].transform.position = calcoffset(new Vector3(mDetailXofs - 530f - 6f, 362f, 17f + plateZ));
					detailplatespr[0].Hide(false);
					detailplatespr[1].Hide(false);
					mDetailXofs -= 2560f * Time.deltaTime;
					// The offset is clamped to exactly 0 so the rest branch below is taken next
					// frame. The page change sound plays only if the motion was flagged as a
					// flick.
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
					mDetailDrugMoving = 1;
				}
				else if (mDetailXofs < 0f)
				{
					int neighborPage = mDetailActivePage + 1;
					if (neighborPage > 2)
					{
						neighborPage = 0;
					}
					detailplatespr[0].gameObject.active = true;
					detailplatespr[1].gameObject.active = true;
					detailplatespr[0].PlayAnim(plateAnimTbl[Me_Work.selItem.type - 2, mDetailActivePage]);
					detailplatespr[1].PlayAnim(plateAnimTbl[Me_Work.selItem.type - 2, neighborPage]);
					detailplatespr[0].transform.position = calcoffset(new Vector3(mDetailXofs - 6f, 362f, 17f + plateZ));
					detailplatespr[1].transform.position = calcoffset(new Vector3(530f + mDetailXofs - 6f, 362f, 17f + plateZ));
					detailplatespr[0].Hide(false);
					detailplatespr[1].Hide(false);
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
					mDetailDrugMoving = 1;
				}
				else
				{
					detailplatespr[0].gameObject.active = true;
					detailplatespr[1].gameObject.active = false;
					detailplatespr[0].PlayAnim(plateAnimTbl[Me_Work.selItem.type - 2, mDetailActivePage]);
					detailplatespr[0].transform.position = calcoffset(new Vector3(-6f, 362f, 17f + plateZ));
					detailplatespr[0].Hide(false);
					detailplatespr[1].Hide(true);
				}
			}
			else if (mDetailAnimDir == 1)
			{
				int neighborPage = mDetailActivePage + 1;
				if (neighborPage > 2)
				{
					neighborPage = 0;
				}
				detailplatespr[0].gameObject.active = true;
				detailplatespr[1].gameObject.active = true;
				detailplatespr[0].PlayAnim(plateAnimTbl[Me_Work.selItem.type - 2, mDetailActivePage]);
				detailplatespr[1].PlayAnim(plateAnimTbl[Me_Work.selItem.type - 2, neighborPage]);
				detailplatespr[0].transform.position = calcoffset(new Vector3(mDetailXofs - 6f, 362f, 17f + plateZ));
				detailplatespr[1].transform.position = calcoffset(new Vector3(530f + mDetailXofs - 6f, 362f, 17f + plateZ));
				detailplatespr[0].Hide(false);
				detailplatespr[1].Hide(false);
				mDetailDrugMoving = 1;
			}
			else if (mDetailAnimDir == -1)
			{
				int neighborPage = mDetailActivePage - 1;
				if (neighborPage < 0)
				{
					neighborPage = 2;
				}
				detailplatespr[0].gameObject.active = true;
				detailplatespr[1].gameObject.active = true;
				detailplatespr[0].PlayAnim(plateAnimTbl[Me_Work.selItem.type - 2, mDetailActivePage]);
				detailplatespr[1].PlayAnim(plateAnimTbl[Me_Work.selItem.type - 2, neighborPage]);
				detailplatespr[0].transform.position = calcoffset(new Vector3(mDetailXofs - 6f, 362f, 17f + plateZ));
				detailplatespr[1].transform.position = calcoffset(new Vector3(-530f + mDetailXofs - 6f, 362f, 17f + plateZ));
				detailplatespr[0].Hide(false);
				detailplatespr[1].Hide(false);
				mDetailDrugMoving = 1;
			}
			// Text positions are recomputed only while something moves, a pass is pending, or the
			// list scrolls. Otherwise they keep their last positions.
			if (mDetailDrugMoving != 0 || mItemScrollDir != 0)
			{
				// Rows are text groups (stats, help1, help2), and columns are the active page. A
				// group's shift is 0 on its own page, +530 when it is the next page and -530 when
				// it is the previous one. On page 1, for example, the stats sit at -530, help1 at
				// 0 and help2 at +530.
				int[,] textGroupXOfs = new int[3, 3]
				{
					{ 0, -530, 530 },
					{ 530, 0, -530 },
					{ -530, 530, 0 }
				};
				// Texts sit 0.0001 in front of the plates and are raised by mTextYOffset.
				brandnametext.transform.position = calcoffset(new Vector3((float)(316 + textGroupXOfs[0, mDetailActivePage]) + mDetailXofs, (float)(368 - mTextYOffset), 17f + plateZ - 0.0001f));
				atkaddtext.transform.position = calcoffset(new Vector3((float)(316 + textGroupXOfs[0, mDetailActivePage]) + mDetailXofs, (float)(432 - mTextYOffset), 17f + plateZ - 0.0001f));
				defaddtext.transform.position = calcoffset(new Vector3((float)(316 + textGroupXOfs[0, mDetailActivePage]) + mDetailXofs, (float)(464 - mTextYOffset), 17f + plateZ - 0.0001f));
				hpaddtext.transform.position = calcoffset(new Vector3((float)(316 + textGroupXOfs[0, mDetailActivePage]) + mDetailXofs, (float)(400 - mTextYOffset), 17f + plateZ - 0.0001f));
				bravetext.transform.position = calcoffset(new Vector3((float)(316 + textGroupXOfs[0, mDetailActivePage]) + mDetailXofs, (float)(496 - mTextYOffset), 17f + plateZ - 0.0001f));
				categorytext.transform.position = calcoffset(new Vector3((float)(316 + textGroupXOfs[0, mDetailActivePage]) + mDetailXofs, (float)(528 - mTextYOffset), 17f + plateZ - 0.0001f));
				abilitytext.transform.position = calcoffset(new Vector3((float)(316 + textGroupXOfs[0, mDetailActivePage]) + mDetailXofs, (float)(560 - mTextYOffset), 17f + plateZ - 0.0001f));
				help1text.transform.position = calcoffset(new Vector3((float)(20 + textGroupXOfs[1, mDetailActivePage]) + mDetailXofs, (float)(404 - mTextYOffset), 17f + plateZ - 0.0001f));
				help2text.transform.position = calcoffset(new Vector3((float)(20 + textGroupXOfs[2, mDetailActivePage]) + mDetailXofs, (float)(404 - mTextYOffset), 17f + plateZ - 0.0001f));
				// A group is hidden only when it sits one page to the right and the offset is
				// exactly 0.
				if (textGroupXOfs[0, mDetailActivePage] == 530 && mDetailXofs == 0f)
				{
					brandnametext.Hide(true);
					atkaddtext.Hide(true);
					brandnametext.gameObject.active = false;
					atkaddtext.gameObject.active = false;
					defaddtext.Hide(true);
					hpaddtext.Hide(true);
					defaddtext.gameObject.active = false;
					hpaddtext.gameObject.active = false;
					bravetext.Hide(true);
					categorytext.Hide(true);
					abilitytext.Hide(true);
					bravetext.gameObject.active = false;
					categorytext.gameObject.active = false;
					abilitytext.gameObject.active = false;
				}
				else
				{
					brandnametext.gameObject.active = true;
					atkaddtext.gameObject.active = true;
					brandnametext.Hide(false);
					atkaddtext.Hide(false);
					defaddtext.gameObject.active = true;
					hpaddtext.gameObject.active = true;
					defaddtext.Hide(false);
					hpaddtext.Hide(false);
					bravetext.gameObject.active = true;
					categorytext.gameObject.active = true;
					abilitytext.gameObject.active = true;
					bravetext.Hide(false);
					categorytext.Hide(false);
					abilitytext.Hide(false);
				}
				if (textGroupXOfs[1, mDetailActivePage] == 530 && mDetailXofs == 0f)
				{
					help1text.Hide(true);
					help1text.gameObject.active = false;
				}
				else
				{
					help1text.gameObject.active = true;
					help1text.Hide(false);
				}
				if (textGroupXOfs[2, mDetailActivePage] == 530 && mDetailXofs == 0f)
				{
					help2text.Hide(true);
					help2text.gameObject.active = false;
				}
				else
				{
					help2text.gameObject.active = true;
					help2text.Hide(false);
				}
				// The page indicator plays animation 14 + page. During a slide, it shows the
				// target page with wraparound: page 2 with a direction of +1 shows page 0, which
				// is animation 14.
				detailbuttonsspr[0].gameObject.active = true;
				if (mDetailAnimDir != 0)
				{
					int targetPage = mDetailActivePage + mDetailAnimDir;
					if (targetPage > 2)
					{
						targetPage = 0;
					}
					else if (targetPage < 0)
					{
						targetPage = 2;
					}
					detailbuttonsspr[0].PlayAnim(targetPage + 14);
				}
				else
				{
					detailbuttonsspr[0].PlayAnim(mDetailActivePage + 14);
				}
				detailbuttonsspr[0].transform.position = calcoffset(new Vector3(192f, 600f, 15f));
				detailbuttonsspr[0].Hide(false);
			}
		}
		else if (mDetailDrugMoving != 0)
		{
			// Only icons, plates and buttons are hidden here; the text sprites keep their current
			// state.
			itemdetailiconspr.Hide(true);
			itemdetailiconspr.gameObject.active = false;
			detailnumtextspr.Hide(true);
			detailnumtextspr.gameObject.active = false;
			brandiconspr.Hide(true);
			brandiconspr.gameObject.active = false;
			detailplatespr[0].Hide(true);
			detailplatespr[1].Hide(true);
			detailplatespr[0].gameObject.active = false;
			detailplatespr[1].gameObject.active = false;
			detailbuttonsspr[0].Hide(true);
			detailbuttonsspr[0].gameObject.active = false;
		}
		// The page slide advances by 2560 units per second. Once it passes a full page width of
		// 530, the active page steps with wraparound and the offset resets to 0. mDetailDrugMoving
		// is then set to -1 so the texts are repositioned for the new page on the next frame.
		if (mDetailAnimDir != 0)
		{
			if (mDetailAnimDir == 1)
			{
				mDetailXofs -= 2560f * Time.deltaTime;
				if (mDetailXofs <= -530f)
				{
					mDetailActivePage++;
					if (mDetailActivePage > 2)
					{
						mDetailActivePage = 0;
					}
					mDetailXofs = 0f;
					mDetailAnimDir = 0;
					mOnAnimation = false;
					mDetailDrugMoving = -1;
					if (isflicked)
					{
						isflicked = false;
						SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
					}
				}
			}
			else
			{
				mDetailXofs += 2560f * Time.deltaTime;
				if (mDetailXofs >= 530f)
				{
					mDetailActivePage--;
					if (mDetailActivePage < 0)
					{
						mDetailActivePage = 2;
					}
					mDetailXofs = 0f;
					mDetailAnimDir = 0;
					mOnAnimation = false;
					mDetailDrugMoving = -1;
					if (isflicked)
					{
						isflicked = false;
						SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
					}
				}
			}
		}
		else if (mDetailDrugMoving == -1)
		{
			// This clears the single-frame repositioning request once it has been served.
			mDetailDrugMoving = 0;
		}
	}

	private void sortbtndraw()
	{
		// While the list scrolls, the highlight follows the requested sort index instead of the
		// current sort kind.
		int sortIndex = (mItemScrollDir != 0) ? mSortSelReq : ((int)mSortKind);
		sortbtnonspr.gameObject.active = true;
		sortbtnonspr.transform.position = calcoffset(new Vector3(sortbtnx[sortIndex], 590f, 15f));
		// Index 8 uses its own animation when isJP is false.
		if (sortIndex == 8 && !isJP)
		{
			sortbtnonspr.PlayAnim(78);
		}
		else
		{
			sortbtnonspr.PlayAnim(sortbtnanm[sortIndex]);
		}
		sortbtnonspr.Hide(false);
		// The raised button is drawn for a held selection in 0..8, doubled in size and drawn in
		// front of the row. Its animation is one below the highlight's, or 77 for index 8 when
		// isJP is false.
		if (mSortSelected >= 0 && mSortSelected < 9)
		{
			sortbtnfloatspr.gameObject.active = true;
			sortbtnfloatspr.transform.position = calcoffset(new Vector3((float)sortbtnx[mSortSelected] - sortbtnofsx[mSortSelected], 470f, 14f));
			sortbtnfloatspr.transform.localScale = new Vector3(2f, 2f, 1f);
			if (mSortSelected == 8 && !isJP)
			{
				sortbtnfloatspr.PlayAnim(77);
			}
			else
			{
				sortbtnfloatspr.PlayAnim(sortbtnanm[mSortSelected] - 1);
			}
			sortbtnfloatspr.Hide(false);
		}
		else
		{
			sortbtnfloatspr.Hide(true);
			sortbtnfloatspr.gameObject.active = false;
		}
	}

	private void sortbtnfunc()
	{
		// The sort row occupies the rectangle (512, 590, 448, 48). If the touch is not a click on
		// that rectangle, the pending selection is cleared.
		if (!mUITouch.isClickRect(calctouchoffset(new Rect(512f, 590f, 448f, 48f))))
		{
			mSortSelected = -1;
		}
		else if (!mUITouch.isActiveRect(calctouchoffset(new Rect(512f, 590f, 448f, 48f))))
		{
			// A click that is no longer active commits the held button as the request, plays the
			// cursor sound, resets the touch and sets mItemDrugMoving to 1.
			if (mSortSelected != -1)
			{
				mSortSelReq = mSortSelected;
				mSortSelected = -1;
				SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_cursor);
				mUITouch.ResetState();
				mItemDrugMoving = 1;
			}
		}
		else
		{
			// While the touch is held, every button is tested, so the last matching index wins.
			for (int i = 0; i < 9; i++)
			{
				if (mUITouch.isInSideRect(calctouchoffset(new Rect((float)sortbtnx[i], 590f, (float)sortbtnw[i], 48f))))
				{
					mSortSelected = i;
					mUITouch.ResetState3();
				}
			}
		}
		// This runs every frame while the request differs from the current kind. Index 8 always
		// scrolls +1, and a current kind of ALL always scrolls -1. Otherwise a lower index scrolls
		// +1 and a higher one -1: with the current kind at 3, a request of 1 gives +1 and a
		// request of 5 gives -1.
		if (mSortSelReq != (int)mSortKind)
		{
			if (mSortSelReq == 8)
			{
				mItemScrollDir = 1;
			}
			else if (mSortKind == eItemSortKind.ALL)
			{
				mItemScrollDir = -1;
			}
			else if (mSortSelReq < (int)mSortKind)
			{
				mItemScrollDir = 1;
			}
			else
			{
				mItemScrollDir = -1;
			}
			mItemDrugNo = -1;
		}
		if (mItemScrollDir != 0)
		{
			// mOnAnimation stays set while any list scroll direction is pending.
			mOnAnimation = true;
		}
	}
}
