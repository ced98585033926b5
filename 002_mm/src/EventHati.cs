/*
 * Runs a touch minigame with a brush and dirty bowls, as a single scene-wide instance reached
 * through `instance`. `Entry` fades the screen to black. Its fade callback then builds the
 * background, seals, bowls, speech bubble, command and cursor according to two global tool flags,
 * fades back in and enters "Main". In "Main", a click on a seal highlights it and may exit. A held
 * touch in brush mode hides one bowl at a time with a short cooldown, and once every bowl is
 * hidden the game exits with success. Exiting fades to black, destroys everything, waits on
 * `EventManager`, fades in and reports the stored status.
 */
using UnityEngine;

public class EventHati : MonoBehaviour 
{
	/// <summary>
	/// 30 frames divided by `cRate` (60) gives a fade duration of 0.5 seconds, computed once in
	/// `Awake`.
	/// </summary>
	private const float cFadeInFrame = 30.0f;
	/// <summary>
	/// The Z offsets are subtracted from `worldMaxZ` (-40), which gives the background -60, the
	/// bowls -61, the bubble -62 and the seals -65.
	/// </summary>
	private const float cBGOffsetZ = 20.0f;
	private const float cOffsetZExitSeal = 25.0f;
	private const float cOffsetDirtyHachiZ = 21.0f;
	private const float cOffsetFukidashiZ = 22.0f;
	/// <summary>
	/// `shineWait` is set to this value plus 1 and is decremented in the same `State_Main` call.
	/// After clearing a bowl on frame N, the next bowl can be cleared on frame N+5 at the earliest.
	/// </summary>
	private const int SHINE_WAIT = 4;
	
	//シール状態
	public enum TOUCHTASK
	{
		//無入力
		TOUCH_NOTOUCH = -1,
		//開始
		TOUCH_SEAL_START = 0,
		//退出
		TOUCH_EXIT = TOUCH_SEAL_START,
		//探査
		TOUCH_SEACH,
		//払い
		TOUCH_BRUSH,
		/// <summary>
		/// Values run EXIT=0, SEACH=1, BRUSH=2, then SEAL_MAX and COMMAND share 3, CURSOR=4,
		/// CHIP=5, and MAX is pinned at 19.
		/// </summary>
		TOUCH_SEAL_MAX = 3,
		//表示コマンド
		TOUCH_COMMAND = TOUCH_SEAL_MAX,
		//カーソル
		TOUCH_CURSOR,
		//小汚い鉢
		TOUCH_CHIP,
		//終了
		TOUCH_MAX = 19,
		
	}
	
	
	/// <summary>
	/// Assigned in `Awake`, so the most recently awakened component is the one `instance` returns
	/// to `EventShinigami` and `SPUIDebugManager`.
	/// </summary>
	private static EventHati mEventHati = null;
			

	/// <summary>
	/// Returned by `Entry`. It becomes true only when `EnteryFadeOutEnd` has built the scene and is
	/// cleared again by `ExitProc`, so callers poll `Entry` until it returns true.
	/// </summary>
	private bool isCompEntry;
	
	/// <summary>
	/// Guards `Entry` so that repeated calls during one session only report progress instead of
	/// starting another fade.
	/// </summary>
	private bool isStarted;
	
	//デバッグ用
	public float mCalcOfset;
	
	public bool IsDebugMode{get; set;}
	
	private float mFadeTime;
	
	/// <summary>
	/// A named state machine with the states "NowFade", "Idle", "ExitReject" and "Main", driven
	/// once per frame from `Update`.
	/// </summary>
	private StateFuncs mStateFunc;
	private EventManager.TOUCHKIND mTouchKind;
	
	private	float mFadeInTime;
	
	private	SPUIBackGround mBrushHatiGrp;
	
	private DirtyHati [] mHachis;
	
	private SPUIFukidashi mFukidashi;
	
	private TouchSeal[] SealArray;
	
	private	SPUISeal mExitSeal;
	private SPUISeal mMotionSeal;
	private SPUISeal[] mSeals;
	private SPUICommand mCommand;

	private SPUITouchCursor mCursor;
	public static SPUITouchCheck touch;
	
	private SPUITouchShine mShine;
	
	private float worldMaxZ;

	private float cRate = 60.0f;
	
	/// <summary>
	/// Records which tool mode was set up on entry. Brush-mode bowl clearing in `State_Main` runs
	/// only while this is TOUCH_BRUSH.
	/// </summary>
	private TOUCHTASK nowSeal;
	
	public static EventHati instance
	{
		get{return mEventHati;}
	}

	private int shineWait;
	
	/// <summary>
	/// Tasks the touch seal_ set anime.
	/// </summary>
	/// <returns>The touch seal_ set anime.</returns>
	/// <param name="type">Type.</param>
	public TOUCHTASK exchangeSeal(SPUISeal.eSealType type)
	{
		// Any seal type not listed below falls through and returns TOUCH_MAX.
		TOUCHTASK antTask = TOUCHTASK.TOUCH_MAX;
		//シール切り替え
		switch (type)
		{
		//来るべき時に備えて今はそのまま出す
		case SPUISeal.eSealType.EXIT:
			antTask = TOUCHTASK.TOUCH_SEAL_START;
			break;
			
		case SPUISeal.eSealType.SEARCH:
			antTask = TOUCHTASK.TOUCH_SEACH;
			break;
			
		case SPUISeal.eSealType.STROKE:
			antTask = TOUCHTASK.TOUCH_BRUSH;
			break;
		}
		
		return antTask;
	}
	
	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake ()
	{
		mEventHati = this;
		IsDebugMode = false;
		// 30 / 60 = 0.5 seconds, used for both the entry fades and the exit fade to black.
		mFadeInTime = cFadeInFrame / cRate;
		
		touch = null;
		mFukidashi = null;

		//状態遷移初期化
		mStateFunc = new StateFuncs();
		
		mStateFunc.Add(new StateFuncs.StateFuncBase("NowFade", State_NowFade, null));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Idle",State_Idle, null));
		mStateFunc.Add(new StateFuncs.StateFuncBase("ExitReject",State_ExitReject, null));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Main",State_Main, null));
		
	}
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () 
	{	
		// The offset of 40 or 0 chosen here is passed to every seal and is also copied by
		// `EventShinigami.Entry`, so `Start` must have run before either game is entered.
		if(CalcCamera.IsNeedIPadScreenProccess())
		{
			mCalcOfset = 40.0f;
		}
		else
		{
			mCalcOfset = 0.0f;
		}
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () 
	{
		//状態遷移
		if (touch != null)
		{
			// The touch checker is updated before the cursor, the bubble and the state function,
			// so all of them read this frame's input.
			touch.Update();
		}
		
		if (mCursor != null)
			mCursor.update();
		
		if (mFukidashi != null)
		{
			mFukidashi.Update(touch);
		}
		
		mStateFunc.Update();
		
	}
	
	/// <summary>
	/// Entry the specified inKind.
	/// </summary>
	/// <param name="inKind">In kind.</param>
	public bool Entry(EventManager.TOUCHKIND inKind)
	{
		// `touch` is created here rather than in the fade callback, so input polling starts while
		// the screen is still fading out.
		if (isStarted == false)
		{
			isStarted = true;
			//以下であれば本の内側に弾かれる
			worldMaxZ = -40.0f;
			//表示する吹き出し選択
			mTouchKind = inKind;
			//初期化 
			mShine = null;

			// Starts from a clear overlay and fades to opaque black. `EnteryFadeOutEnd` then
			// builds the scene while the screen is fully black.
			Global.CameraFade.SetScreenOverlayColor(new Color(0.0f,0.0f,0.0f,0.0f));
			Global.CameraFade.StartFade(new Color(0.0f,0.0f,0.0f,1.0f),mFadeInTime,EnteryFadeOutEnd);
			mStateFunc.SetState("NowFade");
			
			touch = new SPUITouchCheck();
			
			isExit = false;
		}
		
		return isCompEntry;
		
	}
	
	private void State_NowFade()
	{
		
	}
	
	private void EnteryFadeOutEnd()
	{
		if (IsDebugMode == false)
		{
			EventManager.instance.mIsTalkCanSkip = false;
		}
		
		// The bubble, the search command and both cursors share this depth of -62.
		float calcZ = worldMaxZ - cOffsetFukidashiZ;
		
		mFukidashi = new SPUIFukidashi(worldMaxZ - cOffsetFukidashiZ);
		
		// The array has MAX + 1 slots, and all seal loops in this class use the same bound. Slots
		// stay null when their tool flag is off.
		mSeals = new SPUISeal[(int)SPUISeal.eSealType.MAX + 1];
		for (int i = 0; i < (int)SPUISeal.eSealType.MAX + 1 ; i++)
		{
			mSeals[i] = null;
		}
		
		mBrushHatiGrp = new SPUIBackGround(worldMaxZ - cBGOffsetZ,SPUIBackGround.eBGType.Hati);
		mHachis = new DirtyHati[DirtyHati.HachiMax];
		
		{
			//退出コマンド
			mSeals[(int)TOUCHTASK.TOUCH_EXIT] = new SPUISeal(worldMaxZ - cOffsetZExitSeal,
				SPUISeal.eSealType.EXIT,mCalcOfset);
			
			// The search seal goes in slot 2 only when the search tool flag is set.
			if (Global.GetFieldParam().GetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.HATITOUCH_TOOL_SEARCH) == true)
			{
				mSeals[2] = new SPUISeal(worldMaxZ - cOffsetZExitSeal,
					SPUISeal.eSealType.SEARCH,mCalcOfset);
			}
			else
			{
			
			}
			//払いコマンド
			if (Global.GetFieldParam().GetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.HATITOUCH_TOOL_STROKE) == true)
			{
				// When both flags are set, this stroke branch wins, so brush mode takes priority
				// over search mode.
				SoundManager.PlayBGM(SoundManager.eBGMLabel.S02);
				
				mSeals[3] = new SPUISeal(worldMaxZ - cOffsetZExitSeal,
					SPUISeal.eSealType.LICH,mCalcOfset);
				
				//コマンド
				mCommand = new SPUICommand(worldMaxZ - cOffsetZExitSeal,
					SPUICommand.TOUCHCOMMAND_ANM.BRUSH, TOUCH_TEXT.TOUCH_TEXTL.h_b_search);
				//吹き出し
				mFukidashi.ChangeEventState(EventList.cEventList[1053]);
				
				//現在のシール
				nowSeal = TOUCHTASK.TOUCH_BRUSH;
				
				
				mCursor = new SPUITouchCursor(
					calcZ,
					SPUITouchCursor.TOUCHCURSOR.STROKE,
					true);
			}
			//探すコマンド
			else if (Global.GetFieldParam().GetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.HATITOUCH_TOOL_SEARCH) == true)
			{
				mCommand = new SPUICommand(calcZ, SPUICommand.TOUCHCOMMAND_ANM.SEARCH,
					TOUCH_TEXT.TOUCH_TEXTL.h_b_search);
				
				nowSeal = TOUCHTASK.TOUCH_SEACH;
				
				mCursor = new SPUITouchCursor(calcZ,SPUITouchCursor.TOUCHCURSOR.ARROW,true);
			}
			else
			{
				nowSeal = TOUCHTASK.TOUCH_NOTOUCH;
				
				mCommand = null;
				
				// With neither tool unlocked there is no command and no cursor, and `nowSeal` is
				// NOTOUCH, so touches can only hit the exit seal.
				mFukidashi.ChangeEventState(EventList.cEventList[1052]);
			}
		}
		
		// Bowls are created after the seals, each with its own index, and all of them must later
		// be hidden for `S_isComp` to succeed.
		for (int i = 0; i < mHachis.Length; i++)
		{
			mHachis[i] = new DirtyHati(i,worldMaxZ - cOffsetDirtyHachiZ);
		}
		
		Global.CameraFade.SetScreenOverlayColor(new Color(0.0f,0.0f,0.0f,1.0f));
		// Unregisters this handler before the fade back to clear starts, so that fade ends in
		// `EntryFadeInEnd` instead.
		Global.CameraFade.RemoveFadeEndFunction(EnteryFadeOutEnd);
		Global.CameraFade.StartFade(new Color(0.0f,0.0f,0.0f,0.0f),mFadeInTime,EntryFadeInEnd);

		shineWait = 0;
		
		isExit = false;
		
		//エントリー終わり
		isCompEntry = true;
	}
	
	private void EntryFadeInEnd()
	{
		Global.CameraFade.RemoveFadeEndFunction(EntryFadeInEnd);
		// Input is handled only from here on. The state stays in "NowFade" until the fade-in ends.
		mStateFunc.SetState("Main");
	}
	
	/// <summary>
	/// Leave this instance.
	/// </summary>
	public void Leave()
	{
	}
	
	/// <summary>
	/// State_s the idle.
	/// </summary>
	private void State_Idle ()
	{
	}
	
	private void State_Main()
	{
		// Only switches the state. The rest of this call still runs with the current frame's
		// input.
		if (isExit == true)
		{
			mStateFunc.SetState("Idle");
		}
		
		if (touch.IsClick)
		{
			// Returns the type of the first seal in array order whose hit box contains the touch,
			// or NO_SEAL.
			SPUISeal.eSealType sealch = S_isSealTouch(touch);
			if (sealch != SPUISeal.eSealType.NO_SEAL)
			{
				S_isSealChange(sealch);
				
				switch(sealch)
				{
				case SPUISeal.eSealType.EXIT:
					ExitProc(EventManager.TOUCHSTATUS.CANCEL);
					SoundManager.PlaySE3D(SoundManager.eSELabel.SE_keyword_switch, mSeals[(int)SPUISeal.eSealType.EXIT].getGlobalPosition());
					break;
					
				case SPUISeal.eSealType.SEARCH:
					mCommand.TaskFldTouchCommand_SetAnime((int)TOUCHTASK.TOUCH_SEACH);
					mCursor.TaskFldTouchCursor_SetAnime(SPUITouchCursor.TOUCHCURSOR.ARROW);
					
					// Reports CHANGE and plays the switch sound only when search was not already
					// the active mode.
					if (nowSeal != TOUCHTASK.TOUCH_SEACH)
					{
						if (IsDebugMode == false)
						{
							EventManager.instance.Seq_Fld_SetTouchStatus(EventManager.TOUCHSTATUS.CHANGE);
						}
						SoundManager.PlaySE3D(SoundManager.eSELabel.SE_keyword_switch, mSeals[(int)SPUISeal.eSealType.SEARCH].getGlobalPosition());
					}
					break;
					
				case SPUISeal.eSealType.STROKE:
					break;
				}
			}
		}

		else if (touch.IsTouch && nowSeal == TOUCHTASK.TOUCH_BRUSH)
		{
			// `getTouchKind` returns the index of a bowl under the touch, or the length of
			// `mPastHitTable` when nothing is hit.
			int newKind = DirtyHati.getTouchKind();
			if (newKind != DirtyHati.mPastHitTable.Length)
			{
				if (shineWait == 0)
				{
					if (mHachis[newKind] != null)
					{
						if (mHachis[newKind].IsInvalid == false)
						{
							// Hides the bowl and marks it invalid so it cannot be cleared twice.
							// Then the cooldown starts, blocking the next four frames.
							mHachis[newKind].Leave();
							mHachis[newKind].IsInvalid = true;
							shineWait = SHINE_WAIT + 1;
						}
					}
				}
			}

			//完了判定
			if (S_isComp() == true)
			{
				
				Global.GetFieldParam().SetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.HATI_NOISE);
				EventBG.instance.Entry(3, -1);
				ExitProc(EventManager.TOUCHSTATUS.SUCCESS);
			}
		}

		// Runs on every `State_Main` call, so the cooldown also counts down while no touch is
		// held.
		if (shineWait > 0)
		{
			shineWait--;
		}
		
		
	}
	
	/// <summary>
	/// Destroys the anything.
	/// </summary>
	private void DestroyAnything()
	{
		// Clearing `touch` first stops `Update` from polling input, even though this object stays
		// alive between sessions.
		touch = null;
		
		if (IsDebugMode == false)
		{
			EventManager.instance.mIsTalkCanSkip = true;
		}

		// Loops over all MAX + 1 entries of the array, so every slot is destroyed here.
		for (int i = 0; i < (int)SPUISeal.eSealType.MAX + 1 ; i++)
		{
			if (mSeals[i] != null)
			{
				mSeals[i].Destroy();
				mSeals[i] = null;
			}
		}
		
		if (mBrushHatiGrp != null)
		{
			mBrushHatiGrp.Destroy();
			mBrushHatiGrp = null;
		}
		
		// This runs after an entry has completed, so `mHachis` has already been allocated by
		// `EnteryFadeOutEnd`.
		for (int i = 0; i < mHachis.Length; i++)
		{
			if (mHachis[i] != null)
			{
				mHachis[i].Destroy();
				mHachis[i] = null;
			}
		}
		
		if (mFukidashi != null)
		{
			mFukidashi.Destroy();
			mFukidashi = null;
		}
		
		if (mCursor != null)
		{
			mCursor.Destroy();
			mCursor = null;
		}
		
		if (mCommand != null)
		{
			mCommand.Destroy();
			mCommand = null;
		}
		
		if (mShine != null)
		{
			mShine.Destroy();
			mShine = null;
		}
		
	}
	
	
	private EventManager.TOUCHSTATUS endStatus;
	/// <summary>
	/// Clearing `isStarted` and `isCompEntry` here lets a later `Entry` start a fresh session. The
	/// status is held until `ExitFadeOut` reports it.
	/// </summary>
	private void ExitProc(EventManager.TOUCHSTATUS status)
	{
		isStarted = false;
		isCompEntry = false;
		endStatus = status;
		Global.CameraFade.SetScreenOverlayColor(new Color(0.0f,0.0f,0.0f,0.0f));
		Global.CameraFade.StartFade(new Color(0.0f,0.0f,0.0f,1.0f),mFadeInTime,ExitFadeIn);
		mStateFunc.SetState("NowFade");
	}
	
	/// <summary>
	/// Runs once the screen is fully black, so every game object is destroyed out of sight before
	/// the "ExitReject" wait begins.
	/// </summary>
	private void ExitFadeIn ()
	{
		Global.CameraFade.RemoveFadeEndFunction(new CameraFade.FadeEndDelegate(ExitFadeIn));
		
		DestroyAnything();
		mStateFunc.SetState("ExitReject");
	}
	
	private void State_ExitReject()
	{
		// Keeps waiting each frame until `EventManager` reports that its leave wait has finished.
		// In debug mode the wait is skipped.
		if (IsDebugMode == true || EventManager.instance.S_EventObjectsLeaveWait() == false)
		{
			Global.CameraFade.SetScreenOverlayColor(new Color(0.0f,0.0f,0.0f,1.0f));
			Global.CameraFade.StartFade(new Color(0.0f,0.0f,0.0f,0.0f),mFadeTime,ExitFadeOut);
			mStateFunc.SetState("NowFade");
		}
	}
	
	private bool isExit;
	/// <summary>
	/// Fades the out.
	/// </summary>
	private void ExitFadeOut ()
	{
		//デバッグ画面に戻る
		Global.CameraFade.RemoveFadeEndFunction(new CameraFade.FadeEndDelegate(ExitFadeOut));
		if (IsDebugMode == false)
		{
			EventManager.instance.Seq_Fld_SetTouchStatus(endStatus);
		}
		else
		{
			SPUIDebugManager.instance.ReturnDebugMode();
		}
		
		endStatus = EventManager.TOUCHSTATUS.WAIT;
		
		isExit = true;
		
		mStateFunc.SetState("Idle");
	}
	
	/// <summary>
	/// Checks the touch.
	/// </summary>
	/// <returns><c>true</c>, if touch was checked, <c>false</c> otherwise.</returns>
	/// <param name="touch">Touch.</param>
	private SPUISeal.eSealType S_isSealTouch(SPUITouchCheck touch)
	{
		//シールの数だけ回す
		for(int i = 0 ; i < (int)SPUISeal.eSealType.MAX + 1 ; i++)
		{
			if (mSeals[i] != null)
			{
				if (isTouched(mSeals[i],touch.getEventTouch()) == true)
				{
					return mSeals[i].GetSealType;
				}
			}
		}
		return SPUISeal.eSealType.NO_SEAL;
	}
	
	/// <summary>
	/// Determines whether this instance is touched the specified seal inVec.
	/// </summary>
	/// <returns><c>true</c> if this instance is touched the specified seal inVec; otherwise, <c>false</c>.</returns>
	/// <param name="seal">Seal.</param>
	/// <param name="inVec">In vec.</param>
	private bool isTouched(TouchSeal seal, Vector2 inVec)
	{
		bool antHit = false;
		
		//端の座標を設定する
		float hitX = seal.ScreenPosition.x;
		float hitY = seal.ScreenPosition.y;
		
		float hitLeft = hitX - seal.TouchWidth * 0.5f;
		float hitRight = hitX + seal.TouchWidth * 0.5f;
		
		float hitDown = hitY - seal.TouchHeight * 0.5f;
		float hitUp = hitY + seal.TouchHeight * 0.5f;
		
		//シールの当たり判定にあるなら
		if (inVec.x > hitLeft && inVec.x < hitRight && inVec.y > hitDown && inVec.y < hitUp)
		{
			antHit = true;
		}

		return antHit;
	}
	
	/// <summary>
	/// S_isSealChange.ptouchにあたっているシールのタスクのみ設定する
	/// </summary>
	/// <param name="touch">Touch.</param>
	private void S_isSealChange(SPUISeal.eSealType type)
	{
		//シールの数だけ回す
		for(int i = 0 ; i < (int)SPUISeal.eSealType.MAX + 1 ; i++)
		{
			if (mSeals[i] != null)
			{
				if (i == (int)type)
				{
					mSeals[i].TaskFldTouchSeal_SetAnime(true);
				}
				else
				{
					mSeals[i].TaskFldTouchSeal_SetAnime(false);
				}
			}
		}
	}
	
	/// <summary>
	/// S_isComp.ぼてぼてが完了となっているかどうか
	/// </summary>
	/// <returns><c>true</c>, if comp was ised, <c>false</c> otherwise.</returns>
	private bool S_isComp()
	{
		//ぼてぼてを全て回す。falseが見つかれば未完成
		for (int i = 0; i < mHachis.Length; i++)
		{
			if (mHachis[i].IsInvalid == false)
			{
				return false;
			}
		}
		
		return true;
	}
}
