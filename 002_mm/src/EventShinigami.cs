/*
 * Runs a second touch minigame with a coin, an "on" figure and three seals. Like `EventHati`, it
 * is reached through a static `instance`. `Entry` copies the seal offset from `EventHati` and
 * fades to black. `FadeOutEvent` then builds the sprites, the seals and a fresh state machine, and
 * enters "Reject", which starts the fade back in and switches to "Main". Each frame in "Main", a
 * click on the exit seal ends with CANCEL and a click on the search seal ends with a CHECK result.
 * The coin also drives the "on" animation and a one-shot sound. Both exit overloads share the same
 * fade, destroy, wait and report sequence.
 */
using UnityEngine;

public class EventShinigami : MonoBehaviour
{
	/// <summary>
	/// WHITE=0, BLACK=1, SHRINE=2 and MAX=3. COIN is placed after MAX and gets 4.
	/// </summary>
	public enum SEARCH_
	{
		NOTOUCH = -1,
		START = 0,
		WHITE = START,
		BLACK,
		SHRINE,
		MAX,
		COIN,
	}
	
	/// <summary>
	/// The three seal slots are EXIT=0, SEARCH=1 and STROKE=2, and these values are used directly
	/// as indices into `mSeals`.
	/// </summary>
	public enum TOUCHTASK
	{
		//無入力
		TOUCH_NOTOUCH=-1,
		//開始
		TOUCH_SEAL_START = 0,
		//退出
		TOUCH_EXIT = TOUCH_SEAL_START,
		//探査
		TOUCH_SEARCH,
		//払い
		TOUCH_STROKE,
		TOUCH_SEAL_MAX = 3,
		//表示コマンド
		TOUCH_COMMAND = TOUCH_SEAL_MAX,
		//カーソル
		TOUCH_CURSOR,
		//小汚い鉢
		TOUCH_COIN,
		//しんき君
		TOUCH_ON,
		//終わり
		TOUCH_MAX,
	}
	
	private float mShineWait;
	
	private int searchFlg;
	
	private int effectFlg;
	
	private bool isExit;
	
	private SPUITouchCursor mCursor;
	private const float cOffsetZExitSeal = 25.0f;

	/// <summary>
	/// The priorities are subtracted from `worldMaxZ` (-40) to spread the sprites over distinct
	/// depths: BG -41, on -41.1, coin -41.2, command -41.4, bubble -41.5, seals -41.55 and cursor
	/// -41.6.
	/// </summary>
	private const float cBGPriority = 1.0f;
	
	private const float cFukidashiPriorty = 1.5f;
	
	private const float cCoinPriority = 1.2f;

	private const float cCommandPriority = 1.4f;

	private const float cShinigamiOnPriority = 1.1f;
	
	private const float cCursorPriority = 1.6f;
	
	private const float cTouchSealPriority = 1.55f;

	public SPUITouchCheck mMouse;
	
	/// <summary>
	/// Stays null until the first `FadeOutEvent`, which is why `Update` null-checks it. It is
	/// rebuilt on every entry.
	/// </summary>
	private StateFuncs mStateFunc;
	
	private SPUISeal[] mSeals;
	
	private SPUIBackGround mBGSprite;
	
	public ShinigamiEventGet mEventGet;
	
	public SPUIFukidashi mFukidashi;
	
	private ShinigamiCoin mCoin;
	
	private SPUICommand mCommand;
	
	private ShinigamiOn mShinigamiOn;
	
	private static EventShinigami mEventShinigami = null;
	public static EventShinigami instance
	{
		get{return mEventShinigami;}
	}
	
	//デバッグ用
	public bool IsDebugMode{get; set;}

	private float mFadeTime;

	/// <summary>
	/// Returned by `Entry`. It becomes true at the end of `FadeOutEvent` and is cleared by both
	/// `ExitProc` overloads.
	/// </summary>
	private bool isCompEntry;
	
	private bool isStarted;
	
	private float worldMaxZ;

	
	public TOUCH_TEXT.TOUCH_TEXTL mTextType;

	
	//参照先
	public float mCalcOffset;

	private Object[] TaskHdl;
	//Orignal**********************************
	private int nowSeal = -1;
	
	private bool S_SelectSeal()
	{
		//カーソルが変化するのを少し遅らせる処理。本家にあわせてる。
		if (nowSeal == 1)
		{
			mCursor.TaskFldTouchCursor_SetAnime(SPUITouchCursor.TOUCHCURSOR.STROKE);
			nowSeal = 2;
		}
		
		//今自分はクリックしているかどうかチェック
		if(mMouse.IsClick)
		{
			//写真上のタッチデータが来たのでシールを取得する
			int touch = S_isSealTouch();
			
			if (touch == (int)TOUCHTASK.TOUCH_EXIT)
			{
				//外のみタスクを変える
				S_isSealChange(touch);
			   
				ExitProc(EventManager.TOUCHSTATUS.CANCEL);
				SoundManager.PlaySE3D(SoundManager.eSELabel.SE_keyword_switch,mSeals[(int)TOUCHTASK.TOUCH_EXIT].getGlobalPosition());
				// Set after `ExitProc`, so from the next frame on `S_Func_Main` returns early
				// while the exit fade runs.
				isExit = true;
			}
			else if (touch == (int)TOUCHTASK.TOUCH_SEARCH)
			{
				//外のみタスク切り替え
				S_isSealChange(touch);
				
			   	// A search click uses the TOUCHCHECK overload. The session ends with status CHECK,
			   	// and CHECK itself is reported as the next event.
			   	ExitProc(EventManager.TOUCHCHECK.CHECK);
				SoundManager.PlaySE3D(SoundManager.eSELabel.SE_keyword_switch,mSeals[(int)TOUCHTASK.TOUCH_SEARCH].getGlobalPosition());
			}
		}
		
		
		return true;
	}
	
	/// <summary>
	/// S_isSealChange.ptouchにあたっているシールのタスクのみ設定する
	/// </summary>
	/// <param name="touch">Touch.</param>
	private void S_isSealChange(int touch)
	{
		//シールの数だけ回す
		for(int i = 0 ; i < (int)SPUISeal.eSealType.MAX -1; i++)
		{
			if (mSeals[i] != null)
			{
				if (i == touch)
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
	/// Ss the is seal touch.
	/// </summary>
	/// <returns>The is seal touch.</returns>
	private int S_isSealTouch()
	{
		//シールの数だけ回す
		for(int i = 0 ; i < (int)SPUISeal.eSealType.MAX -1; i++)
		{
			if (mSeals[i] != null)
			{
				if (isTouched(mSeals[i],mMouse.getEventTouch()) == true)
				{
					return i;
				}
			}
		}
		return (int)TOUCHTASK.TOUCH_NOTOUCH;
	}
	
	/// <summary>
	/// S_s the select event.
	/// </summary>
	/// <returns><c>true</c>, if select event was Ssed, <c>false</c> otherwise.</returns>
	private bool S_SelectEvent()
	{
		if (nowSeal == (int)TOUCHTASK.TOUCH_SEARCH)
		{
		}
		
		return true;
	}
	
	/// <summary>
	/// S_s the search select.
	/// </summary>
	/// <returns><c>true</c>, if search select was Ssed, <c>false</c> otherwise.</returns>
	private bool S_SearchSelect()
	{
		return true;
	}
	
	/// <summary>
	/// S_s the search events.
	/// </summary>
	/// <returns><c>true</c>, if search events was Ssed, <c>false</c> otherwise.</returns>
	/// <param name="search">Search.</param>
	private bool S_SearchEvents(int search)
	{
		switch(search)
		{
		case (int)SEARCH_.WHITE:
			break;
		
		case (int)SEARCH_.BLACK:
			break;

		case (int)SEARCH_.SHRINE:
			break;
		
		case (int)SEARCH_.COIN:
			break;
		}
		return true;
	}
	
	/// <summary>
	/// S_s the saerch event.
	/// </summary>
	/// <returns><c>true</c>, if saerch event was Ssed, <c>false</c> otherwise.</returns>
	private bool S_SaerchEvent()
	{
		return true;
	}
	
	/// <summary>
	/// S_s the on set anime.
	/// </summary>
	/// <returns><c>true</c>, if on set anime was Ssed, <c>false</c> otherwise.</returns>
	private bool S_OnSetAnime()
	{
		// Stays 0 when there is no coin, so the "on" figure is then always given 0.
		int changeFlg = 0;
		
		//小銭が探査タスクに入っているなら色指定を行う
		if (mCoin != null)
		{
			changeFlg = mCoin.TaskFldShinigami_OnCoin();
		}
		
		mShinigamiOn.TaskFldShinigamiON_SetAnime(changeFlg);
		
		// The sound plays only on the frame the flag turns nonzero. For example, flags of 0, 2, 2,
		// 0, 1 over five frames play it on the second and fifth frames.
		if (changeFlg != 0)
		{
			if (effectFlg == 0) 
			{
				effectFlg = 1;
				SoundManager.PlaySE(SoundManager.eSELabel.SG_shinigamisan_kettei);
			}
		}
		else
		{
			//effectFlgは一度変化したらeventflgが0になるまで変化不可
			effectFlg = 0;
		}
		return true;
	}
	//Orignal**********************************
	
	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake ()
	{
		mStateFunc = null;
		
		// Half a second, used for every fade in this class.
		mFadeTime = 0.5f;
		
		mMouse = null;
		
		mFukidashi = null;
		
		mEventShinigami = this;
		
		IsDebugMode = false;
	}
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start ()
	{
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update ()
	{
		//----タッチチェック----
		if (mMouse != null)
		{
			// Input updates first, then the bubble and the state machine, and the coin and cursor
			// animations come last.
			mMouse.Update();
		}
		
		if (mFukidashi != null)
		{
			mFukidashi.Update(mMouse);
		}

		//----Mainへ受渡し----
		if (mStateFunc != null)
		{
			mStateFunc.Update();
		}
		
		if (mCoin != null)
		{
			//アニメ遷移
			mCoin.Update();
		}
		if (mCursor != null)
		{
			mCursor.update();
		}
	}
	
	/// <summary>
	/// Destroys the anything.
	/// </summary>
	private void DestroyAnything()
	{
		// Gives the talk skip back to `EventManager`, mirroring the `false` set in `FadeOutEvent`.
		if (IsDebugMode == false)
		{
			EventManager.instance.mIsTalkCanSkip = true;
		}
		
		if (mFukidashi != null)
		{
			mFukidashi.Destroy();
			mFukidashi = null;
		}
		
		// Uses the same MAX - 1 bound as the allocation, so all three seal slots are destroyed.
		for (int i = 0 ; i < (int)SPUISeal.eSealType.MAX -1; i++)
		{
			if (mSeals[i] != null)
			{
				mSeals[i].Destroy();
				mSeals[i] = null;
			}
		}
		
		if (mBGSprite != null)
		{
			mBGSprite.Destroy();
			mBGSprite = null;
		}
		
		if (mCoin != null)
		{
			mCoin.Destroy();
			mCoin = null;
		}
		
		if (mCursor != null)
		{
			mCursor.Destroy();
			mCursor = null;
		}
		
		// `mEventGet` has no `Destroy` call here; only the reference is dropped.
		if (mEventGet != null)
		{
			mEventGet = null;
		}
		
		
		if (mShinigamiOn != null)
		{
			
			mShinigamiOn.Destroy();
			mShinigamiOn = null;
		}

		if (mCommand != null)
		{
			mCommand.Destroy();
			mCommand = null;
		}

		
	}
	
	/// <summary>
	/// Ntries the specified in kind and inText.各イベント開始時  一回だけ呼ばれる
	/// </summary>
	/// <returns>The entry.</returns>
	/// <param name="inKind">In kind.</param>
	/// <param name="inText">In text.</param>
	public bool Entry(EventManager.TOUCHKIND inKind, TOUCH_TEXT.TOUCH_TEXTL inText)
	{
		if (isStarted == false)
		{
			// Reads `EventHati.instance`, so an `EventHati` must exist in the scene and must have
			// run `Start` before this entry.
			mCalcOffset = EventHati.instance.mCalcOfset;
			
			mTextType = inText;
			
			isExit = false;
			
			isStarted = true;
			

			Global.CameraFade.SetScreenOverlayColor(new Color(0.0f,0.0f,0.0f,0.0f));
			// `FadeOutEvent` runs when the screen reaches black. Until then `isCompEntry` keeps
			// the value from the previous session.
			Global.CameraFade.StartFade(new Color(0.0f,0.0f,0.0f,1.0f), mFadeTime, FadeOutEvent);
		}
		return isCompEntry;
	}

	/// <summary>
	/// Fades the out call some funcion to counstarct.この中にエントリーで必用なものを書く
	/// </summary>
	private void FadeOutEvent()
	{
		if (IsDebugMode == false)
		{
			EventManager.instance.mIsTalkCanSkip = false;
		}
		
		// A new touch checker per session. `Update` starts polling it from the next frame.
		mMouse = new SPUITouchCheck();

		//以下であれば本の内側に弾かれる
		worldMaxZ = -40.0f;
		
		// スプライトもどきの生成
		mBGSprite = new SPUIBackGround(worldMaxZ - cBGPriority,SPUIBackGround.eBGType.Shinigami);
		mEventGet = new ShinigamiEventGet(mTextType);
		
		mFukidashi = new SPUIFukidashi(worldMaxZ - cFukidashiPriorty);
		// The bubble opens on the initial event supplied by `ShinigamiEventGet` for the chosen
		// text type.
		mFukidashi.ChangeEventState(mEventGet.getEventInit()); 
		
		mCoin = new ShinigamiCoin(worldMaxZ - cCoinPriority);
		
		mCommand = new SPUICommand(worldMaxZ - cCommandPriority,SPUICommand.TOUCHCOMMAND_ANM.TEN_YEN,mTextType);
		
		mShinigamiOn = new ShinigamiOn(worldMaxZ - cShinigamiOnPriority);
		
		mCursor = new SPUITouchCursor(worldMaxZ - cCursorPriority,SPUITouchCursor.TOUCHCURSOR.STROKE,false);

		//ステート初期化
		mStateFunc = new StateFuncs();
		
		mStateFunc.Add(new StateFuncs.StateFuncBase("Reject",State_RejectWait,State_RejectWait_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Main",S_Func_Main,S_Func_Main_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("NowFade", State_NowFade, null));
		mStateFunc.Add(new StateFuncs.StateFuncBase("ExitReject",State_ExitReject, null));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Idle",State_Idle,State_Idle_Init));
		
		//シール
		mSeals = new SPUISeal[(int)SPUISeal.eSealType.MAX -1];
		
		for (int i = 0; i < (int)SPUISeal.eSealType.MAX -1; i++)
		{
			mSeals[i] = null;
		}
		
		//退出コマンド
		mSeals[(int)TOUCHTASK.TOUCH_EXIT] = new SPUISeal(worldMaxZ - cTouchSealPriority,SPUISeal.eSealType.EXIT,mCalcOffset);
		
		mSeals[(int)TOUCHTASK.TOUCH_SEARCH] = new SPUISeal(worldMaxZ - cTouchSealPriority,SPUISeal.eSealType.SEARCH,mCalcOffset);
		
		mSeals[(int)TOUCHTASK.TOUCH_STROKE] = new SPUISeal(worldMaxZ - cTouchSealPriority,SPUISeal.eSealType.STROKE,mCalcOffset);
		
		isCompEntry = true;
		
		// "Reject" runs on the next state update and begins the fade back in.
		mStateFunc.SetState("Reject");
	}
	
	/// <summary>
	/// State_s the reject wait_ init.
	/// </summary>
	private void State_RejectWait_Init()
	{
	}
	
	/// <summary>
	/// State_s the reject wait_.
	/// </summary>
	private void State_RejectWait()
	{
		if (IsDebugMode == true)
		{
			// This unregisters the entry callback. The state then switches to "Main" immediately,
			// without waiting for the fade-in to finish, so input is accepted while the screen
			// clears.
			Global.CameraFade.RemoveFadeEndFunction(FadeOutEvent);
			Global.CameraFade.SetScreenOverlayColor(new Color(0.0f,0.0f,0.0f,1.0f));
			Global.CameraFade.StartFade(new Color(0.0f,0.0f,0.0f,0.0f),mFadeTime,FadeInTouchEvent);
			mStateFunc.SetState("Main");
		}
		else 
		{
			Global.CameraFade.RemoveFadeEndFunction(FadeOutEvent);
			Global.CameraFade.SetScreenOverlayColor(new Color(0.0f,0.0f,0.0f,1.0f));
			Global.CameraFade.StartFade(new Color(0.0f,0.0f,0.0f,0.0f),mFadeTime,FadeInTouchEvent);
			mStateFunc.SetState("Main");
		}
	}
	
	
	/// <summary>
	/// Fades the in touch event.mainへ移行するときCameraFadeかかった状態から改めてかける時
	/// </summary>
	private void FadeInTouchEvent()
	{
		Global.CameraFade.RemoveFadeEndFunction(FadeInTouchEvent);
	}
	
	/// <summary>
	/// State_s the idle_ init.Mainから抜ける一寸前なのでもう不要です
	/// </summary>
	private void State_Idle_Init()
	{
	}
	
	/// <summary>
	/// State_s the idle_.
	/// </summary>
	private void State_Idle()
	{
	}
	
	
	//Main**************
	private void S_Func_Main_Init()
	{
		// Starts the coin when "Main" is entered. This function is registered as the init callback
		// of the "Main" state.
		mCoin.TaskFldShinigami_SetCoin(true);
	}
	
	private void S_Func_Main()
	{
		//今は出力チェックで対応しています。
		//出力完了の場合
		if (isExit == true)
		{
			// No seal or animation handling runs once an exit has been requested.
			return;
		}
		//タッチで小銭が止まっていない場合
		if (mCoin.TaskFldShinigami_CoinIsHalt() == true)
		{
			return;
		}
		//それぞれのイベントのための演出
		S_SelectSeal();

		//効果
		S_OnSetAnime();
	}
	
	//メインから参照されるもの
	
	/// <summary>
	/// State_s the now fade.
	/// </summary>
	private void State_NowFade()
	{
		if (mCursor != null)
		{
			mCursor.update();
		}
	}
	

	/// <summary>
	/// These fields carry the exit result from `ExitProc` through the fades to `ExitFadeOut`.
	/// </summary>
	private EventManager.TOUCHSTATUS endStatus;
	
	private EventManager.TOUCHCHECK endCheck;
	private bool hasStatus;
	private bool hasCheck;
	
	/// <summary>
	/// `endStatus` is fixed to CHECK and `check` is kept as the next event. `ExitFadeOut` reports
	/// the event before the status.
	/// </summary>
	public void ExitProc(EventManager.TOUCHCHECK check)
	{
		hasStatus = true;
		hasCheck = true;
		endCheck = check;
		endStatus = EventManager.TOUCHSTATUS.CHECK;
		isCompEntry = false;
		isStarted = false;
		Global.CameraFade.SetScreenOverlayColor(new Color(0.0f,0.0f,0.0f,0.0f));
		Global.CameraFade.StartFade(new Color(0.0f,0.0f,0.0f,1.0f),mFadeTime,ExitFadeIn);
		mStateFunc.SetState("NowFade");
	}
	
	/// <summary>
	/// Reports only the given status. `hasCheck` is cleared so that no next event is sent.
	/// </summary>
	public void ExitProc(EventManager.TOUCHSTATUS status)
	{
		hasStatus = true;
		hasCheck = false;
		endStatus = status;
		isCompEntry = false;
		isStarted = false;
		Global.CameraFade.SetScreenOverlayColor(new Color(0.0f,0.0f,0.0f,0.0f));
		Global.CameraFade.StartFade(new Color(0.0f,0.0f,0.0f,1.0f),mFadeTime,ExitFadeIn);
		mStateFunc.SetState("NowFade");
	}
	
	/// <summary>
	/// Exits the fade in.
	/// </summary>
	private void ExitFadeIn()
	{
		// Runs once the screen is black. Everything is destroyed before the "ExitReject" wait
		// polls `EventManager`.
		Global.CameraFade.RemoveFadeEndFunction(new CameraFade.FadeEndDelegate(ExitFadeIn));

		DestroyAnything();
		mStateFunc.SetState("ExitReject");
	}
	
	/// <summary>
	/// State_s the exit reject.
	/// </summary>
	private void State_ExitReject()
	{

		// The fade back in waits until `EventManager`'s leave wait returns false, unless debug
		// mode is on.
		if (IsDebugMode == true || EventManager.instance.S_EventObjectsLeaveWait() == false)
		{
			Global.CameraFade.SetScreenOverlayColor(new Color(0.0f,0.0f,0.0f,1.0f));
			Global.CameraFade.StartFade(new Color(0.0f,0.0f,0.0f,0.0f),mFadeTime,ExitFadeOut);
			mStateFunc.SetState("NowFade");
		}
	}
	
	/// <summary>
	/// Fades the out.
	/// </summary>
	private void ExitFadeOut ()
	{
		//デバッグ画面に戻る
		Global.CameraFade.RemoveFadeEndFunction(new CameraFade.FadeEndDelegate(ExitFadeOut));
		if (IsDebugMode == false)
		{
			if (hasCheck == true)
			{
				// Reinterprets the stored TOUCHCHECK value as an `EventList.FLD_EVENT`, so the two
				// enums must line up value for value.
				EventManager.instance.Seq_Fld_SetTouchNextEVent((EventList.FLD_EVENT)endCheck);
			}

			if (hasStatus == true)
			{
				EventManager.instance.Seq_Fld_SetTouchStatus(endStatus);
			}
		}
		else 
		{
			SPUIDebugManager.instance.ReturnDebugMode();
		}
		
		endStatus = EventManager.TOUCHSTATUS.WAIT;
		
		// Set after the report, so `S_Func_Main` stays inert until the next `Entry` clears it.
		isExit = true;
		
		mStateFunc.SetState("Idle");
	}
	
	public enum eSearchType
	{
		SEARCH_WHITE_EVENT = 0,
		SEARCH_BLACK_EVENT,
		SEARCH_SHIRINE_EVENT,
		SEARCH_COIN_EVENT,
		
	}
	
	public EventManager.TOUCHCHECK getTouchCheckFromSearch(EventShinigami.eSearchType sType) 
	{
		// Any value outside the four listed types falls back to plain CHECK.
		EventManager.TOUCHCHECK ant = EventManager.TOUCHCHECK.CHECK;
		switch (sType) 
		{
			case EventShinigami.eSearchType.SEARCH_WHITE_EVENT:
				ant = EventManager.TOUCHCHECK.CHECK_WHITE;
			break;
			
			case EventShinigami.eSearchType.SEARCH_BLACK_EVENT:
				ant = EventManager.TOUCHCHECK.CHECK_BLACK;
			break;
			
			case EventShinigami.eSearchType.SEARCH_SHIRINE_EVENT:
				ant = EventManager.TOUCHCHECK.CHECK_SHRINE;
			break;
			
			case EventShinigami.eSearchType.SEARCH_COIN_EVENT:
				ant = EventManager.TOUCHCHECK.CHECK_10YEN;
			break;
		}
		return ant;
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
}
