/*
 * Runs the later steps of a shop screen's state machine, one handler per step, with SeqSub_Chg
 * choosing which handler runs next. The steps cover raising a cast's ability count, level-up
 * unlocks, leaving the shop with a farewell line, buying an item through a yes/no window, and
 * showing a refusal message. Several of these steps end by clearing Sh_Work.modeTrg and returning
 * to Main_00. State is shared through Sh_Work and through the fields seqWait and
 * voicetimeoutcount, which each entry step resets before its paired waiting step reads them.
 */
using UnityEngine;

public partial class UIShopLayout : MonoBehaviour
{
    private void S_SeqMain_14()
    {
        // Entry step: it adds one to ablNow, arms a 10-unit input delay and shows the new count.
        // At 60 units per second the delay lasts about a sixth of a second.
        SoundManager.PlaySE(SoundManager.eSELabel.Menu_shop_ability);
        Sh_Work.cast.ablNow++;
        seqWait = 10f;
        SeqSub_Chg(SeqID.Main_15);
        // The text starts with a colour tag, so ablNow 3 and ablMax 5 display as "[#000000]3/5".
        castabltext.Text = "[#000000]" + Sh_Work.cast.ablNow + "/" + Sh_Work.cast.ablMax;
        castabltext.transform.position = calcoffset(new Vector3(266f, 200f, 15f));
        voicetimeoutcount = 0f;
    }

    private void S_SeqMain_15()
    {
        // While seqWait is positive, the step only counts it down and ignores touches.
        if (seqWait > 0f)
        {
            seqWait -= 60f * Time.deltaTime;
        }
        else if (mUITouch.isClickRect(calctouchoffset(new Rect(350f, 360f, 260f, 92f))))
        {
            // The step moves on only when isClickRect reports the button but isActiveRect no
            // longer does. While the button is still active, the else branch shows its pressed
            // frame instead.
            if (!mUITouch.isActiveRect(calctouchoffset(new Rect(350f, 360f, 260f, 92f))))
            {
                // The timeout grows only on frames that reach this branch. The step advances once
                // the voice has stopped or after 5 seconds of such frames.
                voicetimeoutcount += Time.deltaTime;
                if (!checkvoiceplaying() || voicetimeoutcount >= 5f)
                {
                    Sh_Work.ablOpenCnt++;
                    messagewindowclose();
                    SeqSub_Chg(SeqID.Main_12);
                    mUITouch.ResetState();
                }
            }
            else
            {
                // Button frames depend on language: the idle frame is 44 when isJP and 60
                // otherwise, and the pressed frame adds one, giving 45 or 61.
                regi_yes_spr.PlayAnim(((!isJP) ? 60 : 44) + 1);
            }
        }
        else
        {
            regi_yes_spr.PlayAnim(isJP ? 44 : 60);
        }
    }

    private void S_SeqMain_20()
    {
        // Shows the SELECT_ABL comment, opens message window 3 and starts voice type 2. It then
        // jumps straight to Main_22, because Main_21 does nothing.
        S_MessageTsk_Entry(Sh_Work.cast.id, Sh_Work.cast.fsgMesLv, SHOPMESS_.SELECT_ABL);
        Sh_Work.mesID = 3;
        messagewindowset();
        SoundManager.PlaySE(SoundManager.eSELabel.Menu_shop_ability);
        Sh_Work.SH_SetShopCastVoice(Sh_Work.cast.voiceType, 2);
        SeqSub_Chg(SeqID.Main_22);
    }

    private void S_SeqMain_21()
    {
    }

    private void S_SeqMain_22()
    {
        Sh_Work.cast.ablNow++;
        seqWait = 10f;
        SeqSub_Chg(SeqID.Main_23);
        castabltext.Text = "[#000000]" + Sh_Work.cast.ablNow + "/" + Sh_Work.cast.ablMax;
        // Unlike Main_14, the y position here adds langtextofsy, and the item info is refreshed as
        // well.
        castabltext.transform.position = calcoffset(new Vector3(266f, 200f + langtextofsy, 15f));
        S_ItemInfoUpdate();
        voicetimeoutcount = 0f;
    }

    private void S_SeqMain_23()
    {
        if (seqWait > 0f)
        {
            seqWait -= 60f * Time.deltaTime;
        }
        else if (mUITouch.isClickRect(calctouchoffset(new Rect(350f, 360f, 260f, 92f))))
        {
            if (!mUITouch.isActiveRect(calctouchoffset(new Rect(350f, 360f, 260f, 92f))))
            {
                voicetimeoutcount += Time.deltaTime;
                if (!checkvoiceplaying() || voicetimeoutcount >= 5f)
                {
                    // Dismissing the message resets touch and flick input, clears mesID, sets
                    // FLG_TEXT_UPDATE and clears modeTrg before going back to Main_00.
                    mUITouch.ResetState();
                    mUITouch.ResetFlick();
                    Sh_Work.mesID = 0;
                    Sh_Work.flg |= FLG_TEXT_UPDATE;
                    SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowclose);
                    messagewindowclose();
                    Sh_Work.modeTrg = 0;
                    SeqSub_Chg(SeqID.Main_00);
                }
            }
            else
            {
                regi_yes_spr.PlayAnim(((!isJP) ? 60 : 44) + 1);
            }
        }
        else
        {
            regi_yes_spr.PlayAnim(isJP ? 44 : 60);
        }
    }

    private void S_SeqMain_30()
    {
        seqWait = 10f;
        // The table is indexed with lvNow - 2, so lvNow must be at least 2. Entries of 980 or more
        // take the ability-slot branch; smaller entries add sale items instead.
        if (Sh_Work.cast.openEvtType[Sh_Work.cast.lvNow - 2] >= 980)
        {
            Sh_Work.cast.ablOpenLv++;
            Sh_Work.cast.ablMax = Sh_Work.SH_GetCastAblOpenNum_Max();
            // 9999 is the same value that S_Init gives addItemID as its reset state.
            Sh_Work.addItemID = 9999;
            castabltext.Text = "[#000000]" + Sh_Work.cast.ablNow + "/" + Sh_Work.cast.ablMax;
            castabltext.transform.position = calcoffset(new Vector3(266f, 200f + langtextofsy, 15f));
        }
        else
        {
            Sh_Work.SH_NewItemSaleListPlus();
            Sh_Work.saleLstMax = Sh_Work.SH_Cal_saleLstMax(Sh_Work.saleLstNum);
            // This uses integer division, so a saleLstMax of 11 gives 11/2 - 2 = 3. A saleLstMax
            // below 4 makes the result negative, and the ushort cast wraps it, so 2 becomes 65535.
            Sh_Work.sbarMaxID = (ushort)(Sh_Work.saleLstMax / 2 - 2);
            Sh_Work.sbarCntNum = Sh_Work.sbarMaxID;
            S_ListDataUpdate(Sh_Work.scrID);
        }
        Sh_Work.mesID = 1;
        messagewindowset();
        SoundManager.PlaySE(SoundManager.eSELabel.Menu_shop_lvup);
        SeqSub_Chg(SeqID.Main_31);
    }

    private void S_SeqMain_31()
    {
        if (seqWait > 0f)
        {
            seqWait -= 60f * Time.deltaTime;
        }
        else if (mUITouch.isClickRect(calctouchoffset(new Rect(350f, 360f, 260f, 92f))))
        {
            // Unlike Main_15 and Main_23, this step does not wait for the voice before dismissing.
            if (!mUITouch.isActiveRect(calctouchoffset(new Rect(350f, 360f, 260f, 92f))))
            {
                mUITouch.ResetState();
                mUITouch.ResetFlick();
                Sh_Work.mesID = 0;
                Sh_Work.flg |= FLG_TEXT_UPDATE;
                SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowclose);
                messagewindowclose();
                Sh_Work.modeTrg = 0;
                SeqSub_Chg(SeqID.Main_00);
            }
            else
            {
                regi_yes_spr.PlayAnim(((!isJP) ? 60 : 44) + 1);
            }
        }
        else
        {
            regi_yes_spr.PlayAnim(isJP ? 44 : 60);
        }
    }

    private void S_SeqMain_40()
    {
        // Flag bit 8 chooses which farewell line is shown: the one for a customer who bought
        // something, or the one for a customer who did not.
        if ((Sh_Work.flg & 8) != 0)
        {
            S_MessageTsk_Entry(Sh_Work.cast.id, Sh_Work.cast.fsgMesLv, SHOPMESS_.SHOPOUT_BUY);
        }
        else
        {
            S_MessageTsk_Entry(Sh_Work.cast.id, Sh_Work.cast.fsgMesLv, SHOPMESS_.SHOPOUT_NOT_BUY);
        }
        Sh_Work.SH_SetShopCastVoice(Sh_Work.cast.voiceType, 1);
        // The wait starts at zero, so Main_41 can fade out as soon as the voice ends.
        Sh_Work.wait = 0f;
        SeqSub_Chg(SeqID.Main_41);
        voicetimeoutcount = 0f;
    }

    private void S_SeqMain_41()
    {
        if (Sh_Work.wait > 0f)
        {
            Sh_Work.wait -= 60f * Time.deltaTime;
        }
        // This rectangle spans the whole 960 by 640 layout, so a tap anywhere clears the wait.
        if (mUITouch.isClickRect(calctouchoffset(new Rect(1f, 1f, 959f, 639f))) && !mUITouch.isActiveRect(calctouchoffset(new Rect(1f, 1f, 959f, 639f))))
        {
            mUITouch.ResetState();
            Sh_Work.wait = 0f;
        }
        // After the wait, the shop fades out once the voice stops or once the timeout reaches 5
        // seconds.
        if (Sh_Work.wait <= 0f)
        {
            if (!checkvoiceplaying())
            {
                SeqSub_Chg(SeqID.FadeOut);
            }
            else
            {
                voicetimeoutcount += Time.deltaTime;
                if (voicetimeoutcount >= 5f)
                {
                    SeqSub_Chg(SeqID.FadeOut);
                }
            }
        }
    }

    private void S_SeqMain_50()
    {
        // With flag bit 4 set, a purchase that passes SH_CheckGetItem completes without a confirm
        // window. Any failed check, with or without the flag, goes to the refusal step Main_60.
        if ((Sh_Work.flg & 4) != 0)
        {
            if (Sh_Work.SH_CheckGetItem(Sh_Work.lastPosID))
            {
                Sh_Work.SH_GetItem(Sh_Work.lastPosID);
                S_SaleItemBuy();
            }
            else
            {
                SeqSub_Chg(SeqID.Main_60);
            }
        }
        else if (Sh_Work.SH_CheckGetItem(Sh_Work.lastPosID))
        {
            SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowopen);
            buywindowset();
            SeqSub_Chg(SeqID.Main_51);
        }
        else
        {
            SeqSub_Chg(SeqID.Main_60);
        }
    }

    private void S_SeqMain_51()
    {
        // The yes button sits at x 510 and the no button at x 190. Both are checked on every
        // frame, yes first.
        if (mUITouch.isClickRect(calctouchoffset(new Rect(510f, 404f, 260f, 68f))))
        {
            if (!mUITouch.isActiveRect(calctouchoffset(new Rect(510f, 404f, 260f, 68f))))
            {
                mUITouch.ResetState();
                mUITouch.ResetFlick();
                // The item is taken as soon as yes is released, before Main_52 closes the window.
                Sh_Work.SH_GetItem(Sh_Work.lastPosID);
                SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
                Sh_Work.wait = 0f;
                SeqSub_Chg(SeqID.Main_52);
                // buyCur records the choice so that Main_52 knows which way to continue.
                Sh_Work.buyCur = true;
                regi_yes_spr.PlayAnim(isJP ? 44 : 60);
            }
            else
            {
                regi_yes_spr.PlayAnim(((!isJP) ? 60 : 44) + 1);
            }
        }
        else
        {
            regi_yes_spr.PlayAnim(isJP ? 44 : 60);
        }
        if (mUITouch.isClickRect(calctouchoffset(new Rect(190f, 404f, 260f, 68f))))
        {
            if (!mUITouch.isActiveRect(calctouchoffset(new Rect(190f, 404f, 260f, 68f))))
            {
                mUITouch.ResetState();
                mUITouch.ResetFlick();
                SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_return);
                Sh_Work.wait = 0f;
                SeqSub_Chg(SeqID.Main_52);
                Sh_Work.buyCur = false;
                // The no button uses idle frame 42 or 58, and its pressed frame adds one.
                regi_no_spr.PlayAnim(isJP ? 42 : 58);
            }
            else
            {
                regi_no_spr.PlayAnim(((!isJP) ? 58 : 42) + 1);
            }
        }
        else
        {
            regi_no_spr.PlayAnim(isJP ? 42 : 58);
        }
    }

    private void S_SeqMain_52()
    {
        // The early return keeps the window open until the wait runs out. Main_51 sets the wait to
        // zero, so the window closes on the next frame.
        if (Sh_Work.wait > 0f)
        {
            Sh_Work.wait -= 60f * Time.deltaTime;
            return;
        }
        SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowclose);
        buywindowclose();
        if (Sh_Work.buyCur)
        {
            // On the yes path, S_SaleItemBuy decides what happens next. Only the no path clears
            // modeTrg and returns to Main_00 here.
            S_SaleItemBuy();
        }
        else
        {
            Sh_Work.modeTrg = 0;
            SeqSub_Chg(SeqID.Main_00);
        }
    }

    private void S_SeqMain_60()
    {
        seqWait = 10f;
        // Message 4 goes with the prohibition sound and is shown when SH_CheckGetItem fails.
        Sh_Work.mesID = 4;
        messagewindowset();
        SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_kinshi);
        SeqSub_Chg(SeqID.Main_61);
    }

    private void S_SeqMain_61()
    {
        if (seqWait > 0f)
        {
            seqWait -= 60f * Time.deltaTime;
        }
        else if (mUITouch.isClickRect(calctouchoffset(new Rect(350f, 360f, 260f, 92f))))
        {
            if (!mUITouch.isActiveRect(calctouchoffset(new Rect(350f, 360f, 260f, 92f))))
            {
                mUITouch.ResetState();
                mUITouch.ResetFlick();
                Sh_Work.mesID = 0;
                Sh_Work.flg |= FLG_TEXT_UPDATE;
                SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowclose);
                messagewindowclose();
                Sh_Work.modeTrg = 0;
                SeqSub_Chg(SeqID.Main_00);
            }
            else
            {
                regi_yes_spr.PlayAnim(((!isJP) ? 60 : 44) + 1);
            }
        }
        else
        {
            regi_yes_spr.PlayAnim(isJP ? 44 : 60);
        }
    }

    private void S_SeqFadeOut()
    {
        Sh_Work.flg |= 4096;
        Sh_Work.modeTrg = 1;
        // A result of -1 gives exit_mode 1. Any other result becomes the new ShopID with exit_mode
        // 2. For example, a result of 3 sets ShopID to shop type 3.
        short num = Sh_Work.SH_DepartInChk((ushort)param.ShopID);
        if (num == -1)
        {
            Sh_Work.exit_mode = 1;
        }
        else
        {
            param.ShopID = (PlayerParam.eShopType)num;
            Sh_Work.exit_mode = 2;
        }
        mExitFlg = true;
    }

    public void S_Init()
    {
        seqWait = 0f;
        // Clears the whole work area and sets mode and modeTrg to 1 before the shop-entry comment
        // is shown.
        Sh_Work.flg = 0;
        Sh_Work.wait = 0f;
        Sh_Work.mode = 1;
        Sh_Work.modeTrg = 1;
        Sh_Work.exit_mode = 0;
        Sh_Work.movPos = Vector2.zero;
        Sh_Work.textTab = 0;
        Sh_Work.mesID = 0;
        // Both item IDs start at 9999, the same value S_SeqMain_30 writes to addItemID.
        Sh_Work.getAblItemID = 9999;
        Sh_Work.addItemID = 9999;
        Sh_Work.SH_LoadGlobalData();
        Sh_Work.lastPosID = 0;
        Sh_Work.lastLstID = 0;
        Sh_Work.scrID = 0;
        Sh_Work.scrID_old = 0;
        Sh_Work.usedMoney = 0u;
        Sh_Work.icon = 0;
        Sh_Work.iconCnt = 0;
        Sh_Work.ablOpenCnt = 0;
        Sh_Work.buyBtn[0] = 0;
        Sh_Work.buyBtn[1] = 0;
        Sh_Work.buyCur = false;
        S_MessageTsk_Entry(Sh_Work.cast.id, Sh_Work.cast.fsgMesLv, SHOPMESS_.SHOPIN);
    }

    public void S_MessageTsk_Entry(ushort icastID, ushort imesLv, SHOPMESS_ ishpMes)
    {
        // Each cast spans 21 entries and each message level spans 7, offset from 135. For example,
        // cast 2, level 1 and message 3 give 135 + 42 + 7 + 3 = 187. Results above 65535 wrap in
        // the ushort cast.
        ushort mes_index = (ushort)(135 + icastID * 21 + imesLv * 7 + (int)ishpMes);
        castcommenttext.Text = "[#000000]" + MENU_SHOP_.GetMessage(mes_index);
        castcommenttext.Hide(false);
    }

    private int getbravemax(int ibrave, int ilvmax)
    {
        // The result is capped at 999 with no lower bound, so brave 995 with level max 10 gives
        // 1004, which is cut to 999.
        int num = ibrave + ilvmax - 1;
        if (num > 999)
        {
            num = 999;
        }
        return num;
    }
}
