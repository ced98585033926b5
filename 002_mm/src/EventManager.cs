/*
 * Runs a scripted field event as a frame-driven interpreter over an int array of commands, then
 * tears the event scene down and loads the next scene. Awake registers the states and Start enters
 * Ready, then each Update ticks the current state. Ready waits for the window and bust-shot
 * systems, Main runs S_TalkSeq once per frame, MoveToScreen and TermFadeOut fade out, terminate
 * every subsystem and pick the scene, and Idle does nothing. S_TalkSeq reads the command at
 * FieldParam.TalkSeq, acts on EventWindow, EventBustShot, EventBG, fades and sound, and advances
 * TalkSeq by the command's length from cTalk_CommandNum; multi-frame commands keep TalkSeq in
 * place and step mSubState until they finish. Static queues of picked-up items and keywords are
 * drained at END by loading dedicated events, and the public S_ and Seq_Fld_ methods set up talk
 * menus, choices, touch events, battles and shops whose flags S_EventEnd and State_TermFadeOut
 * read.
 */
using UnityEngine;

/// <summary>
/// Awake overwrites the static mEventManager, so instance returns whichever EventManager woke most
/// recently.
/// </summary>
public class EventManager : MonoBehaviour
{
	/// <summary>
	/// Values for mFadeKind: S_MoveToScreen fades to white for FADE_WHITE and to black for any
	/// other value, such as FADE_BLACK.
	/// </summary>
	public const int FADE_WHITE = 16;
	public const int FADE_BLACK = -16;
	public const int FADE_NORMAL = 0;
	public const int FADE_TALK = -8;
	public const int FLD_MAP_BLACK = 71;
	public const int FLD_MAP_WHITE = 72;
	public const int FLD_MAP_NOMAP = 73;
	public const int BustShotChangeBGPri = 1;
	/// <summary>
	/// Capacity of the static pickup queue sGetItemTbl; S_GetItem and the badge variants stop
	/// queuing once the count reaches it.
	/// </summary>
	public const int GETITEM_MAX = 8;
	/// <summary>
	/// Capacity of the four parallel keyword queues; S_SetKeyWord stops queuing once sGetKeywordCnt
	/// reaches it.
	/// </summary>
	public const int GETKEYWORD_MAX = 8;
	public const float BADGE_OFFSET = 72f;
	/// <summary>
	/// Duration passed to every EventFade.Entry call here, and the sixth Create value for
	/// TextDispTOGETOGE windows.
	/// </summary>
	const int cFadeTime = 12;
	public const int MESSAGE_FIRST_PAGE = 0;
	static EventManager mEventManager = null;

	static public EventManager instance { get { return mEventManager; } }

	/// <summary>
	/// Registers the five states by name before Start selects Ready; Ready and Main also get an
	/// init callback.
	/// </summary>
	void Awake()
	{
		// Set in Awake so other components can reach the manager through instance from their own
		// Start.
		mEventManager = this;

		mStateFunc = new StateFuncs();
		mStateFunc.Add( new StateFuncs.StateFuncBase( "Ready",          State_Ready, State_Ready_Init ) );
		mStateFunc.Add( new StateFuncs.StateFuncBase( "Main",           State_Main, State_Main_Init ) );
		mStateFunc.Add( new StateFuncs.StateFuncBase( "MoveToScreen",   State_MoveToScreen ) );
		mStateFunc.Add( new StateFuncs.StateFuncBase( "TermFadeOut",    State_TermFadeOut ) );
		mStateFunc.Add( new StateFuncs.StateFuncBase( "Idle",           State_Idle ) );
	}

	/// <summary>
	/// Resets per-event fields and enters Ready. IsTalkMode is cleared here because SetEvent
	/// returns early while it is set.
	/// </summary>
	void Start()
	{
		// Frees assets left over from the previous scene before the event loads its own.
		Resources.UnloadUnusedAssets();
		System.GC.Collect();

		mIsShopEvent = false;
		mBgSprite = null;
		mBgIdx = -1;
		// Seed for the sequential RAND bust-shot picks in S_GetBustShotNum.
		mBustShotSeq = EventDef.BUSTSHOT_HERO_NORMAL;
		mSubState = 0;
		Global.GetFieldParam().IsTalkMode = false;

		mEventBustShotJustBefore = null;

		// -1 means no option picked; mShopType -1 means State_TermFadeOut does not route to a
		// shop.
		choice = -1;
		mShopType = -1;
		mOldTouch = -1;
		mBGMOff = false;
		mIsPDLCEvent = false;

		mStateFunc.SetState( "Ready" );
	}

	void Update()
	{
		mStateFunc.Update();
	}

	/// <summary>
	/// Builds both hidden sprites of the continue prompt at a point derived from the camera. The
	/// visible height in field units is pixel height times orthographicSize over pixel width.
	/// Example: a 1280x720 rect with size 480 gives 270, so the point is (480, 518) before
	/// FieldToWorldPos converts it.
	/// </summary>
	void State_Ready_Init()
	{
		float size = EventCamera.instance.cameraObject.orthographicSize;
		Rect rect = EventCamera.instance.cameraObject.pixelRect;
		float dsp_height = rect.height * size / rect.width;
		Vector3 pos = EventUtility.FieldToWorldPos( new Vector2( size, dsp_height * 2.0f - 22.0f ), -60.0f );

		// Both sprites come from the same prefab; S_eventKeyWait later shows them with different
		// animations.
		mTouchNextSprite = PackedSprite.Instantiate( PackedSprite.LoadFromResource( "Prefabs/UI/UI_Event/MessWin" ), pos, Quaternion.identity );
		mTouchNextSprite.CalcCamera = CalcCamera.GetCamera;
		mTouchNextSprite.Hide( true );

		mTouchNextCursorSprite = PackedSprite.Instantiate( PackedSprite.LoadFromResource( "Prefabs/UI/UI_Event/MessWin" ), pos, Quaternion.identity );
		mTouchNextCursorSprite.CalcCamera = CalcCamera.GetCamera;
		mTouchNextCursorSprite.Hide( true );

		mTouchNextSpriteState = 0;
	}

	/// <summary>
	/// Polls every frame until both EventWindow and EventBustShot report setup done, because
	/// S_TalkSeq creates handles in them from the first command on.
	/// </summary>
	void State_Ready()
	{
		if( EventWindow.instance.IsSetupEnd() && EventBustShot.instance.IsSetupEnd() ) {
			// EventNum was stored before this scene ran, for example through S_pEventSetEx.
			SetEvent( Global.GetFieldParam().EventNum );
			mStateFunc.SetState( "Main" );
		}
	}

	void State_Main_Init()
	{}

	/// <summary>
	/// One command step per frame; S_BustShotIN_FlipCheck can chain one more command into the same
	/// frame.
	/// </summary>
	void State_Main()
	{
			S_TalkSeq();
	}

	void State_MoveToScreen()
	{
			S_MoveToScreen();
	}

	/// <summary>
	/// Releases the text tables and the sprites this manager owns; each sprite field is nulled
	/// after its destroy, so a second call skips it.
	/// </summary>
	public void Term()
	{
		KEYWORD_.Destroy();
		SYSTEXT_.Destroy();
		MENU_ITEMNAME_.Destroy();
		MENU_ITEMHELP_.Destroy();
		MENU_FOODNAME_.Destroy();
		MENU_FOODHELP_.Destroy();
		MENU_TREASURENAME_.Destroy();
		MENU_TREASUREHELP_.Destroy();

		MENU_BDGNAME_.Destroy(); 
		MENU_BDGHELP1_.Destroy(); 

		B_TEXT.Destroy();
		E_TEXT.Destroy();
		G_TEXT.Destroy();
		M_TEXT.Destroy();
		R_TEXT.Destroy();
		E_TEXT_W.Destroy();
		R_TEXT_W.Destroy(); 
		TOUCH_TEXT.Destroy(); 
		TUTRIAL_TEXT.Destroy(); 
		Wall_TEXT.Destroy();
		B_TEXT_y.Destroy();
		E_TEXT_y.Destroy();
		R_TEXT_y.Destroy();

		
		if( mBgSprite != null ) {
			GameObject.Destroy( mBgSprite.gameObject );
			mBgSprite = null;
		}

		if( mTouchNextSprite != null ) {
			GameObject.Destroy( mTouchNextSprite.gameObject );
			mTouchNextSprite = null;
		}
		if( mTouchNextCursorSprite != null ) {
			GameObject.Destroy( mTouchNextCursorSprite.gameObject );
			mTouchNextCursorSprite = null;
		}
	}
	/// <summary>
	/// Holds until the state timer passes mFadeTime, the duration S_MoveToScreen gave the screen
	/// fade, so teardown starts only after that time has elapsed.
	/// </summary>
	void State_TermFadeOut()
	{
		if( mStateFunc.Timer <= mFadeTime ) return;
		EventBG.instance.Term();
		EventBustShot.instance.Term();
		EventChoice.instance.Term();
		EventCursor.instance.Term();
		EventDecide.instance.Term();
		EventGetBase.instance.Term();
		EventGetItem.instance.Term();
		EventGetMess.instance.Term();
		EventGetPlate.instance.Term();
		EventImprintingTitle.instance.Term();
		EventOnePicture.instance.Term();
		EventPlate.instance.Term();
		EventSkip.instance.Term();
		EventStringPlate.instance.Term();
		EventWhichArrow.instance.Term();
		EventWindow.instance.Term();
		// Own Term runs last, after every Event* subsystem has released its objects.
		Term();

		Resources.UnloadUnusedAssets();
		System.GC.Collect();

		// Idle is entered before the scene switch so this teardown runs once even if the load
		// takes more frames.
		mStateFunc.SetState( "Idle" );

		// With BGMOff set, the chapter's PreMoveProcTbl hook runs when no movie follows, with
		// IsNotCallFlag raised around it; if the hook returns false the BGM stops over 0.3
		// seconds.
		if(mBGMOff)
		{
			ChapterStub.IsNotCallFlag = true;
			if(Global.GetFieldParam().FlashMovie == -1)
			{
				if(!ChapterList.PreMoveProcTbl[(int)PlayerParam.GetPlayerParam.ChapterID]())
				{
					SoundManager.StopBGM(0.3f);
				}
			}
			ChapterStub.IsNotCallFlag = false;
		}

		if(Global.GetFieldParam().FlashMovie != -1)
		{
			SoundManager.ClossFadeBGM(SoundManager.eBGMLabel.F07, 0.0f);//音データを切り替えます
			if(SoundManager.GetSoundManager().CurrentBGM != null)
			{
			}
			if(SoundManager.GetSoundManager().ChangeBGM != null)
			{
				SoundManager.GetSoundManager().ChangeBGM.Stop();
			}
			Utility.ChangeLoadLevel("Movie");
		}

		// Next scene, first match wins: a movie, a battle (tutorial or normal), the mini game, a
		// shop, the field or PDLC screen for field-started events, and otherwise DebugEvent after
		// a white fade.
		if(Global.GetFieldParam().FlashMovie != -1) {
			Utility.ChangeLoadLevel("Movie");
		}
		else if( Global.GetFieldParam().ToBattle ) {
			// NOREPLAY_BGM is set when the event kept its BGM and removed when BGMOff was
			// requested.
			if(!mBGMOff) {
				BattleParam.SetBattleFlag(BattleParam.eBattleFlag.NOREPLAY_BGM);
			} else {
				BattleParam.RemoveBattleFlag(BattleParam.eBattleFlag.NOREPLAY_BGM);
			}
			// IsTutorialBattle is consumed here so the following battle loads the normal Battle
			// scene.
			if( Global.GetFieldParam().IsTutorialBattle ) {
				Global.GetFieldParam().IsTutorialBattle = false;
				Utility.ChangeLoadLevel("TutorialScene");
			}
			else {
				Utility.ChangeLoadLevel("Battle");
			}
		}
		else if( Global.GetFieldParam().ToMiniGame ) {
			// ToMiniGame is consumed here; EventToMiniGame stored the win and lose events
			// beforehand.
			Global.GetFieldParam().ToMiniGame = false;
			Utility.ChangeLoadLevel("Bay");
		}
		else if( mShopType != -1 ){
			// Department shop types load UI_Depart and the rest UI_Shop; ShopID tells that scene
			// which shop to open.
			Global.GetFieldParam().EnterMode = FieldParam.FLD_ENTERMODE.MENU;
			bool isDeparment = FieldShop.IsDepartment( (PlayerParam.eShopType)mShopType );
			PlayerParam.GetPlayerParam.ShopID = (PlayerParam.eShopType)mShopType;
			if( isDeparment ) {
				Utility.ChangeLoadLevel("UI_Depart");
			}
			else {
				Utility.ChangeLoadLevel("UI_Shop");
			}
		}
		else if( Global.GetFieldParam().isFromField ) {
			if(mIsPDLCEvent) {
				Global.GetFieldParam().EnterMode = FieldParam.FLD_ENTERMODE.MENU;
				UIPDLCLayout.UI_PDLC_SetBootMode( UIPDLCLayout.ePDLCBootMode.Field );
				Utility.ChangeLoadLevel("UI_PDLC");

			} else {
				// EVENT_BGM_CHANGE tells the field the event turned its BGM off; EVENT is used
				// otherwise.
				if(mBGMOff){
					Global.GetFieldParam().EnterMode = FieldParam.FLD_ENTERMODE.EVENT_BGM_CHANGE;
				} else {
					Global.GetFieldParam().EnterMode = FieldParam.FLD_ENTERMODE.EVENT;
				}
				Utility.ChangeLoadLevel("Field");

			}
		}
		else {
			// Reached only for events not started from the field; it fades to transparent white,
			// marks isFromField for the next run and returns to DebugEvent.
			CameraFade fade = Global.CameraFade;
			fade.StartFade( new Color( 1.0f, 1.0f, 1.0f, 0.0f ), mFadeTime );
			Global.GetFieldParam().isFromField = true;
			Utility.ChangeLoadLevel("DebugEvent");
		}
	}
	void State_Idle()
	{}

	/// <summary>
	/// Starts a talk only while IsTalkMode is off: clears the per-talk buffers, resets TalkSeq and
	/// its backup and loads the command list. IsSetEvent is cleared afterwards, and both S_EventEnd
	/// and the END command read it.
	/// </summary>
	void SetEvent( int inTalk )
	{
		if (Global.GetFieldParam().IsTalkMode){ return; }
		S_TalkSeqBufInit();
		
		Global.GetFieldParam().TalkSeq = 0;
		Global.GetFieldParam().TalkSeqBak = 0;
		
		mIsShopEvent = false;
		S_pEventSet( inTalk );
		Global.GetFieldParam().IsSetEvent = false;
	}

	/// <summary>
	/// Only records the number; State_Ready hands it to SetEvent once the event scene is ready.
	/// </summary>
	public static void S_pEventSetEx( int inIdx )
	{
		Global.GetFieldParam().EventNum = inIdx;
	}
	/// <summary>
	/// Strips flag values from the event number before indexing cEventList: 32768 and 8192 are
	/// dropped, and 16384 marks a shop event that S_InitUpScreen turns into the shop background.
	/// Example: 49157 loses 32768 to 16389, then loses 16384 and sets mIsShopEvent, leaving 5.
	/// TalkSeq restarts at 0, so callers that follow with S_TalkSeq_Move skip the new list's first
	/// command.
	/// </summary>
	public void S_pEventSet( int inIdx )
	{
		mIsShopEvent = false;
		if (inIdx >= 32768 ){
			inIdx -= 32768;
		}
		if (inIdx >= 16384)
		{
			inIdx -= 16384;
			mIsShopEvent = true;
		}

		if (inIdx >= 8192)
		{
			inIdx -= 8192;
		}

		int idx;
		// Numbers from MAX up are shifted down into the same table range, so MAX + 5 and 5 load
		// the same command list.
		if( inIdx >= (int)EventList.FLD_EVENT.MAX )
		{
			idx = inIdx - (int)EventList.FLD_EVENT.MAX;
		}
		else {
			idx = inIdx;
		}

		Global.GetFieldParam().TalkSeq = 0;
		Global.GetFieldParam().EventNum = idx;
		Global.GetFieldParam().Event = EventList.cEventList[idx];
	}

	/// <summary>
	/// Resets per-talk state. The default mTalkArg target shop_031_02 makes S_get_pBustShotHdl
	/// return the most recently used bust shot instead of a fixed one.
	/// </summary>
	void S_TalkSeqBufInit()
	{
		mTaskMessPage = 0;

		mEventMesJustBefore = -1;

		mTalkArg = new TalkArg( EventDef.BUSTSHOT.shop_031_02 );

		mIsMessLeft = false;
		// Lets S_BgInit play the cut-in sound once per talk.
		mSeCutIn = true;
		
		mIsTalkBoot = false;
		mIsTalkCanSkip = true;
		mTouchNum = TOUCHKIND.NO;
	}

	/// <summary>
	/// Interprets one command per call. A command that finishes calls S_TalkSeq_Move; a waiting
	/// command breaks without moving, so the same case runs again next frame. Argument n of a
	/// command is read at TalkSeq + n.
	/// </summary>
	void S_TalkSeq()
	{
		int[] pEventTalk = Global.GetFieldParam().Event;
		int mEvent = Global.GetFieldParam().EventNum;

		EventBustShot.Hdl pBustShotHdl = null;
		EventWindow.Hdl pMesTaskHdl = null;
		
		// Runs every frame before dispatch so that, while skip is active, older windows leave and
		// the newest gets SetTimeOne; its return value is not used here.
		S_MesTask_Check();
		// Reset every frame; only the BgInit case sets it again, and that case re-runs every frame
		// until its fade ends, so the index stays visible to S_normalEventBgInit throughout.
		mBgIdx = -1;
		switch( (EventDef.TALK_CMD)pEventTalk[Global.GetFieldParam().TalkSeq] )
		{
		//背景初期化
		case EventDef.TALK_CMD.BgInit:

			mFadeKind = FADE_BLACK;
			mFadeTime = 0.26666668f;
			// When argument 1 equals 84, argument 2 is the background index to show instead of the
			// field map, and S_normalEventBgInit skips one extra word when it finishes.
			if( pEventTalk[Global.GetFieldParam().TalkSeq + 1] == 84 ) {
				mBgIdx = pEventTalk[Global.GetFieldParam().TalkSeq + 2];
			}
			S_BgInit();
			break;		
		case EventDef.TALK_CMD.BgInit_FADE_BLACK:

			mFadeKind = FADE_BLACK;
			mFadeTime = 0.26666668f;
			S_BgInit();
			break;		
		case EventDef.TALK_CMD.BgInit_FADE_BLACK_SetTime:

			mFadeKind = FADE_BLACK; 
			// This variant divides by 30 while the others divide by 60: an argument of 30 gives
			// 1.0 second here and 0.5 seconds for BgInit_FADE_WHITE_SetTime.
			mFadeTime = (float)pEventTalk[Global.GetFieldParam().TalkSeq + 1]/30.0f;
			S_BgInit();
			break;		
		case EventDef.TALK_CMD.BgInit_FADE_WHITE:

			mFadeKind = FADE_WHITE;
			mFadeTime = 0.26666668f;
			S_BgInit();
			break;		
		case EventDef.TALK_CMD.BgInit_FADE_WHITE_SetTime:

			mFadeKind = FADE_WHITE;
			mFadeTime = (float)pEventTalk[Global.GetFieldParam().TalkSeq + 1]/60.0f;
			S_BgInit();
			break;		
		case EventDef.TALK_CMD.FADE_WHITE_SetTime:

			mFadeKind = FADE_WHITE;
			mFadeTime = (float)pEventTalk[Global.GetFieldParam().TalkSeq + 1]/60.0f;
			S_TalkSeq_Move();
			break;		
		case EventDef.TALK_CMD.FADE_BLACK_SetTime:

			mFadeKind = FADE_BLACK;
			mFadeTime = (float)pEventTalk[Global.GetFieldParam().TalkSeq + 1]/60.0f;
			S_TalkSeq_Move();
			break;		
		//バストショット（イン）
		case EventDef.TALK_CMD.BustShotIn:

			// Default slide: speed 20, from (-1011, -1009) to (-1014, -1009); the L variants use
			// -1021 and -1018 for x.
			S_BustShotIn( pEventTalk[Global.GetFieldParam().TalkSeq + 1],
			              20,
			               -1011,
			               -1009,
			               -1014,
			               -1009 );
			S_TalkSeq_Move();
			// Runs after the move, so it inspects the command that follows this one.
			S_BustShotIN_FlipCheck();
			break;		
		case EventDef.TALK_CMD.BustShotInL:

			S_BustShotIn( pEventTalk[Global.GetFieldParam().TalkSeq + 1],
			              20,
			               -1021,
			               -1009,
			               -1018,
			               -1009 );
			S_TalkSeq_Move();
			S_BustShotIN_FlipCheck();
			break;		
		case EventDef.TALK_CMD.BustShotInSetSpeed:

			S_BustShotIn( pEventTalk[Global.GetFieldParam().TalkSeq + 1],
						  pEventTalk[Global.GetFieldParam().TalkSeq + 2],
			               -1011,
			               -1009,
			               -1014,
			               -1009 );
			S_TalkSeq_Move();
			S_BustShotIN_FlipCheck();
			break;		
		case EventDef.TALK_CMD.BustShotInSetSpeedL:

			S_BustShotIn( pEventTalk[Global.GetFieldParam().TalkSeq + 1],
						  pEventTalk[Global.GetFieldParam().TalkSeq + 2],
			               -1021,
			               -1009,
			               -1018,
			               -1009 );
			S_TalkSeq_Move();
			S_BustShotIN_FlipCheck();
			break;		
		case EventDef.TALK_CMD.BustShotIn_AllSet:

			S_BustShotIn( pEventTalk[Global.GetFieldParam().TalkSeq + 1],
						  pEventTalk[Global.GetFieldParam().TalkSeq + 2],
						  pEventTalk[Global.GetFieldParam().TalkSeq + 3],
						  pEventTalk[Global.GetFieldParam().TalkSeq + 4],
						  pEventTalk[Global.GetFieldParam().TalkSeq + 5],
						  pEventTalk[Global.GetFieldParam().TalkSeq + 6] );
			S_TalkSeq_Move();
			S_BustShotIN_FlipCheck();
			break;		
		//キーウェイト
		case EventDef.TALK_CMD.KeyWait:

			// Advances only on the frame the player confirms, after the newest window and the last
			// bust shot have stopped moving.
			if( S_eventKeyWait() ) {
				S_TalkSeq_Move();
			}
			break;		
		//メッセージの移動
		case EventDef.TALK_CMD.MesMove:
			break;		
		//フラグセット
		case EventDef.TALK_CMD.SetFlag:
			break;		
		//メッセージ表示
		case EventDef.TALK_CMD.TextDispNPC:
			break;		
		case EventDef.TALK_CMD.TextDispNPCSpeed:
			break;		
		//システムメッセージ
		case EventDef.TALK_CMD.TextDispSYSTEM:

			// System text first sends every open window away; arguments 1 and 2 serve as both
			// first and second coordinate pairs and argument 3 is the message.
			S_MesTask_Leave();
            pMesTaskHdl = S_GetMesTaskHdl();
			pMesTaskHdl.Create( pEventTalk[Global.GetFieldParam().TalkSeq + 1],
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 2],
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 1],
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 2],
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 3],
			                    2,
			                    0,
			                    0,
			                    mTaskMessPage,
                                GetEventTextClassType(mEvent));
			S_Talk_WindowEntryCheck( pMesTaskHdl, pEventTalk[Global.GetFieldParam().TalkSeq + 3] );
			S_TalkSeq_Move();
			break;		
		//トゲトゲポップアップ
		case EventDef.TALK_CMD.TextDispTOGETOGE:

            pMesTaskHdl = S_GetMesTaskHdl();
			// The popup variants differ in their sixth and seventh Create values: 12 and 8 here,
			// 14 and 8 for MOYAMOYA, 10 and 8 for TextDisp; the Speed variants take the seventh
			// from argument 4 and TextDispSetKind takes the sixth from it.
			pMesTaskHdl.Create( pEventTalk[Global.GetFieldParam().TalkSeq + 1],
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 2],
			                    -1022,
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 2],
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 3],
			                    cFadeTime,
			                    8,
			                    1,
			                    mTaskMessPage,
                                GetEventTextClassType(mEvent));
			S_Talk_WindowEntryCheck( pMesTaskHdl, pEventTalk[Global.GetFieldParam().TalkSeq + 3] );
			S_TalkSeq_Move();
			break;		
		case EventDef.TALK_CMD.TextDispTOGETOGESpeed:

            pMesTaskHdl = S_GetMesTaskHdl();
			pMesTaskHdl.Create(pEventTalk[Global.GetFieldParam().TalkSeq + 1],
			                   pEventTalk[Global.GetFieldParam().TalkSeq + 2],
			                   -1022,
			                   pEventTalk[Global.GetFieldParam().TalkSeq + 2],
			                   pEventTalk[Global.GetFieldParam().TalkSeq + 3],
			                   cFadeTime,
			                   pEventTalk[Global.GetFieldParam().TalkSeq + 4],
			                   1,
			                   mTaskMessPage,
                               GetEventTextClassType(mEvent));
			S_Talk_WindowEntryCheck( pMesTaskHdl, pEventTalk[Global.GetFieldParam().TalkSeq + 3] );
			S_TalkSeq_Move();
			break;		
		//もやもやポップアップ
		case EventDef.TALK_CMD.TextDispMOYAMOYA:

            pMesTaskHdl = S_GetMesTaskHdl();
			pMesTaskHdl.Create( pEventTalk[Global.GetFieldParam().TalkSeq + 1],
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 2],
			                    -1022,
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 2],
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 3],
			                    14,
			                    8,
			                    1,
			                    mTaskMessPage,
                                GetEventTextClassType(mEvent) );
			S_Talk_WindowEntryCheck( pMesTaskHdl, pEventTalk[Global.GetFieldParam().TalkSeq + 3] );
			S_TalkSeq_Move();
			break;		
		//ポップアップ開始
		case EventDef.TALK_CMD.TextDisp:

            pMesTaskHdl = S_GetMesTaskHdl();
			pMesTaskHdl.Create( pEventTalk[Global.GetFieldParam().TalkSeq + 1],
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 2],
			                    -1022,
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 2],
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 3],
			                    10,
			                    8,
			                    1,
			                    mTaskMessPage,
                                GetEventTextClassType(mEvent) );
			S_Talk_WindowEntryCheck( pMesTaskHdl, pEventTalk[Global.GetFieldParam().TalkSeq + 3] );
			S_TalkSeq_Move();
			break;		
		case EventDef.TALK_CMD.TextDispSpeed:

            pMesTaskHdl = S_GetMesTaskHdl();
			pMesTaskHdl.Create( pEventTalk[Global.GetFieldParam().TalkSeq + 1],
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 2],
			                    -1022,
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 2],
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 3],
			                    10,
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 4],
			                    1,
			                    mTaskMessPage,
                                GetEventTextClassType(mEvent) );
			S_Talk_WindowEntryCheck( pMesTaskHdl, pEventTalk[Global.GetFieldParam().TalkSeq + 3] );
			S_TalkSeq_Move();
			break;		
		case EventDef.TALK_CMD.TextDispAllSet:

            pMesTaskHdl = S_GetMesTaskHdl();
			// AllSet passes arguments 1 through 8 straight to Create; EngATextDispAllSet is
			// handled the same way.
			pMesTaskHdl.Create( pEventTalk[Global.GetFieldParam().TalkSeq + 1],
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 2],
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 3],
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 4],
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 5],
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 6],
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 7],
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 8],
			                    mTaskMessPage,
                              	GetEventTextClassType(mEvent));
			S_Talk_WindowEntryCheck( pMesTaskHdl, pEventTalk[Global.GetFieldParam().TalkSeq + 3] );
			S_TalkSeq_Move();
			break;		
		case EventDef.TALK_CMD.EngATextDispAllSet:

            pMesTaskHdl = S_GetMesTaskHdl();
			pMesTaskHdl.Create( pEventTalk[Global.GetFieldParam().TalkSeq + 1],
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 2],
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 3],
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 4],
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 5],
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 6],
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 7],
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 8],
			                    mTaskMessPage,
                              	GetEventTextClassType(mEvent));
			S_Talk_WindowEntryCheck( pMesTaskHdl, pEventTalk[Global.GetFieldParam().TalkSeq + 3] );
			S_TalkSeq_Move();
			break;		
		case EventDef.TALK_CMD.TextDispSetKind:

            pMesTaskHdl = S_GetMesTaskHdl();
			pMesTaskHdl.Create( pEventTalk[Global.GetFieldParam().TalkSeq + 1],
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 2],
			                    -1022,
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 2],
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 3],
			                    pEventTalk[Global.GetFieldParam().TalkSeq + 4],
			                    8,
			                    1,
			                    mTaskMessPage,
                                GetEventTextClassType(mEvent) );
			S_Talk_WindowEntryCheck( pMesTaskHdl, pEventTalk[Global.GetFieldParam().TalkSeq + 3] );
			S_TalkSeq_Move();
			break;		
		//ウィンドウが上がりきるまで
		case EventDef.TALK_CMD.WINDDOW_UPWAIT:
			break;		
		//１ページめまでウェイト
		case EventDef.TALK_CMD.PAGE_WAIT:
			break;		
		//全文表示したときに(押して)表示されるメッセ以外を上げる
		case EventDef.TALK_CMD.MesUp:
			// Raises every window except the newest by 255 units.
			S_MesTask_Up( 255.0f );
			S_TalkSeq_Move();
			break;		
		//一括で表示するとき
		case EventDef.TALK_CMD.MesUpAll:
			S_MesTask_UpAll( 255.0f, false );
			// Marks the waited-on event as finished: S_TalkEnd then closes the badge menu, and
			// S_MenuTouch ignores further touches.
			mIsWaitEventEnd = true;
			S_TalkSeq_Move();
			break;		
		case EventDef.TALK_CMD.EngAMesUp:
			S_MesTask_Up( 255.0f );
			S_TalkSeq_Move();
			break;		
		case EventDef.TALK_CMD.EngAMesUpAll:
			S_MesTask_UpAll( 255.0f, true );
			S_TalkSeq_Move();
			break;		
		case EventDef.TALK_CMD.MesAll_UpOut:
			// 960 pushes windows much further than the 255 of the other Up commands; S_TalkEnd
			// uses the same 960 to clear the screen.
			S_MesTask_UpAll( 960.0f, false );
			S_TalkSeq_Move();
			break;		
		case EventDef.TALK_CMD.EngAMesAll_UpOut:
			S_MesTask_UpAll( 960.0f, false );
			S_TalkSeq_Move();
			break;		
		//メッセージ全削除
		case EventDef.TALK_CMD.MesDel:
			break;		
		//NPC初期化
		case EventDef.TALK_CMD.NpcChange:
			break;		
		//敵接触バトルに移行
		case EventDef.TALK_CMD.ToBattle:
			break;		
		case EventDef.TALK_CMD.ToEnding:
			break;		
		//左寄せにする
		case EventDef.TALK_CMD.SetMessLeft:
			mIsMessLeft = true;
			S_TalkSeq_Move();
			break;		
		case EventDef.TALK_CMD.SetKeyWord:
			break;		
		case EventDef.TALK_CMD.Bright16:
			break;		
		case EventDef.TALK_CMD.Bright0:
			break;		
		case EventDef.TALK_CMD.FADE_INIT_SET_TIME:

			// Reads the fade type from argument 2 and the speed from argument 3; argument 1 is not
			// read.
			S_InitSetFade( pEventTalk[Global.GetFieldParam().TalkSeq + 2], pEventTalk[Global.GetFieldParam().TalkSeq + 3] );
			S_TalkSeq_Move();
			break;		
		case EventDef.TALK_CMD.FADE_INIT:

			// Same as FADE_INIT_SET_TIME with a fixed speed of 20, which S_InitSetFade turns into
			// 20/60, about 0.33 seconds.
			S_InitSetFade( pEventTalk[Global.GetFieldParam().TalkSeq + 2], 20 );
			S_TalkSeq_Move();
			break;		
		case EventDef.TALK_CMD.FADE_WAIT:

			// Holds this command while S_InitSetFadeWait reports the fade still running.
			if( S_InitSetFadeWait() ) {
			} else
				S_TalkSeq_Move();
			break;		
		case EventDef.TALK_CMD.HEARTIN:

			// Two steps over frames: step 0 brings the bust shot to the front sort and darkens the
			// overlay, step 1 waits for EventFade to finish. mSubState returns to 0 so the next
			// multi-frame command starts from its first step.
			if( mSubState == 0 ) {
				pBustShotHdl = S_get_pBustShotHdl( (EventDef.BUSTSHOT)pEventTalk[Global.GetFieldParam().TalkSeq + 1] );
				pBustShotHdl.SetSort( EventDef.SORT.FLD_BUSTSHOT_UP );
				S_EventDark();
				mSubState = 1;
			}
			else if( mSubState == 1 ) {
				if(!EventFade.instance.IsFading()) {
					mSubState = 0;
					S_TalkSeq_Move();
				}
			}
			break;		
		case EventDef.TALK_CMD.HEARTOUT:
			if( mSubState == 0 ) {
				// The reverse order lights the overlay before returning the bust shot to its
				// normal sort.
				S_EventLight();
				pBustShotHdl = S_get_pBustShotHdl( (EventDef.BUSTSHOT)pEventTalk[Global.GetFieldParam().TalkSeq + 1] );
				pBustShotHdl.SetSort( EventDef.SORT.FLD_BUSTSHOT_NORMAL );
				mSubState = 1;
			}
			else if( mSubState == 1 ) {
				if(!EventFade.instance.IsFading()) {
					mSubState = 0;
					S_TalkSeq_Move();
				}
			}
			break;		
		case EventDef.TALK_CMD.HEARTOUT_WAIT:
			break;		
		case EventDef.TALK_CMD.ScreenShake:
			break;		
		case EventDef.TALK_CMD.ReqSE:

			SoundManager.PlaySE( (SoundManager.eSELabel)pEventTalk[Global.GetFieldParam().TalkSeq + 1] );
			S_TalkSeq_Move();
			break;		
		case EventDef.TALK_CMD.StopSE:

			SoundManager.StopAllSE();
			S_TalkSeq_Move();
			break;		
		case EventDef.TALK_CMD.ReqStream:
			SoundManager.PlayStream((SoundManager.eStreamLabel)pEventTalk[Global.GetFieldParam().TalkSeq + 1]);
			S_TalkSeq_Move();
			break;		
		case EventDef.TALK_CMD.BadgeAnmSet:
			break;		
		case EventDef.TALK_CMD.KeywordScanLight:
			break;		
		case EventDef.TALK_CMD.ReqBGM:
			FieldSound.FLDSOUND_Req_EventBGM( pEventTalk[Global.GetFieldParam().TalkSeq + 1] );
			S_TalkSeq_Move();
			break;		
		case EventDef.TALK_CMD.StopBGM:
			SoundManager.StopBGM(0.3f);
			S_TalkSeq_Move();
			break;		
		case EventDef.TALK_CMD.WAIT_INIT:

			Global.GetFieldParam().EventWait = 0;
			S_TalkSeq_Move();
			break;		
		case EventDef.TALK_CMD.WAIT:

			// EventWait counts calls since WAIT_INIT; with argument 60 this command holds for 60
			// frames unless skipping is allowed and active.
			Global.GetFieldParam().EventWait = Global.GetFieldParam().EventWait + 1;
			if( Global.GetFieldParam().EventWait >= pEventTalk[Global.GetFieldParam().TalkSeq + 1] ) {
				S_TalkSeq_Move();
			} else if(mIsTalkCanSkip && isEventSkip()) {
				S_TalkSeq_Move();
			}
			break;		
		//バストショットの退場待ち
		case EventDef.TALK_CMD.Obj_GoOut:

			// Holds while any message window is in use, then while bust shots are still leaving,
			// and advances only after both.
			if( S_MesTask_Check() ) {
				break;
			}
			else
				if( S_EventObjectsLeaveWaitNoMes() ) {
					break;
				}
			
			S_TalkSeq_Move();
			break;		
		case EventDef.TALK_CMD.GetKeyWord_Init:

			// The count is decremented first, so keywords show newest first: with two queued, the
			// first pass shows index 1 and the next index 0.
			sGetKeywordCnt--;

			string plate = string.Empty;
			// Kind 0, kind 1 and any other kind each pick their own system plate text, arrow pair
			// and plate animation.
			if( sGetKeywordKindTbl[sGetKeywordCnt] == 0 )
			{
				plate = SYSTEXT_.GetMessage( 2 );
			}
			else if( sGetKeywordKindTbl[sGetKeywordCnt] == 1 )
			{
				plate = SYSTEXT_.GetMessage( 3 );
			}
			else {
				plate = SYSTEXT_.GetMessage( 4 );
			}
			EventGetPlate.instance.Entry( plate );

			// S_SetKeyWord stores 0xFFFE here for nonzero kinds; that case shows the keyword
			// message alone with the stored value as the EventGetMess.Mess argument, while kind 0
			// shows a system line followed by the keyword name.
			if(sGetKeywordMes2Tbl[sGetKeywordCnt] == 0xFFFE)
			{
				EventGetMess.instance.Entry( KEYWORD_.GetMessage( sGetKeywordMesTbl[sGetKeywordCnt] ),
				                             (EventGetMess.Mess)sGetKeywordMes2Tbl[ sGetKeywordCnt ] );
			}
			else
			{
				EventGetMess.instance.Entry( SYSTEXT_.GetMessage( sGetKeywordMesTbl[sGetKeywordCnt] ),
				                             KEYWORD_.GetMessage( sGetKeywordMes2Tbl[sGetKeywordCnt] ) );
			}
			
			float GetKeyWord_Init_y = EventCamera.instance.cameraObject.orthographicSize;
			Rect GetKeyWord_Init_rect = EventCamera.instance.cameraObject.pixelRect;
			// Visible height in field units; under 360 the plate sits at y 260, otherwise at 300.
			// Example: a 1280x720 rect with size 480 gives 270, so 260.
			float dsp_height = GetKeyWord_Init_rect.height * GetKeyWord_Init_y / GetKeyWord_Init_rect.width;
			
			if( dsp_height < 360 )
			{
				GetKeyWord_Init_y = 260.0f;
			}
			else
			{
				GetKeyWord_Init_y = 300.0f;
			}
			
			EventStringPlate.instance.Entry( 480, (int)GetKeyWord_Init_y, (EventStringPlate.TALKEVENTSTRINGPLATE_ANIME)sGetKeywordKindTbl[sGetKeywordCnt], KEYWORD_.GetMessage( sGetKeywordTbl[sGetKeywordCnt] ),false );
			
			if( sGetKeywordKindTbl[sGetKeywordCnt] == 0 )
			{
				EventWhichArrow.instance.Entry( (int)GetKeyWord_Init_y, EventWhichArrow.WHICH_ARROW.KEYWORD_UP, true );
				EventWhichArrow.instance.Entry( (int)GetKeyWord_Init_y, EventWhichArrow.WHICH_ARROW.KEYWORD_DOWN, true );
			}
			else if( sGetKeywordKindTbl[sGetKeywordCnt] == 1 )
			{
				EventWhichArrow.instance.Entry( (int)GetKeyWord_Init_y, EventWhichArrow.WHICH_ARROW.KEYSHOT_UP, true );
				EventWhichArrow.instance.Entry( (int)GetKeyWord_Init_y, EventWhichArrow.WHICH_ARROW.KEYSHOT_DOWN, true );
			}
			else {
				EventWhichArrow.instance.Entry( (int)GetKeyWord_Init_y, EventWhichArrow.WHICH_ARROW.KEYMAIL_UP,true );
				EventWhichArrow.instance.Entry( (int)GetKeyWord_Init_y, EventWhichArrow.WHICH_ARROW.KEYMAIL_DOWN,true );
			}
			
			SoundManager.PlaySE( SoundManager.eSELabel.SE_get_keyword );
			
			S_TalkSeq_Move();
			break;		
		
		case EventDef.TALK_CMD.GetKeyWord_End:

			EventGetPlate.instance.Leave();
			EventGetMess.instance.Leave();
			EventStringPlate.instance.LeaveAll();
			EventWhichArrow.instance.Leave();

			S_TalkSeq_Move();
			break;		
		
		case EventDef.TALK_CMD.GetItem_Init:

			// Decremented first, so pickups show newest first, as keywords do.
			sGetItemCnt--;

			string name_mes;
			string help_mes;
			// The flag is true only for items outside Equip, Food and Tresure and selects the
			// EventGetBase variant.
			bool flag = S_GetItemMes( sGetItemTbl[sGetItemCnt], out name_mes, out help_mes );
			EventGetPlate.instance.Entry( name_mes );
			EventGetMess.instance.Entry( help_mes , EventGetMess.Mess.Left );

			EventGetBase.instance.Entry( flag );
			EventGetItem.instance.Entry( sGetItemTbl[sGetItemCnt] );

			S_TalkSeq_Move();
			break;		
		
		case EventDef.TALK_CMD.GetItem_End:

			// Waits until both the item and its base report the end before removing all four
			// pieces.
			if( EventGetItem.instance.IsEnd() && EventGetBase.instance.IsEnd() )
			{
				EventGetPlate.instance.Leave();
				EventGetMess.instance.Leave();
				EventGetBase.instance.Leave();
				EventGetItem.instance.Leave();

				S_TalkSeq_Move();
			}
			break;		
		//バストショットの移動終了待ち
		case EventDef.TALK_CMD.BustShotMoveWait:
			break;		
		//反転
		case EventDef.TALK_CMD.BustShotFlip:

			// The handle comes from S_get_pBustShotHdl, so shop_031_02 as argument 1 targets the
			// last bust shot used.
			pBustShotHdl = S_get_pBustShotHdl( (EventDef.BUSTSHOT)pEventTalk[Global.GetFieldParam().TalkSeq + 1] );
			pBustShotHdl.Flip();
			S_TalkSeq_Move();
			break;		
		//もう使われてない
		case EventDef.TALK_CMD.BustShotMove:
			break;		
		//座標をいじる
		case EventDef.TALK_CMD.BustShotSetCenter:
			break;		
		//表示順の入れ替え
		case EventDef.TALK_CMD.BustShotSetSort:

			pBustShotHdl = S_get_pBustShotHdl( (EventDef.BUSTSHOT)pEventTalk[Global.GetFieldParam().TalkSeq + 1] );
			pBustShotHdl.SetSort( (EventDef.SORT)pEventTalk[Global.GetFieldParam().TalkSeq + 2] );
			S_TalkSeq_Move();
			break;		
		//座標を無理やりセット
		case EventDef.TALK_CMD.BustShotSetDstXY:

			pBustShotHdl = S_get_pBustShotHdl( (EventDef.BUSTSHOT)pEventTalk[Global.GetFieldParam().TalkSeq + 1] );
			pBustShotHdl.SetDst( pEventTalk[Global.GetFieldParam().TalkSeq + 2],
			                     pEventTalk[Global.GetFieldParam().TalkSeq + 3],
			                     pEventTalk[Global.GetFieldParam().TalkSeq + 4] );
			S_TalkSeq_Move();
			break;		
		//クロスフェードで立ち絵を切り替える
		case EventDef.TALK_CMD.BustShotChangeXFade:

			// Repeats each frame without advancing until the handle reports its crossfade ended,
			// calling StartXFade meanwhile; argument 2 is the speed and the priority is fixed at
			// 1.
			S_BustShotChangeXfade( (EventDef.BUSTSHOT)pEventTalk[Global.GetFieldParam().TalkSeq + 1], 1, pEventTalk[Global.GetFieldParam().TalkSeq + 2] );
			break;		
		//立ち絵切り替え
		case EventDef.TALK_CMD.BustShotChange:
			S_BustShotChange((EventDef.BUSTSHOT)pEventTalk[Global.GetFieldParam().TalkSeq + 1],1);
			break;		
		//立ち絵の表示順切り替え
		case EventDef.TALK_CMD.BustShotChangePriSet:
			break;		
		case EventDef.TALK_CMD.BustShotVib:

			pBustShotHdl = S_get_pBustShotHdl( (EventDef.BUSTSHOT)pEventTalk[Global.GetFieldParam().TalkSeq + 1] );
			pBustShotHdl.SetVib();
			S_TalkSeq_Move();
			break;		
		//退場（アニメーション）
		case EventDef.TALK_CMD.BustShotOut:

			pBustShotHdl = S_get_pBustShotHdl( (EventDef.BUSTSHOT)pEventTalk[Global.GetFieldParam().TalkSeq + 1] );
			// S_BustShotOut spreads the exit over frames through mSubState and returns true once
			// the handle is out or missing.
			if( S_BustShotOut( pBustShotHdl, true ) ) {
				S_TalkSeq_Move();
			}
			break;		
		case EventDef.TALK_CMD.BustShotOutJustBefore:
			break;		
		//退場（アニメーション）
		case EventDef.TALK_CMD.BustShotOutOpposite:
			pBustShotHdl = S_get_pBustShotHdl( (EventDef.BUSTSHOT)pEventTalk[Global.GetFieldParam().TalkSeq + 1] );
			if( S_BustShotOut( pBustShotHdl, false ) ) {
				S_TalkSeq_Move();
			}
			break;		
		//退場（アニメーションしない）
		case EventDef.TALK_CMD.BustShotOutNoWait:
			break;		
		//立ち絵がもう一枚の立ち絵セットと逆側から入ってくる
		case EventDef.TALK_CMD.BustShotDispOpposite:

			pBustShotHdl = S_get_pBustShotHdl( (EventDef.BUSTSHOT)pEventTalk[Global.GetFieldParam().TalkSeq + 1] );
			pBustShotHdl.DispOpposite( pEventTalk[Global.GetFieldParam().TalkSeq + 2] );
			S_TalkSeq_Move();
			break;		
		//ひとめ絵
		case EventDef.TALK_CMD.OnePicturSet:

			// Entry returns 1 when the picture step is done and 2 while it waits for a confirm,
			// which is passed on through Touch; any other value just waits.
			int one_result = EventOnePicture.instance.Entry( (EventOnePicture.EPICID)pEventTalk[Global.GetFieldParam().TalkSeq + 1] );
			if( one_result == 1 ) {
				S_TalkSeq_Move();
			}
			else
				if( one_result == 2 ) {
					if( S_eventKeyWait() ) {
						EventOnePicture.instance.Touch();
					}
				}
			break;		
		case EventDef.TALK_CMD.OnePicturFree:

			if( EventOnePicture.instance.Leave() ) {
				S_TalkSeq_Move();
			}
			break;		
		case EventDef.TALK_CMD.EventBGChange:

			// Advances once EventBG accepts the change; the mFadeTime left by earlier fade
			// commands is its duration.
			if( EventBG.instance.Entry( pEventTalk[Global.GetFieldParam().TalkSeq + 1], mFadeTime ) ) {
				S_TalkSeq_Move();
			}
			break;		
		case EventDef.TALK_CMD.ThrongNpc_Init:
			break;		
		//背景を暗転して終了
		case EventDef.TALK_CMD.BgEnd_FADE_WHITE:

			// The BgEnd commands only record fade colour and time; S_MoveToScreen uses them when
			// the event leaves.
			mFadeKind = FADE_WHITE;
			mFadeTime = 0.26666668f;
			S_TalkSeq_Move();
			break;		
		//背景を暗転して終了
		case EventDef.TALK_CMD.BgEnd_FADE_WHITE_SetTime:

			mFadeKind = FADE_WHITE;
			mFadeTime = (float)pEventTalk[Global.GetFieldParam().TalkSeq + 1]/60.0f;
			S_TalkSeq_Move();
			break;		
		//背景を暗転して終了
		case EventDef.TALK_CMD.BgEnd_FADE_BLACK:

			mFadeKind = FADE_BLACK;
			mFadeTime = 0.26666668f;
			S_TalkSeq_Move();
			break;		
		//背景を暗転して終了
		case EventDef.TALK_CMD.BgEnd_FADE_BLACK_SetTime:

			mFadeKind = FADE_BLACK;
			mFadeTime = (float)pEventTalk[Global.GetFieldParam().TalkSeq + 1]/60.0f;
			S_TalkSeq_Move();
			break;		
		case EventDef.TALK_CMD.END:

			// Set before S_EventEnd so a talk waiting in S_TalkEnd sees its wait event as
			// finished.
			mIsWaitEventEnd = true;

			// When S_EventEnd takes over the end, this frame stops here and END runs again next
			// frame unless TalkSeq moved.
			if( S_EventEnd() ) {
				return;
			}

			// Queued pickups are shown before queued keywords: each loads event 2 or event 1 with
			// skipping disabled.
			if( sGetItemCnt != 0 ) {
				mIsTalkCanSkip = false;
				S_pEventSet( 2 );
				return;
			}
			else if( sGetKeywordCnt != 0 ) {
				mIsTalkCanSkip = false;
				S_pEventSet( 1 );
				return;
			}

			// A pending movie or battle leaves through the MoveToScreen state; otherwise, when no
			// new event was set, event 3 is loaded.
			if( Global.GetFieldParam().FlashMovie != -1 ) {
				mStateFunc.SetState( "MoveToScreen" );
			}
			else
				if( Global.GetFieldParam().ToBattle ) {
					mStateFunc.SetState( "MoveToScreen" );
				}
				else
					if( !Global.GetFieldParam().IsSetEvent ) {
						if( Global.GetFieldParam().EventNum == 2026 ) {
							//アンバサダーパスをふけたときのみ課金画面に。
							mIsPDLCEvent = true;
						}

						if( Global.GetFieldParam().EventNum == 648 ) {
							//008番最下層の落下イベントの場合、遷移後の位置を変更する。
							if( Global.GetFieldParam().PlayerPos.y > 400f ) {
								FieldMap.SetMapJumpPos( Global.GetFieldParam().FldMap, FieldMapJump.eLine.No010_Up );
							}
							else {
								FieldMap.SetMapJumpPos( Global.GetFieldParam().FldMap, FieldMapJump.eLine.No010_Down );
							}
						}

						S_pEventSet( 3 );
						Global.GetFieldParam().IsSetEvent = false;
					}
			break;		
		case EventDef.TALK_CMD.End_MoveToScreen:
			S_MoveToScreen();
			break;		
		case EventDef.TALK_CMD.BGMOff:
			mBGMOff = true;
			S_TalkSeq_Move();
			break;		
		case EventDef.TALK_CMD.BGMContinue:
			mBGMOff = false;
			S_TalkSeq_Move();
			break;		
		}
	}

	/// <summary>
	/// Returns true while any of the six window slots is in use. While skip is active it also
	/// hurries them: the newest gets SetTimeOne and the others Leave.
	/// </summary>
	bool S_MesTask_Check()
	{
		bool bries = false;
		for( int i = 0; i < 6; i++ ) {
			EventWindow.Hdl pMesTaskHdl = EventWindow.instance.GetHdl( i );
			if( pMesTaskHdl.isUsed ) {
				if( isEventSkip() ) {
					if( mEventMesJustBefore == i ) {
						pMesTaskHdl.SetTimeOne();
					}
					else {
						pMesTaskHdl.Leave();
					}
				}
				bries = true;
			}
		}
		return bries;
	}

	/// <summary>
	/// Returns the first free of six slots and remembers its index as the newest window; returns
	/// null when all six are in use.
	/// </summary>
	EventWindow.Hdl S_GetMesTaskHdl()
	{
		for( int i = 0; i < 6; i++ ) {
			EventWindow.Hdl pMesTaskHdl = EventWindow.instance.GetHdl( i );
			if( !pMesTaskHdl.isUsed ) {
				mEventMesJustBefore = i;
				return pMesTaskHdl;
			}
		}

		return null;
	}

	void S_Talk_WindowEntryCheck( EventWindow.Hdl inHdl, int inMesNum )
	{
	}
	void S_BgInit()
	{	 
		// The cut-in sound plays on the first background init of a talk only; S_TalkSeqBufInit
		// re-arms it.
		if( mSeCutIn ) {
			SoundManager.PlaySE( SoundManager.eSELabel.SE_dialog_cutin );
			mSeCutIn = false;
		}
		
		S_normalEventBgInit();	
	}

	void S_conversationBgInit()
	{

	}
	/// <summary>
	/// Three frame-spread steps: 0 shows the background, 1 waits 0.5 seconds and then fades the
	/// overlay out over mFadeTime, 2 waits mFadeTime and advances. With mFadeTime 0.2667 the
	/// command takes about 0.77 seconds.
	/// </summary>
	void S_normalEventBgInit()
	{ 
		switch( mSubState )
		{
		case 0:
			S_InitUpScreen();
			mBgFadeTime = 0.0f;
			mSubState = 1;
			break;
		case 1: 
			mBgFadeTime += Time.deltaTime;
			if( mBgFadeTime > 0.5f ) {
				S_Fade( 0 );
				mBgFadeTime = 0.0f;
				mSubState = 2;
			}
			break;
		case 2: 
			mBgFadeTime += Time.deltaTime;
			if( mBgFadeTime > mFadeTime ) {
				// A BgInit that carried a background index has one more word, so TalkSeq is bumped
				// once before the normal move.
				if( mBgIdx != -1 ) {
					Global.GetFieldParam().TalkSeq++;
				}
				S_TalkSeq_Move();
				mBgIdx = -1;
				mSubState = 0;
			}
			break;
		}
	}

	/// <summary>
	/// Uses the command's background index or, without one, the current field map; shop events show
	/// the shop background regardless.
	/// </summary>
	void S_InitUpScreen()
	{
		int idx = mBgIdx;
		if( mBgIdx == -1 ) {
			idx = Global.GetFieldParam().FldMap;
		}
		if (mIsShopEvent){
			EventBG.instance.EntryShop();
		}
		else {
			EventBG.instance.Entry( idx, -1.0f );
		}
	}

	/// <summary>
	/// Static twin of S_TalkSeq_Move for callers without the instance.
	/// </summary>
	public static void S_TalkSeq_Move_Jump()
	{
		int[] pEventTalk = Global.GetFieldParam().Event;
		int move = EventManager.cTalk_CommandNum[pEventTalk[Global.GetFieldParam().TalkSeq]];
		Global.GetFieldParam().TalkSeq += move;
	}
	/// <summary>
	/// Commands have variable length: cTalk_CommandNum indexed by the opcode gives the words to
	/// skip. Example: opcode 3 has length 2, so TalkSeq moves past the opcode and one argument.
	/// </summary>
	void S_TalkSeq_Move()
	{
		int[] pEventTalk = Global.GetFieldParam().Event;
		int move = EventManager.cTalk_CommandNum[pEventTalk[Global.GetFieldParam().TalkSeq]];
		Global.GetFieldParam().TalkSeq += move;
	}

	bool S_isTouchEvent()
	{
		if( mTouchNum == TOUCHKIND.NO ) {
			return false;
		}

		return true;
	}

	/// <summary>
	/// Returns true when END must stop for this frame; false lets END go on to the pickup, keyword
	/// and scene checks. Only field-started events without a newly set event reach the chapter
	/// hook, map-jump handling and touch states.
	/// </summary>
	bool S_EventEnd()
	{
		if (Global.GetFieldParam().IsSetEvent){ return false; }
		if( !Global.GetFieldParam().isFromField ) {
			return false;
		}

		// A chapter-specific end hook indexed by ChapterID can take over the ending entirely.
		if (ChapterList.EventEndProcTbl[(int)PlayerParam.GetPlayerParam.ChapterID]()){//成功したら
			return true;
		}
		// A map-jump encounter passes its after-encounter event to ChapterStub.FldInitSetEvent and
		// arms a human-type battle, then lets END leave toward it.
		if (FieldManager.S_isMapJumpEncount( Global.GetFieldParam().EventNum)){
			//バトルへの行き
			ChapterStub.FldInitSetEvent( (EventList.FLD_EVENT)FieldManager.S_GetMapJumpEncount_AfterEvent(Global.GetFieldParam().EventNum ));
			Seq_Fld_SetToBattle(BattleParam.eBattleID.NOW_PLACE_HUMANBATTLE);
			return false;
		}
		
		//マップジャンプ
		if (FieldManager.S_isMapJumpAfterEncount( Global.GetFieldParam().EventNum )){
			// After the map-jump battle, badge 251 goes through the pickup path and MapJumpAfter
			// is flagged; END then shows any queued pickup.
			S_GetMasterBadge( 251 );
			Global.GetFieldParam().SetGlobalFlg( FieldParam.FLD_GLOBAL_FLG.MapJumpAfter );
			return false;
		}

		//時間追い終了
		if (Global.GetFieldParam().EventNum == 731){
			// This event also sets a movie with a return to the field, which END turns into
			// MoveToScreen.
			Global.GetFieldParam().FlashMovie = 46;
			Global.GetFieldParam().FlashReturnMode = FieldParam.FLASH_RETURNMODE.FLD;
		}
		
		// Touch events keep END waiting while WAIT; SUCCESS and FAIL jump to the stored events,
		// CHANGE loads mTouchNextEvent past its first command and waits again, CHECK asks
		// mTouchCheckProc, and CANCEL jumps to END_ONLY_HATI_CANCEL.
		if( S_isTouchEvent() ) {
			if( mTouchStatus == TOUCHSTATUS.WAIT ) {
				return true;
			}
			else if( mTouchStatus == TOUCHSTATUS.SUCCESS ) {
				S_TouchEnd( mTouchOkEvent );
				return true;
			}
			else if( mTouchStatus == TOUCHSTATUS.FAIL ) {
				S_TouchEnd( mTouchNgEvent );
				return true;
			}
			else if( mTouchStatus == TOUCHSTATUS.CHANGE ) {
				S_pEventSet( (int)mTouchNextEvent );
				S_TalkSeq_Move();
				mTouchStatus = TOUCHSTATUS.WAIT;
				return true;
			}
			else if( mTouchStatus == TOUCHSTATUS.CHECK ) {
				if( mTouchCheckProc != null ) {
					if( mTouchCheckProc() ) {
						S_TalkSeq_Move();
						mTouchStatus = TOUCHSTATUS.WAIT;
					}
					return true;
				}
				// CHECK without a check procedure ends through END_ONLY.
				S_TouchEnd( EventList.FLD_EVENT.END_ONLY );
				return true;
			}
			else if( mTouchStatus == TOUCHSTATUS.CANCEL ) {
				S_TouchEnd( EventList.FLD_EVENT.END_ONLY_HATI_CANCEL );
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Step 0 sends out every bust shot of the 37 task slots unless a battle follows; step 1 waits
	/// until each existing one is out, then starts the screen fade and hands over to TermFadeOut.
	/// </summary>
	void S_MoveToScreen()
	{
		EventBustShot.Hdl pHdl = null;
		switch( mSubState )
		{
		case 0:
			if( !Global.GetFieldParam().ToBattle ) {
				for( int i=0; i< 37; i++ ) {
					pHdl = EventBustShot.instance.GetHdlWithTask( (EventBustShot.TASK)i );
					S_BustShotOutLast( pHdl, true );
				}
			}
			mSubState = 1;
			break;
		case 1:
			if( !Global.GetFieldParam().ToBattle ) {
				for( int i = 0; i < 37; i++ ) {
					pHdl = EventBustShot.instance.GetHdlWithTask( (EventBustShot.TASK)i );
					if( pHdl == null ) {
						continue;
					}
					else if( !pHdl.IsOut() ) {
						return;
					}
				}
			}
			CameraFade fade = Global.CameraFade;
			Color color = Color.black;
			if( mFadeKind == FADE_WHITE ) {
				color = Color.white;
			}
			// Battles fade to white over 2 seconds, overriding mFadeKind and mFadeTime.
			if( Global.GetFieldParam().ToBattle ) {
				color = Color.white;
				mFadeTime = 2.0f;
			}
			fade.StartFade( color, mFadeTime );	
			mSubState = 0;
			mStateFunc.SetState( "TermFadeOut" );
			break;
		}
	}

	int GetBright()
	{
		Color color = Global.CameraFade.CurrentColor;
		if( color.a == 0.0f ) return 0;
		if( color.r == 1.0f ) return FADE_BLACK;
		return FADE_WHITE;
	}
	
	/// <summary>
	/// Keeps the overlay's current colour and fades its alpha to zero over mFadeTime, revealing the
	/// new background.
	/// </summary>
	void S_Fade( int inFadeKind )
	{
		Color clr = Color.black;
		CameraFade fade = Global.CameraFade;
		clr = fade.CurrentColor;
		clr.a = 0.0f;
		fade.StartFade( clr, mFadeTime );
	}

	/// <summary>
	/// Returns true on the frame the player advances. Input is ignored while the newest window is
	/// moving or the last bust shot is not stopped; after 3 seconds of waiting the continue prompt
	/// appears.
	/// </summary>
	bool S_eventKeyWait()
	{
		if( mEventMesJustBefore != -1 ) {
			EventWindow.Hdl pMesTaskHdl = EventWindow.instance.GetHdl( mEventMesJustBefore );
			if( pMesTaskHdl.isMove() ) {
				return false;
			}
		}

		EventBustShot.Hdl pBustShotHdl = S_get_pBustShotHdl( EventDef.BUSTSHOT.shop_031_02 );
		if( pBustShotHdl != null && !pBustShotHdl.isStop() ) {
			return false;
		}

		// State 0 starts the 3-second timer and state 1 counts it up; the prompt is shown only
		// while hidden, so its animations do not restart every frame.
		if( mTouchNextSpriteState == 0 ) {
			mTouchNextSpriteTime = 0.0f;
			mTouchNextSpriteState = 1;
		}
		else
			if( mTouchNextSpriteState == 1 ) {
				mTouchNextSpriteTime += Time.deltaTime;
				if( mTouchNextSpriteTime > 3.0f ) {
                    if (mTouchNextSprite.IsHidden())
                    {
                        mTouchNextSprite.Hide(false);
                        mTouchNextSprite.PlayAnim(58);
						mTouchNextCursorSprite.Hide( false );
						mTouchNextCursorSprite.PlayAnim(57);
					}
				}
			}

		// Resets the prompt so the next key wait starts its 3 seconds again.
		if( S_TalkIsKeySkip() ) {
			SoundManager.PlaySE( SoundManager.eSELabel.SE_dialog_next );
			mTouchNextSpriteState = 0;
			mTouchNextSpriteTime = 0.0f;
			mTouchNextSprite.Hide( true );
			mTouchNextCursorSprite.Hide( true );
			return true;
		}

		return false;
	}
	
	/// <summary>
	/// Counts as an advance only when S_isTalkWait allows input and no keyword was just confirmed;
	/// then a Fire1 press or active skip will do.
	/// </summary>
	bool S_TalkIsKeySkip()
	{
		if( !S_isTalkWait() ) return false;
		if( mIsKeyWordMenuOK ) return false;
		if( Input.GetButtonDown("Fire1")) return true;
		if( isEventSkip() ) return true;
		return false;
	}

	/// <summary>
	/// When the decide prompt has become invalid, this closes the badge UI, restores the fade and
	/// calls mTalkArg.mCheckProc when one is set.
	/// </summary>
	bool S_isTalkWait()
	{
		if( EventDecide.instance.IsInvalid() ) {
			EventDecide.instance.Leave();
			EventImprintingTitle.instance.Leave();
			EventKeyWordMenu.instance.Leave();
			mIsTalkCanSkip = true;
			EventFade.instance.Entry( cBlueColor, cLightColor, cFadeTime, true );
			if( mTalkArg.mCheckProc != null ) {
				mTalkArg.mCheckProc();
			}
			mIsKeyWordMenuOK = false;
			return false;
		}

		// While the keyword menu is open, input goes to S_MenuTouch, whose result decides whether
		// the talk may advance.
		if( !EventKeyWordMenu.instance.IsInvalid() ) {
			return S_MenuTouch();
		}

		return true;
	}

	public bool isEventSkip()
	{
		if( EventSkip.instance.IsSkip() ) return true;
		return false;
	}

	/// <summary>
	/// Blue tint shown while the badge menu is open, alpha 0.7 black for HEARTIN, and fully
	/// transparent to fade from or to.
	/// </summary>
	Color cBlueColor = new Color( 0.0f, 0.0f, 0.7f, 0.7f );
	Color cDarkColor = new Color( 0.0f, 0.0f, 0.0f, 0.7f );
	Color cLightColor = new Color( 0.0f, 0.0f, 0.0f, 0.0f );
	
	/// <summary>
	/// A bust shot already on screen is not recreated: it changes face, drops any crossfade and
	/// slides to the new destination. Otherwise a handle is created sliding from source to
	/// destination at inSpeed.
	/// </summary>
	void S_BustShotIn( int inFace, int inSpeed, int inSrcX, int inSrcY, int inDstX, int inDstY )
	{
		EventDef.BUSTSHOT bustShot = S_GetBustShotNum( (EventDef.BUSTSHOT)inFace );
		EventBustShot.Hdl pBustShotHdl = S_get_pBustShotHdl( bustShot );
		if( pBustShotHdl.isValid ) {
			//すでにあると判断
			pBustShotHdl.Change( (EventDef.BUSTSHOT)inFace, 1 );
			pBustShotHdl.SetXFadeEnd();
			pBustShotHdl.SetDst( inDstX, inDstY, inSpeed );
		}
		else {
			pBustShotHdl.Create( (int)bustShot, inSpeed, inSrcX, inSrcY, inDstX, inDstY );
		}
	}

	void S_BustShotOutLast( EventBustShot.Hdl inHdl, bool inIsNotFlip )
	{
		if( inHdl == null ) return;
		inHdl.SetOut( inIsNotFlip, false );
	}

	/// <summary>
	/// Takes at least two calls: the first starts the exit and returns false, later calls return
	/// false until the handle is out, and then mSubState is reset for the next command.
	/// </summary>
	bool S_BustShotOut( EventBustShot.Hdl inHdl, bool inIsNotFlip )
	{
		if( inHdl == null ) return true;
		switch( mSubState )
		{
		case 0:
			inHdl.SetOut( inIsNotFlip, false );
			mSubState++;
			return false;
		case 1:
			if( !inHdl.IsOut() ) {
				return false;
			}
			break;
		}
		mSubState = 0;
		return true;
	}

	/// <summary>
	/// shop_031_02 stands for the last bust shot used: it returns the remembered handle, or the
	/// g_001a handle when none is remembered. Every lookup updates that memory, so the next
	/// shop_031_02 command refers to it.
	/// </summary>
	EventBustShot.Hdl S_get_pBustShotHdl( EventDef.BUSTSHOT inFace )
	{
		EventBustShot.Hdl pHdl = null;
		if( inFace == EventDef.BUSTSHOT.shop_031_02 ) {
			if( mEventBustShotJustBefore != null ) {
				return mEventBustShotJustBefore;
			}
			pHdl = EventBustShot.instance.GetHdl( EventDef.BUSTSHOT.g_001a );
		}
		else {
			pHdl = EventBustShot.instance.GetHdl( inFace );
		}

		mEventBustShotJustBefore = pHdl;
		return pHdl;
	}
	
	/// <summary>
	/// RAND picks bust shots in sequence modulo 285 and advances mBustShotSeq each time. Example: a
	/// sequence value of 290 yields 5 and becomes 291.
	/// </summary>
	EventDef.BUSTSHOT S_GetBustShotNum( EventDef.BUSTSHOT inFace )
	{
		EventDef.BUSTSHOT BustShot;
		if( inFace == EventDef.BUSTSHOT.RAND ) {
			BustShot = (EventDef.BUSTSHOT)( (int)mBustShotSeq % 285 );
			mBustShotSeq++;
		}
		else {
			BustShot = inFace;
		}
		return BustShot;
	}

	/// <summary>
	/// When the command right after a bust-shot entry is 73, it runs in the same frame through a
	/// nested S_TalkSeq call.
	/// </summary>
	void S_BustShotIN_FlipCheck()
	{
		int[] pEventTalk = Global.GetFieldParam().Event;
		if( pEventTalk[Global.GetFieldParam().TalkSeq] == 73 ) {
			S_TalkSeq();
		}
	}

	/// <summary>
	/// Changes the face and advances in the same frame, without waiting.
	/// </summary>
	void S_BustShotChange( EventDef.BUSTSHOT inBustShot, int inPri )
	{
		EventBustShot.Hdl pBustShotHdl = S_get_pBustShotHdl( inBustShot );
		pBustShotHdl.Change( inBustShot, inPri );
		S_TalkSeq_Move();
	}

	/// <summary>
	/// Asks every bust shot to leave on each call and returns true while they are still leaving.
	/// </summary>
	public bool S_EventObjectsLeaveWaitNoMes()
	{
		EventBustShot.instance.OutAll();
		if( EventBustShot.instance.IsOutAllEnd() ) return false;
		return true;
	}

	public bool S_EventObjectsLeaveWait()
	{
		S_MesTask_Leave();
		return S_EventObjectsLeaveWaitNoMes();
	}
	
	public bool Seq_Fld_isMessLeft()
	{
		return mIsMessLeft;
	}

	/// <summary>
	/// True only when valid bust shots stand on both sides: at least one with display x below 475
	/// and at least one at 475 or more.
	/// </summary>
	public bool Seq_Fld_isBustShotLR()
	{
		bool l_TF, r_TF;
		l_TF = r_TF = false;
		for( int i = 0; i < 37; i++ ) {
			EventBustShot.Hdl pHdl = null;
			pHdl = EventBustShot.instance.GetHdlWithTask( (EventBustShot.TASK)i );

			if( pHdl == null ) {
				continue;
			}
			else if( pHdl.isValid ) {
				if( pHdl.GetDispX() < 475f ) {
					l_TF = true;
				}
				else {
					r_TF = true;
				}
			}
		}

		if( !l_TF || !r_TF ) return false;
		return true;
	}
	
	/// <summary>
	/// Leaves the newest window in place and raises the others by inUp with weight 31; while
	/// skipping they leave instead.
	/// </summary>
	public void S_MesTask_Up( float inUp )
	{
		for( int i = 0; i < 6; i++ ) {
			EventWindow.Hdl pMesTaskHdl = EventWindow.instance.GetHdl( i );
			if( pMesTaskHdl.isUsed && ( mEventMesJustBefore != i ) ) {
				if( isEventSkip() ) {
					pMesTaskHdl.Leave();
				}
				else {
					pMesTaskHdl.AddToY( inUp );
					pMesTaskHdl.SetWgt( 31 );
				}
			}
		}
	}
	
	/// <summary>
	/// Like S_MesTask_Up but includes the newest window; the EngA variant keeps each window's
	/// weight.
	/// </summary>
	public void S_MesTask_UpAll( float inUp, bool inIsEngA = false )
	{
		for( int i = 0; i < 6; i++ ) {
			EventWindow.Hdl pMesTaskHdl = EventWindow.instance.GetHdl( i );
			if( pMesTaskHdl.isUsed ) {
				if( isEventSkip() ) {
					pMesTaskHdl.Leave();
				}
				else {
					pMesTaskHdl.AddToY( inUp );
					if( !inIsEngA ) {
						pMesTaskHdl.SetWgt( 31 );
					}
				}
			}
		}
	}

	public void S_MesTask_Leave()
	{
		for( int i=0; i<6; i++ ) {
			EventWindow.Hdl pMesTaskHdl = EventWindow.instance.GetHdl( i );
			if( pMesTaskHdl.isUsed ) {
				pMesTaskHdl.Leave();
			}
		}
	}
	//--------
    public enum TOUCHSTATUS
    {
        WAIT, SUCCESS, FAIL, CANCEL, CHANGE, CHECK
    };
    public enum TOUCHCHECK
    {
        NO,
        MOVEING,
        FASTMOVEING,
        NOTMOVE,
        JUDGMENTAREA_IN_WHITE,
        JUDGMENTAREA_IN_BLACK,
        JUDGMENTAREA_IN_SHRINE,
        JUDGMENTAREA_OUT_WHITE,
        JUDGMENTAREA_OUT_BLACK,
        JUDGMENTAREA_OUT_SHRINE,
        DECIDE_WHITE,
        DECIDE_BLACK,
        DECIDE_SHRINE,
        FAIL,
        CHECK,
        CHECK_WHITE,
        CHECK_BLACK,
        CHECK_SHRINE,
        CHECK_10YEN,
        CHECK_OTHER
    };
    //イベントのフェードの種類定数
    public enum EVENT_FADE
    {
        WHITEOUT = 0,
        BLACKOUT = 1,
        WHITEIN = 2,
        BLACKIN = 3
    };
    public delegate bool EventTouchProc();

    public delegate bool ChapterTalkCheckProc();
    /// <summary>
    /// Arguments of the badge talk that S_TalkEnd drives: the target bust shot, the event run while
    /// the menu is open, the event run when it closes, and a callback also called from
    /// S_isTalkWait.
    /// </summary>
    public class TalkArg
    {
        public EventDef.BUSTSHOT mTarget;
        public int mWaitEvent;
        public int mEndEvent;
        public ChapterTalkCheckProc mCheckProc;
        public TalkArg( EventDef.BUSTSHOT inTarget )
		{
			mTarget = inTarget;
			mWaitEvent = -1;
			mEndEvent = -1;
			mCheckProc = null;
		}
    }
	/// <summary>
	/// Options filled by S_Choice from every argument after the first.
	/// </summary>
	public KEYWORD_.KEYWORD_L[] choiceTbl = new KEYWORD_.KEYWORD_L[8];

	/// <summary>
	/// Length in ints of each talk command, opcode included, indexed by the opcode; S_TalkSeq_Move
	/// adds it to TalkSeq. Changing a command's argument count needs the matching entry here.
	/// </summary>
	static readonly short[] cTalk_CommandNum = new short[]
	{
		1, 1, 1, 2, 2, 1,
		1, 2, 2, 2, 2, 2,
		2, 3, 3, 7, 1, 3,
		2, 1, 1, 1, 1, 1,
		1, 1, 4, 5, 4, 4,
		5, 4, 4, 5, 9, 9,
		5, 0, 0, 2, 2, 1,
		2, 3, 3, 2, 1, 1,
		2, 1, 1, 4, 3, 1,
		2, 2, 0, 1, 2, 1,
		2, 3, 2, 2, 1, 1,
		2, 1, 1, 1, 1, 1,
		2, 2, 3, 3, 3, 5,
		2, 3, 3, 2, 2, 1,
		2, 1, 1, 1, 1, 1,
	};
	int mTaskMessPage;
	
	/// <summary>
	/// Slot of the most recently created window, -1 before any; S_eventKeyWait, S_MesTask_Check and
	/// S_MesTask_Up treat that slot specially.
	/// </summary>
	int mEventMesJustBefore;
	bool mIsMessLeft;
	bool mSeCutIn;
	
	int mBgIdx;

	TalkArg mTalkArg;
	bool mIsShopEvent;
	/// <summary>
	/// Set by END and MesUpAll, cleared by S_TalkEnd when it boots the badge and when it opens the
	/// menu.
	/// </summary>
	bool mIsWaitEventEnd;
	
	/// <summary>
	/// True after a keyword is confirmed in S_MenuTouch; blocks key advance until S_isTalkWait
	/// clears it.
	/// </summary>
	bool mIsKeyWordMenuOK;
	bool mIsKeywordMenuOn;
	
	bool mIsTalkBoot;
	public bool mIsTalkCanSkip;

	int mOldTouch;
	int mFadeKind;
	float mFadeTime;
	float mFadeStartTime;
	StateFuncs mStateFunc;
	/// <summary>
	/// Step counter shared by the multi-frame commands (BgInit, HEARTIN, HEARTOUT, BustShotOut) and
	/// S_MoveToScreen; each resets it to 0 when done, so only one of them may be mid-way at a time.
	/// </summary>
	int mSubState;
	PackedSprite mBgSprite;

	PackedSprite mTouchNextSprite;
	PackedSprite mTouchNextCursorSprite;
	int mTouchNextSpriteState;
	float mTouchNextSpriteTime;
	
	float mBgFadeTime;

	EventDef.BUSTSHOT mBustShotSeq;

	/// <summary>
	/// Last handle returned by S_get_pBustShotHdl; null until the first lookup after Start.
	/// </summary>
	EventBustShot.Hdl mEventBustShotJustBefore;

	int mShopType;

	/// <summary>
	/// Static queues outlive this component; keyword slot n holds the keyword, its message, its
	/// second message or the 0xFFFE marker, and its kind across the four parallel arrays.
	/// </summary>
	static int sGetKeywordCnt = 0;
	static int[] sGetKeywordTbl = new int[GETKEYWORD_MAX];
	static int[] sGetKeywordMesTbl = new int[GETKEYWORD_MAX];
	static int[] sGetKeywordMes2Tbl = new int[GETKEYWORD_MAX];
	static int[] sGetKeywordKindTbl = new int[GETKEYWORD_MAX];

	/// <summary>
	/// Queue of granted items waiting for GetItem_Init, filled by S_GetItem and the badge variants.
	/// </summary>
	static int sGetItemCnt = 0;
	static int[] sGetItemTbl = new int[GETITEM_MAX];

	public int choice;
    EventWindow.Hdl questionHdl;

	private bool mIsPDLCEvent;

	/// <summary>
	/// Touch event status, set through Seq_Fld_SetTouchStatus and read by S_EventEnd.
	/// </summary>
	public TOUCHSTATUS mTouchStatus;
    public EventList.FLD_EVENT mTouchNextEvent;

    public EventList.FLD_EVENT mTouchOkEvent;
    public EventList.FLD_EVENT mTouchNgEvent;

    public TOUCHKIND mTouchNum;
    public EventTouchProc mTouchCheckProc;

    public TOUCH_TEXT.TOUCH_TEXTL mTouchQuest;
	
	private bool mBGMOff;

	public enum TOUCHKIND
	{
		NO = 0,
		HATI_STROKE,
		HATI_SERCH,
		SINIGAMISAN,
		BRUSH_HATI,
		BRUSH_HATI_SERCH
	};

	public enum TextClassType
	{
        B_TEXT = 0,
        E_TEXT,
        G_TEXT,
        M_TEXT,
        R_TEXT,
        E_TEXT_W,
        R_TEXT_W,
        TOUCH_TEXT,
        TUTRIAL_TEXT,
        Wall_TEXT,
        B_TEXT_Y,
        E_TEXT_Y,
        R_TEXT_Y,
        KEYWORD,
        NO_TEXT
	};

	/// <summary>
	/// Maps an event number to its text table by ascending ranges, with event 2026 tested first.
	/// Example: 600 falls in 524..742 and returns B_TEXT, 1000 returns R_TEXT_W, 1020 returns
	/// NO_TEXT, and anything above 1798 returns Wall_TEXT.
	/// </summary>
	static public TextClassType GetEventTextClassType(int inEvent)
	{
		TextClassType type = TextClassType.NO_TEXT;
		if( inEvent == 2026 ) {
			type = TextClassType.G_TEXT;
		}
		else if( inEvent <= 7 ) {
			type = TextClassType.E_TEXT;
		}
		else if( inEvent <= 38 ) {
			type = TextClassType.G_TEXT;
		}
		else if( inEvent <= 242 ) {
			type = TextClassType.E_TEXT;
		}
		else if( inEvent <= 523 ) {
			type = TextClassType.R_TEXT;
		}
		else if( inEvent <= 742 ) {
			type = TextClassType.B_TEXT;
		}
		else if( inEvent <= 923 ) {
			type = TextClassType.M_TEXT;
		}
		else if( inEvent <= 998 ) {
			type = TextClassType.E_TEXT_W;
		}
		else if( inEvent <= 1008 ) {
			type = TextClassType.R_TEXT_W;
		}
		else if( inEvent <= 1031 ) {
			type = TextClassType.NO_TEXT;
		}
		else if( inEvent <= 1051 ) {
			type = TextClassType.TUTRIAL_TEXT;
		}
		else if( inEvent <= 1158 ) {
			type = TextClassType.TOUCH_TEXT;
		}
		else if( inEvent <= 1378 ) {
			type = TextClassType.NO_TEXT;
		}
		else if( inEvent <= 1513 ) {
			type = TextClassType.E_TEXT_Y;
		}
		else if( inEvent <= 1653 ) {
			type = TextClassType.R_TEXT_Y;
		}
		else if( inEvent <= 1798 ) {
			type = TextClassType.B_TEXT_Y;
		}
		else if( inEvent <= 1861 ) {
			type = TextClassType.Wall_TEXT;
		}
		else if( inEvent <= 1959 ) {
			type = TextClassType.Wall_TEXT;
		}
		else {
			type = TextClassType.Wall_TEXT;
		}
		return type;
	}
	
	/// <summary>
	/// Grants the item when S_isGet allows it and queues it for the GetItem_Init display. ItemGet
	/// runs before the queue size is checked, so a ninth pickup is still granted but not shown.
	/// </summary>
	public static void S_GetItem( int inItem )
	{
		if(!S_isGet( inItem, ParameterUtility.eItemGetFlag.Default)) return;

		if( ParameterUtility.ItemGet( inItem, ParameterUtility.eItemGetFlag.Default) && sGetItemCnt < GETITEM_MAX ) {
			sGetItemTbl[sGetItemCnt] = inItem;
			sGetItemCnt++;
		}
	}
	
	public static void S_GetMasterBadge( int inItem )
	{
		if(!S_isGet( inItem, ParameterUtility.eItemGetFlag.MasterBadge)) return;

		if( ParameterUtility.ItemGet( inItem, ParameterUtility.eItemGetFlag.MasterBadge ) && sGetItemCnt < GETITEM_MAX ) {
			sGetItemTbl[sGetItemCnt] = inItem;
			sGetItemCnt++;
		}
	}
	
	public static void S_GetStockBadge( int inItem )
	{
		if(!S_isGet( inItem, ParameterUtility.eItemGetFlag.StockBadge)) return;
		if( ParameterUtility.ItemGet( inItem, ParameterUtility.eItemGetFlag.StockBadge ) && sGetItemCnt < GETITEM_MAX ) {
			sGetItemTbl[sGetItemCnt] = inItem;
			sGetItemCnt++;
		}
	}

	/// <summary>
	/// Without item 712 anything may be picked up. With it, the price decides: 0 forbids, 10000000
	/// allows only items not yet owned, and any other price allows.
	/// </summary>
	public static bool S_isGet(int inItem, ParameterUtility.eItemGetFlag inFlag)
	{
		int itemPrice = 0;
		if( !ParameterUtility.CheckItemHave( 712, 1 ,0)) return true;
		itemPrice = ParameterUtility.GetItemPrice( inItem , inFlag );
		if( itemPrice == 0 ) return false;//条件なしは拾えない
		if( itemPrice == 10000000 ) {
			return !ParameterUtility.CheckItemHave(inItem, 1, 0 );//一度でも拾ってたらだめ
		}
		else {
			return true;//拾える
		}
	}

	/// <summary>
	/// Looks up name and help text by the type-local index in the tables of the item's type; any
	/// type other than Equip, Food and Tresure reads the badge tables and returns true.
	/// </summary>
	static bool S_GetItemMes( int inItem, out string outNameMes, out string outHelpMes )
	{
		int mesNum = 0;
		Item.eItemType itemType = Item.eItemType.Equip;
		bool is_ret = false;

		itemType = Item.ItemParam.GetItemType( inItem );
		mesNum = Item.ItemParam.GetTypeItemIndex( inItem );
		if( itemType == Item.eItemType.Equip ) {
			outNameMes = MENU_ITEMNAME_.GetMessage( mesNum );
			outHelpMes = MENU_ITEMHELP_.GetMessage( mesNum );
		}
		else
			if( itemType == Item.eItemType.Food ) {
				outNameMes = MENU_FOODNAME_.GetMessage( mesNum );
				outHelpMes = MENU_FOODHELP_.GetMessage( mesNum );
			}
			else
				if( itemType == Item.eItemType.Tresure ) {
					outNameMes = MENU_TREASURENAME_.GetMessage( mesNum );
					outHelpMes = MENU_TREASUREHELP_.GetMessage( mesNum );
				}
				else {
					outNameMes = MENU_BDGNAME_.GetMessage( mesNum ); 
					outHelpMes = MENU_BDGHELP1_.GetMessage( mesNum ); 
					is_ret = true;
				}

		return is_ret;
	}


	/// <summary>
	/// Driven every frame. The first call, while EventChoice is inactive, clears windows, shows
	/// inArg[0] as the question and offers the rest as options; later calls poll for a touch and,
	/// once choice is 0 or more, close both and call inCheckProc. Always returns true.
	/// </summary>
	public bool S_Choice( ChapterTalkCheckProc inCheckProc, params KEYWORD_.KEYWORD_L[] inArg )
	{
		if( EventChoice.instance.IsInvalid() ) {
			S_MesTask_Leave();
			// Options shift down by one; choiceTbl has 8 slots, so at most 8 options fit.
			for( int i = 1; i < inArg.Length; i++ ) {
				choiceTbl[i - 1] = inArg[i];
			}

			{
				bool isEnglish = false;
				int addHeight = 0;
				if( Global.LanguageType == Global.eLanguageType.EN )isEnglish = true;

				if( isEnglish ) {
					float Choice_y = EventCamera.instance.cameraObject.orthographicSize;
					Rect Choice_rect = EventCamera.instance.cameraObject.pixelRect;
					float dsp_height = Choice_rect.height * Choice_y / Choice_rect.width;

					// In English on a display under 360 units tall, 12 is added to the question's
					// y.
					if( dsp_height < 360 ) {
						addHeight = 12;
					}
				}

				questionHdl = S_GetMesTaskHdl();
				questionHdl.Create(128, 26 + addHeight, 128, 26 + addHeight, (int)inArg[0], 2, 0, 0, 0, TextClassType.KEYWORD);
			}
			EventChoice.instance.Entry( choiceTbl, inArg.Length - 1 );
		}
		else {
			choice = EventChoice.instance.TskFldChoice_isTouch();
			if( choice >= 0 ) {
				questionHdl.Leave();
				EventChoice.instance.Leave();
				inCheckProc();
			}
		}
		return true;
	}

	/// <summary>
	/// Multi-frame badge talk. First it clears windows and shows the BOOT prompt at the target's x,
	/// then marks the talk booted once the prompt waits. A key press then either opens the menu
	/// with the blue fade and runs the wait event, or closes everything and runs the end event;
	/// once the wait event ends with the menu on, it closes and runs the end event. Always returns
	/// true.
	/// </summary>
	public bool S_TalkEnd( EventDef.BUSTSHOT inBustShot, EventList.FLD_EVENT inWaitEvent, EventList.FLD_EVENT inEndEvent, ChapterTalkCheckProc inTalkCheckProc )
	{
		mTalkArg.mTarget = inBustShot;
		mTalkArg.mWaitEvent = (int)inWaitEvent;
		mTalkArg.mEndEvent = (int)inEndEvent;
		mTalkArg.mCheckProc = inTalkCheckProc;
		
		EventBustShot.Hdl pBustShotHdl = null;
		int x;
		
		if( !mIsTalkBoot && EventDecide.instance.IsIdle() ) {
			mIsTalkCanSkip = false;
			S_MesTask_UpAll( 960.0f, false );//全タスクを左に流して開ける。
			mIsWaitEventEnd = false;
			
			mIsKeyWordMenuOK = false;
			mIsKeywordMenuOn = false;
			
			pBustShotHdl = S_get_pBustShotHdl( mTalkArg.mTarget );
			x = (int)pBustShotHdl.GetX();
			SoundManager.PlaySE( SoundManager.eSELabel.DEV_se_scanbadge_appear01 );
			EventDecide.instance.Entry( EventDecide.ETYPE.BOOT, new Vector2( (float)x, 392.0f ) );
			EventImprintingTitle.instance.Entry();
		}
		else
		if( !mIsTalkBoot && EventDecide.instance.IsWait() ) {
			mIsTalkBoot = true;
			SoundManager.PlaySE( SoundManager.eSELabel.DEV_se_scanbadge_appear02 );
		}
		else
		if( mIsTalkBoot && S_TalkIsKeySkip() ) {
			pBustShotHdl = S_get_pBustShotHdl( mTalkArg.mTarget );
			pBustShotHdl.SetSort( EventDef.SORT.FLD_BUSTSHOT_NORMAL );
			
			if( EventDecide.instance.IsBadgeTouch() ) {
				SoundManager.PlaySE( SoundManager.eSELabel.SE_scanS_open );
				pBustShotHdl = S_get_pBustShotHdl( mTalkArg.mTarget );
				pBustShotHdl.SetSort( EventDef.SORT.FLD_BUSTSHOT_UP );
				
				x = (int)pBustShotHdl.GetX();
				mOldTouch = -1;
				
				// The keyword menu opens only with a check procedure and at least one collected
				// keyword.
				if( mTalkArg.mCheckProc != null && ( Seq_Fld_Get_KeywordCnt() != 0 ) ) {
					EventKeyWordMenu.instance.Entry( x );
				}
				EventDecide.instance.Leave();
				EventFade.instance.Entry( cLightColor, cBlueColor, cFadeTime, false );
				//ウィンドウを開けた状態で処理を行う
                S_pEventSet(mTalkArg.mWaitEvent);
				//処理が終了したら処理を止める
				mIsWaitEventEnd = false;
				//ウィンドウを開けた状態で処理を行う
				mIsKeywordMenuOn = true;
				S_TalkSeq_Move();
			}
			else {
				SoundManager.PlaySE( SoundManager.eSELabel.SE_dialog_next );
				EventDecide.instance.Leave();
				EventImprintingTitle.instance.Leave();
				EventKeyWordMenu.instance.Leave();
				EventFade.instance.Entry( cBlueColor, cLightColor, cFadeTime, true );
				mIsTalkCanSkip = true;
				mIsTalkBoot = false;
				S_pEventSet( mTalkArg.mEndEvent );
				S_TalkSeq_Move();
			}
		}
		else
		if( mIsTalkBoot && mIsWaitEventEnd && mIsKeywordMenuOn ) {
			pBustShotHdl = S_get_pBustShotHdl( mTalkArg.mTarget );
			pBustShotHdl.SetSort( EventDef.SORT.FLD_BUSTSHOT_NORMAL );
			
			SoundManager.PlaySE( SoundManager.eSELabel.SE_dialog_next );
			EventDecide.instance.Leave();
			EventImprintingTitle.instance.Leave();
			EventKeyWordMenu.instance.Leave();
			EventFade.instance.Entry( cBlueColor, cLightColor, cFadeTime, true );
			mIsTalkCanSkip = true;
			mIsTalkBoot = false;
			S_pEventSet( mTalkArg.mEndEvent );
			S_TalkSeq_Move();
		}
		return true;
	}
	
	/// <summary>
	/// Clears windows and jumps to inEvent past its first command; always returns true.
	/// </summary>
	public bool S_EventEndWait( EventList.FLD_EVENT inEvent)
	{
		S_MesTask_Leave();
		S_pEventSet( (int)inEvent );
		S_TalkSeq_Move();
		return true;
	}
	
    /// <summary>
    /// Prepares BattleParam for the battle that END and TermFadeOut go on to load. FORBID_ESCAPE is
    /// set first, so the IDs that call ClearBattleFlag afterwards lose it.
    /// </summary>
    public static void Seq_Fld_SetToBattle( BattleParam.eBattleID inBattleID )
	{
		Global.GetFieldParam().ResetGlobalFlg( FieldParam.FLD_GLOBAL_FLG.HATI_NOISE );
		Global.GetFieldParam().ToBattle = true;
		Global.GetFieldParam().IsTutorialBattle = false;
		BattleParam param = BattleParam.GetBattleParam;
		param.Field = FieldManager.S_GetFldToBattle();
		param.Luck = PlayerParam.GetPlayerParam.Neku.Luck;
		BattleParam.SetBattleFlag( BattleParam.eBattleFlag.FORBID_ESCAPE );

		// E1_SPB_01 also clears all flags and sets NOREPLAY_BGM; the other tutorial IDs only mark
		// IsTutorialBattle, which TermFadeOut routes to TutorialScene.
		if( inBattleID == BattleParam.eBattleID.E1_SPB_01 ) {
			Global.GetFieldParam().IsTutorialBattle = true;
			BattleParam.ClearBattleFlag();
			BattleParam.SetBattleFlag( BattleParam.eBattleFlag.NOREPLAY_BGM );
		}
		else if( inBattleID == BattleParam.eBattleID.E1_SPB_02 ) {
			Global.GetFieldParam().IsTutorialBattle = true;
		}
		else
			if( inBattleID == BattleParam.eBattleID.E1_SPB_03 ) {
				Global.GetFieldParam().IsTutorialBattle = true;
			}
			else
				if( inBattleID == BattleParam.eBattleID.E1_SPB_04 ) {
					Global.GetFieldParam().IsTutorialBattle = true;
				}
				else
					if( inBattleID == BattleParam.eBattleID.E1_SPB_05 ) {
						Global.GetFieldParam().IsTutorialBattle = true;
					}
					else
						if( inBattleID == BattleParam.eBattleID.E3_SPB_01 ) {
							PlayerParam.ePartnerType ePartner = PlayerParam.GetPlayerParam.Neku.Partner;
							PlayerParam.PartnerInfo PartnerInfo = PlayerParam.GetPlayerParam.GetPartnerInfo( ePartner );
							// These battles also start with the partner's Sync at 1000.
							PartnerInfo.Sync = 1000;
							Global.GetFieldParam().IsTutorialBattle = true;
						}
						else
							if( inBattleID == BattleParam.eBattleID.R1_SPB_03 ) {
								PlayerParam.ePartnerType ePartner = PlayerParam.GetPlayerParam.Neku.Partner;
								PlayerParam.PartnerInfo PartnerInfo = PlayerParam.GetPlayerParam.GetPartnerInfo( ePartner );
								PartnerInfo.Sync = 1000;
								Global.GetFieldParam().IsTutorialBattle = true;
							}
							else
								if( inBattleID == BattleParam.eBattleID.B1_SPB_03 ) {
									PlayerParam.ePartnerType ePartner = PlayerParam.GetPlayerParam.Neku.Partner;
									PlayerParam.PartnerInfo PartnerInfo = PlayerParam.GetPlayerParam.GetPartnerInfo( ePartner );
									PartnerInfo.Sync = 1000;
									Global.GetFieldParam().IsTutorialBattle = true;
								}
								else
									if( inBattleID == BattleParam.eBattleID.B1_SPB_01 ) {
										BattleParam.ClearBattleFlag();
									}

		// Battles here become RandomEncount with chain 1 and the field's normal enemy party,
		// falling back to EVE_01 when the lookup is negative.
		if( inBattleID == BattleParam.eBattleID.NOW_PLACE_BATTLE ) {
			inBattleID = BattleParam.eBattleID.RandomEncount;
			param.Chain = 1;
			param.EnemySet[0] = (mm.EMonsterSet)FieldMapEnmSet.FLD_GetEnmParty( FieldNoiseSymbolCnt.SYMBOL_CNT_KIND.NORMAL );

			if( (int)param.EnemySet[0] < 0 ) param.EnemySet[0] = mm.EMonsterSet.EVE_01;
		}

		// Human-type variant of the above, which also sets NOSTOP_BGM.
		if( inBattleID == BattleParam.eBattleID.NOW_PLACE_HUMANBATTLE ) {
			inBattleID = BattleParam.eBattleID.RandomEncount;
			param.Chain = 1;
			param.EnemySet[0] = (mm.EMonsterSet)FieldMapEnmSet.FLD_GetEnmParty( FieldNoiseSymbolCnt.SYMBOL_CNT_KIND.HUMANTYPE );

			if( (int)param.EnemySet[0] < 0 ) param.EnemySet[0] = mm.EMonsterSet.EVE_01;
			BattleParam.SetBattleFlag( BattleParam.eBattleFlag.NOSTOP_BGM );
		}

		BattleParam.CreateGlobalToBattleParam( inBattleID );
	}

	/// <summary>
	/// Starts a touch event with OK and NG follow-up events used by S_EventEnd. HATI_STROKE sets
	/// both tool flags, HATI_SERCH only search, BRUSH_HATI only stroke, BRUSH_HATI_SERCH neither;
	/// other kinds leave them as they were.
	/// </summary>
	public bool _FldInitGoToTouch(TOUCHKIND inKind, EventList.FLD_EVENT inOKEvent, EventList.FLD_EVENT inNGEvent )
	{
		mTouchOkEvent = inOKEvent;
		mTouchNgEvent = inNGEvent;

		mTouchNum = inKind;//Hati, Brush
		mTouchCheckProc = null;

		if( mTouchNum == TOUCHKIND.HATI_STROKE ) {
			Global.GetFieldParam().SetGlobalFlg( FieldParam.FLD_GLOBAL_FLG.HATITOUCH_TOOL_STROKE );
			Global.GetFieldParam().SetGlobalFlg( FieldParam.FLD_GLOBAL_FLG.HATITOUCH_TOOL_SEARCH );
		}
		else if( mTouchNum == TOUCHKIND.HATI_SERCH ) {
			Global.GetFieldParam().ResetGlobalFlg( FieldParam.FLD_GLOBAL_FLG.HATITOUCH_TOOL_STROKE );
			Global.GetFieldParam().SetGlobalFlg( FieldParam.FLD_GLOBAL_FLG.HATITOUCH_TOOL_SEARCH );
		}
		else if( mTouchNum == TOUCHKIND.BRUSH_HATI ) {
			Global.GetFieldParam().SetGlobalFlg( FieldParam.FLD_GLOBAL_FLG.HATITOUCH_TOOL_STROKE );
			Global.GetFieldParam().ResetGlobalFlg( FieldParam.FLD_GLOBAL_FLG.HATITOUCH_TOOL_SEARCH );
		}
		else if( mTouchNum == TOUCHKIND.BRUSH_HATI_SERCH ) {
			Global.GetFieldParam().ResetGlobalFlg( FieldParam.FLD_GLOBAL_FLG.HATITOUCH_TOOL_STROKE );
			Global.GetFieldParam().ResetGlobalFlg( FieldParam.FLD_GLOBAL_FLG.HATITOUCH_TOOL_SEARCH );
		}

		mTouchStatus = TOUCHSTATUS.WAIT;
		
		return EventHati.instance.Entry( mTouchNum );
	}

    /// <summary>
    /// Touch event judged by inTouchProc in the CHECK state instead of by OK and NG events.
    /// </summary>
    public bool _FldInitGoToTouchCheck( TOUCHKIND inKind, TOUCH_TEXT.TOUCH_TEXTL inText, EventTouchProc inTouchProc )
	{
		mTouchNum = inKind;
		mTouchCheckProc = inTouchProc;

		mTouchQuest = inText;

		mTouchStatus = TOUCHSTATUS.WAIT;

		return EventShinigami.instance.Entry( inKind, inText );
	}
    
    public void Seq_Fld_SetTouchStatus( TOUCHSTATUS inStatus )
	{
		mTouchStatus = inStatus;
	}

    public void Seq_Fld_SetTouchNextEVent( EventList.FLD_EVENT inNextEvent )
	{
		mTouchNextEvent = inNextEvent;
		SoundManager.PlaySE( SoundManager.eSELabel.SE_dialog_next );
	}

    /// <summary>
    /// Clears mTouchNum after the jump so S_EventEnd stops treating the talk as a touch event.
    /// </summary>
    public void S_TouchEnd(EventList.FLD_EVENT inEvent)
	{
		if( !S_EventEndWait( inEvent )) return;
		mTouchNum = TOUCHKIND.NO;
	}

    /// <summary>
    /// Only records the shop; State_TermFadeOut opens it once the event has left.
    /// </summary>
    public void ToShop( PlayerParam.eShopType inType )
	{
		mShopType = (int)inType;
	}

    /// <summary>
    /// Stores a new keyword in the first free (-1) slot of the 16-slot KeyWordTbl and queues it for
    /// display if the queue has room. A keyword already present, or a full table, changes nothing.
    /// </summary>
    public static void S_SetKeyWord(KEYWORD_.KEYWORD_L inKeyWord, int inMes, int inKind)
	{
		for( int i = 0; i < 16; i++ ) {
			if( Global.GetFieldParam().KeyWordTbl[i] == (int)inKeyWord ) {
				return;	//その単語はすでにある
			}
			else
				if( Global.GetFieldParam().KeyWordTbl[i] == -1 ) {
					Global.GetFieldParam().KeyWordTbl[i] = (int)inKeyWord;
					Global.GetFieldParam().KeyWordKindTbl[i] = inKind;

					if( sGetKeywordCnt < GETKEYWORD_MAX ) {
						sGetKeywordTbl[sGetKeywordCnt] = (int)inKeyWord;
						sGetKeywordMesTbl[sGetKeywordCnt] = inMes;
						if(inKind == 0)
						{
							sGetKeywordMes2Tbl[sGetKeywordCnt] = (int)inKeyWord;
						}
						else
						{
							sGetKeywordMes2Tbl[sGetKeywordCnt] = 0xFFFE;
						}
						sGetKeywordKindTbl[sGetKeywordCnt] = inKind;
						sGetKeywordCnt++;
					}
					return;
				}
		}
	}

    /// <summary>
    /// Plays the badge sound, forgets the first menu touch, raises all windows and closes the
    /// keyword menu.
    /// </summary>
    public void S_TalkSeq_BadgeBoot()
	{
		SoundManager.PlaySE( SoundManager.eSELabel.DEV_se_scanbadge_appear02 );
		mOldTouch = -1;
		S_MesTask_UpAll( 255.0f, false );
		EventKeyWordMenu.instance.Leave();
	}

    /// <summary>
    /// Counts filled slots up to the first -1, so the result is 0 to 16.
    /// </summary>
    public int Seq_Fld_Get_KeywordCnt()
	{
		int i;
		for( i = 0; i < 16; i++ ) {
			if( Global.GetFieldParam().KeyWordTbl[i] == -1 ) {
				break;
			}
		}
		return i;
	}

	/// <summary>
	/// Two touches on the same entry confirm it: the first records the index in mOldTouch, and a
	/// matching second stores it as KeyWord, closes the menu, shows the DECIDE prompt and sets
	/// mIsKeyWordMenuOK. Example: 3 then 5 just records 5; 5 then 5 confirms 5. Touches are ignored
	/// once the wait event has ended.
	/// </summary>
	public bool S_MenuTouch()
	{
		int t = EventKeyWordMenu.instance.isTouch();

		if( !mIsWaitEventEnd && ( t >= 0 ) ) {
			if( t == mOldTouch ) {
				int x;

				EventBustShot.Hdl pBustShotHdl = null;
				pBustShotHdl = S_get_pBustShotHdl( mTalkArg.mTarget );
				x = (int)pBustShotHdl.GetX();
				SoundManager.PlaySE( SoundManager.eSELabel.Menu_Msystem_execute );
				Global.GetFieldParam().KeyWord = mOldTouch;
				EventKeyWordMenu.instance.Leave();
				mIsTalkBoot = false;
				EventDecide.instance.Entry( EventDecide.ETYPE.DECIDE, new Vector2( (float)x, 392.0f ) );
				S_MesTask_UpAll( 255.0f, false ); //全タスクを左に流して開ける。
				mIsKeyWordMenuOK = true;
				return false;
			}

			mOldTouch = t;
			return false;
		}

		// -2 from the menu lets the talk advance only while the decide prompt is idle; other
		// results allow it.
		if( t == -2 ) {
			if( EventDecide.instance.IsIdle() ) return true;
			return false;
		}
		return true;
	}

	/// <summary>
	/// Records win and lose events and the stage, then raises ToMiniGame for State_TermFadeOut to
	/// load Bay.
	/// </summary>
	public void EventToMiniGame( EventList.FLD_EVENT inWinEvent, EventList.FLD_EVENT inLoseEvent, BeBadge_SingleData.stage inStage )
	{
		Global.GetFieldParam().MiniGameWinEvent = (int)inWinEvent;
		Global.GetFieldParam().MiniGameLoseEvent = (int)inLoseEvent;
		MiscParam.GetMiscParam.OtosuGame_Single_RoundNum = (ushort)(int)inStage;
		Global.GetFieldParam().ToMiniGame = true;
		SoundManager.PlaySE( SoundManager.eSELabel.SE_battle_in );
	}

	public void S_BustShotChangeXfade( EventDef.BUSTSHOT inBustShot, int inPri, int inSpeed )
	{
		EventBustShot.Hdl pBustShotHdl = S_get_pBustShotHdl( inBustShot );
		if( pBustShotHdl.isXFadeEnd() ) {
			S_TalkSeq_Move();
		}
		else {
			pBustShotHdl.StartXFade( inBustShot, inPri, inSpeed );
		}
	}

	/// <summary>
	/// A speed of 0 becomes 1 so the fade time is never zero; speed counts sixtieths of a second,
	/// so 30 gives 0.5 seconds. mFadeStartTime records the state timer for S_InitSetFadeWait.
	/// WHITEOUT and BLACKOUT fade to opaque colours, the IN types to transparent ones, and unknown
	/// types to black.
	/// </summary>
	public void S_InitSetFade( int inFadeType, int inSpeed )
	{
		if( inSpeed == 0 ) {
			inSpeed = 1;
		}

		mFadeTime = (float)inSpeed/60.0f;
		mFadeStartTime = mStateFunc.Timer;
		CameraFade fade = Global.CameraFade;
		Color color = Color.black;
		if(inFadeType == (int)EventManager.EVENT_FADE.WHITEOUT)
		{
			color = Color.white;
		}
		else
		if(inFadeType == (int)EventManager.EVENT_FADE.BLACKOUT)
		{
			color = Color.black;
		}
		else
		if(inFadeType == (int)EventManager.EVENT_FADE.BLACKIN )
		{
			color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
		}
		else
		if(inFadeType == (int)EventManager.EVENT_FADE.WHITEIN )
		{
			color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
		}
		fade.StartFade( color, mFadeTime );
	}

	public bool S_InitSetFadeWait()
	{
		// Measures the state timer from the moment S_InitSetFade started this fade.
		if( mStateFunc.Timer - mFadeStartTime < mFadeTime ) return true;
		return false;
	}

	/// <summary>
	/// Darken and lighten fade the event overlay between transparent and alpha 0.7 black over
	/// cFadeTime.
	/// </summary>
	public void S_EventDark()
	{
		EventFade.instance.Entry( cLightColor, cDarkColor, cFadeTime, false );
	}

	public void S_EventLight()
	{
		EventFade.instance.Entry( cDarkColor, cLightColor, cFadeTime, true );
	}

	public void ChangeBGPri( EventDef.SORT inSort )
	{
		EventBG.instance.ChangePri( inSort );
	}
}
