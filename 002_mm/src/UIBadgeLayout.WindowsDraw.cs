/*
 * Runs the modal windows and slot display of the badge layout screen: an error window, a sort
 * window, deck-select and selection dimming, per-slot arrows, experience plates and set badges,
 * and the header buttons. Each window has an opener that raises its open flag, sets mOnAnimation
 * and starts its counter at 1.0. A per-frame handler reads touches and lowers the flag, and a draw
 * method fades blackscreen_spr in or out through the fadeback or faderev tables. All fade draws
 * share blackscreen_spr and mOnAnimation, and each clears mOnAnimation when its own counter
 * finishes. Screen positions pass through calcoffset, and touch rectangles pass through
 * calctouchoffset.
 */
using System;
using UnityEngine;
using ICSharpCode.SharpZipLib.GZip;

public partial class UIBadgeLayout : MonoBehaviour
{
  	//エラーウィンドウフェード処理
	void errwintextset()
	{
		// A counter of 1.0 makes errwindowdraw read fade table index 0 on its first frame. A
		// counter of 0 would leave the draw idle.
		errwindowanimcount = 1.0f;
		mIsErrWinOpen = true;
		mOnAnimation = true;
		string errstr;
		// This text stays only when textMode matches none of the cases below.
		errstr = "[#1C1C1C]ERROR!!";
        switch (Mb_Work.textMode)
        {
          case TEXT_.ERROR_MONEY_MAX:
            errstr = MENU_SYSTEM_.GetMessage(237);
			break;
          case TEXT_.ERROR_NOT_SELL:
            errstr = MENU_SYSTEM_.GetMessage(229);
			break;
          case TEXT_.ERROR_NOT_SETBDG_P:
            errstr = MENU_SYSTEM_.GetMessage(232);
			break;
          case TEXT_.ERROR_NOT_SETBDG_S:
            errstr = MENU_SYSTEM_.GetMessage(233);
			break;
          case TEXT_.ERROR_NOT_SETBDG_A:
            errstr = MENU_SYSTEM_.GetMessage(234);
			break;
          case TEXT_.ERROR_NOT_SETBDG_B:
            errstr = MENU_SYSTEM_.GetMessage(235);
			break;
          case TEXT_.ERROR_NOT_SETBDG_C:
            errstr = MENU_SYSTEM_.GetMessage(236);
			break;
    		case TEXT_.ERROR_STKBDG_MAX:
            // A count of exactly 1 picks message 231, and any other count picks 230. Both are
            // formatted with the same count.
            if (Mb_Work.overBdgNum == 1)
            {
              errstr = UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(231), Mb_Work.overBdgNum);
            }
            else
            {
              errstr = UITextControl.Sprintf(MENU_SYSTEM_.GetMessage(230), Mb_Work.overBdgNum);
            }
				break;
    		default:
				break;
		}
        // This check needs a non-empty message. It adds the dark colour tag only when the text
        // does not already open with a tag.
        if (errstr.ToCharArray()[0] != '[')
        {
          errstr = "[#1C1C1C]" + errstr;
        }
		reginametext.Text = errstr;
		// The text, the yes button and the frame share z values near 13.8 to 13.98. The yes button
		// is placed at (350,360), which is the same rectangle errwindowfunc tests for touches.
		reginametext.transform.position = this.calcoffset( new Vector3( 480.0f, 224+mTextYoffset, 13.8f ) );
    	regi_yes_spr.transform.position = this.calcoffset( new Vector3( 350.0f, 360.0f, 13.8f ) );
    	errwin_spr.transform.position = this.calcoffset( new Vector3( 158.0f, 166.0f, 13.98f ) );

    	errwin_spr.PlayAnim(3);
		SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowopen);
	}

	//エラーウィンドウフェード処理
	void errwindowfunc()
	{
		// The pattern repeats for every button here. While both isClickRect and isActiveRect hold,
		// the pressed frame is shown. The action fires only when isClickRect holds and
		// isActiveRect no longer does.
		if(mUITouch.isClickRect(this.calctouchoffset(new Rect(350.0f, 360.0f, 260.0f, 68.0f))))
		{
    			if(!mUITouch.isActiveRect(this.calctouchoffset(new Rect(350.0f, 360.0f, 260.0f, 68.0f))))
			{
				SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
				// Lowering the flag and restarting the counter at 1.0 makes errwindowdraw run the
				// fade-out, through faderev, on the following frames.
				mIsErrWinOpen = false;
				mOnAnimation = true;
				errwindowanimcount = 1.0f;
	                	mUITouch.ResetState();

        			regi_yes_spr.PlayAnim( isJP ? 12 : 18 );
			}
			else
			{
        			regi_yes_spr.PlayAnim( isJP ? 13 : 19 );
			}
		}
		else
		{
        		regi_yes_spr.PlayAnim( isJP ? 12 : 18 );
		}

		// Visibility follows the flag after the touch test, so a close hides the window in the
		// same frame the button is released.
		if( this.mIsErrWinOpen )
		{
        		regi_yes_spr.Hide( false );
    			errwin_spr.Hide(false);
    			reginametext.Hide( false );
		}
		else
		{
        		regi_yes_spr.Hide( true );
    			errwin_spr.Hide(true);
    			reginametext.Hide( true );
		}

	}

	//ソートウィンドウフェード処理
	void sortwintextset()
	{
		// The sort window shares blackscreen_spr with the other windows. Its fade is driven by
		// sortwindowanimcount in sortwindowdraw.
		sortwindowanimcount = 1.0f;
		mIsSortWinOpen = true;
		mOnAnimation = true;
    	sortwin_spr.PlayAnim(0);
    	sortwin_spr.transform.position = this.calcoffset( new Vector3( 222.0f, 68.0f, 13.98f ) );
		// reginametext also serves as the error window text, so opening this window overwrites it
		// with the white-tagged sort title.
		reginametext.Text = "[#FFFFFF]" + MENU_SYSTEM_.GetMessage(251);
		reginametext.transform.position = this.calcoffset( new Vector3( 428.0f, 84+mTextYoffset, 13.8f ) );
        // Each of the four rows gets its highlighted frame only when its sort type is the current
        // one. None and any unlisted value both highlight the fourth row.
        switch (param.Neku.BadgeSortMode)
        {
          case PlayerParam.eBadgeSortType.Number:
            this.sortnum_spr.PlayAnim( isJP ? 2 : 23 );
            this.sortpsy_spr.PlayAnim( isJP ? 3 : bsize );
            this.sortuse_spr.PlayAnim( isJP ? 5 : lnofsx );
            this.sortget_spr.PlayAnim( isJP ? 7 : 20 );
            break;
          case PlayerParam.eBadgeSortType.Psychic:
            this.sortnum_spr.PlayAnim( isJP ? 1 : 22 );
            this.sortpsy_spr.PlayAnim( isJP ? 4 : 25 );
            this.sortuse_spr.PlayAnim( isJP ? 5 : lnofsx );
            this.sortget_spr.PlayAnim( isJP ? 7 : 20 );
            break;
          case PlayerParam.eBadgeSortType.BattleCount:
            this.sortnum_spr.PlayAnim( isJP ? 1 : 22 );
            this.sortpsy_spr.PlayAnim( isJP ? 3 : bsize );
            this.sortuse_spr.PlayAnim( isJP ? 6 : 27 );
            this.sortget_spr.PlayAnim( isJP ? 7 : 20 );
            break;
          case PlayerParam.eBadgeSortType.None:
          default:
            this.sortnum_spr.PlayAnim( isJP ? 1 : 22 );
            this.sortpsy_spr.PlayAnim( isJP ? 3 : bsize );
            this.sortuse_spr.PlayAnim( isJP ? 5 : lnofsx );
            this.sortget_spr.PlayAnim( isJP ? 8 : 21 );
            break;
        }
		SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowopen);
	}

	//ソートウィンドウフェード処理
	void sortwindowfunc()
	{
		// The four sort rows are 492 by 104 at x 234, and their tops are 106 apart (136, 242, 348,
		// 454). This first row selects Number.
		if(mUITouch.isClickRect(this.calctouchoffset(new Rect(234.0f, 136.0f, 492.0f, 104.0f)))) {
    			// While this row is held, the row sprites preview it as selected. When it is
    			// already the current mode, the sprites set by sortwintextset already show this.
    			if (param.Neku.BadgeSortMode != PlayerParam.eBadgeSortType.Number) {
            			this.sortnum_spr.PlayAnim( isJP ? 2 : 23 );
            			this.sortpsy_spr.PlayAnim( isJP ? 3 : bsize );
            			this.sortuse_spr.PlayAnim( isJP ? 5 : lnofsx );
            			this.sortget_spr.PlayAnim( isJP ? 7 : 20 );
			}
			// On release the mode is stored in param.Neku and both badge lists (0 and 1) are
			// re-sorted. Then the window starts its fade-out.
			if(!mUITouch.isActiveRect(this.calctouchoffset(new Rect(234.0f, 136.0f, 492.0f, 104.0f)))) {
        			param.Neku.BadgeSortMode = PlayerParam.eBadgeSortType.Number;
				SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
                		Mb_Work.MB_BadgeDataSort( 0, PlayerParam.eBadgeSortType.Number );
                		Mb_Work.MB_BadgeDataSort( 1, PlayerParam.eBadgeSortType.Number );

	                	mUITouch.ResetState();
				mIsSortWinOpen = false;
				mOnAnimation = true;
				sortwindowanimcount = 1.0f;
                		// When isSetUseCursor is false, the list scroll and selection return to
                		// the top. The selected badge becomes the first entry of stkLst when
                		// Mb_Work.mode is 0, or of mstLst otherwise, because the sort may have
                		// moved the badge that was selected.
                		if (!isSetUseCursor) {
                    			mItemListTop = 0;
                    			mItemSelNo = 0;
                    			SetCursorMode = Mb_Work.mode;
                    			if (Mb_Work.mode == 0) {
                        			Mb_Work.selBdg.Copy( Mb_Work.stkLst[0] );
                    			} else {
                        			Mb_Work.selBdg.Copy( Mb_Work.mstLst[0] );
                    			}
                		}

			}
		}

		// Second row, Psychic. It follows the same preview, sort and reset steps as the Number
		// row.
		if(mUITouch.isClickRect(this.calctouchoffset(new Rect(234.0f, 242.0f, 492.0f, 104.0f)))) {
    			if (param.Neku.BadgeSortMode != PlayerParam.eBadgeSortType.Psychic) {
            			this.sortnum_spr.PlayAnim( isJP ? 1 : 22 );
            			this.sortpsy_spr.PlayAnim( isJP ? 4 : 25 );
            			this.sortuse_spr.PlayAnim( isJP ? 5 : lnofsx );
            			this.sortget_spr.PlayAnim( isJP ? 7 : 20 );
			}
			if(!mUITouch.isActiveRect(this.calctouchoffset(new Rect(234.0f, 242.0f, 492.0f, 104.0f)))) {
        			param.Neku.BadgeSortMode = PlayerParam.eBadgeSortType.Psychic;
				SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
                		Mb_Work.MB_BadgeDataSort( 0, PlayerParam.eBadgeSortType.Psychic );
                		Mb_Work.MB_BadgeDataSort( 1, PlayerParam.eBadgeSortType.Psychic );

	                	mUITouch.ResetState();
				mIsSortWinOpen = false;
				mOnAnimation = true;
				sortwindowanimcount = 1.0f;
                		if (!isSetUseCursor) {
                    			mItemListTop = 0;
                    			mItemSelNo = 0;
                    			SetCursorMode = Mb_Work.mode;
                    			if (Mb_Work.mode == 0) {
                        			Mb_Work.selBdg.Copy( Mb_Work.stkLst[0] );
                    			} else {
                        			Mb_Work.selBdg.Copy( Mb_Work.mstLst[0] );
                    			}
                		}

			}
		}

		// Third row, BattleCount. The third sprite, sortuse_spr, takes the highlight here.
		if(mUITouch.isClickRect(this.calctouchoffset(new Rect(234.0f, 348.0f, 492.0f, 104.0f)))) {
    			if (param.Neku.BadgeSortMode != PlayerParam.eBadgeSortType.BattleCount) {
            			this.sortnum_spr.PlayAnim( isJP ? 1 : 22 );
            			this.sortpsy_spr.PlayAnim( isJP ? 3 : bsize );
            			this.sortuse_spr.PlayAnim( isJP ? 6 : 27 );
            			this.sortget_spr.PlayAnim( isJP ? 7 : 20 );
			}
			if(!mUITouch.isActiveRect(this.calctouchoffset(new Rect(234.0f, 348.0f, 492.0f, 104.0f)))) {
        			param.Neku.BadgeSortMode = PlayerParam.eBadgeSortType.BattleCount;
				SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
                		Mb_Work.MB_BadgeDataSort( 0, PlayerParam.eBadgeSortType.BattleCount );
                		Mb_Work.MB_BadgeDataSort( 1, PlayerParam.eBadgeSortType.BattleCount );

	                	mUITouch.ResetState();
				mIsSortWinOpen = false;
				mOnAnimation = true;
				sortwindowanimcount = 1.0f;
                		if (!isSetUseCursor) {
                    			mItemListTop = 0;
                    			mItemSelNo = 0;
                    			SetCursorMode = Mb_Work.mode;
                    			if (Mb_Work.mode == 0) {
                        			Mb_Work.selBdg.Copy( Mb_Work.stkLst[0] );
                    			} else {
                        			Mb_Work.selBdg.Copy( Mb_Work.mstLst[0] );
                    			}
                		}

			}
		}

		// Fourth row, None. It highlights sortget_spr and re-sorts both lists with None.
		if(mUITouch.isClickRect(this.calctouchoffset(new Rect(234.0f, 454.0f, 492.0f, 104.0f)))) {
    			if (param.Neku.BadgeSortMode != PlayerParam.eBadgeSortType.None) {
            			this.sortnum_spr.PlayAnim( isJP ? 1 : 22 );
            			this.sortpsy_spr.PlayAnim( isJP ? 3 : bsize );
            			this.sortuse_spr.PlayAnim( isJP ? 5 : lnofsx );
            			this.sortget_spr.PlayAnim( isJP ? 8 : 21 );
			}
			if(!mUITouch.isActiveRect(this.calctouchoffset(new Rect(234.0f, 454.0f, 492.0f, 104.0f)))) {
        			param.Neku.BadgeSortMode = PlayerParam.eBadgeSortType.None;
				SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
                		Mb_Work.MB_BadgeDataSort( 0, PlayerParam.eBadgeSortType.None );
                		Mb_Work.MB_BadgeDataSort( 1, PlayerParam.eBadgeSortType.None );

	                	mUITouch.ResetState();
				mIsSortWinOpen = false;
				mOnAnimation = true;
				sortwindowanimcount = 1.0f;
                		if (!isSetUseCursor) {
                    			mItemListTop = 0;
                    			mItemSelNo = 0;
                    			SetCursorMode = Mb_Work.mode;
                    			if (Mb_Work.mode == 0) {
                        			Mb_Work.selBdg.Copy( Mb_Work.stkLst[0] );
                    			} else {
                        			Mb_Work.selBdg.Copy( Mb_Work.mstLst[0] );
                    			}
                		}

			}
		}

		// The back button in the window's top right closes the window without changing
		// BadgeSortMode or re-sorting.
		if(mUITouch.isClickRect(this.calctouchoffset(new Rect(636.0f,  76.0f,  92.0f,  52.0f)))) {
    			if (!mUITouch.isActiveRect(this.calctouchoffset(new Rect(636.0f,  76.0f,  92.0f,  52.0f)))) {
        			this.sortback_spr.PlayAnim( 14 );
				SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowclose);
				mIsSortWinOpen = false;
				mOnAnimation = true;
				sortwindowanimcount = 1.0f;

	                	mUITouch.ResetState();
			}
			else
			{
        			this.sortback_spr.PlayAnim( 15 );
			}
		}
		else
		{
        		this.sortback_spr.PlayAnim( 14 );
		}

		// Visibility is applied after every touch test, so a closing row or back press hides all
		// seven sort sprites in the same frame.
		if( this.mIsSortWinOpen )
		{
        		sortwin_spr.Hide( false );
    			reginametext.Hide(false);
        		sortback_spr.Hide( false );
        		sortnum_spr.Hide( false );
        		sortpsy_spr.Hide( false );
        		sortuse_spr.Hide( false );
        		sortget_spr.Hide( false );
		}
		else
		{
        		sortwin_spr.Hide( true );
    			reginametext.Hide(true);
        		sortback_spr.Hide( true );
        		sortnum_spr.Hide( true );
        		sortpsy_spr.Hide( true );
        		sortuse_spr.Hide( true );
        		sortget_spr.Hide( true );
		}
	}

//ArrowIcon
//Setを可能にするIcon
//ArrowIcon
void arrowdraw()
{
	// A selected id of 0xFFFF takes the else branch, which hides all six arrows and their cursor
	// pairs.
	if (Mb_Work.selBdg.id != 0xFFFF)
   	{
	   	// Only slots below expMax are candidates. For each one, MB_BadgeClassLimitCheck decides
	   	// whether the selected badge may be set there.
	   	for( int i = 0; i < Mb_Work.expMax ; i ++)
		{
         		if (Mb_Work.MB_BadgeClassLimitCheck((ushort)i))
         		{
    				arrowicon_spr[i].Hide( false );
	                	this.arrowicon_spr[i].SetColor( new Color( 1.0f, 1.0f, 1.0f, animalpha ) );
                    			// Each slot i owns two cursor sprites, at i and i+6, so
                    			// arrowCursorspr needs at least twelve entries. Only the second
                    			// one, and the arrow, take the blinking alpha.
                    			this.arrowCursorspr[i].gameObject.active = true;
                    			this.arrowCursorspr[i+6].gameObject.active = true;
	                	this.arrowCursorspr[i+6].SetColor( new Color( 1.0f, 1.0f, 1.0f, animalpha ) );
            		}
            		else
            		{
    				arrowicon_spr[i].Hide( true );
                    			this.arrowCursorspr[i].gameObject.active = false;
                    			this.arrowCursorspr[i+6].gameObject.active = false;
            		}
        	}
        	// Slots from expMax up to 5 are always hidden, whatever the check would return.
        	for ( int i = Mb_Work.expMax; i < 6 ; i ++)
        	{
    			arrowicon_spr[i].Hide( true );
                		this.arrowCursorspr[i].gameObject.active = false;
                		this.arrowCursorspr[i+6].gameObject.active = false;
        	}
    	}
    	else
    	{
        	for ( int i = 0; i < 6 ; i ++)
        	{
    			arrowicon_spr[i].Hide( true );
                		this.arrowCursorspr[i].gameObject.active = false;
                		this.arrowCursorspr[i+6].gameObject.active = false;
        	}
    	}

	//Icon点滅
	this.animcount += UnityEngine.Time.deltaTime;
    	// animcount wraps every second. The alpha formula then gives 0 at 0 s, alphamax at 0.5 s
    	// and alphamax times about 0.707 at 0.25 s. Because it is computed after the sprites are
    	// coloured, each frame shows the previous frame's alpha.
    	if( this.animcount >= 1.0f )
    	{
        		this.animcount = 0.0f;
    	}
    	//点滅中 animalphaの範囲内で
    	this.animalpha = alphamax * Mathf.Sin( 3.14159265f * ( this.animcount / 1.0f ) );

}

//Expマーク表示
	void expnumdraw()
	{
		// Unlocked slots, 0 to expMax-1, get the slot number frame (isJP ? 10 : 19) + i. For
		// example, slot 2 in Japanese is frame 12.
		for ( int i = 0; i < Mb_Work.expMax ; i ++)
		{
			this.expnum_spr[i].transform.position = this.calcoffset( new Vector3( expnumposx[i], expnumposy, 14.1f ) );
    			this.expnum_spr[i].PlayAnim((isJP ? 10 : 19) + i);
			this.expnum_spr[i].Hide(false);
        		// A sub plate is shown only for a slot that holds a badge of slot type Sub or
        		// Always. Any other type, or an id of 0xFFFF, hides it.
        		if (Mb_Work.setLst[Mb_Work.deck,i].id != 0xFFFF)
            		{
                		if( Mb_Work.setLst[Mb_Work.deck,i].sc == PlayerParam.eBadgeSlotType.Sub )
                		{
                    			this.subplate_spr[i].transform.position = this.calcoffset( new Vector3( subplateposx[i], subplateposy, 14.1f ) );
                    			this.subplate_spr[i].PlayAnim( isJP ? 17 : lnofsx );
			    		this.subplate_spr[i].Hide( false );
                		}
                		else if( Mb_Work.setLst[Mb_Work.deck,i].sc == PlayerParam.eBadgeSlotType.Always )
                		{
                    			this.subplate_spr[i].transform.position = this.calcoffset( new Vector3( subplateposx[i], subplateposy, 14.1f ) );
                    			this.subplate_spr[i].PlayAnim( isJP ? 18 : 27 );
			    		this.subplate_spr[i].Hide( false );
                		}
                		else
                		{
			    		this.subplate_spr[i].Hide(true);
                		}
        		}
        		else
        		{
			    	this.subplate_spr[i].Hide(true);
        		}
		}
		// Locked slots reuse expnum_spr at the cover positions with frame 4 + deck. For example,
		// deck 1 shows frame 5. Their sub plates are always hidden.
		for ( int i = Mb_Work.expMax; i < 6 ; i ++)
		{
			this.expnum_spr[i].transform.position = this.calcoffset( new Vector3( coverposx[i], coverposy, 14.1f ) );
    			this.expnum_spr[i].PlayAnim( 4 + Mb_Work.deck );
			this.expnum_spr[i].Hide(false);
			this.subplate_spr[i].Hide(true);
		}
		// Only bit 32 of Mb_Work.flg chooses between frames 23 and 22 of the select button.
		if( ( Mb_Work.flg & 32 ) != 0 )
        	{
			this.selbtn_spr.PlayAnim( 23 );
        	}
        	else
        	{
			this.selbtn_spr.PlayAnim( 22 );
        	}
    }
    //セットバッチ表示
    void setbadgedraw()
    {
        // A filled slot shows its badge frame, indexed by grpID, together with its level plate and
        // experience bar. Either the star or the level text is shown, never both.
        for ( int i = 0; i < Mb_Work.expMax ; i ++) {
            if (Mb_Work.setLst[Mb_Work.deck,i].id != 0xFFFF) {
				this.badgesel_spr[i].transform.position = this.calcoffset(new Vector3( (float)setbadgeposx[i], setbadgeposy, onframe_distance ));
				this.badgesel_spr[i].PlayAnim( (int)Mb_Work.setLst[Mb_Work.deck,i].grpID );
                this.badgesel_spr[i].Hide( false );
                this.levelsel_spr[i].Hide( false );

                // The star replaces the level number only when nowLv equals maxLV.
                if (Mb_Work.setLst[Mb_Work.deck,i].nowLv == Mb_Work.setLst[Mb_Work.deck,i].maxLV) {
                    this.selstar_spr[i].Hide( false );
                    this.levelseltext[i].Hide( true );
               	} else {
                    this.selstar_spr[i].Hide( true );
                    this.levelseltext[i].Hide( false );
                }
                this.expbarsel_spr[i].Hide( false );
            } else {
                this.badgesel_spr[i].Hide( true );
                this.levelsel_spr[i].Hide( true );
                this.selstar_spr[i].Hide( true );
                this.levelseltext[i].Hide( true );
                this.expbarsel_spr[i].Hide( true );
            }
        }
        
        // Slots from expMax up to 5 never show a badge, even if setLst holds one there.
        for ( int i = Mb_Work.expMax; i < 6 ; i ++) {
            this.badgesel_spr[i].Hide( true );
            this.levelsel_spr[i].Hide( true );
            this.selstar_spr[i].Hide( true );
            this.levelseltext[i].Hide( true );
            this.expbarsel_spr[i].Hide( true );
        }
    }
    //デッキ変更ウィンドウ
    void deckseldraw() {
    	// The counter starts at 1.0 and grows by 240 × deltaTime, and it is clamped to 8 before
    	// indexing. At 60 fps the steps run 1, 5, 9 clamped to 8, reading table indices 0, 4 and
    	// 7, so each fade table needs at least eight entries.
    	if( this.deckselanimcount > 8.0f )
    	{
        	this.deckselanimcount = 8.0f;
    	}
    	// A counter of 0 means no fade is running. Any positive value is at least 1, so the index
    	// (int)count-1 never goes below 0.
    	if( this.deckselanimcount > 0.0f )
    	{
        	if( mIsDeckSel ) {
            		blackscreen_spr.SetColor( new Color( 0.5f, 0.5f, 0.5f, this.fadeback[(int)this.deckselanimcount-1] ) );
            		blackscreen_spr.Hide( false );
        	}
        	else
        	{
            		blackscreen_spr.SetColor( new Color( 0.5f, 0.5f, 0.5f, this.faderev[(int)this.deckselanimcount-1] ) );
            		blackscreen_spr.Hide( false );
            		// Closing also fades both deck plates and the covers over locked slots through
            		// panelfade, using the same index as the dimming.
            		this.deck_plate_b_spr[0].SetColor( new Color( 0.5f, 0.5f, 0.5f, this.panelfade[(int)this.deckselanimcount-1] ) );
            		this.deck_plate_f_spr[0].SetColor( new Color( 0.5f, 0.5f, 0.5f, this.panelfade[(int)this.deckselanimcount-1] ) );
            		for ( int i = Mb_Work.expMax ; i < 6 ; i ++) {
                			this.cover_cover_spr[i].SetColor( new Color( 0.5f, 0.5f, 0.5f, this.panelfade[(int)this.deckselanimcount-1] ) );
            		}
        	}

       		// On the last step the fade settles. A close hides the dimming and restores the
       		// plates, and an open leaves the dimming at alpha 1.
       		if( this.deckselanimcount >= 8.0f )
        	{
        		if( !mIsDeckSel )
        		{
	            		blackscreen_spr.Hide( true );
		    		// Each deck uses a pair of plate frames, 8 + 2 × deck and 9 + 2 × deck. For
		    		// example, deck 2 gives frames 12 and 13. Their alpha returns to 0.5 after the
		    		// panelfade.
		    		deck_plate_b_spr[0].PlayAnim( 8 + ( Mb_Work.deck * 2 ) );
		    		deck_plate_f_spr[0].PlayAnim( 9 + ( Mb_Work.deck * 2 ) );
					deck_plate_b_spr[0].SetColor( new Color( 0.5f, 0.5f, 0.5f, 0.5f ) );
					deck_plate_f_spr[0].SetColor( new Color( 0.5f, 0.5f, 0.5f, 0.5f ) );
            			for ( int i = Mb_Work.expMax ; i < 6 ; i ++) {
                			this.cover_cover_spr[i].Hide(true);
            			}
        		}
        		else
        		{
					blackscreen_spr.SetColor( new Color( 0.5f, 0.5f, 0.5f, 1.0f ) );
			}
            		// Resetting to 0 stops this fade and releases mOnAnimation, which the other
            		// fades also set and clear.
            		this.deckselanimcount = 0.0f;
            		mOnAnimation = false;
        	}
        	else
        	{
            		// The step is tied to elapsed time, so a slow frame can jump past 8. The clamp
            		// above catches that on the next call.
            		this.deckselanimcount += 240.0f * UnityEngine.Time.deltaTime;
        	}
   	}	
    }
    //選択後のウィンドウ
    void selwindowdraw() {
   	// This uses the same clamp, index and 240-per-second step as deckseldraw, driven by
   	// mIsSelWinOpen. It only dims, with no panel fade.
   	if( this.selwindowanimcount > 8.0f )
   	{
       		this.selwindowanimcount = 8.0f;
   	}
   	if( this.selwindowanimcount > 0.0f )
   	{
       		if( mIsSelWinOpen )
        	{
           		blackscreen_spr.SetColor( new Color( 0.5f, 0.5f, 0.5f, this.fadeback[(int)this.selwindowanimcount-1] ) );
           		blackscreen_spr.Hide( false );
       		}
       		else
       		{
           		blackscreen_spr.SetColor( new Color( 0.5f, 0.5f, 0.5f, this.faderev[(int)this.selwindowanimcount-1] ) );
           		blackscreen_spr.Hide( false );
    		}
       		if( this.selwindowanimcount >= 8.0f )
       		{
           		if( !mIsSelWinOpen )
           		{
	              		blackscreen_spr.Hide( true );
    			}
       			else
       			{
				blackscreen_spr.SetColor( new Color( 0.5f, 0.5f, 0.5f, 1.0f ) );
			}
        		this.selwindowanimcount = 0.0f;
        		mOnAnimation = false;
       		}
       		else
       		{
        		this.selwindowanimcount += 240.0f * UnityEngine.Time.deltaTime;
       		}
    }
    }


	//エラーウィンドウフェード処理
	void errwindowdraw()
	{
    		// Same fade scheme for the error window. mIsErrWinOpen is lowered by errwindowfunc and
    		// raised by errwintextset.
    		if( this.errwindowanimcount > 8.0f )
    		{
        		this.errwindowanimcount = 8.0f;
    		}
    		if( this.errwindowanimcount > 0.0f )
    		{
        		if( mIsErrWinOpen )
        		{
            			blackscreen_spr.SetColor( new Color( 0.5f, 0.5f, 0.5f, this.fadeback[(int)this.errwindowanimcount-1] ) );
            			blackscreen_spr.Hide( false );
        		}
        		else
        		{
            			blackscreen_spr.SetColor( new Color( 0.5f, 0.5f, 0.5f, this.faderev[(int)this.errwindowanimcount-1] ) );
            			blackscreen_spr.Hide( false );
        		}
        		if( this.errwindowanimcount >= 8.0f )
        		{
            			if( !mIsErrWinOpen )
            			{
				   	blackscreen_spr.Hide( true );
    				}
        			else
        			{
					blackscreen_spr.SetColor( new Color( 0.5f, 0.5f, 0.5f, 1.0f ) );
				}
            			this.errwindowanimcount = 0.0f;
            			mOnAnimation = false;
        		}
        		else
        		{
            			this.errwindowanimcount += 240.0f * UnityEngine.Time.deltaTime;
        		}
    		}
	}

	//ソートウィンドウフェード処理
	void sortwindowdraw()
	{
    		// This counter is shared by the sort window and the help window.
    		if( this.sortwindowanimcount > 8.0f )
    		{
        		this.sortwindowanimcount = 8.0f;
    		}
    		if( this.sortwindowanimcount > 0.0f )
    		{
        		// The dimming fades in, or stays at full alpha at the end, while either the sort
        		// flag or the help flag is set. It fades out and hides only when both are clear.
        		if( mIsSortWinOpen || mIsHelpWinOpen)
        		{
            			blackscreen_spr.SetColor( new Color( 0.5f, 0.5f, 0.5f, this.fadeback[(int)this.sortwindowanimcount-1] ) );
            			blackscreen_spr.Hide( false );
        		}
			else
        		{
            			blackscreen_spr.SetColor( new Color( 0.5f, 0.5f, 0.5f, this.faderev[(int)this.sortwindowanimcount-1] ) );
            			blackscreen_spr.Hide( false );
        		}
        		if( this.sortwindowanimcount >= 8.0f )
        		{
           			if( !mIsSortWinOpen && !mIsHelpWinOpen)
            			{
				   	blackscreen_spr.Hide( true );
    				}
        			else
        			{
					blackscreen_spr.SetColor( new Color( 0.5f, 0.5f, 0.5f, 1.0f ) );
				}
            			this.sortwindowanimcount = 0.0f;
	    			mOnAnimation = false;
        		}
        		else
        		{
            			this.sortwindowanimcount += 240.0f * UnityEngine.Time.deltaTime;
        		}
    		}
	}

	//オフセット込みの座標取得
	private Vector3 calcoffset( Vector3 inpos )
	{
		// X is scaled and shifted so that the base width's midpoint maps to 0. Y is flipped, so
		// that layout y grows downward while world y grows upward, and mBaseOffsetY shifts it. For
		// example, with a scale of 1 and a base width of 960, layout x 480 maps to 0. Z passes
		// through unchanged.
		return new Vector3(
        			x : inpos.x * this.mBaseScaleW - ( this.mBasewidth / 2f ),
        			y : ( this.mBaseheight / 2f ) - this.mBaseOffsetY - inpos.y * this.mBaseScaleH,
        			z : inpos.z
		);
	}

	//オフセット込みのタッチ矩形取得
	private Rect calctouchoffset( Rect inRect )
	{
   		Rect rect;
		rect = new Rect();
		// A touch scale of exactly 1.0 leaves the rectangle unchanged.
		if (this.mYtouchscale == 1.0f)
		{
			rect.x = inRect.x;
			rect.y = inRect.y;
			rect.width = inRect.width;
			rect.height = inRect.height;
		}
		else
		{
			// Otherwise the rectangle shrinks about the point (480,320). For example,
			// Rect(350,360,260,68) becomes x 358.125, y about 353.33, width 243.75 and height
			// about 56.67.
			float xscale = 0.9375f;
			float yscale = 0.8333333f;
			rect.x = ( inRect.x - 480 ) * xscale + 480;
			rect.y = ( inRect.y - 320 ) * yscale + 320;
			rect.width = inRect.width * xscale;
			rect.height = inRect.height * yscale;
		}
		return rect;
	}

	//3桁ごとのカンマ区切り
	public static String commatext( uint inum )
	{
		// The number is built from the top group down. The first group is written without padding,
		// and every later group is padded to three digits.
		String retStr = string.Empty;
		uint	mtItem = inum;
		// For example, 1234567 gives "1," and leaves 234567. The next step gives "1,234," and
		// leaves 567, and the last step gives "1,234,567".
		if( mtItem >= 1000000 )
		{
            		retStr = ( mtItem / 1000000 ).ToString() + ",";
			mtItem = mtItem % 1000000;
		}

		if( mtItem >= 1000 )
		{
        		if( retStr != string.Empty )
        		{
            			retStr = retStr + ( mtItem / 1000 ).ToString("000") + ",";
        		}
        		else
        		{
            			retStr = ( mtItem / 1000 ).ToString() + ",";
        		}
            		mtItem = mtItem % 1000;
        	}
        	else if( retStr != string.Empty )
        	{
            		// An empty thousands group after a millions group still needs its zeros. For
            		// example, 1000005 becomes "1,000," and then "1,000,005".
            		retStr = retStr + "000,";
        	}

        	// Values below 1000 take the else branch with no padding, so 0 gives "0" and 999 gives
        	// "999".
        	if( retStr != string.Empty )
        	{
            		retStr += mtItem.ToString("000");
        	}
        	else
        	{
            		retStr = mtItem.ToString();
        	}
        	return retStr;
    	}

	//所持金表示
	public void moneytextupdate()
	{
        // The money text is rebuilt and repositioned on each call.
        moneytext.Text = UIBadgeLayout.commatext(Mb_Work.money);
        moneytext.transform.position = this.calcoffset( new Vector3( 578.0f, FLG_BAR_DRAG2+mTextYoffset, 14.001f ) );
	}

	//フェードイン後の動作
    private void FadeinDelegate()
    {
        // mMainFlg is raised only once the fade-in ends. Removing the delegate keeps it from
        // running again on later fades.
        this.mMainFlg = true;
	mUITouch.ResetState();
        Global.CameraFade.RemoveFadeEndFunction(this.FadeinDelegate);
    }

	//フェードアウト後の動作
    private void FadeOutDelegate()
    {
		// The save runs after Terminate and before the scene change to "UI_Top". The delegate
		// removes itself so it fires once.
		this.Terminate();
        Mb_Work.MB_SaveGlobalBadgeData();
        Global.ClearTargetFPS();
	    Utility.ChangeLoadLevel("UI_Top");
        Global.CameraFade.RemoveFadeEndFunction(this.FadeOutDelegate);
    }

	//戻るボタン
    void backbuttonfuncanddraw()
    {
        // The back button at the top right.
        if(mUITouch.isClickRect(this.calctouchoffset(new Rect(838.0f,  4.0f,  94.0f,  64.0f))))
		{
    			if(!mUITouch.isActiveRect(this.calctouchoffset(new Rect(838.0f,  4.0f,  94.0f,  64.0f))))
			{
                // Leaving is blocked while more stock badges are held than STKBDG_HAVE_MAX. For
                // example, with a limit of 100 and 105 held, overBdgNum becomes 5 and the error
                // window opens.
                ushort num = Mb_Work.MB_GetStkBdgNum();
	            if (num > STKBDG_HAVE_MAX)
	            {
	                SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_kinshi);
	                // The subtraction runs only when num exceeds the limit, so it cannot go below
	                // 0.
	                Mb_Work.overBdgNum = (ushort)(num - STKBDG_HAVE_MAX);
					Mb_Work.textMode = TEXT_.ERROR_STKBDG_MAX;
    				errwintextset();
	            }
	            else
	            {
		            // mExitFlg is only ever set here, so the return sound plays once even if the
		            // button is pressed again.
		            if (!mExitFlg)
		            {
				SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_return);
		            	this.mExitFlg = true;
		            }
	            }
        		// The released frame, lpofsx, is shown after either outcome.
        		com_back_spr.PlayAnim( lpofsx );
	                mUITouch.ResetState();
			}
			else
			{
        			com_back_spr.PlayAnim( 45 );
			}
		}
		else
		{
        		com_back_spr.PlayAnim( lpofsx );
		}

		// The sort button opens the sort window through sortwintextset, which also plays the
		// window-open sound.
		if(mUITouch.isClickRect(this.calctouchoffset(new Rect(618.0f,  4.0f,  94.0f,  62.0f))))
		{
    			if(!mUITouch.isActiveRect(this.calctouchoffset(new Rect(618.0f,  4.0f,  94.0f,  62.0f))))
			{
				this.sortwintextset();
	               		mUITouch.ResetState();
        			config_spr.PlayAnim( 46 );
			}
			else
			{
        			config_spr.PlayAnim( 47 );
			}
		}
		else
		{
        		config_spr.PlayAnim( 46 );
		}

		// The help button plays its own open sound before HelpWindowSet. Its frames depend on
		// isJP, unlike the back and sort buttons.
		if( mUITouch.isClickRect(this.calctouchoffset(new Rect(728.0f,  4.0f,  94.0f,  62.0f))) )
		{
    			if( !mUITouch.isActiveRect(this.calctouchoffset(new Rect(728.0f,  4.0f,  94.0f,  62.0f))) )
			{
				SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowopen);
				this.HelpWindowSet();
        			helpbtn_spr.PlayAnim( isJP ? 48 : 84 );

	               		mUITouch.ResetState();
			}
			else
			{
        			helpbtn_spr.PlayAnim( isJP ? 49 : 85 );
			}
		}
		else
		{
        		helpbtn_spr.PlayAnim( isJP ? 48 : 84 );
		}

    }
}
