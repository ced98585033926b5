/*
 * Runs the help window (open, page refresh, close and per-frame touch handling), three small
 * looping animations, and the per-frame Update that drives the whole badge screen. Update sends
 * input to the base screen or to exactly one open window, picked by a fixed priority, and only
 * while mMainFlg is set and mOnAnimation is clear. It then runs every draw and animation routine
 * on every frame. Opening or closing the help window sets mOnAnimation, which holds back input.
 * Mb_Work.helpPage is the shared page index: 0 is the contents page, and the buttons keep it
 * between 0 and 10.
 */
using UnityEngine;
using System;

public partial class UIBadgeLayout : MonoBehaviour {

	private void HelpWindowSet() {
		mIsHelpWinOpen = true;
		// Resetting this count and raising mOnAnimation makes Update skip input handling while the
		// open transition runs; HelpWindowClose does the same.
		sortwindowanimcount = 1.0f;
		mOnAnimation = true;
		
		for( int i=0; i < (HELP_PAGE_MAX+3); i++ ) {
			helpwin_spr[i].gameObject.active = true;
			helpwin_spr[i].transform.position = calcoffset( new Vector3( hwinx[i], hwiny[i], 13.98f+hwind[i] ) );
			// The sprite at HELP_PAGE_MAX+2 takes its animation from hwina only in Japanese; other
			// languages use frame 17.
			if( i==HELP_PAGE_MAX+2 ) {
				if( isJP ) {
					helpwin_spr[i].PlayAnim( hwina[i] );
				} else {
					helpwin_spr[i].PlayAnim( 17 );
				}
			} else {
				helpwin_spr[i].PlayAnim( hwina[i] );
			}
			helpwin_spr[i].Hide( false );
			
			// The sprite at HELP_PAGE_MAX is stretched to 152 times its height on Y.
			if( i==HELP_PAGE_MAX ) {
					helpwin_spr[i].transform.localScale = new Vector3( 1.0f, 152.0f, 1.0f ); 
			}
	
		}

		helpwintext[0].gameObject.active = true;
		helpwintext[0].Text = "[#000000]"+MENU_HELPMESS_.GetMessage( 23 ); 
		helpwintext[0].transform.position = calcoffset( new Vector3( 128.0f, 22+mTextYoffset, 13.97f ) );
		helpwintext[0].Hide( false );

		helpwintext[2].gameObject.active = true;
		helpwintext[2].Text = "[#000000]"+MENU_HELPMESS_.GetMessage( 34 ); 
		
		if(!(isJP)){
			helpwintext[2].maxWidth = (346.0f*2) * mBaseScaleW;// (英語版仕様 346.0*2)
		}	
		
		helpwintext[2].transform.position = calcoffset( new Vector3( 154.0f, 74+mTextYoffset, 13.97f ) );
		helpwintext[2].Hide( false );

		// Contents labels show message 23+jumppage[i]; a multi-line message is cut to its first
		// line, since the Replace leaves the length unchanged only when there is no newline.
		for( int i=0; i < jumppage.Length; i++ ) {
			helpwintext[3+i].gameObject.active = true;
			helpwintext[3+i].SetAnchor( SpriteText.Anchor_Pos.Upper_Center );
			helpwintext[3+i].SetAlignment( SpriteText.Alignment_Type.Center );
			string msg = MENU_HELPMESS_.GetMessage( 23+jumppage[i] );
			if( msg.Replace( "\n", string.Empty ).Length != msg.Length ) {
				msg = msg.Split( '\n' )[0];
			}
			helpwintext[3+i].Text = "[#1C1C1C]" + msg; 
			// The resting label offset is (+183, +25); helpwindowfunc moves it 2 units further on
			// each axis while the entry is pressed.
			helpwintext[3+i].transform.position = calcoffset( new Vector3( hwinx[i+4]+183, hwiny[i+4]+33-8+mTextYoffset, 13.94f ) );
			helpwintext[3+i].Hide( false );
		}

		// Applies the current Mb_Work.helpPage, so reopening the window returns to the page last
		// shown.
		HelpWindowUpdate();
	}
	
	
	
	// ヘルプウィンドウ描画更新
	private void HelpWindowUpdate() {
		
		// Title comes from message 23+page and body from 34+page, so page 3 uses messages 26 and
		// 37.
		helpwintext[0].Text = "[#000000]"+MENU_HELPMESS_.GetMessage( 23+Mb_Work.helpPage ).Replace("\n" , string.Empty);
		
		string msg = MENU_HELPMESS_.GetMessage( 34+Mb_Work.helpPage );
		// A body that already starts with a colour tag is shown as is; otherwise the dark grey tag
		// is added. The first character is read, so the message must not be empty.
		if ( msg.ToCharArray()[0] == '[' ) {
			helpwintext[2].Text = msg;
		}
		else {
			helpwintext[2].Text = "[#1C1C1C]"+msg;
		}
			
		// Only the contents page shows the six entry sprites (4..9), their labels (texts 3..8) and
		// sprites 10..12; every other page hides them.
		if( Mb_Work.helpPage == 0 ) {
			for( int i=0; i<6; i++ ) {
				helpwin_spr[4+i].gameObject.active = true;
				helpwintext[3+i].gameObject.active = true;
			}
			helpwin_spr[10].gameObject.active = true;
			helpwin_spr[11].gameObject.active = true;
			helpwin_spr[12].gameObject.active = true;
		} else {
			for( int i=0; i<6; i++ ) {
				helpwin_spr[4+i].gameObject.active = false;
				helpwintext[3+i].gameObject.active = false;
			}
			helpwin_spr[10].gameObject.active = false;
			helpwin_spr[11].gameObject.active = false;
			helpwin_spr[12].gameObject.active = false;

		}
		if( Mb_Work.helpPage == 0 ) {
			helpwin_spr[2].PlayAnim( 1 );
		}
		if( Mb_Work.helpPage == 10 ) {
			helpwin_spr[3].PlayAnim( 4 );
		}
	}
	
	
	
	// ヘルプウィンドウ閉じる
	private void HelpWindowClose() {
		mIsHelpWinOpen = false;
		sortwindowanimcount = 1.0f;
		mOnAnimation = true;

		for( int i=0; i < (HELP_PAGE_MAX+3); i++ ) {
			helpwin_spr[i].gameObject.active = false;
		}

		// Nine texts are cleared: the title, the body and the six contents labels at 3..8.
		for( int i=0; i < 9; i++ ) {
			helpwintext[i].gameObject.active = false;
		}
	}
	
	
	
	
	
	
	
	// ヘルプウィンドウ処理
	private void helpwindowfunc() {
		// キャンセル
		Rect rect = calctouchoffset( new Rect( 760, mainframe_distance, 92, 52 ) );
		// Each button follows one pattern. If isClickRect holds but isActiveRect no longer does,
		// the press is complete and the action runs. If both hold, the pressed frame plays.
		// Otherwise the idle frame plays.
		if( mUITouch.isClickRect( rect ) ) {
			if( !mUITouch.isActiveRect( rect ) ) {
				SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_windowclose);
				HelpWindowClose();
				mUITouch.ResetState();
			} else {
				helpwin_spr[1].PlayAnim( 13 );
			}
		} else {
			helpwin_spr[1].PlayAnim( 12 );
		}

		// 前のページへ
		if( Mb_Work.helpPage > 0 ) {
			// 前のページへ
			rect = calctouchoffset( new Rect( 108, 574, 132, 48 ) );
			if( mUITouch.isClickRect( rect ) ) {
				if( !mUITouch.isActiveRect( rect ) ) {
					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
					// Going back from page 1 lands on the contents page, so the back arrow and the
					// contents button switch to their page-0 frames.
					Mb_Work.helpPage --;
					HelpWindowUpdate();
					if( Mb_Work.helpPage == 0 ) {
						helpwin_spr[2].PlayAnim( 1 );
						if( isJP ) {
							helpwin_spr[13].PlayAnim( 7 );
						} else {
							helpwin_spr[13].PlayAnim( 17 );
						}
					} else {
						helpwin_spr[2].PlayAnim( 2 );
					}
					mUITouch.ResetState();
				} else {
					helpwin_spr[2].PlayAnim( 3 );
				}
			} else {
				helpwin_spr[2].PlayAnim( 2 );
			}

			// 目次へ
			rect = calctouchoffset( new Rect( 604, mainframe_distance, 140, 52 ) );
			if( mUITouch.isClickRect( rect ) ) {
				if( !mUITouch.isActiveRect( rect ) ) {
					SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
					Mb_Work.helpPage = 0;
					HelpWindowUpdate();
					helpwin_spr[2].PlayAnim( 1 );
					if( isJP ) {
						helpwin_spr[13].PlayAnim( 7 );
					} else {
						helpwin_spr[13].PlayAnim( 17 );
					}
					mUITouch.ResetState();
				} else {
					if( isJP ) {
						helpwin_spr[13].PlayAnim( 9 );
					} else {
						helpwin_spr[13].PlayAnim( 19 );
					}
				}
			} else {
				if( Mb_Work.helpPage == 0 ) {
					if( isJP ) {
						helpwin_spr[13].PlayAnim( 7 );
					} else {
						helpwin_spr[13].PlayAnim( 17 );
					}
				} else {
					if( isJP ) {
						helpwin_spr[13].PlayAnim( 8 );
					} else {
						helpwin_spr[13].PlayAnim( 18 );
					}
				}
			}
			
		}
		
		// 次のページへ
		if( Mb_Work.helpPage < 10 ) {
			// The next arrow is handled only below page 10, so helpPage can never pass 10.
			rect = calctouchoffset( new Rect( 720, 574, 132, 48 ) );
			if( mUITouch.isClickRect( rect ) ) {
				if( !mUITouch.isActiveRect( rect ) ) {
					SoundManager.PlaySE(SoundManager.eSELabel.SE_UI_pagechange);
					Mb_Work.helpPage ++;
					HelpWindowUpdate();
					if( Mb_Work.helpPage == 10 ) {
						helpwin_spr[3].PlayAnim( 4 );
					} else {
						helpwin_spr[3].PlayAnim( 5 );
					}
					mUITouch.ResetState();
				} else {
					helpwin_spr[3].PlayAnim( 6 );
				}
			} else {
				helpwin_spr[3].PlayAnim( 5 );
			}
		}

		// 目次
		if( Mb_Work.helpPage == 0 ) {
			for( int i=0; i<6; i++ ) {
				rect = calctouchoffset( new Rect( hwinx[i+4], hwiny[i+4], 366, 92 ) );
				if( mUITouch.isClickRect( rect ) ) {
					if( !mUITouch.isActiveRect( rect ) ) {
						SoundManager.PlaySE(SoundManager.eSELabel.Menu_Msystem_execute);
						// Jumps straight to the listed page; HelpWindowUpdate then hides the
						// contents entries unless that page is 0.
						Mb_Work.helpPage = (ushort)jumppage[i];
						helpwin_spr[4+i].PlayAnim( 10 );
						HelpWindowUpdate();
						mUITouch.ResetState();
					} else {
						helpwin_spr[4+i].PlayAnim( 11 );
						helpwintext[3+i].transform.position = calcoffset( new Vector3( hwinx[i+4]+185, hwiny[i+4]+33-6+mTextYoffset, 13.94f ) );
					}
				} else {
					helpwin_spr[4+i].PlayAnim( 10 );
					helpwintext[3+i].transform.position = calcoffset( new Vector3( hwinx[i+4]+183, hwiny[i+4]+33-8+mTextYoffset, 13.94f ) );
				}
			}
		}
	}
	
	
	
	
	//説明用タッチアイコンアニメーション
	private void touchiconanim() {
		// Offset tables for one ten-step swing out and back. The left icon moves negative and the
		// right icon mirrors it.
		int[] l_left  = {-4,-8,-12,-16,-20,-16,-12,-8,-4, 0};
		int[] l_right = { 4, 8, 12, 16, 20, 16, 12, 8, 4, 0};

		lefttouch_spr.SetOffset(new Vector3(l_left[ ((int)touchiconanimcount) ], 0.0f, 0.0f));
		righttouch_spr.SetOffset(new Vector3(l_right[ ((int)touchiconanimcount) ], 0.0f, 0.0f));
		
		// Advances at base_distance steps per second and wraps with % 10, so the truncated index
		// stays within 0..9. For example, a count of 4.7 gives index 4: left -20, right +20.
		touchiconanimcount = (touchiconanimcount + base_distance*Time.deltaTime) % 10;
		
		if(mDetailDrugf) {
			lefttouch_spr.Hide(false);
		} else {
			lefttouch_spr.Hide(true);
		}
		if(mDetailDrugf) {
			righttouch_spr.Hide(false);
		} else {
			righttouch_spr.Hide(true);
		}
	}


	//カーソルアニメーション
	private void cursoranim() {
		 
		float		l_moveub_x,l_movedb_x;
		 
		
		// Triangle wave over 0.4 s that peaks at 8 units at 0.2 s. For example, count 0.3 gives
		// l_time 0.1 and an offset of 4.
		if(cursoranimcount >= 0.2f) {
			float l_time = 0.2f - (cursoranimcount - 0.2f);
			l_moveub_x = 8.0f * (l_time / 0.2f);
			l_movedb_x = 8.0f * (l_time / 0.2f);
		} else {
			l_moveub_x = 8.0f * (cursoranimcount / 0.2f);
			l_movedb_x = 8.0f * (cursoranimcount / 0.2f);
		}
		
		// The four corners move apart diagonally, each along its own sign pair, and then close
		// again.
		CursorSpr[0].SetOffset( new Vector3(-l_moveub_x, l_movedb_x, 0.0f) );
		CursorSpr[1].SetOffset( new Vector3(l_moveub_x, l_movedb_x, 0.0f) );
		CursorSpr[2].SetOffset( new Vector3(-l_moveub_x, -l_movedb_x, 0.0f) );
		CursorSpr[3].SetOffset( new Vector3(l_moveub_x, -l_movedb_x, 0.0f) );
		
		cursoranimcount += Time.deltaTime;
		if(cursoranimcount > 0.4f) {
			cursoranimcount = cursoranimcount - 0.4f;
		}
	}
	
	
	//カーソルアニメ
	private void setcursorpos(Vector3 ipos) {
		CursorSpr[0].transform.position = calcoffset( new Vector3( ipos.x,			ipos.y+10.0f, ipos.z ) );
		CursorSpr[1].transform.position = calcoffset( new Vector3( ipos.x+90.0f,	ipos.y+10.0f, ipos.z ) );

		if(!isSetUseCursor) {
			// The lower corners sit 96 units below the upper ones, or 104 units when
			// isSetUseCursor is set; the upper corners are 90 units apart in x.
			CursorSpr[2].transform.position = calcoffset( new Vector3( ipos.x,			ipos.y+96+10.0f, ipos.z ) );
			CursorSpr[3].transform.position = calcoffset( new Vector3( ipos.x+90.0f,	ipos.y+96+10.0f, ipos.z ) );
		} else {
			CursorSpr[2].transform.position = calcoffset( new Vector3( ipos.x,			ipos.y+104+10.0f, ipos.z ) );
			CursorSpr[3].transform.position = calcoffset( new Vector3( ipos.x+90.0f,	ipos.y+104+10.0f, ipos.z ) );
		}

		for(int i =0;i<4;i++) {
			CursorSpr[i].Hide(false);
		}
	}
	
	//メッセージアニメ
	private void inmessageanim() {

		if(inMessageAnimCount > 0) {
			// The animation is started elsewhere by setting the count to exactly 1.0. That first
			// call shows the text and positions it; later calls see the count above 1.0.
			if( inMessageAnimCount == 1.0f ) {
				mOnAnimation = true;
				inmessage.gameObject.active = true;
				inmessages.gameObject.active = true;

				if(Mb_Work.mode == 0) {
					inmessage.Text = "[#FFFF00]MASTER-IN";
					inmessages.Text = "[#000000]MASTER-IN";
				} else {
					inmessage.Text = "[#FFFF00]STOCK-IN";
					inmessages.Text = "[#000000]STOCK-IN";
				}
				
				float pname_x = mUITouch.OPosition.x;
				
				// Keeps the label from running past x = 960 by pulling it to half its width plus
				// 32 from that edge.
				if(pname_x > (960-inmessage.TotalScreenWidth/2)) pname_x = 960-inmessage.TotalScreenWidth/2 - 32.0f;
				
				inmessage.transform.position = calcoffset( new Vector3( pname_x, mUITouch.OPosition.y, 13.99f ) );
				inmessage.Hide(false);
				
				// Drop shadow drawn 2 units off the main text on both axes, at floating_distance
				// depth.
				inmessages.transform.position = calcoffset( new Vector3( pname_x+2.0f, mUITouch.OPosition.y+2.0f, floating_distance ) );
				inmessages.Hide(false);
			
			} else if( inMessageAnimCount <= 1.15f) {
				// Until 1.15 s, each frame adds 160*(count-1) to y on top of the current position,
				// so the rise builds on itself. For example, count 1.05 adds 8.
				inmessage.transform.position = new Vector3(	inmessage.transform.position.x,
															inmessage.transform.position.y + 160.0f*(inMessageAnimCount-1.0f),
															inmessage.transform.position.z );
				inmessages.transform.position = new Vector3(	inmessages.transform.position.x,
															inmessages.transform.position.y + 160.0f*(inMessageAnimCount-1.0f),
															inmessages.transform.position.z );
			} else if( inMessageAnimCount >= 1.5f) {
				inmessage.Hide(true);
				inmessage.gameObject.active = false;
				inmessages.Hide(true);
				inmessages.gameObject.active = false;
				inMessageAnimCount = 0.0f;
				mOnAnimation = false;
			}
		}
		// Counting happens only while the animation is active, because 0 means idle.
		if(inMessageAnimCount > 0) inMessageAnimCount += Time.deltaTime;
	}

	void Update () {
		if( mMainFlg ) {
			mUITouch.Update();
			if( !mOnAnimation ) {
				// 基本画面実行中
				if( !mIsDeckSel && !mIsSelWinOpen && !mIsErrWinOpen && !mIsSortWinOpen && !mIsHelpWinOpen ){
					// バックボタン
					backbuttonfuncanddraw();
					// バッジリストドラッグ
					if( !mSetBoxOnDrugging && !mDetailDrugf ) {
						itemlistfunc();
					}
					// ゴミ箱処理
					if( !mItemOnDrugging && !mDetailDrugf ) {
						dustfunc();
					}
					// セットボックス更新
					if( !mItemOnDrugging && !mDetailDrugf ) {
						setboxfunc();
					}
					if( !mSetBoxOnDrugging && !mItemOnDrugging ) {
						detailfunc();
					}
					// ゴミ箱・クリア・ヘルプ処理
					modefunc();
				// デッキ選択
				} else if( mIsDeckSel ){
					deckselfunc();
				// 右クリックウィンドウ
				} else if( mIsSelWinOpen ){
					selwindowfunc();
				// エラーウィンドウ
				} else if( mIsErrWinOpen ){
					errwindowfunc();
				// 種類絞り込み・ソートウィンドウ
				} else if( mIsSortWinOpen ){
					sortwindowfunc();
				// ヘルプウィンドウ
				} else if( mIsHelpWinOpen ){
					helpwindowfunc();
				}
			}
		}
		// バッジリスト描画
		badgelistdraw();
		// セットボックス
		detaildrawoffset();
		// 矢印
		arrowdraw();
		// 経験値描画
		expnumdraw();
		// セットボックス
		setbadgedraw();
		// デッキ選択
		deckseldraw();
		// 右クリックウィンドウ
		selwindowdraw();
		// エラーウィンドウ
		errwindowdraw();
		// 種類絞り込み・ソートウィンドウ
		sortwindowdraw();
		//説明用タッチアニメ
		touchiconanim();
		//カーソルアニメ
		cursoranim();
		//メッセージアニメ
		inmessageanim();

		if( isSetUseCursor ) {
			for( int i=0; i<4; i++ ) {
				// With the set cursor in use, the four corners show only while the current deck
				// equals SetCursorBank.
				if( Mb_Work.deck == SetCursorBank ) {
					CursorSpr[i].Hide(false);
				}else{
					CursorSpr[i].Hide(true);
				}
			}
		}
		if( mExitFlg ) {
			// One-shot exit: starts a 0.2 s white fade that calls FadeOutDelegate. Clearing
			// mMainFlg stops input, and the list scroll, the selection and the cursor state are
			// reset.
			Global.CameraFade.StartFade( new Color(1.0f, 1.0f, 1.0f, 1.0f), 0.2f, this.FadeOutDelegate );
			mExitFlg = false;
			mMainFlg = false;
			mItemListTop = 0.0f;
			mItemSelNo = 0;
			SetCursorMode = 0;
			isSetUseCursor = false;
		}
	}

	void Awake() {
		// 機種ごとのFPS設定
		Global.SetTargetFPS();
	}
	
	SpriteText getInstantiate() {
		// Clones the text template for the current language; the as cast yields null if the clone
		// is not a SpriteText.
		if( Global.LanguageType == Global.eLanguageType.JAPANESE ){
			return Instantiate( textsprbase ) as SpriteText;
		}else{
			return Instantiate( textsprbaseE ) as SpriteText;
		}
	}

}
