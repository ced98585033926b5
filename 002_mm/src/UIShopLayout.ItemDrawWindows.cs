/*
 * Draws the shop's item panel each frame and handles its input: the back and cart buttons, a
 * scrolling two-row item grid with drag and detail previews, the scrollbar, the money text, and
 * modal purchase and info windows. Buttons and the grid read and write shared state in Sh_Work
 * (flag bits, list indices, the selection and the drag position), and they read touches through
 * mUITouch. The window set and close methods only seed messagewindowanimcount, mIsMessageWin and
 * mOnAnimation. messagewindowdraw must then be called every frame to run the dimming fade and
 * clear mOnAnimation. itemdraw refreshes slot data through S_ListDataUpdate before it positions
 * any sprite.
 */
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;

public partial class UIShopLayout : MonoBehaviour
{
    /// <summary>
    /// Handles the back button each frame. When isClickRect reports the rect but isActiveRect no
    /// longer does, the exit runs; while the touch is still active there, the pressed frame shows.
    /// Setting ITEMGET_NOTBADGE_OLD on the first trigger latches the exit, so the sound and the
    /// SeqSub_Chg to Main_40 run at most once while that bit stays set. The cart button also stops
    /// responding while it is set.
    /// </summary>
    private void backbuttonfuncanddraw()
    {
        // Both tests use the same rect through calctouchoffset, and its top edge comes from
        // mainframe_distance, so the hit area follows that value.
        if (mUITouch.isClickRect(calctouchoffset(new Rect(834f, mainframe_distance, 116f, 62f))))
        {
            if (!mUITouch.isActiveRect(calctouchoffset(new Rect(834f, mainframe_distance, 116f, 62f))))
            {
                // mExitFlg also blocks the exit. Once the flag bit is set, later releases only
                // restore the idle frame and reset touch.
                if (!mExitFlg && (Sh_Work.flg & ITEMGET_NOTBADGE_OLD) == 0)
                {
                    Sh_Work.flg |= ITEMGET_NOTBADGE_OLD;

                    SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_return);
                    SeqSub_Chg(SeqID.Main_40);
                }
                // Frame 9 is the idle look, restored after every release whether or not the exit
                // fired.
                shp_exit_spr.PlayAnim(9);

                // Resetting touch state here keeps the same release from being handled again.
                mUITouch.ResetState();
            }
            else
            {
                // The pressed frame shows only before the exit latches, so after it the button
                // keeps its last frame.
                if ((Sh_Work.flg & ITEMGET_NOTBADGE_OLD) == 0)
                {
					shp_exit_spr.PlayAnim (SHOPCAST_MESS_WAIT);
                }
            }
        }
        else
        {
            shp_exit_spr.PlayAnim(9);
        }
    }

    /// <summary>
    /// Toggles flag value 4 of Sh_Work.flg on a release inside the cart rect, showing frame 25
    /// while it is clear and 26 while it is set. This works only in mode 0 and before
    /// ITEMGET_NOTBADGE_OLD is set. The early returns also skip the PlayAnim, so the sprite keeps
    /// whatever frame it had.
    /// </summary>
    private void cartbuttonfuncanddraw()
    {
        if (Sh_Work.mode != 0) { return; }

        if ((Sh_Work.flg & ITEMGET_NOTBADGE_OLD) != 0) { return; }

        if (mUITouch.isClickRect(calctouchoffset(new Rect(824f, 222f, 128f, 188f))))
        {
            if (!mUITouch.isActiveRect(calctouchoffset(new Rect(824f, 222f, 128f, 188f))))
            {
                if ((Sh_Work.flg & 4) != 0)
                {
                    // ~4 is an int, so the masked result is cast back to ushort to fit flg.
                    Sh_Work.flg = (ushort)(Sh_Work.flg & ~4);
                }
                else
                {
                    Sh_Work.flg |= 4;
                }

                SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_cursor);

                mUITouch.ResetState();
            }
        }

        // Example: with flag value 4 set this plays 25 + 1 = frame 26.
        cartbtn_spr.PlayAnim(25 + (((Sh_Work.flg & 4) != 0) ? 1 : 0));
    }

    private void itemdraw()
    {
        // Grid columns are 108 units wide and hold two slots each; slot i0 sits in column i0/2,
        // row i0%2. The scroll offset splits into a whole-column index that picks the data and a
        // remainder i that shifts the sprites.
        float i;
        float xbase = 0.2f;

        // C# % keeps the sign of the dividend, so i is negative when mItemListTop is negative.
        i = mItemListTop % 108f;
        float mov = 0f;
        // gid is the first list index of the leftmost column, two per column, and the cast
        // truncates toward zero. Example: mItemListTop 250 gives 2.31, so gid is 4 and i is 34,
        // and the sprites shift 34 to the left.
        int gid = ((int)(mItemListTop / 108f)) * 2;
        // At or before the first column, gid is pinned to 0 and mov makes -i + mov equal
        // -mItemListTop, so the grid follows the raw offset. Example: top -150 gives i = -42 and
        // mov = 108, a shift of +150.
        if (gid <= 0)
        {
            mov = -mItemListTop + i;
            gid = 0;
        }

        Sh_Work.scrID = (ushort)gid;

        // S_ListDataUpdate refills Sh_Work.pst only when scrID changes. Recording scrID_old right
        // after keeps that to once per column step.
        if (Sh_Work.scrID_old != Sh_Work.scrID)
        {
            S_ListDataUpdate(Sh_Work.scrID);
            Sh_Work.scrID_old = Sh_Work.scrID;
        }

        // All four cursor sprites are hidden up front, and setcursorpos below is reached only for
        // the slot holding lastLstID.
        for (int i0 = 0; i0 < 4; i0++)
        {
            CursorSpr[i0].Hide(true);
        }

        for (int i0 = 0; i0 < PSTPOS_MAX; i0++)
        {
            float vvv;

            // The first column's two slots get 2.7 added to their z while mDetailAnimDir,
            // mDetailDrugf or mDetailXofs is non-zero.
            if ((i0 < 2) && (mDetailAnimDir != 0 || mDetailDrugf || mDetailXofs != 0f))
            {
                vvv = 2.7f;
            }
            else
            {
                vvv = 0;
            }

            // Id 9999 marks an empty slot: every sprite of the slot is hidden and both shadows are
            // deactivated.
            if (Sh_Work.pst[i0].id == 9999)
            {
                item_spr[i0].Hide(true);
                badge_spr[i0].Hide(true);

                priceplate_spr[i0].Hide(true);
                pricetagtext[i0].Hide(true);

                shadow_spr[i0].Hide(true);
                shadow_spr[i0].gameObject.active = false;

                plateshadow_spr[i0].Hide(true);
                plateshadow_spr[i0].gameObject.active = false;

                ablicon_spr[i0].Hide(true);
                continue;
            }

            Item.eItemType item_type = Item.ItemParam.GetItemType(Sh_Work.pst[i0].id);
            // Badges and extra badges use badge_spr with grpID as the frame. Other items use
            // item_spr with frame grpID - 304, so their grpIDs are expected to start at 304.
            if (item_type == Item.eItemType.Badge || item_type == Item.eItemType.ExtraBadge)
            {
                badge_spr[i0].PlayAnim((int)Sh_Work.pst[i0].grpID);
                badge_spr[i0].transform.position = calcoffset(new Vector3(itemx[i0 / 2] - i + mov + 12f, (itemy[i0 % 2] + 12), item_distance + xbase + vvv));
                badge_spr[i0].Hide(false);
                item_spr[i0].Hide(true);

                // A slot that SH_ItemDragEnableChk rejects gets a shadow overlay 0.001 below the
                // sprite's z, so the two never share a depth. Draggable slots deactivate the
                // shadow instead.
                if (!Sh_Work.SH_ItemDragEnableChk((short)i0))
				{
					shadow_spr[i0].gameObject.active = true;
                    shadow_spr[i0].PlayAnim(ANIM_BadgeShadow);
                    shadow_spr[i0].transform.position = calcoffset(new Vector3(itemx[i0 / 2] - i + mov, (itemy[i0 % 2]), item_distance + xbase + vvv - 0.001f));
                    // The badge shadow sits at the bare slot position at scale 1.75, while the
                    // item shadow shares the item's +8 offset at scale 1.5.
                    shadow_spr[i0].transform.localScale = new Vector3(1.75f, 1.75f, 1f);
					shadow_spr[i0].Hide(false);
                }
                else
                {
                    shadow_spr[i0].Hide(true);
                    shadow_spr[i0].gameObject.active = false;
                }
            }
            else
            {
                item_spr[i0].PlayAnim(Sh_Work.pst[i0].grpID - 304);
                item_spr[i0].transform.position = calcoffset(new Vector3(itemx[i0 / 2] - i + mov + 8f, (itemy[i0 % 2] + 8), item_distance + xbase + vvv));
                item_spr[i0].Hide(false);
                badge_spr[i0].Hide(true);

                if (!Sh_Work.SH_ItemDragEnableChk((short)i0))
				{
					shadow_spr[i0].gameObject.active = true;
                    shadow_spr[i0].PlayAnim(ANIM_ItemShadow);
                    shadow_spr[i0].transform.position = calcoffset(new Vector3(itemx[i0 / 2] - i + mov + 8f, (itemy[i0 % 2] + 8), item_distance + xbase + vvv - 0.001f));
                    shadow_spr[i0].transform.localScale = new Vector3(1.5f, 1.5f, 1f);
                    shadow_spr[i0].Hide(false);
                }
                else
                {
                    shadow_spr[i0].Hide(true);
                    shadow_spr[i0].gameObject.active = false;
                }
            }

            float poffset = 0f;

            // Quest entries whose quest flag Global_IsShopQuestFlag reports as set have their
            // price plate moved a further 0.002 down in z.
            if (Sh_Work.pst[i0].quest && Sh_Work.Global_IsShopQuestFlag(Sh_Work.pst[i0].qID))
            {
                poffset = -0.002f;
            }

            // The price plate sits 82 below the slot top (78 + 4). Its text is placed 52 right of
            // the plate's left edge and shifted by langtextofsy.
            priceplate_spr[i0].transform.position = calcoffset(new Vector3(itemx[i0 / 2] - i + mov + 4f, (itemy[i0 % 2] + 78 + 4), item_distance + xbase - 0.0015f + vvv + poffset));
            priceplate_spr[i0].Hide(false);

            pricetagtext[i0].transform.position = calcoffset(new Vector3(itemx[i0 / 2] - i + mov + 4f + 52, (itemy[i0 % 2] + 78 + 4 - 8 + 4 + langtextofsy), item_distance + xbase - 0.002f + vvv));

            // Quest entries keep the plate but show no price text.
            if (Sh_Work.pst[i0].quest)
            {
                pricetagtext[i0].Hide(true);
            }
            else
            {
                pricetagtext[i0].Hide(false);
            }

            ablicon_spr[i0].transform.position = calcoffset(new Vector3(itemx[i0 / 2] - i + mov + 4, (itemy[i0 % 2] + 12), item_distance + xbase - 0.002f + vvv));
            if (Sh_Work.pst[i0].abl)
            {
                ablicon_spr[i0].Hide(false);
            } else
            {
                ablicon_spr[i0].Hide(true);
            }

            // The plate shadow follows the same drag rule as the item shadow, at 0.003 below the
            // base z.
            if (!Sh_Work.SH_ItemDragEnableChk((short)i0))
            {
                plateshadow_spr[i0].gameObject.active = true;
                plateshadow_spr[i0].transform.position = calcoffset(new Vector3(itemx[i0 / 2] - i + mov + 4f, (itemy[i0 % 2] + 78 + 4), item_distance + xbase - 0.003f + vvv));
                plateshadow_spr[i0].Hide(false);
            }
            else
            {
                plateshadow_spr[i0].Hide(true);
                plateshadow_spr[i0].gameObject.active = false;
            }

            // Slot i0 maps to list entry scrID + i0 - 2, so the cursor lands on the slot showing
            // the last selected entry. Example: scrID 4 with lastLstID 7 puts the cursor on slot
            // 5.
            if (Sh_Work.lastLstID == Sh_Work.scrID + i0 - 2)
            {
                setcursorpos(new Vector3(itemx[i0 / 2] - i + mov + 12f, (itemy[i0 % 2] + 12), item_distance + xbase + vvv - 0.010f));
            }
        }

        // Both floating sprites are hidden every frame and shown again only while a drag is in
        // progress.
        drag_item_spr.Hide(true);
        drag_badge_spr.Hide(true);

        // Flag value 1 gates the floating copy of slot dragID. It follows movPos, offset by -24
        // and then +12 for badges or +8 for items, matching the grid's inner offsets.
        if ((Sh_Work.flg & 1) != 0 && Sh_Work.pst[(int)Sh_Work.dragID].id != 9999)
        {
            Item.eItemType item_type = Item.ItemParam.GetItemType(Sh_Work.pst[(int)Sh_Work.dragID].id);
            if (item_type == Item.eItemType.Badge || item_type == Item.eItemType.ExtraBadge)
            {
                drag_badge_spr.transform.position = calcoffset(new Vector3(Sh_Work.movPos.x - 24 + 12f, Sh_Work.movPos.y - 24 + 12f, floating_distance));
                drag_badge_spr.PlayAnim((int)Sh_Work.pst[(int)Sh_Work.dragID].grpID);
                // Badges scale by 42/16 and items by 36/16, each multiplied by mItemBaseScaleW and
                // mItemBaseScaleH.
                drag_badge_spr.transform.localScale = new Vector3(42f / 16f * mItemBaseScaleW, 42f / 16f * mItemBaseScaleH, 1);
                drag_badge_spr.Hide(false);
            }
            else
            {
                drag_item_spr.transform.position = calcoffset(new Vector3(Sh_Work.movPos.x - 24 + 8f, Sh_Work.movPos.y - 24 + 8f, floating_distance));
                drag_item_spr.PlayAnim(Sh_Work.pst[(int)Sh_Work.dragID].grpID - 304);
                drag_item_spr.transform.localScale = new Vector3(36f / 16f * mItemBaseScaleW, 36f / 16f * mItemBaseScaleH, 1);
                drag_item_spr.Hide(false);
            }
        }

        // A lastLstID at or past saleLstMax means there is no valid selection, and the detail
        // sprites are left as they were.
        if (Sh_Work.lastLstID < Sh_Work.saleLstMax)
        {
            Item.eItemType item_type = Item.ItemParam.GetItemType(Sh_Work.saleLst[(int)Sh_Work.lastLstID].id);
            // Only badges, and items with grpID from 304 to 801, update the preview. Any other
            // entry leaves the previous preview sprites in place.
            if (item_type == Item.eItemType.Badge || item_type == Item.eItemType.ExtraBadge) // Badge
            {
                detail_badge_spr.PlayAnim((int)Sh_Work.saleLst[(int)Sh_Work.lastLstID].grpID);
                detail_badge_spr.Hide(false);
                detail_item_spr.Hide(true);
            }
            else if (Sh_Work.saleLst[(int)Sh_Work.lastLstID].grpID >= 304 && Sh_Work.saleLst[(int)Sh_Work.lastLstID].grpID <= 801) // Item
            {
                detail_item_spr.PlayAnim(Sh_Work.saleLst[(int)Sh_Work.lastLstID].grpID - 304);
                detail_item_spr.Hide(false);
                detail_badge_spr.Hide(true);
            }

            // Brand values below 13 select frame brand + 47; any other value hides the icon.
            if (Sh_Work.saleLst[(int)Sh_Work.lastLstID].brand < 13)
            {
                brandicon_spr.PlayAnim(Sh_Work.saleLst[(int)Sh_Work.lastLstID].brand + 47);
                brandicon_spr.Hide(false);
            } else
            {
                brandicon_spr.Hide(true);
            }
        }

        float scrollbar_totalsize;

        // Content length is half of saleLstMax less 3, times xbaund. The scroll position is then
        // clamped to the range 0 to total - 108.
        scrollbar_totalsize = ((Sh_Work.saleLstMax / 2) - 3) * xbaund;
        float scrollbarpos_y = mItemListTop;
        if (scrollbarpos_y < 0f)
        {
            scrollbarpos_y = 0f;
        } else
        if (scrollbarpos_y > (scrollbar_totalsize - 108f))
        {
            scrollbarpos_y = (scrollbar_totalsize - 108f);
        }

        // Up to 324 of content, the bar fills the whole track: end caps at 526.5 and 936.5, with
        // the middle scaled 40.05.
        if (scrollbar_totalsize <= 324)
        {
            scrtop_spr.transform.position = calcoffset(new Vector3(527f - 0.5f, 616f, item_distance + xbase));
            scrbar_spr.transform.position = calcoffset(new Vector3(536f, 616f, item_distance + xbase));
            scrbtm_spr.transform.position = calcoffset(new Vector3(937f - 0.5f, 616f, item_distance + xbase));

            scrbar_spr.transform.localScale = new Vector3(40.05f, 1f, 1);
        }
        else
        {
            float scrollbarWidth, scrollbarTop, scrollbarBottom;

            // Otherwise the left cap sits at pos/total along a 400.5 track starting at 526.5,
            // floored and then moved 0.5. The middle scale counts tens of units, and the thumb
            // covers 108/total of 390.5. Example: total 1080 and pos 540 give a left cap at 726.5,
            // scale 3.905 (39.05 long) and a right cap at 775.55.
            scrollbarTop = (int)(scrollbarpos_y / scrollbar_totalsize * 400.5f + 526.5f) + 0.5f;

            scrollbarWidth = 108f / scrollbar_totalsize * 390.5f / 10f;
            scrollbarBottom = scrollbarTop + 108f / scrollbar_totalsize * 390.5f + 10f;

            // A thumb shorter than 16 (scale 1.6) is held at 16, and the position is recomputed
            // against a total reduced by one xbaund over a 384.5 track. This happens once
            // 108/total*390.5 drops below 16, which means a total above about 2636.
            if (scrollbarWidth < (16f / 10f))
            {
                scrollbar_totalsize = ((Sh_Work.saleLstMax / 2) - 3) * xbaund - xbaund;

                scrollbarTop = (int)(scrollbarpos_y / scrollbar_totalsize * 384.5f + 526.5f) + 0.5f;

                scrollbarWidth = (16f / 10f);
                scrollbarBottom = scrollbarTop + 16f + 10f;
            }

            // The middle piece starts 10 right of the left cap, and the right cap goes at
            // scrollbarBottom; all three pieces share y 616.
            scrtop_spr.transform.position = calcoffset(new Vector3(scrollbarTop, 616f, item_distance + xbase));
            scrbar_spr.transform.position = calcoffset(new Vector3(scrollbarTop + 10, 616f, item_distance + xbase));
            scrbtm_spr.transform.position = calcoffset(new Vector3(scrollbarBottom, 616f, item_distance + xbase));

            scrbar_spr.transform.localScale = new Vector3(scrollbarWidth, 1f, 1);
        }

        // Visibility uses alpha from before this frame's fade step, so a bar fading in from 0
        // appears one frame after the fade starts.
        if (scrollbar_alpha == 0)
        {
            scrtop_spr.Hide(true);
            scrbar_spr.Hide(true);
            scrbtm_spr.Hide(true);
        }
        else
        {
            scrtop_spr.Hide(false);
            scrbar_spr.Hide(false);
            scrbtm_spr.Hide(false);
        }

        // Alpha moves toward scrollbar_dest by 1/scrollbar_time per second and is clamped so it
        // never overshoots. Example: scrollbar_time 0.25 at 60 fps moves about 0.067 per frame.
        if (scrollbar_alpha != scrollbar_dest)
        {
            if (scrollbar_alpha > scrollbar_dest)
            {
                scrollbar_alpha -= Time.deltaTime / scrollbar_time;
                if (scrollbar_alpha <= scrollbar_dest)
                {
                    scrollbar_alpha = scrollbar_dest;
                }
            }
            else
            {
                scrollbar_alpha += Time.deltaTime / scrollbar_time;
                if (scrollbar_alpha >= scrollbar_dest)
                {
                    scrollbar_alpha = scrollbar_dest;
                }
            }
        }

        // The tint uses the alpha after this frame's step.
        scrtop_spr.SetColor(new Color(1f, 1f, 1f, scrollbar_alpha));
        scrbar_spr.SetColor(new Color(1f, 1f, 1f, scrollbar_alpha));
        scrbtm_spr.SetColor(new Color(1f, 1f, 1f, scrollbar_alpha));
    }

    public void moneytextupdate()
    {
		// Shows Sh_Work.money with commatext grouping at a fixed spot; y is shifted by
		// langtextofsy. Call it again after money changes.
		moneytext.Text = commatext(Sh_Work.money);
		moneytext.transform.position = calcoffset(new Vector3(796f, 348f + langtextofsy, 14.001f));
    }

    private void buywindowclose()
    {
        // Starts the purchase window's closing fade. A count of 1 with mIsMessageWin false makes
        // messagewindowdraw fade through faderev and then hide the black screen, while the window
        // sprites vanish at once. The three text lines are reset to upper-left, left-aligned,
        // undoing buywindowset's centering.
        messagewindowanimcount = 1f;
        mIsMessageWin = false;
        mOnAnimation = true;

        errwin_spr.Hide(true);
        regi_no_spr.Hide(true);
        regi_yes_spr.Hide(true);
        regi_badge_spr.Hide(true);
        regi_item_spr.Hide(true);
        meswintext[0].SetAnchor(SpriteText.Anchor_Pos.Upper_Left);
        meswintext[0].SetAlignment(SpriteText.Alignment_Type.Left);
        meswintext[0].Hide(true);
        meswintext[1].SetAnchor(SpriteText.Anchor_Pos.Upper_Left);
        meswintext[1].SetAlignment(SpriteText.Alignment_Type.Left);
        meswintext[1].Hide(true);
        meswintext[2].SetAnchor(SpriteText.Anchor_Pos.Upper_Left);
        meswintext[2].SetAlignment(SpriteText.Alignment_Type.Left);
        meswintext[2].Hide(true);

    }
    private void buywindowset()
    {
        // Opens the purchase confirmation for saleLst[lastLstID]. Touch and flick are reset so the
        // touch that opened it is not taken by yes or no, and the count of 1 with mIsMessageWin
        // true starts the fade-in in messagewindowdraw.
        mUITouch.ResetState();
        mUITouch.ResetFlick();

        messagewindowanimcount = 1f;
        mIsMessageWin = true;
        mOnAnimation = true;

        errwin_spr.transform.position = calcoffset(new Vector3(158f, 158f, 13.98f));
        errwin_spr.PlayAnim(41);
        errwin_spr.Hide(false);

        regi_no_spr.Hide(false);
        // Yes and no use frames 44 and 42 when isJP, and 60 and 58 otherwise.
        regi_no_spr.PlayAnim(isJP ? 42 : 58);

        regi_yes_spr.Hide(false);
        regi_yes_spr.PlayAnim(isJP ? 44 : 60);
        regi_yes_spr.transform.position = calcoffset(new Vector3(510f, 404f, 13.8f));

        // The index from GetTypeItemIndex is looked up in the name table that matches the item
        // type below.
        ushort id = (ushort)Item.ItemParam.GetTypeItemIndex(Sh_Work.saleLst[(int)Sh_Work.lastLstID].id);

        Item.eItemType item_type = Item.ItemParam.GetItemType(Sh_Work.saleLst[(int)Sh_Work.lastLstID].id);
        if (item_type == Item.eItemType.Badge)
        {
            meswintext[0].Text = "[#1C1C1C]" + MENU_BDGNAME_.GetMessage(0 + id);
            regi_badge_spr.PlayAnim((int)Sh_Work.saleLst[(int)Sh_Work.lastLstID].grpID);
            regi_badge_spr.Hide(false);
            regi_item_spr.Hide(true);
        }
        else if (item_type == Item.eItemType.ExtraBadge)
        {
            // Extra badges share the badge name table at id - 900 + 304. Example: id 901 reads
            // message 305.
            meswintext[0].Text = "[#1C1C1C]" + MENU_BDGNAME_.GetMessage(0 + id - 900 + 304);
            regi_badge_spr.PlayAnim((int)Sh_Work.saleLst[(int)Sh_Work.lastLstID].grpID);
            regi_badge_spr.Hide(false);
            regi_item_spr.Hide(true);
        }
        else if (item_type == Item.eItemType.Equip)
        {
            meswintext[0].Text = "[#1C1C1C]" + MENU_ITEMNAME_.GetMessage(0 + id);
            regi_item_spr.PlayAnim((int)Sh_Work.saleLst[(int)Sh_Work.lastLstID].grpID - 304);
            regi_item_spr.Hide(false);
            regi_badge_spr.Hide(true);
        }
        else if (item_type == Item.eItemType.Food)
        {
            meswintext[0].Text = "[#1C1C1C]" + MENU_FOODNAME_.GetMessage(0 + id);
            regi_item_spr.PlayAnim((int)Sh_Work.saleLst[(int)Sh_Work.lastLstID].grpID - 304);
            regi_item_spr.Hide(false);
            regi_badge_spr.Hide(true);
        }
        else if (item_type == Item.eItemType.ExtraFood)
        {
            meswintext[0].Text = "[#1C1C1C]" + MENU_EXTRAFOODNAME_.GetMessage(0 + id);
            regi_item_spr.PlayAnim((int)Sh_Work.saleLst[(int)Sh_Work.lastLstID].grpID - 304);
            regi_item_spr.Hide(false);
            regi_badge_spr.Hide(true);
        }
        else
        {
            // Any type not matched above falls back to the treasure name table.
            meswintext[0].Text = "[#1C1C1C]" + MENU_TREASURENAME_.GetMessage(0 + id);
            regi_item_spr.PlayAnim((int)Sh_Work.saleLst[(int)Sh_Work.lastLstID].grpID - 304);
            regi_item_spr.Hide(false);
            regi_badge_spr.Hide(true);
        }

        // All three lines are centered here, and buywindowclose sets them back to left.
        for (int i0 = 0; i0 < 3; i0++)
        {
            meswintext[i0].SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
            meswintext[i0].SetAlignment(SpriteText.Alignment_Type.Center);
        }


        meswintext[0].transform.position = calcoffset(new Vector3(480f, 312f + langtextofsy, 13.8f));
        meswintext[0].Hide(false);

        // Non-quest entries show a yen price with comma grouping plus system message 249. Quest
        // entries replace both lines with messages 262 and 263.
        if (Sh_Work.saleLst[(int)Sh_Work.lastLstID].quest == false)
        {
            meswintext[1].Text = "[#1C1C1C]￥" + commatext(Sh_Work.saleLst[(int)Sh_Work.lastLstID].price);
            meswintext[2].Text = "[#1C1C1C]" + MENU_SYSTEM_.GetMessage(249);
        }
        else
        {
            meswintext[1].Text = "[#1C1C1C]" + MENU_SYSTEM_.GetMessage(262);
            meswintext[2].Text = "[#1C1C1C]" + MENU_SYSTEM_.GetMessage(263);
        }
        // Each line has its own fixed y plus langtextofsy, all centered on x 480.
        meswintext[1].transform.position = calcoffset(new Vector3(480f, 346f + langtextofsy, 13.8f));
        meswintext[1].Hide(false);

        meswintext[2].transform.position = calcoffset(new Vector3(480f, 162f + langtextofsy, 13.8f));
        meswintext[2].Hide(false);
    }

    private void messagewindowclose()
    {
        // Starts the info window's closing fade. It hides only what messagewindowset shows (frame,
        // yes button and two lines) and leaves their centered anchors as they are.
        messagewindowanimcount = 1f;
        mIsMessageWin = false;
        mOnAnimation = true;

        errwin_spr.Hide(true);
        regi_yes_spr.Hide(true);
        meswintext[0].Hide(true);
        meswintext[1].Hide(true);
    }

    private void messagewindowset()
    {
        // Opens the one-button info window for Sh_Work.mesID, with the same touch reset and fade
        // start as buywindowset. Known IDs fill a header line at y 186 and a body line at y 242,
        // both centered. Unknown IDs hide both lines and show only the frame and the button.
        mUITouch.ResetState();
        mUITouch.ResetFlick();

        messagewindowanimcount = 1f;
        mIsMessageWin = true;
        mOnAnimation = true;

        errwin_spr.transform.position = calcoffset(new Vector3(158f, 166f, 13.98f));
        errwin_spr.PlayAnim(35);
        errwin_spr.Hide(false);

        regi_yes_spr.Hide(false);
        regi_yes_spr.PlayAnim(isJP ? 44 : 60);
        regi_yes_spr.transform.position = calcoffset(new Vector3(350f, 368f, 13.8f));

        {
            switch ((MESS_)Sh_Work.mesID)
            {
                case MESS_.LVUP_INFO:
                    meswintext[0].Text = "[#000000]" + MENU_SHOP_.GetMessage(129);
                    meswintext[0].SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
                    meswintext[0].SetAlignment(SpriteText.Alignment_Type.Center);
                    meswintext[0].transform.position = calcoffset(new Vector3(480f, 186f + langtextofsy, 13.8f));
                    meswintext[0].Hide(false);

                    {
                        string tempstr = string.Empty;
                        // addItemID 9999 means no item: the body formats message 130 with ablMax
                        // as uint. Otherwise it formats message 131 with the item's name, picked
                        // by type as in buywindowset.
                        if (Sh_Work.addItemID == 9999)
                        {
                            tempstr = UITextControl.Sprintf(MENU_SHOP_.GetMessage(130), new object[] { (uint)Sh_Work.cast.ablMax });
                        }
                        else
                        {
                            ushort id = (ushort)Item.ItemParam.GetTypeItemIndex(Sh_Work.addItemID);
                            Item.eItemType item_type = Item.ItemParam.GetItemType(Sh_Work.addItemID);
                            if (item_type == Item.eItemType.Badge)
                            {
                                tempstr = UITextControl.Sprintf(MENU_SHOP_.GetMessage(131), new object[] { MENU_BDGNAME_.GetMessage(0 + id) });
                            }
                            else if (item_type == Item.eItemType.ExtraBadge)
                            {
                                tempstr = UITextControl.Sprintf(MENU_SHOP_.GetMessage(131), new object[] { MENU_BDGNAME_.GetMessage(0 + id - 900 + 304) });
                            }
                            else if (item_type == Item.eItemType.Equip)
                            {
                                tempstr = UITextControl.Sprintf(MENU_SHOP_.GetMessage(131), new object[] { MENU_ITEMNAME_.GetMessage(0 + id) });
                            }
                            else if (item_type == Item.eItemType.Food)
                            {
                                tempstr = UITextControl.Sprintf(MENU_SHOP_.GetMessage(131), new object[] { MENU_FOODNAME_.GetMessage(0 + id) });
                            }
                            else if (item_type == Item.eItemType.ExtraFood)
                            {
                                tempstr = UITextControl.Sprintf(MENU_SHOP_.GetMessage(131), new object[] { MENU_EXTRAFOODNAME_.GetMessage(0 + id) });
                            }
                            else
                            {
                                tempstr = UITextControl.Sprintf(MENU_SHOP_.GetMessage(131), new object[] { MENU_TREASURENAME_.GetMessage(0 + id) });
                            }
                        }

                        // Text that does not already start with a '[' tag gets a black color tag,
                        // so strings that carry their own tag keep it.
                        if (tempstr.ToCharArray()[0] != '[')
                        {
                            tempstr = "[#000000]" + tempstr;
                        }

                        meswintext[1].Text = tempstr;
                    }
                    meswintext[1].SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
                    meswintext[1].SetAlignment(SpriteText.Alignment_Type.Center);
                    meswintext[1].transform.position = calcoffset(new Vector3(480f, 242f + langtextofsy, 13.8f));
                    meswintext[1].Hide(false);
                    break;

                case MESS_.GETABL_INFO:
                    meswintext[0].Text = "[#000000]" + MENU_SHOP_.GetMessage(132);
                    meswintext[0].SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
                    meswintext[0].SetAlignment(SpriteText.Alignment_Type.Center);
                    meswintext[0].transform.position = calcoffset(new Vector3(480f, 186f + langtextofsy, 13.8f));
                    meswintext[0].Hide(false);
                    {
                        // The name comes from getAblItemID, and only badge, extra badge and equip
                        // have a name here. Any other type leaves tempstr empty, and the empty
                        // check keeps [0] from being read.
                        ushort id = (ushort)Item.ItemParam.GetTypeItemIndex(Sh_Work.getAblItemID);

                        Item.eItemType item_type = Item.ItemParam.GetItemType(Sh_Work.getAblItemID);

                        string tempstr = string.Empty;
                        if (item_type == Item.eItemType.Badge)
                        {
                            tempstr = UITextControl.Sprintf(MENU_SHOP_.GetMessage(133), new object[] { MENU_BDGNAME_.GetMessage(0 + id) });
                        }
                        else if (item_type == Item.eItemType.ExtraBadge)
                        {
                            tempstr = UITextControl.Sprintf(MENU_SHOP_.GetMessage(133), new object[] { MENU_BDGNAME_.GetMessage(0 + id - 900 + 304) });
                        }
                        else if (item_type == Item.eItemType.Equip)
                        {
                            tempstr = UITextControl.Sprintf(MENU_SHOP_.GetMessage(133), new object[] { MENU_ITEMNAME_.GetMessage(0 + id) });
                        }

                        if (tempstr != string.Empty && tempstr.ToCharArray()[0] != '[')
                        {
                            tempstr = "[#000000]" + tempstr;
                        }

                        meswintext[1].Text = tempstr;
                    }
                    meswintext[1].SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
                    meswintext[1].SetAlignment(SpriteText.Alignment_Type.Center);
                    meswintext[1].transform.position = calcoffset(new Vector3(480f, 242f + langtextofsy, 13.8f));
                    meswintext[1].Hide(false);
                    break;

				// Same as GETABL_INFO except that the body uses message 134 instead of 133.
				case MESS_.GETABL_INFO2:
					meswintext[0].Text = "[#000000]" + MENU_SHOP_.GetMessage(132);
					meswintext[0].SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
					meswintext[0].SetAlignment(SpriteText.Alignment_Type.Center);
					meswintext[0].transform.position = calcoffset(new Vector3(480f, 186f + langtextofsy, 13.8f));
					meswintext[0].Hide(false);
					{
						ushort id = (ushort)Item.ItemParam.GetTypeItemIndex(Sh_Work.getAblItemID);

						Item.eItemType item_type = Item.ItemParam.GetItemType(Sh_Work.getAblItemID);

						string tempstr = string.Empty;
						if (item_type == Item.eItemType.Badge)
						{
							tempstr = UITextControl.Sprintf(MENU_SHOP_.GetMessage(134), new object[] { MENU_BDGNAME_.GetMessage(0 + id) });
						}
						else if (item_type == Item.eItemType.ExtraBadge)
						{
							tempstr = UITextControl.Sprintf(MENU_SHOP_.GetMessage(134), new object[] { MENU_BDGNAME_.GetMessage(0 + id - 900 + 304) });
						}
						else if (item_type == Item.eItemType.Equip)
						{
							tempstr = UITextControl.Sprintf(MENU_SHOP_.GetMessage(134), new object[] { MENU_ITEMNAME_.GetMessage(0 + id) });
						}

						if (tempstr != string.Empty && tempstr.ToCharArray()[0] != '[')
						{
							tempstr = "[#000000]" + tempstr;
						}

						meswintext[1].Text = tempstr;
					}
					meswintext[1].SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
					meswintext[1].SetAlignment(SpriteText.Alignment_Type.Center);
					meswintext[1].transform.position = calcoffset(new Vector3(480f, 242f + langtextofsy, 13.8f));
					meswintext[1].Hide(false);
					break;

                // Uses fixed system messages 264 and 265 with no formatting.
                case MESS_.ITEM_NOGTET:
                    meswintext[0].Text = "[#000000]" + MENU_SYSTEM_.GetMessage(264);
                    meswintext[0].SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
                    meswintext[0].SetAlignment(SpriteText.Alignment_Type.Center);
                    meswintext[0].transform.position = calcoffset(new Vector3(480f, 186f + langtextofsy, 13.8f));
                    meswintext[0].Hide(false);

                    {
                        string tempstr = MENU_SYSTEM_.GetMessage(265);
                        if (tempstr.ToCharArray()[0] != '[')
                        {
                            tempstr = "[#000000]" + tempstr;
                        }

                        meswintext[1].Text = tempstr;
                    }
                    meswintext[1].SetAnchor(SpriteText.Anchor_Pos.Upper_Center);
                    meswintext[1].SetAlignment(SpriteText.Alignment_Type.Center);
                    meswintext[1].transform.position = calcoffset(new Vector3(480f, 242f + langtextofsy, 13.8f));
                    meswintext[1].Hide(false);
                    break;

                default:
                    meswintext[0].Hide(true);
                    meswintext[1].Hide(true);
                    break;
            }

        }
    }

    private void messagewindowdraw()
    {
        if (messagewindowanimcount > 8f)
        {
            messagewindowanimcount = 8f;
        }

        if (messagewindowanimcount > 0f)
        {
            if (mIsMessageWin)
            {
                blackscreen_spr.SetColor(new Color(0.5f, 0.5f, 0.5f, fadeback[(int)messagewindowanimcount - 1]));
                blackscreen_spr.Hide(false);
            }
            else
            {
                blackscreen_spr.SetColor(new Color(0.5f, 0.5f, 0.5f, faderev[(int)messagewindowanimcount - 1]));
                blackscreen_spr.Hide(false);
            }

            if (messagewindowanimcount >= 8f)
            {
                if (!mIsMessageWin)
                {
                    blackscreen_spr.Hide(true);
                }
                else
                {
                    blackscreen_spr.SetColor(new Color(0.5f, 0.5f, 0.5f, 1));
                }
                messagewindowanimcount = 0f;
                mOnAnimation = false;
            }
            else
            {
                // Fractional counts truncate when used as the table index, so 1.5 still reads
                // entry 0.
                messagewindowanimcount += Time.deltaTime * 240f;
            }
        }
    }
}
