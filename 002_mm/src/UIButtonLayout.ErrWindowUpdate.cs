/*
 * Drives the item and equipment menu each frame: Update forwards touch input to one handler group
 * at a time, then redraws every element and animates the selection cursor. Input goes to the error
 * window, the help window, or the normal menu handlers, in that order of priority. Opening or
 * closing the error window sets mOnAnimation, which makes Update skip all input handling. When
 * mExitFlag is raised, Update starts a white fade once and stops further input by clearing
 * mMainFlag.
 */
using UnityEngine;

public partial class UIButtonLayout : MonoBehaviour
{
    private void errWindowOpen()
    {
        // Resets the shared window animation counter and sets mOnAnimation, so Update ignores
        // input while the window opens.
        mIsErrWinopn = true;
        helpwindowanimcount = 1.0f;
        mOnAnimation = true;

        errmessage.gameObject.active = true;
        // Each errText value selects two consecutive messages, joined by a blank line. For
        // example, errText 1 reads 216 and 217, and errText 2 reads 218 and 219.
        string message_ = (MENU_SYSTEM_.GetMessage(216 + ((Me_Work.errText - 1) * 2)) + "\n\n") + MENU_SYSTEM_.GetMessage(217 + ((Me_Work.errText - 1) * 2));
        // Indexing [0] cannot fail, because the string always contains at least the "\n\n"
        // separator. Text that does not already start with '[' gets a bracketed color tag added in
        // front.
        if (message_.ToCharArray()[0] != '[')
        {
            message_ = "[" + "#1C1C1C" + "]" + message_;
        }

        errmessage.Text = message_;
        errmessage.Hide(false);

        errwindowspr.gameObject.active = true;
        errwindowspr.Hide(false);

        errwinbtnspr.gameObject.active = true;
        errwinbtnspr.PlayAnim(0x42);
        errwinbtnspr.Hide(false);
        SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowopen);
    }

    private void errWindowClose()
    {
        mIsErrWinopn = false;
        helpwindowanimcount = 1.0f;
        mOnAnimation = true;

        errwindowspr.Hide(true);
        errwindowspr.gameObject.active = false;

        errwinbtnspr.Hide(true);
        errwinbtnspr.gameObject.active = false;

        errmessage.Hide(true);
        errmessage.gameObject.active = false;
    }

    private void errwindowfunc()
    {
        // The close button's rectangle is adjusted by calctouchoffset before the hit test, so the
        // test uses adjusted rather than raw layout coordinates.
        Rect touchbtn = calctouchoffset(new Rect(350, 360, 260, 68));
        if (mUITouch.isClickRect(touchbtn))
        {
            // The window closes only when isClickRect holds and isActiveRect does not. While the
            // touch stays active, the button shows animation 0x43 and the window stays open.
            if (!mUITouch.isActiveRect(touchbtn))
            {
                SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowclose);
                errwinbtnspr.PlayAnim(0x42);
                errWindowClose();
                // Touch state is reset after closing.
                mUITouch.ResetState();
            }
            else
            {
                errwinbtnspr.PlayAnim(0x43);
            }
        }
        else
        {
            errwinbtnspr.PlayAnim(0x42);
        }
    }

    private void cursoranim()
    {
        float offsetX;
        float offsetY;
        // Produces a triangle wave over a 0.4 second cycle. The offset rises from 0 to 8 at 0.2
        // seconds, then falls back to 0. For example, a count of 0.1 gives 4, and a count of 0.3
        // gives back = 0.1, which also gives 4.
        if (cursoranimcount >= 0.2f)
        {
            float back = 0.2f - (cursoranimcount - 0.2f);
            offsetX = 8f * (back / 0.2f);
            offsetY = 8f * (back / 0.2f);
        }
        else
        {
            offsetX = 8f * (cursoranimcount / 0.2f);
            offsetY = 8f * (cursoranimcount / 0.2f);
        }
        // Each corner sprite moves outward along its own diagonal by the same offset, which makes
        // the cursor pulse.
        CursorSpr[0].SetOffset(new Vector3(-offsetX, offsetY, 0f));
        CursorSpr[1].SetOffset(new Vector3(offsetX, offsetY, 0f));
        CursorSpr[2].SetOffset(new Vector3(-offsetX, -offsetY, 0f));
        CursorSpr[3].SetOffset(new Vector3(offsetX, -offsetY, 0f));
        // The partner cursor corners pulse only after the game is cleared and a partner exists.
        if (GameClearFlag && (param.Neku.Partner != PlayerParam.ePartnerType.None))
        {
            PselCursorSpr[0].SetOffset(new Vector3(-offsetX, offsetY, 0f));
            PselCursorSpr[1].SetOffset(new Vector3(offsetX, offsetY, 0f));
            PselCursorSpr[2].SetOffset(new Vector3(-offsetX, -offsetY, 0f));
            PselCursorSpr[3].SetOffset(new Vector3(offsetX, -offsetY, 0f));
        }
        cursoranimcount += Time.deltaTime;
        if (cursoranimcount > 0.4f)
        {
            // Subtracting the period, instead of setting the count to zero, keeps leftover frame
            // time so the cycle doesn't drift.
            cursoranimcount -= 0.4f;
        }
    }

    private void setcursorpos(Vector3 ipos)
    {
        // Corners are inset by 2 and placed 70 units apart horizontally. The vertical spacing is
        // 76, or 70 when isSetUseCursor is true.
        CursorSpr[0].transform.position = calcoffset(new Vector3(ipos.x + 2, ipos.y + 2, ipos.z));
        CursorSpr[1].transform.position = calcoffset(new Vector3((ipos.x + 70) + 2, ipos.y + 2, ipos.z));
        if (!isSetUseCursor)
        {
            CursorSpr[2].transform.position = calcoffset(new Vector3(ipos.x + 2, (ipos.y + 76) + 2, ipos.z));
            CursorSpr[3].transform.position = calcoffset(new Vector3((ipos.x + 70) + 2, (ipos.y + 76) + 2, ipos.z));
        }
        else
        {
            CursorSpr[2].transform.position = calcoffset(new Vector3(ipos.x + 2, (ipos.y + 70) + 2, ipos.z));
            CursorSpr[3].transform.position = calcoffset(new Vector3((ipos.x + 70) + 2, (ipos.y + 70) + 2, ipos.z));
        }
        for (int i = 0; i < 4; i++)
        {
            CursorSpr[i].Hide(false);
        }
    }

    private void Update()
    {
        if (mMainFlag)
        {
            mUITouch.Update();

            // The menu BGM starts only once a request is pending and nothing is playing. The flag
            // is cleared first so the request fires once.
            if (Me_Work.bgmrequest && !SoundManager.IsPlayBGM())
            {
                Me_Work.bgmrequest = false;
                SoundManager.PlayBGM((SoundManager.eBGMLabel)(int)MiscParam.GetMiscParam.menuBGM);
            }

            if (!mOnAnimation)
            {
                if (!mIsHelpWinOpen && !mIsErrWinopn)
                {
                    // Each handler is blocked while a conflicting drag, an open sort menu, or a
                    // detail slide is in progress, so only one gesture changes the layout at a
                    // time.
                    if (!mItemOnDrugging && !mSetBoxOnDrugging && (mSortSelected == -1) && !mItemListDrugf)
                    {
                        PlayerIconFunc();
                        PartnerSelFunc();
                    }
                    if ((mSortSelected == -1) && !mSetBoxOnDrugging && (mDetailXofs == 0f))
                    {
                        itemlistfunc();
                    }
                    // mItemListTop % 102 < 1 holds only when the list sits within 1 unit of a
                    // multiple of 102. This keeps sorting and detail input out while the list
                    // scrolls between positions.
                    if ((!mItemOnDrugging && !mSetBoxOnDrugging && !mItemListDrugf) && ((mDetailXofs == 0f) && ((mItemListTop % 102f) < 1f)))
                    {
                        sortbtnfunc();
                    }
                    if ((mSortSelected == -1) && !mItemOnDrugging && !mItemListDrugf && (mDetailXofs == 0f))
                    {
                        setboxfunc();
                    }
                    if ((mSortSelected == -1) && !mItemOnDrugging && !mSetBoxOnDrugging && !mItemListDrugf && ((mItemListTop % 102f) < 1f))
                    {
                        detailfunc();
                    }
                }
                else if (mIsHelpWinOpen)
                {
                    helpwindowfunc();
                }
                else if (mIsErrWinopn)
                {
                    errwindowfunc();
                }
            }
        }

        // Drawing and animation run every frame, even when mMainFlag is false, so the screen keeps
        // updating during the exit fade.
        backbuttonfuncanddraw();
        PlayerIconAnimation();
        itemdraw();
        sortbtndraw();
        detaildraw();
        arrowdraw();
        touchiconanim();
        helpwindowdraw();
        cursoranim();
        if (isSetUseCursor)
        {
            for (int i = 0; i < 4; i++)
            {
                if (mIsPartner)
                {
                    // On the partner view, the cursor is visible only when SetCursorBank matches
                    // the partner's enum value. Otherwise it is visible only when the bank is 0.
                    if (SetCursorBank == ((int)param.Neku.Partner))
                    {
                        CursorSpr[i].Hide(false);
                        continue;
                    }
                    CursorSpr[i].Hide(true);
                }
                else
                {
                    if (SetCursorBank == 0)
                    {
                        CursorSpr[i].Hide(false);
                        continue;
                    }
                    CursorSpr[i].Hide(true);
                }
            }
        }
        if (mExitFlag)
        {
            Global.CameraFade.StartFade(new Color(1f, 1f, 1f, 1f), 0.2f, new CameraFade.FadeEndDelegate(FadeOutDelegate));
            // Clearing the flag right after StartFade makes the fade start once. Clearing
            // mMainFlag stops all input handling until FadeOutDelegate runs.
            mExitFlag = false;

            mMainFlag = false;
        }
    }

    void Awake()
    {
        Global.SetTargetFPS();
    }

    // SpriteTextInstantiate
    private SpriteText getInstantiate()
    {
        // Only Japanese uses texttexturebase. Every other language, including any value not tested
        // here, falls through to texttexturebaseE.
        if (Global.LanguageType == Global.eLanguageType.JA)
        {
            return Instantiate(texttexturebase) as SpriteText;
        }
        // français
        else if (Global.LanguageType == Global.eLanguageType.EN)
        {
            return Instantiate(texttexturebaseE) as SpriteText;
        }
        // Italiano
        else if (Global.LanguageType == Global.eLanguageType.EN)
        {
            return Instantiate(texttexturebaseE) as SpriteText;
        }
        // Deutsch
        else if (Global.LanguageType == Global.eLanguageType.EN)
        {
            return Instantiate(texttexturebaseE) as SpriteText;
        }
        // Español
        else if (Global.LanguageType == Global.eLanguageType.EN)
        {
            return Instantiate(texttexturebaseE) as SpriteText;
        }
        return Instantiate(texttexturebaseE) as SpriteText;
    }

    PackedSprite ChangeMat(PackedSprite inspr)
    {
        // Returns the given sprite unchanged.
        return inspr;
    }
}
