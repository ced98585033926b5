/*
 * Builds and drives the save-data and connection message screens of the nested menu object as a
 * set of step functions that a PrcMgr calls each frame. Each step returns RETPRC and moves on
 * through imgr.NextStep, or swaps its whole step list with SetProcsetCls and PushLayer. Steps
 * ending in "_i" free the previous screen, build a new one through SetMenuScreenDelData or
 * SetMenuScreen, and seed the shared static counter wkU16a. The following step reads wkU16a as a
 * frame countdown, a sentinel (ushort.MaxValue), or a phase or last-drawn index. Touch input is
 * taken from mUITouch and sounds from SoundManager.
 */
using UnityEngine;
using CommRaw;
public partial class UI_MiniGameResult:MonoBehaviour
{
   private partial class OtosuMenuObj
	{
		/// <summary>
		/// Replaces the static bg_spr, mestext and button_spr with a new window for winKind, so
		/// callers run FreeMenuScreen first. The button template is loaded from the ranking prefab,
		/// and the window itself from the error-window prefab.
		/// </summary>
		public static void SetMenuScreenDelData(DELWIN_ winKind)
		{
			PackedSprite tmpBseSpr;
			string str;

			tmpBseSpr = PackedSprite.LoadFromResource ("prefabs/UI/UI_Mbs/MbsRanking");

			bg_spr    = PackedSprite.Instantiate ( PackedSprite.LoadFromResource (
																				 "prefabs/UI/UI_Mbs/MbsErrWindow"
																				 ) );
			bg_spr.CalcCamera                = CalcCamera.GetCamera;
			bg_spr.transform.position        = new Vector3(0.0f,0.0f,20.0f);
			bg_spr.PlayAnim                  ( 0 );
			bg_spr.Hide                      ( false );
			
			mestext    = new SpriteText[1];
			mestext[0] = getInstantiate();
			// Kinds whose enum value is below 6, apart from FIRSTEND, get text at 1.5 times
			// textsize. All other kinds get 4/3 of textsize with tighter line spacing.
			if( ((int)winKind) < 6 &&winKind != DELWIN_.FIRSTEND )
			{
				mestext[0].SetCharacterSize(textsize*1.5f);
			}else{
				mestext[0].SetCharacterSize(textsize * 4.0f / 3.0f);
				mestext[0].SetLineSpacing	(0.72f); 
			}
			mestext[0].CalcCamera               = CalcCamera.GetCamera;
			mestext[0].SetAnchor               ( SpriteText.Anchor_Pos.Upper_Center );
			mestext[0].SetAlignment            ( SpriteText.Alignment_Type.Left );
			switch(winKind)
			{
			case DELWIN_.BROKEN:
				mestext[0].Text = MENU_DELDATA_.GetMessage ( 11 );
				break;
			case DELWIN_.BROKENEND:
				mestext[0].Text = MENU_DELDATA_.GetMessage ( 12 );
				break;
			case DELWIN_.FIRST:
				mestext[0].Text = "[#000000]" + MENU_SYSTEM_.GetMessage(101);
				break;
			case DELWIN_.FIRSTEND:
				// Which text is shown depends on a scene object named "ProgressBar". If internal
				// storage is usable, message 102 is used. Otherwise the text is the lacking size
				// plus "MB " and message 334 (a LackSize of 150 gives "150MB " followed by that
				// message), or message 334 alone if extraction reported an error.
				GameObject pb = GameObject.Find("ProgressBar");
				UIExtractProgressBar uiExtractProgressBar = pb.GetComponent<UIExtractProgressBar>();
				if(uiExtractProgressBar.IsInternalUsable)
				{
					str	= "[#000000]" + MENU_SYSTEM_.GetMessage(102);
				}else
				{
					if(uiExtractProgressBar.IsExtractErorr == false)
					{
						str = "[#000000]" + uiExtractProgressBar.LackSize.ToString() + "MB " + MENU_SYSTEM_.GetMessage(334);
					}else
					{
						str	= "[#000000]" + MENU_SYSTEM_.GetMessage(334);
					}
				}
				mestext[0].Text = str;
				break;
			case DELWIN_.READERR:
				mestext[0].Text = MENU_DELDATA_.GetMessage ( 13 );
				break;
			case DELWIN_.WRITEERR:
				mestext[0].Text = MENU_DELDATA_.GetMessage ( 14 );
				break;
			case DELWIN_.DELMAIN0:
				mestext[0].Text = MENU_DELDATA_.GetMessage ( 0 );
				break;
			case DELWIN_.DELMAIN1:
				mestext[0].Text = MENU_DELDATA_.GetMessage ( 1 );
				break;
			case DELWIN_.DELMAIN2:
				mestext[0].Text = MENU_DELDATA_.GetMessage ( 2 );
				break;
			case DELWIN_.DELMAIN3:
				mestext[0].Text = MENU_DELDATA_.GetMessage ( 3 );
				break;
			case DELWIN_.DELMAIN4:
				mestext[0].Text = MENU_DELDATA_.GetMessage ( 4 );
				break;
			case DELWIN_.ERROR_2:
				// Appends the stored CommErrCode as an integer, so the window shows whatever code
				// an earlier step saved into MiscParam.
				mestext[0].Text = 
					"[#000000]" + MENU_BAYBADGE_.GetMessage ( 3 ) + "\n Code:"+
					((int)MiscParam.GetMiscParam.CommErrCode).ToString();
				break;
			}

			// These four kinds place the text at y 244, and every other kind at y 264.
			if( winKind == DELWIN_.DELMAIN0 ||
				winKind == DELWIN_.DELMAIN4 || 
				winKind == DELWIN_.ERROR_2 ||
				winKind == DELWIN_.FIRSTEND
				)
			{
				mestext[0].transform.position = calcoffset(new Vector3( 480.0f,244.0f,15.9f ));
			}else{
				mestext[0].transform.position = calcoffset(new Vector3( 480.0f,264.0f,15.9f ));
			}
			mestext[0].	Hide        ( false );
			
			// Only enum values 6, 7 and 8 get the two confirm buttons, which are placed at
			// confbtnx[i] and y 462. The animation set is chosen by isJP.
			if(((int)winKind) >= 6 && ((int)winKind) < 9 )
			{
				button_spr = new PackedSprite[2];
				for( int i=0;i<2;i++ )
				{
					button_spr[i] = PackedSprite.Instantiate ( tmpBseSpr );
					button_spr[i].CalcCamera         = CalcCamera.GetCamera;
					button_spr[i].transform.position = calcoffset(new Vector3(confbtnx[i],462.0f,15.9f));
					button_spr[i].PlayAnim           ( isJP ? 
									  confbtnp [i] : confbtnpE [i] );
					button_spr[i].Hide               ( false );
				}
			}

			// Clears any touch carried over from the previous screen, so it cannot trigger the new
			// one at once.
			mUITouch.ResetState ();
			// Drops the template reference before UnloadUnusedAssets, so the loaded prefab is not
			// held by this local.
			tmpBseSpr = null;
			Resources.UnloadUnusedAssets ();
		}
		/// <summary>
		/// Polls the two confirm buttons each frame. A button's hit area is 260 by 68 at
		/// confbtnx[i], y 462, matching where SetMenuScreenDelData drew it.
		/// </summary>
		public static RETPRC prc_ETC_MainConfirm(PrcMgr imgr)
		{
			int i;
			Rect touchrect;
			
			for( i=0;i<2;i++ )
			{
				touchrect = calctouchoffset(
		                            new Rect((float)confbtnx[i],
		                                     462.0f,260,
		                                     68.0f));
				// The action fires only once isClickRect reports the rectangle and isActiveRect no
				// longer does. While the rectangle is still active, the pressed animation is
				// played instead.
				if(mUITouch.isClickRect (touchrect))
				{
					if( mUITouch.isActiveRect (touchrect) == false )
					{
						SoundManager.PlaySE	(SoundManager.eSELabel.Menu_Msystem_execute);
						mUITouch.ResetState ();
						// The loop index is cast to CNFBTN_. Any index that is neither CANCEL nor
						// OK skips the animation update for that button.
						switch((CNFBTN_)i)
						{
						case CNFBTN_.CANCEL:
							// Cancel replaces the step list with the title file-select request and
							// pushes a black fade-out layer on top.
							imgr.SetProcset    ( prcset_ReqTitleFileSel );
							imgr. PushLayer    ( prcset_OtosuMenu_FadeOutBlack );
							return RETPRC.PRC_CONTINUE;
						case CNFBTN_.OK:
							imgr.NextStep      ( );
							return RETPRC.PRC_CONTINUE;
						default:
							continue;
						}
					}
					button_spr[i].PlayAnim(isJP ? 
									       confbtnpo[i] : confbtnpoE[i]);
				}else{
					button_spr[i].PlayAnim(isJP ? 
									       confbtnp [i] : confbtnpE [i]);
				}
			}
			return RETPRC.PRC_CONTINUE;
		}
		/// <summary>
		/// Advances first, then resets the game state. New PlayerParam, FieldParam and MiscParam
		/// objects are registered with both their own static setters and Global. This must happen
		/// before FieldManager.StaticInit, which reads the map index from the fresh Global field
		/// param, and before the auto-save runs.
		/// </summary>
		public static RETPRC prc_NRM_BackupInit(PrcMgr imgr)
		{
			imgr.NextStep      ( );
			PlayerParam	tmpPlayerParam = new PlayerParam();
			FieldParam 	tmpFieldParam  = new FieldParam ();
			MiscParam	tmpMiscParam   = new MiscParam  ();
			PlayerParam.SetPlayerParam	= tmpPlayerParam;
			FieldParam.SetFieldParam	= tmpFieldParam ;
			MiscParam.SetMiscParam		= tmpMiscParam  ;
			Global.SetPlayerParam (tmpPlayerParam);
			Global.SetFieldParam	(tmpFieldParam);
			Global.SetMiscParam	(tmpMiscParam);
			FieldManager.StaticInit( (FieldMap.eIdx)Global.GetFieldParam().FldMap );
			ChapterInit.Init ();
			Global.GetFieldParam().FromDebug = false;
			Global.GetFieldParam().isFromField = true;
			Global.GetFieldParam().isEnableMapChange = false;
			SaveLoad.BackUpProcess.AutoSaveProcess ();
			return RETPRC.PRC_CONTINUE;
		}
		public static RETPRC prc_NRM_Main0_i(PrcMgr imgr)
		{
			FreeMenuScreen();
			SetMenuScreenDelData ( DELWIN_.DELMAIN0 );
			// ushort.MaxValue marks "no countdown" for the step that follows.
			wkU16a = ushort.MaxValue;
			imgr.NextStep ( );
			return RETPRC.PRC_CONTINUE;
		}
		public static RETPRC prc_NRM_Main1_i_DelMenu(PrcMgr imgr)
		{
			FreeMenuScreen();
			SetMenuScreenDelData ( DELWIN_.DELMAIN1 );
			wkU16a = ushort.MaxValue;
			imgr.NextStep ( );
			return RETPRC.PRC_CONTINUE;
		}
		public static RETPRC prc_NRM_Main2_i_DelMenu(PrcMgr imgr)
		{
			FreeMenuScreen();
			SetMenuScreenDelData ( DELWIN_.DELMAIN2 );
			wkU16a = ushort.MaxValue;
			imgr.NextStep ( );
			return RETPRC.PRC_CONTINUE;
		}
		public static RETPRC prc_NRM_Main3_i(PrcMgr imgr)
		{
			FreeMenuScreen();
			SetMenuScreenDelData ( DELWIN_.DELMAIN3 );
			// Gives the next step a 120-tick countdown instead of the sentinel.
			wkU16a = 120;
			imgr.NextStep ( );
			return RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Seeds the 120-tick countdown without rebuilding the screen, so the window already shown
		/// stays on display.
		/// </summary>
		public static RETPRC prc_NRM_BackUpDel_i(PrcMgr imgr)
		{
			wkU16a = 120;
			imgr.NextStep ( );
			return RETPRC.PRC_CONTINUE;
		}
		/// <summary>
		/// Counts wkU16a down by one per call and advances on the call that finds zero. From 120,
		/// that is the 121st call. The counter is reset to the sentinel so the next step sees
		/// ushort.MaxValue rather than zero.
		/// </summary>
		public static RETPRC prc_NRM_TimerWait(PrcMgr imgr)
		{
			if( wkU16a == 0 )
			{
				wkU16a = ushort.MaxValue;
				imgr.NextStep ( );
			}else{
				wkU16a--;
			}
			return RETPRC.PRC_CONTINUE;
		}
		public static RETPRC prc_NRM_BackUpDel(PrcMgr imgr)
		{
			// While a countdown is running, only decrements. Loading is attempted when wkU16a is
			// zero or the sentinel, and the value chooses how a successful load leaves this step.
			if( wkU16a != 0 &&
				wkU16a != ushort.MaxValue)
			{
				wkU16a--;
			}else{
				SaveLoad.eLoadResult wkRet = SaveLoad.BackUpProcess.LoadProcess ();
				switch(wkRet)
				{
				case SaveLoad.eLoadResult.Success:
					// With the sentinel, the step waits until the full 960 by 640 area reports an
					// active touch, then plays the save sound and advances.
					if( wkU16a == ushort.MaxValue )
					{
						if(mUITouch.isActiveRect(new Rect(1.0f,
		                                 1.0f,
		                                 960.0f,640.0f)))
						{
							mUITouch.ResetState ();
							SoundManager.PlaySE(SoundManager.eSELabel.Menu_save);	
							imgr.NextStep ( );
						}
					}else
					{
						// Timed variant: advances once extraction is finished or internal storage
						// is not usable. Outside FIRSTINIT it also advances, but only once per
						// frame.
						GameObject pb = GameObject.Find ("ProgressBar");
						UIExtractProgressBar uiExtractProgressBar = pb.GetComponent<UIExtractProgressBar>();
						if(uiExtractProgressBar.IsInternalUsable == false )
						{
							SoundManager.PlaySE	(SoundManager.eSELabel.Menu_save);
							imgr.NextStep ( );
						}else{
							if(uiExtractProgressBar.IsCompleteProgress == true)
							{
								SoundManager.PlaySE	(SoundManager.eSELabel.Menu_save);
								imgr.NextStep ( );
							}
						}
						if(MiscParam.GetMiscParam.mbsMenuKind != MiscParam.MBSMENU_.FIRSTINIT &&
							uiExtractProgressBar.IsInternalUsable && uiExtractProgressBar.IsCompleteProgress == false)
						{
							SoundManager.PlaySE	(SoundManager.eSELabel.Menu_save);
							imgr.NextStep ( );
						}
					}
					break;
				case SaveLoad.eLoadResult.Failure:
					// A load failure and a broken file each replace the step list through prcmgr,
					// not imgr, with the read-fail or write-fail class.
					prcmgr.SetProcsetCls(cls_ReadFailMenu,null);
					break;
				case SaveLoad.eLoadResult.FileBroken:
					prcmgr.SetProcsetCls(cls_WriteFailMenu,null);
					break;
				}
			}
			return RETPRC.PRC_CONTINUE;
		}
		public static RETPRC prc_NRM_Main4_i(PrcMgr imgr)
		{
			FreeMenuScreen();
			SetMenuScreenDelData ( DELWIN_.DELMAIN4 );
			// 4*60 ticks: the window closes on its own after 240 calls unless tapped first.
			wkU16a = 4*60;
			imgr.NextStep ( );
			return RETPRC.PRC_CONTINUE;
		}
		/// <summary>
		/// Advances on a release anywhere on the screen, or when the countdown reaches zero. The
		/// counter is not reset here after it reaches zero.
		/// </summary>
		public static RETPRC prc_NRM_Main4(PrcMgr imgr)
		{
			Rect touchrect = calctouchoffset(
		                            new Rect(
		                              1.0f,
		                              1.0f,
		                              960.0f,640.0f));
			if(mUITouch.isClickRect (touchrect))
			{
				if( mUITouch.isActiveRect (touchrect) == false )
				{
					mUITouch.ResetState ();
					SoundManager.PlaySE	(SoundManager.eSELabel.Menu_Msystem_execute);
					imgr.NextStep ( );
					return RETPRC.PRC_CONTINUE;
				}
			}
			if( wkU16a == 0 )
			{
				imgr.NextStep ( );
			}else{
				wkU16a--;
			}
			return RETPRC.PRC_CONTINUE;
		}
		public static RETPRC prc_NRM_BrokenDataMain0_i(PrcMgr imgr)
		{
			FreeMenuScreen();
			SetMenuScreenDelData ( DELWIN_.BROKEN );
			wkU16a = ushort.MaxValue;
			imgr.NextStep ( );
			return RETPRC.PRC_CONTINUE;
		}
		public static RETPRC prc_NRM_FirstDataInitMain0_i(PrcMgr imgr)
		{
			FreeMenuScreen();
			SetMenuScreenDelData ( DELWIN_.FIRST );
			wkU16a = ushort.MaxValue;
			imgr.NextStep ( );
			return RETPRC.PRC_CONTINUE;
		}
		public static RETPRC prc_NRM_BrokenDataMain1_i(PrcMgr imgr)
		{
			FreeMenuScreen();
			SetMenuScreenDelData ( DELWIN_.BROKENEND );
			// 3*20 gives a 60-tick delay before prc_NRM_BrokenDataMain1 accepts a tap.
			wkU16a = 3*20;
			imgr.NextStep ( );
			return RETPRC.PRC_CONTINUE;
		}
		public static RETPRC prc_NRM_FirstDataInitMain1_i(PrcMgr imgr)
		{
			FreeMenuScreen();
			SetMenuScreenDelData ( DELWIN_.FIRSTEND );
			wkU16a = 3*20;
			imgr.NextStep ( );
			return RETPRC.PRC_CONTINUE;
		}
		/// <summary>
		/// Ignores all touches until wkU16a has counted down to zero, then advances on the first
		/// full-screen release.
		/// </summary>
		public static RETPRC prc_NRM_BrokenDataMain1(PrcMgr imgr)
		{
			if( wkU16a != 0 )
			{
				wkU16a--;
			}else{
				Rect touchrect = calctouchoffset(
		                            new Rect(
		                              1.0f,
		                              1.0f,
		                              960.0f,640.0f));
				if(mUITouch.isClickRect (touchrect))
				{
					if( mUITouch.isActiveRect (touchrect) == false )
					{
						SoundManager.PlaySE	(SoundManager.eSELabel.Menu_Msystem_execute);
						imgr.NextStep ( );
						mUITouch.ResetState ();
						return RETPRC.PRC_CONTINUE;
					}
				}
			}

			return RETPRC.PRC_CONTINUE;
		}

		public static RETPRC prc_NRM_WriteFail_i(PrcMgr imgr)
		{
			FreeMenuScreen();
			SetMenuScreenDelData ( DELWIN_.WRITEERR );
			wkU16a = ushort.MaxValue;
			imgr.NextStep ( );
			return RETPRC.PRC_CONTINUE;
		}
		public static RETPRC prc_NRM_ReadFail_i(PrcMgr imgr)
		{
			FreeMenuScreen();
			SetMenuScreenDelData ( DELWIN_.READERR );
			wkU16a = ushort.MaxValue;
			imgr.NextStep ( );
			return RETPRC.PRC_CONTINUE;
		}
		/// <summary>
		/// Waits for a release anywhere on the 960 by 640 area, then advances past the read-error
		/// window. prc_END_WriteFail does the same for the write error.
		/// </summary>
		public static RETPRC prc_END_ReadFail(PrcMgr imgr)
		{
			Rect touchrect = calctouchoffset(
		                            new Rect(
		                              1.0f,
		                              1.0f,
		                              960.0f,640.0f));
			if(mUITouch.isClickRect (touchrect))
			{
				if( mUITouch.isActiveRect (touchrect) == false )
				{
					SoundManager.PlaySE	(SoundManager.eSELabel.Menu_Msystem_execute);
					mUITouch.ResetState ();
					imgr.NextStep ( );
					return RETPRC.PRC_CONTINUE;
				}
			}
			return RETPRC.PRC_CONTINUE;
		}
		public static RETPRC prc_END_WriteFail(PrcMgr imgr)
		{
			Rect touchrect = calctouchoffset(
			                                 new Rect(
			                                 1.0f,
			                                 1.0f,
			                                 960.0f,
			                                 640.0f));
			if(mUITouch.isClickRect (touchrect))
			{
				if( mUITouch.isActiveRect (touchrect) == false )
				{
					SoundManager.PlaySE	(SoundManager.eSELabel.Menu_Msystem_execute);
					mUITouch.ResetState ();
					imgr.NextStep ( );
					return RETPRC.PRC_CONTINUE;
				}
			}
			return RETPRC.PRC_CONTINUE;
		}
		/// <summary>
		/// Does not call NextStep, so this step repeats each frame. Each pass kills worker handle
		/// A, frees the screen and sets req_next to TITLE_FILESEL.
		/// </summary>
		public static RETPRC prc_LOOP_ReqTitleFileSel(PrcMgr imgr)
		{
			prcmaster.KillIfExist_Hdl( wkPrcMgrA );
			FreeMenuScreen();
			req_next  = OTOSUMENU_REQ_.TITLE_FILESEL;
			return RETPRC.PRC_CONTINUE;
		}
		/// <summary>
		/// prc_CHG_ steps hand control to another step class through SetProcsetCls, without freeing
		/// the screen.
		/// </summary>
		public static RETPRC prc_CHG_Parent_StageSel(PrcMgr imgr)
		{
			imgr.SetProcsetCls ( cls_OtosuMenu_Parent_SelStage,null);
			return RETPRC.PRC_CONTINUE;
		}
		public static RETPRC prc_CHG_Child_StageSel(PrcMgr imgr)
		{
			imgr.SetProcsetCls ( cls_OtosuMenu_Child_SelStage,null);
			return RETPRC.PRC_CONTINUE;
		}
		public static RETPRC prc_NRM_Child_ScanParent(PrcMgr imgr)
		{
			GameKitControl.CommSearchParent ();
			imgr.NextStep ( );
			return RETPRC.PRC_CONTINUE;
		}
		/// <summary>
		/// parent_sel starts at ushort.MaxValue, meaning no parent chosen. wkU16a starts at the
		/// sentinel so the first frame without a touch redraws the name list.
		/// </summary>
		public static RETPRC prc_NRM_Child_SelGame_i(PrcMgr imgr)
		{
			SetMenuScreen (MENUSCRKIND.WaitStartC);
			wkU16a	 = ushort.MaxValue;
			parent_sel  = ushort.MaxValue;
			parent_bitmap  = 0;
			imgr.NextStep ( );
			return RETPRC.PRC_CONTINUE;
		}
		/// <summary>
		/// Each frame, reads the number of parents found, polls the search, and redraws the name
		/// list when the search reports a result. It then handles the cancel button and one row
		/// button per found parent.
		/// </summary>
		public static RETPRC prc_ETC_Child_SelGame(PrcMgr imgr)
		{
			int wkNowParentNo = GameKitControl.CommChildFoundParentsNo ();
			bool isScanPlayerRet = GameKitControl.CommSearchParents ();
			if(isScanPlayerRet                     == true)
			{
				OtosuMenu_DrawMenberName_Child(-1);
			}
			Rect touchrect = calctouchoffset(
			                                 new Rect(
			                                 (float)WSCBtnX[0],
			                                 (float)WSCBtnY[0],
			                                 94.0f,
			                                 62.0f));
			if(mUITouch.isClickRect (touchrect))
			{
				if( mUITouch.isActiveRect (touchrect) == false )
				{
					// Cancel returns to role selection. It pushes a child-disconnect layer and
					// then a normal fade-out layer, and closes communication at once.
					wkU16a = 0;
					SoundManager.PlaySE	(SoundManager.eSELabel.SE_baybadge_menu_cancel);
					imgr.SetProcsetCls ( cls_OtosuMenu_SelRole,null);
					imgr.PushLayer(prcset_OtosuMenu_Child_Disconnect);
					imgr. PushLayer(prcset_OtosuMenu_FadeOutNormal);
					GameKitControl.CommClose();
					mUITouch.ResetState ();
					return RETPRC.PRC_CONTINUE;
				}
				button_spr[0].PlayAnim(WSCBtnPO[0]);
			}else{
				button_spr[0].PlayAnim(WSCBtnP[0]);
			}
			int i;
			bool TouchChildNameFlag = false;
			int wkwkNumCommon    = 0;
			// wkwkNumCommon is 0, so one row is handled for each found parent, using button slot
			// i+1 because slot 0 is cancel.
			for(i=0;
				i<wkNowParentNo+wkwkNumCommon;
				i++)
			{
				touchrect = calctouchoffset(
				                            new Rect(
				                            (float)WSCBtnX[i+1],
				                            (float)WSCBtnY[i+1],
				                            604.0f,
				                            84.0f));
				if(mUITouch.isClickRect (touchrect))
				{
					if( mUITouch.isActiveRect (touchrect) == false )
					{
						SoundManager.PlaySE	(SoundManager.eSELabel.SE_baybadge_menu_execute);
						if(wkNowParentNo>0)
						{
							GameKitControl.CommConnectParent ( i );
						}
						// The chosen row index is kept in parent_sel for later steps, and the
						// connection request goes out for the same index.
						parent_sel = (ushort)i;
						button_spr[i+1].PlayAnim (WSCBtnP[i+1]);
						mUITouch.ResetState ();
						imgr.NextStep ( );
						return RETPRC.PRC_CONTINUE;
					}else{
						button_spr[i+1].PlayAnim (WSCBtnPO[i+1]);
						// While a row is held, wkU16a holds the index whose names were last drawn,
						// so names are redrawn only when the held row changes.
						if(i != wkU16a)
						{
							OtosuMenu_DrawMenberName_Child(i);
							wkU16a = (ushort)i;
						}
						TouchChildNameFlag = true;
					}
				}else{
					if(wkU16a < 3)
					{
						button_spr[wkU16a+1].PlayAnim (WSCBtnP[wkU16a+1]);
					}
				}
				button_spr[i+1].Hide(false);
			}
			// ushort.MaxValue-1 marks "blank name list drawn". It differs from the initial
			// sentinel, so the blank list is drawn once and not every idle frame.
			if(!TouchChildNameFlag )
			{
				if(wkU16a != ushort.MaxValue-1)
				{
					OtosuMenu_DrawMenberName_Child(-1);
					wkU16a = ushort.MaxValue-1;
				}
			}
			// i continues from the last handled row, so unused slots up to three are hidden. With
			// one parent found, slots 2 and 3 are hidden.
			for(;i<3;i++)
			{
				button_spr[i+1].Hide(true);
			}
			return RETPRC.PRC_CONTINUE;
		}
		
		/// <summary>
		/// wkU16a set to the sentinel puts prc_NRM_Child_Connect_WaitStart in its first phase,
		/// waiting for the connection result.
		/// </summary>
		public static RETPRC prc_NRM_Child_Connect_i_WaitStart(PrcMgr imgr)
		{
			FreeMenuScreen();
			SetMenuScreen (MENUSCRKIND.WaitStartCS);
			imgr.NextStep ( );
			wkU16a = ushort.MaxValue;
			return RETPRC.PRC_CONTINUE;
		}

		public static RETPRC prc_NRM_Child_Connect_WaitStart_Picker(PrcMgr imgr)
		{
			// A picker state of 1 records the player count and advances. A state of -1 returns to
			// role selection through the parent-disconnect layer. Any other state keeps waiting.
			switch(GameKitControl.GetPickerState())
			{
				case 1:
					SoundManager.PlaySE(SoundManager.eSELabel.SE_baybadge_menu_execute);
					memberinfo.member_count = (ushort)GameKitControl.GetPlayerNum ();
					imgr.NextStep();
					break;
				case -1:
					SoundManager.PlaySE(SoundManager.eSELabel.SE_baybadge_menu_cancel);
					imgr.SetProcsetCls(cls_OtosuMenu_SelRole,null);
					imgr.PushLayer(prcset_OtosuMenu_Parent_Disconnect);
					imgr.PushLayer(prcset_OtosuMenu_FadeOutNormal);
					break;
			}
			return RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Runs in two phases keyed on wkU16a. With the sentinel it waits for the connect result,
		/// and 1 moves it to phase two. Any other value polls the child list: 1 redraws member
		/// names, 2 stores the player count and advances, and -1 or -2 close communication.
		/// </summary>
		public static RETPRC prc_NRM_Child_Connect_WaitStart(PrcMgr imgr)
		{
			int wkRet;
			if( wkU16a == ushort.MaxValue )
			{
				wkRet = GameKitControl.CommCheckConnectParent ();
				if(wkRet == 1)
				{
					wkU16a = 0;
				}else if(wkRet == -1 )
				{
					GameKitControl.CommClose();
					MiscParam.GetMiscParam.CommErrCode = MiscParam.COMERR_.DISCONNECTED;
					imgr.SetProcsetCls(cls_OtosuMenu_Error2,null);
					imgr.PushLayer(prcset_OtosuMenu_Child_Disconnect);
					imgr.PushLayer(prcset_OtosuMenu_FadeOutNormal);
					return RETPRC.PRC_CONTINUE;
				}
			}else{
				wkRet = GameKitControl.GetChildList ();
				switch(wkRet)
				{
				case 1:
					OtosuMenu_DrawMemberName ();
					// Setting 1 keeps wkU16a away from the sentinel, so later calls stay in the
					// child-list phase.
					wkU16a = 1;
						break;
				case 2:
					memberinfo.member_count = (ushort)GameKitControl.GetPlayerNum ();
					imgr.NextStep ( );
					break;
				case -1:
					GameKitControl.CommClose();
					MiscParam.GetMiscParam.CommErrCode = MiscParam.COMERR_.DISCONNECTED;
					imgr.SetProcsetCls(cls_OtosuMenu_Error2,null);
					imgr.PushLayer(prcset_OtosuMenu_Child_Disconnect);
					imgr.PushLayer(prcset_OtosuMenu_FadeOutNormal);
					return RETPRC.PRC_CONTINUE;
				// A -2 result stores DISCON_FROM_PARENT and goes back to role selection instead of
				// the error screen that -1 leads to.
				case -2:
					GameKitControl.CommClose();
					MiscParam.GetMiscParam.CommErrCode = MiscParam.COMERR_.DISCON_FROM_PARENT;
					imgr.SetProcsetCls(cls_OtosuMenu_SelRole,null);
					imgr.PushLayer(prcset_OtosuMenu_Child_Disconnect);
					imgr.PushLayer(prcset_OtosuMenu_FadeOutNormal);
					return RETPRC.PRC_CONTINUE;
				}
			}
			return RETPRC.PRC_CONTINUE;
		}
		public static RETPRC prc_NRM_Parent_AnnounceChild(PrcMgr imgr)
		{
			// When the send fails, the error class is entered without setting CommErrCode here, so
			// ERROR_2 shows the code stored earlier.
			if(GameKitControl.SendStageSelectIn ())
			{
				imgr.NextStep ( );
			}else{
				imgr.SetProcsetCls(cls_OtosuMenu_Error2,null);
				imgr.PushLayer(prcset_OtosuMenu_Child_Disconnect);
				imgr.PushLayer(prcset_OtosuMenu_FadeOutNormal);
			}
			return RETPRC.PRC_CONTINUE;
		}
		public static RETPRC prc_NRM_Parent_Disconnect_NoEnd_WaitStart(PrcMgr imgr)
		{
			imgr.NextStep ( );
			return RETPRC.PRC_CONTINUE;
			
		}
		/// <summary>
		/// Kills all four worker handles before advancing. KillIfExist_Hdl is given each handle
		/// whether or not that worker is running.
		/// </summary>
		public static RETPRC prc_NRM_KillTask(PrcMgr imgr)
		{
			prcmaster.KillIfExist_Hdl( wkPrcMgrA );
			prcmaster.KillIfExist_Hdl( wkPrcMgrB );
			prcmaster.KillIfExist_Hdl( wkPrcMgrC );
			prcmaster.KillIfExist_Hdl( wkPrcMgrD );
			imgr.NextStep ( );
			return RETPRC.PRC_CONTINUE;
		}
		public static RETPRC prc_NRM_Disconnect(PrcMgr imgr)
		{
			GameKitControl.CommClose();
			imgr.NextStep ( );
			return RETPRC.PRC_CONTINUE;
		}
		public static RETPRC prc_NRM_Main2_i_Error1(PrcMgr imgr)
		{
			FreeMenuScreen();
			// Stops the music, passing 0.2f to StopBGM, before the communication error window is
			// built.
			SoundManager.StopBGM 	( 0.2f );
			SetMenuScreenDelData ( DELWIN_.ERROR_2 );
			wkU16a = ushort.MaxValue;
			imgr.NextStep ( );
			return RETPRC.PRC_CONTINUE;
		}
		public static RETPRC prc_NRM_Main_BlackScr(PrcMgr imgr)
		{
			Rect touchrect = calctouchoffset(
			                            new Rect(
			                              1.0f,
			                              1.0f,
			                              960.0f,640.0f));
			if(mUITouch.isClickRect (touchrect))
			{
				if( mUITouch.isActiveRect (touchrect) == false )
				{
					SoundManager.PlaySE	(SoundManager.eSELabel.SE_baybadge_menu_cancel);
					imgr.NextStep ( );
					mUITouch.ResetState ();
				}
			}
			return RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Stores the player's own member number for the communication menu. Like
		/// prc_NRM_SaveGlobalDat, it returns PRC_RETRY instead of PRC_CONTINUE after advancing.
		/// </summary>
		public static RETPRC prc_NRM_GetSelfNum(PrcMgr imgr)
		{
			MiscParam.GetMiscParam.TusinMenu_SelfPlayerNum = GetSelfMemNum();
			imgr.NextStep ( );
			return RETPRC.PRC_RETRY;
		}
		public static RETPRC prc_NRM_SaveGlobalDat(PrcMgr imgr)
		{
			// Puts the first member's address into slot 0 of the temporary list before SortMacAddr
			// runs, so that address is part of the sort.
			child_mac_address_tmp[0]				 = member_list[0].mac_address;
			SortMacAddr ();
			MiscParam.GetMiscParam.TusinMenu_Num_Player	 = memberinfo.member_count;   // プレイヤー人数
			MiscParam.GetMiscParam.TusinMenu_SelMap		 = sel_parent;   // 選択マップ
			imgr.NextStep ( );
			return RETPRC.PRC_RETRY;
		}

}

	}
