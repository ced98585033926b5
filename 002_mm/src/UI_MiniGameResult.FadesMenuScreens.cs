/*
 * Static step procedures for a menu run by PrcMgr, along with the drawing and screen-building
 * helpers those steps call. Each prc_ step returns a RETPRC and moves on either with imgr.NextStep
 * or by switching the procedure set. Fades come in pairs. The "_i" step sets isFadeing, starts a
 * CameraFade with FadeoutDelegate as its callback and advances. The polling step after it keeps
 * returning PRC_CONTINUE until the delegate has cleared isFadeing. The screen builders fill the
 * shared fields bg_spr, button_spr, buttonbase_spr and mestext, which the name-drawing helpers sit
 * alongside through playername_text.
 */
using UnityEngine;
using CommRaw;

public partial class UI_MiniGameResult : MonoBehaviour
{
	private partial class OtosuMenuObj
	{
		/// <summary>
		/// Copies the player count and selected map from MiscParam into memberinfo and sel_parent,
		/// then blanks the nick names of four member_list entries, so member_list must hold at
		/// least four entries.
		/// </summary>
		public static RETPRC
		prc_NRM_LoadGlobalDat( PrcMgr imgr )
		{
			// 共通パラメータ取得
			memberinfo.member_count	= MiscParam.GetMiscParam.TusinMenu_Num_Player;
			sel_parent				= MiscParam.GetMiscParam.TusinMenu_SelMap;
			for( int i = 0 ; i < 4 ; i++ ){
				member_list[i].nick_name = string.Empty;
			}
			
			imgr.NextStep();

			// Unlike the fade steps, this one returns PRC_RETRY after advancing.
			return RETPRC.PRC_RETRY;
		}
		
		/// <summary>
		/// Starts a 0.2f fade to opaque white and advances at once, so a polling step such as
		/// prc_OtosuMenu_FadeOut must come next to wait for the fade to end.
		/// </summary>
		public static RETPRC
		prc_OtosuMenu_FadeOut_i( PrcMgr imgr )
		{
			// The flag is raised before the fade starts so that the following polling step sees it
			// set on its first call.
			isFadeing = true;
			Global.CameraFade.StartFade( new Color( 1.0f, 1.0f, 1.0f, 1.0f ), 0.2f, FadeoutDelegate );
			imgr.NextStep();
			return RETPRC.PRC_CONTINUE;
		}
		
		/// <summary>
		/// Shared fade-end callback for every fade started in this class, both in and out. It
		/// clears isFadeing, which releases the waiting polling step, and unregisters itself; each
		/// "_i" step passes it again when it starts a new fade.
		/// </summary>
		private static void
		FadeoutDelegate()
		{
			isFadeing = false;
			Global.CameraFade.RemoveFadeEndFunction( FadeoutDelegate );
		}
		
		/// <summary>
		/// Same as the white fade-out but towards opaque black.
		/// </summary>
		public static RETPRC
		prc_OtosuMenu_BlackFadeOut_i( PrcMgr imgr )
		{
			isFadeing = true;
			Global.CameraFade.StartFade( new Color( 0.0f, 0.0f, 0.0f, 1.0f ), 0.2f, FadeoutDelegate );
			imgr.NextStep();
			return RETPRC.PRC_CONTINUE;
		}
		
		/// <summary>
		/// Same colour, 0.2f duration and callback as prc_OtosuMenu_FadeOut_i; it is paired with
		/// prc_NRM_FadeOut, which ends somewhere else.
		/// </summary>
		public static RETPRC
		prc_NRM_FadeOut_i( PrcMgr imgr )
		{
			isFadeing = true;
			Global.CameraFade.StartFade( new Color( 1.0f, 1.0f, 1.0f, 1.0f ), 0.2f, FadeoutDelegate);
			imgr.NextStep();
			return RETPRC.PRC_CONTINUE;
		}
		
		/// <summary>
		/// Waits for the fade to end. Instead of stepping forward it then switches the procedure
		/// set to cls_OtosuMenu_Title and resets touch state. Until then, each call returns
		/// PRC_CONTINUE without doing anything.
		/// </summary>
		public static RETPRC
		prc_NRM_FadeOut( PrcMgr imgr )
		{
			if( !isFadeing ){
				imgr.SetProcsetCls( cls_OtosuMenu_Title, null );
				mUITouch.ResetState();
			}
			return RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Polls isFadeing; touch state is reset only once the fade has ended, just before
		/// advancing, so input seen during the fade is discarded.
		/// </summary>
		public static RETPRC
		prc_OtosuMenu_FadeOut( PrcMgr imgr )
		{
			if( !isFadeing ){
				mUITouch.ResetState();
				imgr.NextStep();
			}
			return RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Fades towards fully transparent black (alpha 0), which clears a black overlay. Here
		/// isFadeing is set after StartFade rather than before.
		/// </summary>
		public static RETPRC
		prc_OtosuMenu_BlackFadeIn_i( PrcMgr imgr )
		{
			Global.CameraFade.StartFade( new Color( 0.0f, 0.0f, 0.0f, 0.0f ), 0.2f, FadeoutDelegate );
			isFadeing = true;
			imgr.NextStep();
			return RETPRC.PRC_CONTINUE;
		}

		/// <summary>
		/// Fades towards transparent white, which removes a white overlay left by a white fade-out.
		/// </summary>
		public static RETPRC
		prc_OtosuMenu_FadeIn_i( PrcMgr imgr )
		{
			isFadeing = true;
			Global.CameraFade.StartFade( new Color( 1.0f, 1.0f, 1.0f, 0.0f ), 0.2f, FadeoutDelegate );
			imgr.NextStep();
			return RETPRC.PRC_CONTINUE;
		}
		
		/// <summary>
		/// Same wait-then-advance pattern as prc_OtosuMenu_FadeOut, used after a fade-in.
		/// </summary>
		public static RETPRC
		prc_OtosuMenu_FadeIn( PrcMgr imgr )
		{
			if( !isFadeing ){
				mUITouch.ResetState();
				imgr.NextStep();
			}
			return RETPRC.PRC_CONTINUE;
		}
		
		/// <summary>
		/// Same as prc_OtosuMenu_FadeIn_i but with a 1.0f duration, five times the usual 0.2f.
		/// </summary>
		public static RETPRC
		prc_OtosuMenu_FadeInTitle_i( PrcMgr imgr )
		{
			isFadeing = true;
			Global.CameraFade.StartFade( new Color( 1.0f, 1.0f, 1.0f, 0.0f ), 1.0f, FadeoutDelegate );
			imgr.NextStep();
			return RETPRC.PRC_CONTINUE;
		}
		
		public static RETPRC
		prc_OtosuMenu_FadeInTitle( PrcMgr imgr )
		{
			if( !isFadeing ){
				mUITouch.ResetState();
				imgr.NextStep();
			}
			return RETPRC.PRC_CONTINUE;
		}

		// UI系///////////////
		public static void
		OtosuMenu_DrawMemberName()
		{
			// Vertical positions for up to four names, 72 apart, with the fourth taken from the
			// playernumposx field. For example, player 1 is printed at (348, 280).
			int[]	playernumpos = { 208,280,352,playernumposx };
			
			// GetPlayerNum() must be at most 4, the length of playernumpos, or the indexing
			// throws.
			for( int i=0; i<GameKitControl.GetPlayerNum(); i++ ){
				// A slot whose name is null is hidden instead of printed.
				if( GameKitControl.GetPlayerName(i)!=null ){
					// Each name gets a 420 by 32 area with automatic line feed off and centred
					// alignment, so a long name stays on one line.
					TestFontSprite.iOSFontSetAreaUI( playername_text[i], 420, 32, isiPad );
					TestFontSprite.iOSFontSetAutoLF( playername_text[i], false );
					TestFontSprite.iOSFontSetAlignCenter( playername_text[i], true );
					TestFontSprite.iOSFontPrintForUI(
						playername_text[i],
						GameKitControl.GetPlayerName(i),
						new Vector3( 348,playernumpos[i],15.8f ),
						new Color(1.0f,1.0f,1.0f,1.0f) );
				} else {
					TestFontSprite.iOSFontHide( playername_text[i], true );
				}
			}
			// Hides every slot from the player count up to slot 3. With 2 players, slots 2 and 3
			// are hidden.
			for( int i=GameKitControl.GetPlayerNum(); i<4; i++ ){
				TestFontSprite.iOSFontHide( playername_text[i], true );
			}
		}
		
		/// <summary>
		/// Prints the names of found parents in up to three rows and marks row selno by shifting
		/// its text. selno values outside the found range simply mark no row.
		/// </summary>
		public static void
		OtosuMenu_DrawMenberName_Child( int selno )
		{
			// Rows are 140 apart. The selected row is printed 2 units right and 2 down, so selno 1
			// lands at (330, 366) instead of (328, 364).
			int[]	playernumpos = { 224, 364, 504 };
			
			// CommChildFoundParentsNo() must not exceed 3, the length of playernumpos.
			for( int i=0; i<GameKitControl.CommChildFoundParentsNo(); i++ ){
				TestFontSprite.iOSFontSetAreaUI( playername_text[i], 324, 32, isiPad );
					TestFontSprite.iOSFontSetAutoLF( playername_text[i], false );
				TestFontSprite.iOSFontSetAlignCenter( playername_text[i], true );
				if( i==selno ){
					TestFontSprite.iOSFontPrintForUI(
						playername_text[i],
						GameKitControl.CommChildGetParentName(i),
						new Vector3( 330,playernumpos[i]+2,15.79f ),
						new Color(1.0f,1.0f,1.0f,1.0f) );
				} else {
					TestFontSprite.iOSFontPrintForUI(
						playername_text[i],
						GameKitControl.CommChildGetParentName(i),
						new Vector3( 328,playernumpos[i],15.79f ),
						new Color(1.0f,1.0f,1.0f,1.0f) );
				}
			}
			// Hides the slots after the last found parent, up to slot 2.
			for( int i=GameKitControl.CommChildFoundParentsNo(); i<3; i++ ){
				TestFontSprite.iOSFontHide( playername_text[i], true );
			}
		}
		
		/// <summary>
		/// Returns 0 in 1P mode without asking GameKitControl; otherwise it returns
		/// ChildCheckMyNumber() truncated to ushort. SelStageC adds this number to the base
		/// animation index.
		/// </summary>
		public static ushort
		GetSelfMemNum()
		{
			if( is1Pmode ){
				return 0;
			}
			
			ushort	member_num;
			member_num = (ushort)GameKitControl.ChildCheckMyNumber();
			
			return member_num;
		}
		
		/// <summary>
		/// Packs child_mac_address_tmp into member_list in ascending slot order, keeping only the
		/// slots whose bit is set in the low four bits of member_bitmap. For example, bitmap 0b1010
		/// copies tmp[1] to list[0] and tmp[3] to list[1]. member_list entries past the packed
		/// count are left as they were.
		/// </summary>
		public static void
		SortMacAddr()
		{
			ushort j;
			ushort count = 0;
			
			for( j = 0; j < 4; j++ ){
				if( ( member_bitmap & (1 << j)) == 0 ){ continue; }
				member_list[count].mac_address = child_mac_address_tmp[j];
				count++;
			}
		}

		#region シーンステップ制御
		/////////////////////////
		/// シーン生成

		public static void
		SetMenuScreen( MENUSCRKIND ikind )
		{
			// Button prefab used as a template: it is loaded once per screen, instantiated for
			// every button, then released before the asset unload.
			PackedSprite spr_button;
			
			// Each case replaces bg_spr, button_spr and mestext, and the stage cases also replace
			// buttonbase_spr. A kind that is not listed leaves all of them unchanged.
			switch( ikind ){
			case MENUSCRKIND.SelRole:
			// 親が人数選択画面
				spr_button	= PackedSprite.LoadFromResource( "prefabs/UI/UI_Mbs/MbsTopMenu" );
				
				// The background is placed at (0.5, 0.5, mainframe_distance) directly, while
				// buttons and text go through calcoffset.
				bg_spr				= PackedSprite.Instantiate( PackedSprite.LoadFromResource( "Prefabs/UI/UI_Mbs/TopMenuWindow" ) );
				bg_spr.CalcCamera	= CalcCamera.GetCamera;
		bg_spr.anchor = SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET;
				bg_spr.transform.position = new Vector3( 0.5f,0.5f,mainframe_distance );
				bg_spr.PlayAnim(0);
				bg_spr.Hide( false );
				
				button_spr	= new PackedSprite[6];
				for(int i=0;i<6;i++){
					// Buttons 4 and 5 get their depth lowered by i*0.01, giving z values of 15.76
					// and 15.75 against 15.8 for the others.
					float	ex_f = ((i>=4)?(i*0.01f):0.0f);
					button_spr[i]	= PackedSprite.Instantiate( spr_button );
					button_spr[i].CalcCamera		= CalcCamera.GetCamera;
					button_spr[i].transform.position= calcoffset( new Vector3( SelRoleBtnX[i], SelRoleBtnY[i], ( 15.8f - ex_f ) ) );
					// The animation index comes from the Japanese table when isJP is set and from
					// the "E" table otherwise.
					button_spr[i].PlayAnim( isJP ? SelRoleBtnP[i] : SelRoleBtnPE[i] );
					button_spr[i].Hide( false );
				}
				
				mestext				= new SpriteText[2];
				mestext[0]			= getInstantiate();
				mestext[0].CalcCamera			= CalcCamera.GetCamera;
				mestext[0].SetCharacterSize( textsize );
				mestext[0].SetAnchor( SpriteText.Anchor_Pos.Upper_Center );
				mestext[0].SetAlignment( SpriteText.Alignment_Type.Center );
				mestext[0].transform.position = calcoffset( new Vector3( 480, 60, 15.8f ) );
				mestext[0].Text				= "[#FFFFFA]" + MENU_BAYBADGE_.GetMessage( 5 );
				mestext[0].Hide( false );
				
				// The second message is black, sits lower at y 242 and is at depth 15.7, in front
				// of the first.
				mestext[1]			= getInstantiate();
				mestext[1].CalcCamera			= CalcCamera.GetCamera;
				mestext[1].SetCharacterSize( textsize );
				mestext[1].SetAnchor( SpriteText.Anchor_Pos.Upper_Center );
				mestext[1].SetAlignment( SpriteText.Alignment_Type.Center );
				mestext[1].transform.position = calcoffset( new Vector3( 480, 242, 15.7f ) );
				mestext[1].Text				= "[#000000]" + MENU_BAYBADGE_.GetMessage( 33 );
				mestext[1].Hide( false );

				// The local reference is cleared before Resources.UnloadUnusedAssets so that this
				// variable no longer holds the template.
				spr_button = null;
				Resources.UnloadUnusedAssets();
			
				break;
				
			case MENUSCRKIND.WaitStartP:
			// 親がすれ違い中
				spr_button	= PackedSprite.LoadFromResource( "prefabs/UI/UI_Mbs/MbsInvite" );
				
				bg_spr				= PackedSprite.Instantiate( PackedSprite.LoadFromResource( "prefabs/UI/UI_Mbs/MbsInviteWindow" ) );
				bg_spr.CalcCamera	= CalcCamera.GetCamera;
				bg_spr.transform.position = new Vector3( 0.5f,0.5f, mainframe_distance );
				bg_spr.PlayAnim( 0 );
				bg_spr.Hide( false );
				
				button_spr	= new PackedSprite[2];
				for(int i=0;i<2;i++){
					button_spr[i]	= PackedSprite.Instantiate( spr_button );
					button_spr[i].CalcCamera		= CalcCamera.GetCamera;
					button_spr[i].transform.position= calcoffset( new Vector3( WSPBtnX[i], WSPBtnY[i], 15.8f ) );
					// Button 1 chooses animation 2 or 7 by language, while the other button takes
					// its animation from WSPBtnP.
					if( i==1 ){
						button_spr[i].PlayAnim( isJP ? 2 : 7 );
					} else {
						button_spr[i].PlayAnim( WSPBtnP[i] );
					}
					button_spr[i].Hide( false );
				}
				
				mestext				= new SpriteText[1];
				mestext[0]			= getInstantiate();
				mestext[0].CalcCamera			= CalcCamera.GetCamera;
				mestext[0].SetCharacterSize( textsize );
				mestext[0].SetAnchor( SpriteText.Anchor_Pos.Upper_Center );
				mestext[0].SetAlignment( SpriteText.Alignment_Type.Center );
				mestext[0].transform.position = calcoffset( new Vector3( 480, 60, 15.8f ) );
				mestext[0].Text				= "[#FFFFFA]" + MENU_BAYBADGE_.GetMessage( 11 );
				mestext[0].Hide( false );

				spr_button = null;
				Resources.UnloadUnusedAssets();
				break;

			case MENUSCRKIND.WaitStartC:
			// 子が親を認識中
				spr_button	= PackedSprite.LoadFromResource( "prefabs/UI/UI_Mbs/MbsInvite" );
				
				bg_spr				= PackedSprite.Instantiate( PackedSprite.LoadFromResource( "prefabs/UI/UI_Mbs/MbsJoinWindow" ) );
				bg_spr.CalcCamera	= CalcCamera.GetCamera;
		bg_spr.anchor = SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET;
				bg_spr.transform.position = new Vector3( 0.5f,0.5f, mainframe_distance );
				bg_spr.PlayAnim(0);
				bg_spr.Hide( false );
				
				// Four buttons are created but only button 0 is shown; the others stay hidden
				// until code elsewhere unhides them.
				button_spr	= new PackedSprite[4];
				for(int i=0;i<4;i++){
					button_spr[i]	= PackedSprite.Instantiate( spr_button );
					button_spr[i].CalcCamera		= CalcCamera.GetCamera;
					button_spr[i].transform.position= calcoffset( new Vector3( WSCBtnX[i], WSCBtnY[i], 15.8f ) );
					button_spr[i].PlayAnim( WSCBtnP[i] );
					if( i==0 ){
						button_spr[i].Hide( false );
					} else {
						button_spr[i].Hide( true );
					}
				}
				
				mestext				= new SpriteText[1];
				mestext[0]			= getInstantiate();
				mestext[0].CalcCamera			= CalcCamera.GetCamera;
				mestext[0].SetCharacterSize( textsize );
				mestext[0].SetAnchor( SpriteText.Anchor_Pos.Upper_Center );
				mestext[0].SetAlignment( SpriteText.Alignment_Type.Center );
				mestext[0].transform.position = calcoffset( new Vector3( 480, 60, 15.8f ) );
				mestext[0].Text				= "[#FFFFFA]" + MENU_BAYBADGE_.GetMessage( 9 );
				mestext[0].Hide( false );

				spr_button = null;
				Resources.UnloadUnusedAssets();
				break;
			case MENUSCRKIND.WaitStartCS:
			// 子がすれ違い中
				spr_button	= PackedSprite.LoadFromResource( "prefabs/UI/UI_Mbs/MbsInvite" );
				
				bg_spr				= PackedSprite.Instantiate( PackedSprite.LoadFromResource( "prefabs/UI/UI_Mbs/MbsInviteWindow" ) );
				bg_spr.CalcCamera	= CalcCamera.GetCamera;
		bg_spr.anchor = SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET;
				bg_spr.transform.position = new Vector3( 0.5f,0.5f, mainframe_distance );
				bg_spr.PlayAnim(0);
				bg_spr.Hide( false );
				
				// A single button placed from the WSP position tables but animated from WSCBtnP.
				button_spr	= new PackedSprite[1];
				for(int i=0;i<1;i++){
					button_spr[i]	= PackedSprite.Instantiate( spr_button );
					button_spr[i].CalcCamera		= CalcCamera.GetCamera;
					button_spr[i].transform.position= calcoffset( new Vector3( WSPBtnX[i], WSPBtnY[i], 15.8f ) );
					button_spr[i].PlayAnim( WSCBtnP[i] );
					button_spr[i].Hide( false );
				}
				
				mestext				= new SpriteText[1];
				mestext[0]			= getInstantiate();
				mestext[0].CalcCamera			= CalcCamera.GetCamera;
				mestext[0].SetCharacterSize( textsize );
				mestext[0].SetAnchor( SpriteText.Anchor_Pos.Upper_Center );
				mestext[0].SetAlignment( SpriteText.Alignment_Type.Center );
				mestext[0].transform.position = calcoffset( new Vector3( 480, 60, 15.8f ) );
				mestext[0].Text				= "[#FFFFFA]" + MENU_BAYBADGE_.GetMessage( 10 );
				mestext[0].Hide( false );

				spr_button = null;
				Resources.UnloadUnusedAssets();
				break;
				
			case MENUSCRKIND.SelStageP:
			// 親のステージ選択

				PackedSprite spr_gray;
				
				spr_button	= PackedSprite.LoadFromResource( "prefabs/UI/UI_Mbs/MbsStageSel" );
				// Template for base slot 1, with the prefab name chosen by language.
				spr_gray	= PackedSprite.LoadFromResource( prefabbase + ( isJP ? "MbsStgSel00" : "MbsStageSel00E" ) );
				
				bg_spr			= PackedSprite.Instantiate( PackedSprite.LoadFromResource( prefabbase + ( isJP ? "MbsStageSelWindow" : "MbsStageSelWindowE" ) ) );
				bg_spr.CalcCamera= CalcCamera.GetCamera;
				Vector3	spos = new Vector3( 0.5f, 0.5f, mainframe_distance );
				// On iPad, the background x is replaced by sIPadScreenOffsetX; the child stage
				// screen does not make this adjustment.
				if( CalcCamera.GetCalcDeviceType() == CalcCamera.eCalcDeviceType.iPad )
				{
					spos.x	= sIPadScreenOffsetX;
				}
				bg_spr.transform.position = spos;
				bg_spr.PlayAnim( 0 );
				bg_spr.Hide( false );
				
				button_spr	= new PackedSprite[10];
				for(int i=0;i<10;i++){
					button_spr[i]	= PackedSprite.Instantiate( spr_button );
					button_spr[i].CalcCamera		= CalcCamera.GetCamera;
					button_spr[i].transform.position= calcoffset( new Vector3( SSPBtnX[i], SSPBtnY[i], 15.8f ) );
					button_spr[i].PlayAnim( isJP ? SSPBtnP[i] : SSPBtnPE[i] );
					button_spr[i].Hide( false );
				}
				
				// Four base sprites at depth 15.7. Slot 1 uses the language-specific template, and
				// slot 3 uses animation 17 when not Japanese and starts hidden.
				buttonbase_spr	= new PackedSprite[4];
				for(int i=0;i<4;i++){
					if( i==1 ){
						buttonbase_spr[i] = PackedSprite.Instantiate( spr_gray );
					} else {
						buttonbase_spr[i] = PackedSprite.Instantiate( spr_button );
					}
					buttonbase_spr[i].CalcCamera		= CalcCamera.GetCamera;
					buttonbase_spr[i].transform.position= calcoffset( new Vector3( SSPSprX[i], SSPSprY[i], 15.7f ) );
					if( i==3 && !isJP ){
						buttonbase_spr[i].PlayAnim( 17 );
					} else {
						buttonbase_spr[i].PlayAnim( SSPSprP[i] );
					}
		if( i == 3 ) buttonbase_spr[i].Hide( true );
		else buttonbase_spr[i].Hide( false );
				}

				mestext				= new SpriteText[1];
				mestext[0]			= getInstantiate();
				mestext[0].CalcCamera			= CalcCamera.GetCamera;
				mestext[0].SetCharacterSize( textsize );
				mestext[0].SetAnchor( SpriteText.Anchor_Pos.Upper_Center );
				mestext[0].SetAlignment( SpriteText.Alignment_Type.Center );
				mestext[0].transform.position = calcoffset( new Vector3( 480, 70, 15.8f ) );
				mestext[0].Text				= "[#FFFFFA]" + MENU_BAYBADGE_.GetMessage( 14 );
				mestext[0].Hide( false );
				
				spr_button = null;
				spr_gray = null;
				Resources.UnloadUnusedAssets();
				
				break;
			case MENUSCRKIND.SelStageC:
			// 子のステージ選択

				PackedSprite	spr_mystgbtn, spr_childgray;
				
				spr_button		= PackedSprite.LoadFromResource( "prefabs/UI/UI_Mbs/MbsStageSel" );
				spr_childgray	= PackedSprite.LoadFromResource( prefabbase + ( isJP ? "MbsStgSel00" : "MbsStageSel00E" ) );
				
				bg_spr				= PackedSprite.Instantiate( PackedSprite.LoadFromResource( prefabbase + ( isJP ? "MbsStageSelWindow" : "MbsStageSelWindowE" ) ) );
				bg_spr.CalcCamera	= CalcCamera.GetCamera;
				bg_spr.transform.position = new Vector3( 0.5f,0.5f, mainframe_distance );
				bg_spr.PlayAnim( 0 );
				bg_spr.Hide( false );
				
				button_spr	= new PackedSprite[10];
				for(int i=0;i<10;i++){
					button_spr[i]	= PackedSprite.Instantiate( spr_button );
					button_spr[i].CalcCamera		= CalcCamera.GetCamera;
					button_spr[i].transform.position= calcoffset( new Vector3( SSPBtnX[i], SSPBtnY[i], 15.8f ) );
					button_spr[i].PlayAnim( isJP ? SSPBtnP[i] : SSPBtnPE[i] );
					button_spr[i].Hide( false );
				}
				
				buttonbase_spr	= new PackedSprite[4];
				for(int i=0;i<4;i++){
					if( i==1 ){
						buttonbase_spr[i] = PackedSprite.Instantiate( spr_childgray );
					} else {
						buttonbase_spr[i] = PackedSprite.Instantiate( spr_button );
					}
					buttonbase_spr[i].CalcCamera		= CalcCamera.GetCamera;
					buttonbase_spr[i].transform.position= calcoffset( new Vector3( SSPSprX[i], SSPSprY[i], 15.7f ) );
					if( i==3 && !isJP ){
						buttonbase_spr[i].PlayAnim( 17 );
					} else if( i==0 ){
						// Slot 0 shows animation 2 plus the player's own member number, so member
						// 2 gives animation 4 and 1P mode gives animation 2.
						buttonbase_spr[i].PlayAnim( 2 + GetSelfMemNum() );
					} else {
						buttonbase_spr[i].PlayAnim( SSPSprP[i] );
					}
		if( i == 3 ) buttonbase_spr[i].Hide( true );
		else buttonbase_spr[i].Hide( false );
				}

				mestext				= new SpriteText[1];
				mestext[0]			= getInstantiate();
				mestext[0].CalcCamera			= CalcCamera.GetCamera;
				mestext[0].SetCharacterSize( textsize );
				mestext[0].SetAnchor( SpriteText.Anchor_Pos.Upper_Center );
				mestext[0].SetAlignment( SpriteText.Alignment_Type.Center );
				mestext[0].transform.position = calcoffset( new Vector3( 480, 60, 15.8f ) );
				mestext[0].Text				= "[#FFFFFA]" + MENU_BAYBADGE_.GetMessage( PROC_MAXDPTH );
				mestext[0].Hide( false );
				
				spr_button = null;
				spr_childgray = null;
				Resources.UnloadUnusedAssets();
				break;
			}
		}
		
		/// <summary>
		/// Builds only a background for the tutorial, with its prefab chosen by language and its x
		/// shifted on iPad. No buttons or text are created, so button_spr and mestext keep whatever
		/// they held before.
		/// </summary>
		public static void
		SetMenuScreenTutorial()
		{
			// チュートリアル
			PackedSprite	spr_tutorial;
				
			spr_tutorial	= PackedSprite.LoadFromResource( isJP ? "prefabs/UI/UI_Mbs/MbsTutorialWindow" : "prefabs/UI/UI_Mbs/MbsTutorialWindowE" );
				
			bg_spr				= PackedSprite.Instantiate( spr_tutorial );
			bg_spr.CalcCamera	= CalcCamera.GetCamera;
			Vector3	spos2 = new Vector3( 0.5f, 0.5f, mainframe_distance );
			if( CalcCamera.GetCalcDeviceType() == CalcCamera.eCalcDeviceType.iPad )
			{
				spos2.x	= sIPadScreenOffsetX;
			}
			bg_spr.transform.position = spos2;
			bg_spr.PlayAnim( 0 );
			bg_spr.Hide( false );
				
			spr_tutorial = null;
			Resources.UnloadUnusedAssets();
		}
		
		/// <summary>
		/// Builds only the title background, using the same placement and iPad shift as the
		/// tutorial but with no language choice.
		/// </summary>
		public static void
		SetMenuScreenTitle()
		{
			PackedSprite spr_tutorial;
			spr_tutorial = PackedSprite.LoadFromResource("prefabs/UI/UI_Mbs/MbsTitleBGWindow");
			bg_spr = PackedSprite.Instantiate(spr_tutorial);
			bg_spr.CalcCamera = CalcCamera.GetCamera;
			Vector3 spos2 = new Vector3(0.5f, 0.5f, mainframe_distance);
			if (CalcCamera.GetCalcDeviceType() == CalcCamera.eCalcDeviceType.iPad)
			{
				spos2.x = sIPadScreenOffsetX;
			}
			bg_spr.transform.position = spos2;
			bg_spr.PlayAnim(0);
			bg_spr.Hide(false);
			spr_tutorial = null;
			Resources.UnloadUnusedAssets();
		}
		
		public static void
		SetMenuScreenRankingWait( string iug_string_tbl )
		{
		}
		#endregion
	}
}
