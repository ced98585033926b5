/*
 * Runs the partner special attack as a string-keyed state machine that Update advances once per
 * frame. An entry method stores the partner, level, mode flags and callbacks, then jumps to
 * AllStart. From there a normal run goes through cut-in, card game and effect. A last battle goes
 * cut-in, then IsLast. An effect-only run goes straight to the effect. Fade-end callbacks tear
 * each path down and call setupToBattle, which moves to AllFinish; that state applies damage and
 * heal, then returns to AllReady. The partner type, FeatEnm and FeatSub are static, so the static
 * accessors read whichever run set them last.
 */
using System.Collections;
using UnityEngine;

public class SpecialBattleManager : SPCardGamelistener
{
	//Player回復量
	private const float FEATLV1_HEAL = 20.0f;
	private const float FEATLV2_HEAL = 50.0f;
	private const float FEATLV3_HEAL = 100.0f;
	const int COMBO_FRAME = 90;

	//********************************
	//パラメータ
	//********************************
	//カードをめくる膂力
	private float makingTimeBefore;
	private float makingTime;

	//倍率メーター
	private Multiply myMult;
	/// <summary>
	/// Moves the multiplier meter toward a screen corner during the effect; only created on the
	/// normal card-game path.
	/// </summary>
	private Multiply.MoveMultiply mMultMove;

	//PHASE001_2013/12/09 SPミーティング後調整項目
	//特殊演出前の倍率により、敵のドロップ数上昇
	private float SpecialDropBonus;
	
	//********************************
	//フラグ管理
	//********************************
	//最後の特殊演出かどうか
	private bool			isLastBattle;
	//カード勝負あり。
	private bool			isOnlySpecialEffect;
	private GameObject mFormalBackGround;

	//********************************
	//Debug系
	//********************************
	public static bool isDebug = false;
	//エンド
	private System.Action mEndFunc;
	//スタート時の処理(終了報告用
	private System.Action mStartFunc;

	//********************************
	//各要素クラス
	//********************************
	private CardGame mCardGame;
	/// <summary>
	/// Created in setupCutIn and released in fadeOutFromCard or FadeOutFromIsLast.
	/// </summary>
	private CutInManager mCutIn;
	private SpecialBattleEffect mSPBEffect;
	private int    mPartnerLevel;
	/// <summary>
	/// Static so that GetPartnerType can report the current partner without an instance.
	/// </summary>
	private static ePartnerType mPartnerType;
	/// <summary>
	/// When true, the card game is hidden and reset after use instead of destroyed, so later runs
	/// can reuse it.
	/// </summary>
	private bool mStayScene;
	/// <summary>
	/// Set in AllFinish and cleared in AllStart's init; IsFinished combines it with the state name.
	/// </summary>
	private bool mIsFinished;
	/// <summary>
	/// Stays true until a stay-scene card game ends, so the synchro bar and multiplier are built
	/// only for the first card game.
	/// </summary>
	private bool mIsFirst;

	//外から委譲する処理
	private SPBattle_CutInDelegate      mSPBattle_CutInDelegate;
	private SPBattle_SpecialEffectDelegate mSPBattle_SpecialEffectDelegate;

	public delegate void SPBattle_CutInDelegate();
	public delegate void SPBattle_SpecialEffectDelegate();

	public enum ePartnerType
	{
		SHIKI, JOSHUA, BEAT,YASHIRO,
		
	}
	SPDebug mDebug;
	private StateFuncs mStateFunc;
					

	//======================================
	//以下プロパティ
	//======================================
	private GameObject SPDebugObject
	{
		get; set;
	}
	public SPUIFadeTexture Fade
	{
		get;private set;
	}

	public static SPBattleFeat_Enm FeatEnm
	{
		get;private set;
	}
	public static SPBattleFeatSub  FeatSub
	{
		get;private set;
	}
	/// <summary>
	/// Static and used for the closing fade; after each use it is set to eSpecialEffectEndFadeTime
	/// * 0.5, which is 2.0 * 0.5 = 1.0 seconds.
	/// </summary>
	public static float mSpecialEffectEndFadeTime = 1.0f;

	private float eSpecialEffectEndFadeTime = 2.0f;

	/// <summary>
	/// Scales AttackUp in S_SetDamage; CardEnd replaces it with the multiplier value, and
	/// OnlySpecialEffect_Entry resets it to 1.0.
	/// </summary>
	private float SpecialDamegeMag = 1.0f;
	

	public static ePartnerType GetPartnerType
	{
		get { return mPartnerType; }
	}

	//======================================
	//以下Function
	//======================================
	public SpecialBattleManager(bool inStayScene)
	{
		mStateFunc = new StateFuncs();
		mStayScene = inStayScene;
		Fade = null;
		mIsFirst = true;
		SPDebugObject = null;
		mMultMove = null;
		
		
		//プレイヤーアタック作る
		mStateFunc.Add(new StateFuncs.StateFuncBase("AllSetup", State_SpecialSetup, State_SpecialSetup_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("AllReady", State_SpecialReady, State_SpecialReady_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("AllStart", State_StartSpecialBattle, State_StartSpecialBattle_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("ChangeCutin", State_Change_Cutin, State_Change_Cutin_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Cutin", State_Cutin, State_Cutin_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("ChangeCardGame", State_Change_CardGame, State_Change_CardGame_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("CardGame", State_CardGame, State_CardGame_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("ChangeEffect", State_Change_SpecialEffect, State_Change_SpecialEffect_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("ChangeSimpleEffect", State_ChangeSimpleEffect, null));
		mStateFunc.Add(new StateFuncs.StateFuncBase("EffectReadyWait", State_EffectReadyWait, State_EffectReadyWait_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Effect", State_SpecialEffect, State_SpecialEffect_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("EffectEnd", State_SpecialEggectEnd, State_SpecialEffectEnd_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("IsLast", State_IsLast, State_IsLast_Init));
		mStateFunc.Add(new StateFuncs.StateFuncBase("AllFinish", State_Finish, State_Finish_Init));
		
		mStateFunc.SetState("Setup");
	}

	/// <summary>
	/// Builds the card game that matches mPartnerType; for YASHIRO no case matches and mCardGame
	/// keeps its previous value. Also re-centres the camera aim before the card game exists.
	/// </summary>
	private void SetUpAll()
	{
		BattleCamera camera = BattleCamera.GetBattleCamera;
		camera.AimCamera(new Vector2(camera.ScreenPosition.x, camera.ScreenPosition.y - camera.AimOffsetY));

		switch(mPartnerType)
		{
		case ePartnerType.SHIKI:
			mCardGame = new CardGameWithShiki();
			break;
		case ePartnerType.JOSHUA:
			mCardGame = new CardGameWithJoshua();
			break;
		case ePartnerType.BEAT:
			mCardGame = new CardGameWithBeat();
			break;
		}
	}


	/// <summary>
	/// Any start callback is invoked once and then cleared. Every living obstacle is hidden while
	/// the cut-in plays. YASHIRO and last-battle cut-ins are marked as having no card game.
	/// </summary>
	private void setupCutIn()
	{
		mCutIn = new CutInManager();

		if( isLastBattle || isOnlySpecialEffect ) {
			if(mStartFunc != null) {
				mStartFunc();
				mStartFunc = null;
			}
		}

		ArrayList obstacleObjectList = BattleManager.GetBattleManager.ObstacleList;
		for( int i = 0; i < obstacleObjectList.Count; i++ ) {
			BattleObs wall = obstacleObjectList[i] as BattleObs;
			if (!wall.IsDead)
			{
				wall.SetShow(false);
			}
		}
		if(mPartnerType == ePartnerType.YASHIRO) {
			mCutIn.CutInSiniEntrySetUp();
			mCutIn.hasCardGame = false;
		}
		else {
			if(isLastBattle) {
				mCutIn.setup(mPartnerLevel, mPartnerType,isLastBattle);
				mCutIn.hasCardGame = false;
			} else {
				mCutIn.setup(mPartnerLevel, mPartnerType,isLastBattle);
			}
		}
	}

	/// <summary>
	/// Common exit from both the effect path and the IsLast path. It ends FeatEnm if it is still
	/// alive, because the IsLast path never reaches FadeOutFromSpecialEffect. It clears the cut-in
	/// flags and runs the end callback once. The state is set to AllFinish before the fade starts,
	/// and the screen then fades from opaque white to clear over 1.0 second.
	/// </summary>
	private void setupToBattle()
	{
		if( FeatEnm != null )
		{
			FeatEnm.FeatEnm_End();
			FeatEnm = null;
		}

		//メインバトルへ
		BattleManager.GetBattleManager.DeleteFlag(BattleManager.eFlag.ACTIVE_CUTIN);
		BattleManager.GetBattleManager.DeleteFlag(BattleManager.eFlag.FORBID_CUTIN );		

		Resources.UnloadUnusedAssets();

		if(isLastBattle || isOnlySpecialEffect) {
			if(mEndFunc != null) {
				mEndFunc();
				mEndFunc = null;
			}
		}
		Global.CameraFade.SetScreenOverlayColor( new Color( 1, 1, 1, 1 ) );
		mStateFunc.SetState("AllFinish");
		Global.CameraFade.StartFade( new Color( 1, 1, 1, 0 ), eSpecialEffectEndFadeTime*0.5f);
	}
	//======================================
	//ステートマシン
	//======================================
	//AllSetup
	//AllReady
	//AllStart
	
	//リアル初期化
	//開始
	public bool IsSpecialBattleReady()
	{
		// True only while idle in AllReady, for example right after SetupSpecialBattle or after a
		// finished run.
		return mStateFunc.GetStateName() == "AllReady";
	}
	
	/// <summary>
	/// Must come before DoStartSpecialBattle, because SetUpAll creates the card game that the later
	/// states use.
	/// </summary>
	public void SetupSpecialBattle(ePartnerType inPartner)
	{
		mPartnerType = inPartner;
		// The start is asked for in the same frame, before AllSetup's init would run.
		SetUpAll();
		mStateFunc.SetState("AllReady");
	}
	
	/// <summary>
	/// inDelegate_BeforeCutIn must be non-null, because AllStart's init calls it without a check.
	/// The multiplier is cleared so that State_SpecialEffect skips it until a new card game
	/// supplies one.
	/// </summary>
	public void DoStartSpecialBattle(int inLv,SPBattle_CutInDelegate inDelegate_BeforeCutIn,SPBattle_SpecialEffectDelegate inDelegate_BeforeSpecialEffect)
	{
		mPartnerLevel = inLv;
		isLastBattle = false;
		isOnlySpecialEffect = false;
		mSPBattle_CutInDelegate = inDelegate_BeforeCutIn;
		mSPBattle_SpecialEffectDelegate = inDelegate_BeforeSpecialEffect;
		myMult = null;
		mStateFunc.SetState("AllStart");
	}
	
	/// <summary>
	/// Runs the YASHIRO variant at level 1, with a cut-in and effect but no card game. The player's
	/// guard flag is removed before it starts.
	/// </summary>
	public void BtlSpe_Sini_Entry(SPBattle_CutInDelegate inDelegate_BeforeCutIn)
	{
		mSPBattle_CutInDelegate = inDelegate_BeforeCutIn;
		mPartnerType = ePartnerType.YASHIRO;
		mPartnerLevel = 1;
		isLastBattle = false;
		isOnlySpecialEffect = false;
		BattleManager.GetBattleManager.Player.DeleteFlag(BattleObject.eFlag.GUARD);
		mStateFunc.SetState("AllStart");
	}

	/// <summary>
	/// A last battle uses level 2 and ends after its cut-in through the IsLast state. No damage is
	/// dealt in AllFinish. The start callback runs when the cut-in is set up, and the end callback
	/// runs in setupToBattle.
	/// </summary>
	public void BtlLastSpe_Entry(SPBattle_CutInDelegate inDelegate_BeforeCutIn,System.Action inCutInStartFunc,System.Action inCutInEndFunc,ePartnerType inPartner)
	{
		mEndFunc = inCutInEndFunc;
		mStartFunc = inCutInStartFunc;
		mSPBattle_CutInDelegate = inDelegate_BeforeCutIn;
		mPartnerType = inPartner;
		mPartnerLevel = 2;
		isLastBattle = true;
		isOnlySpecialEffect = false;
		mStateFunc.SetState("AllStart");
	}

	//カード勝負などすぺしゃる演出だけ入る。
	public void OnlySpecialEffect_Entry(SPBattle_CutInDelegate inDelegate_BeforCutIn, System.Action inSpEffEndFunc,ePartnerType partner, int level)
	{
		// Skips the cut-in and card game and goes straight to the effect. Damage and drop bonus
		// are reset to 1.0 because no multiplier will set them.
		mSPBattle_CutInDelegate = inDelegate_BeforCutIn;
		mEndFunc = inSpEffEndFunc;
		mPartnerType = partner;
		mPartnerLevel = level;
		isLastBattle = false;
		isOnlySpecialEffect = true;
		SpecialDamegeMag = 1.0f;
		SpecialDropBonus = 1.0f;
		mStateFunc.SetState("AllStart");
	}

	//更新
	public void Update()
	{
		// Fade exists only between AllStart's init and the effect's closing fade, so the null
		// check covers idle frames.
		if( Fade != null )
		{
			Fade.update();
		}

		mStateFunc.Update();

		debugUpdate();
		fixCameraAim();
	}

	//カードゲームで必要なのでポインタ座標を中央へ
	private void fixCameraAim()
	{
		// During the card game the camera aim is left free; in every other state it is pinned to
		// the screen position minus AimOffsetY on each frame.
		if( mStateFunc.GetStateName() == "CardGame" ){
			return;
		}
		BattleCamera camera = BattleCamera.GetBattleCamera;
		camera.AimCamera(new Vector2(camera.ScreenPosition.x, camera.ScreenPosition.y - camera.AimOffsetY));
	}

	//======================================
	//All系
	//======================================
	//共通セットアップ
	private void State_SpecialSetup_Init()
	{
		SetUpAll();
	}
	/// <summary>
	/// Moves to AllReady on its first update, after its init has built the card game.
	/// </summary>
	private void State_SpecialSetup()
	{
		mStateFunc.SetState("AllReady");

	}
	//Ready
	private void State_SpecialReady_Init()
	{
	}
	private void State_SpecialReady()
	{
	}
	
	//共通スタート
	private void State_StartSpecialBattle_Init()
	{
		// The screen is set to opaque white before the cut-in fades it back in. The before-cut-in
		// delegate is called once and dropped.
		Global.CameraFade.SetScreenOverlayColor( new Color( 1, 1, 1, 1 ) );

		mSPBattle_CutInDelegate();
		mSPBattle_CutInDelegate = null;

		FeatEnm = new SPBattleFeat_Enm();
		
		//スペシャル演出の音を出すために必要
		FeatSub = SPBattleFeatSub.getInstance();

		Fade = new SPUIFadeTexture(2.1f);

		//out Cutin
		BattleManager.GetBattleManager.SetFlag( BattleManager.eFlag.ACTIVE_CUTIN );		

		mIsFinished = false;

	}
	/// <summary>
	/// Effect-only runs go to ChangeSimpleEffect; every other run goes to ChangeCutin.
	/// </summary>
	private void State_StartSpecialBattle()
	{
		if( isOnlySpecialEffect ) {
			mStateFunc.SetState("ChangeSimpleEffect");
		} else {
			mStateFunc.SetState("ChangeCutin");
		}
	}

	private bool IsCutInFadeEnd = false;
	private bool IsCutInDisaableEnd = false;
	//Cutin
	private void State_Change_Cutin_Init()
	{
		// The init sets IsCutInFadeEnd itself and starts the camera fading from white to clear
		// over one second.
		IsCutInFadeEnd = false;
		IsCutInDisaableEnd = false;
		SetSpclNoiseStat(SPBattleFeatSub.BTLSPCL_NOISE_STAT.BTLSPL_NOISE_IDLE);
		FeatEnm.FeatEnm_CatchAll();

		SoundManager.PlaySE(SoundManager.eSELabel.SE_finishmove);
		setupCutIn();
		IsCutInFadeEnd = true;
		Global.CameraFade.StartFade( new Color( 1, 1, 1, 0 ), 1.0f,  null);
	}
	/// <summary>
	/// Both flags are true by the first update after the init, so the switch to Cutin happens on
	/// that frame.
	/// </summary>
	private void State_Change_Cutin()
	{
		IsCutInDisaableEnd = true;
		if( IsCutInFadeEnd && IsCutInDisaableEnd){
			mStateFunc.SetState("Cutin");
		}
	}	

	private void fadeOutFromBattle()
	{
	}

	//カットイン関係
	private void State_Cutin_Init()
	{
		BattleManager.GetBattleManager.SetFlag( BattleManager.eFlag.FORBID_PAUSE );
	}
	/// <summary>
	/// When updateCutIn returns false, a last battle goes to IsLast, YASHIRO goes straight to
	/// ChangeEffect, and all other partners go to the card game.
	/// </summary>
	private void State_Cutin()
	{
		if( !mCutIn.updateCutIn() ) {
			if(isLastBattle) {
				mStateFunc.SetState("IsLast");	
			}else if(mPartnerType == ePartnerType.YASHIRO) {
				mStateFunc.SetState("ChangeEffect");
			} else {
				mStateFunc.SetState("ChangeCardGame");
			}
		}
	}
	
	//カードゲーム関係（立ち上げ）
	//必要なステートは遷移先から呼び出す
	private void State_Change_CardGame_Init()
	{
		// The bar and multiplier are built only while mIsFirst is true; later stay-scene runs
		// reuse them, and only the preset is reapplied.
		if( mIsFirst ) {
			mCardGame.SynchroBarAndMultiplyMake();
		}
		
		mCardGame.FadeTexture = Fade;

		mCardGame.InitSynchroBarPerset();
	}
	/// <summary>
	/// Each frame, the bar and multiplier are set up once the card game reports it is ready. The
	/// card game keeps updating until it reaches READY, and only then is it started and the state
	/// switched to CardGame. The cut-in keeps animating underneath.
	/// </summary>
	private void State_Change_CardGame()
	{
		if (mCardGame == null)
		{
			return;
		}

		if( mCardGame.IsSetupReady() ) {
			mCardGame.BarAndMultiSetup();
			mCardGame.addListener(this);
		}
		if( mCardGame.GetSpecialBattleState == CardGame.SpecialBattleState.READY )
		{
			mCardGame.StartCardGame();
			mStateFunc.SetState("CardGame");
		} else {
			mCardGame.CardGameUpdate();
		}
		
		mCutIn.updateCutIn();
	}
	private void State_CardGame_Init()
	{
	}
	/// <summary>
	/// The card game's end is found by polling IsEnd on each frame.
	/// </summary>
	private void State_CardGame()
	{
		if (!mCardGame.IsEnd())
		{
			mCardGame.CardGameUpdate();

			mCutIn.updateCutIn();
		}
		else
		{
			mStateFunc.SetState("ChangeEffect");
		}
	}
	
	//シュチュエーションエフェクト呼び出し関係（立ち上げ）
	//必要なステートは遷移先から呼び出す
	private void State_Change_SpecialEffect_Init()
	{
		// Only the normal card-game path has a multiplier. It is taken from the card game and sent
		// toward a point offset from the camera rect over 0.6, and SHIKI at level 3 uses a
		// different target offset.
		if(mPartnerType != ePartnerType.YASHIRO && !isLastBattle && !isOnlySpecialEffect) {
			//カードのスプライトを倍率メーターへ
			Rect rect = BattleCamera.GetBattleCamera.CameraDrawRect;
			myMult = mCardGame.getMyMult();
			if( mPartnerType == ePartnerType.SHIKI && mPartnerLevel == 3) {
				mMultMove = new Multiply.MoveMultiply(myMult,new Vector2(rect.xMax - 130f,rect.yMin + 180f),0.6f);
			}
			else {
				mMultMove = new Multiply.MoveMultiply(myMult,new Vector2(rect.xMax - 130f,rect.yMax - 90f),0.6f);
			}
		}

		if( FeatSub != null ) {
			FeatSub.resetVoiceState(mPartnerType,mPartnerLevel);
		}

		// Fade goes from clear to white over 0.5 seconds, and fadeOutFromCard runs when it ends.
		Fade.SetScreenOverlayColor( new Color( 1, 1, 1, 0 ) );
		Fade.StartFade( new Color( 1, 1, 1, 1 ), 0.5f, new SPUIFadeTexture.FadeEndDelegate(fadeOutFromCard));
	}
	private void State_Change_SpecialEffect()
	{
		if(mPartnerType != ePartnerType.YASHIRO && !isLastBattle && !isOnlySpecialEffect ) {
			myMult.Update();
			if(FeatSub != null && !isLastBattle && mPartnerType != ePartnerType.YASHIRO) {
				FeatSub.PlayVoiceUpdate();
			}
		}
	}

	//HP減らしだけ
	private void State_ChangeSimpleEffect()
	{
		EffectStart();
	}

	/// <summary>
	/// The callback removes itself so that it runs once. For card-game runs it closes the card
	/// game, and for any run that had a cut-in it destroys the cut-in. Then it starts the effect.
	/// </summary>
	private void fadeOutFromCard()
	{
		Fade.RemoveFadeEndFunction(new SPUIFadeTexture.FadeEndDelegate(fadeOutFromCard));
		//カードをちゃんと残しているか？
		if(mPartnerType != ePartnerType.YASHIRO && !isOnlySpecialEffect) {
			CardEnd();
		}

		if( !isOnlySpecialEffect) {
			mCutIn.DestroyProc();	
		}
		mCutIn = null;
		Resources.UnloadUnusedAssets();
		
		//演出部分を開始
		EffectStart();
	}

	/// <summary>
	/// Copies the final multiplier value into both the damage scale and the drop bonus; for
	/// example, a meter at 1.5 gives AttackUp 150 in S_SetDamage. The before-effect delegate is
	/// called at most once.
	/// </summary>
	private void CardEnd()
	{
		//カードゲーム終わり
		if (mStayScene)
		{
			mCardGame.DontDisplayObject();
			mCardGame.ResetState();
			mIsFirst = false;
		}
		else
		{
			mCardGame.DestroyObject();
		}


		SpecialDamegeMag = myMult.getVal;
		SpecialDropBonus = myMult.getVal;

		if (mSPBattle_SpecialEffectDelegate != null)
		{
			mSPBattle_SpecialEffectDelegate();
		}

		mSPBattle_SpecialEffectDelegate = null;
	}
	
	/// <summary>
	/// Creates the partner's effect at the current level and waits in EffectReadyWait until it has
	/// loaded.
	/// </summary>
	private void EffectStart() {

		//演出部分を開始
		mSPBEffect = new SpecialBattleEffect(mPartnerType);
		mSPBEffect.setupSPBEffect(mPartnerLevel);
		
		
		mStateFunc.SetState("EffectReadyWait");
	}
	//カット演出（読み込み）初期化
	private void State_EffectReadyWait_Init()
	{
	}
	

	//カット演出（読み込み
	private void State_EffectReadyWait()
	{
		// When the effect is ready, the effect-only path fades in through the camera fade because
		// Fade is not driving that path; other paths use Fade. Both take 0.53333336 seconds.
		if(mSPBEffect.IsReady())
		{
			if(isOnlySpecialEffect)
			{
				Global.CameraFade.SetScreenOverlayColor( new Color( 1, 1, 1, 1 ) );
				Global.CameraFade.StartFade( new Color( 1, 1, 1, 0 ), 0.53333336f);
			}
			else
			{
				Fade.SetScreenOverlayColor(new Color(1, 1, 1, 1));
			    Fade.StartFade(new Color(1, 1, 1, 0), 0.53333336f, null);	
			}

		    mStateFunc.SetState("Effect");
		}
	}
	
	//カット演出（本番）初期化
	private void State_SpecialEffect_Init()
	{
	}
	
	//カット演出（本番
	private void State_SpecialEffect()
	{
		// When the effect's Update returns false, the camera fades to white, and
		// FadeOutFromSpecialEffect runs at the end of that fade.
		if(!mSPBEffect.Update())
		{
			Global.CameraFade.SetScreenOverlayColor( new Color( 1, 1, 1, 0 ) );

			mStateFunc.SetState("EffectEnd");
			Global.CameraFade.StartFade( new Color( 1, 1, 1, 1 ), mSpecialEffectEndFadeTime, new CameraFade.FadeEndDelegate(FadeOutFromSpecialEffect));
			mSpecialEffectEndFadeTime = eSpecialEffectEndFadeTime*0.5f;
		}
		
		if(FeatSub != null && mPartnerType != ePartnerType.YASHIRO)
		{
			FeatSub.PlayVoiceUpdate();			
		}
		
		if(myMult != null) {
			myMult.Update();
			mMultMove.Update();
		}
	}
	
	/// <summary>
	/// Removes itself as a callback and releases the effect, multiplier, FeatEnm, FeatSub and Fade.
	/// It hands over to setupToBattle last, because that call sets the AllFinish state.
	/// </summary>
	private void FadeOutFromSpecialEffect()
	{
		Global.CameraFade.RemoveFadeEndFunction(new CameraFade.FadeEndDelegate(FadeOutFromSpecialEffect));
		mSPBEffect.Destroy();
		mSPBEffect = null;

		if( mMultMove != null) {
			mMultMove	= null;
		}
		if(myMult != null) {
			myMult.RemoveMultiply();
		}
		myMult		= null;
		
		if( FeatEnm != null )
		{
			FeatEnm.FeatEnm_End();
		}

		FeatEnm = null;
		FeatSub = null;

		if( Fade != null )
		{
			Fade.Destroy();
			Fade = null;
		}

		setupToBattle();
		
		
	}

	//カット演出（終了）初期化
	private void State_SpecialEffectEnd_Init()
	{
	}
	
	//カット演出（終了
	private void State_SpecialEggectEnd()
	{
		// Keeps the effect animating during the closing fade; the null check covers the frame
		// after the fade callback has destroyed it.
		if(mSPBEffect != null) {
			mSPBEffect.Update();
		}
	}
	private void FadeInGame()
	{
		Global.CameraFade.RemoveFadeEndFunction( new CameraFade.FadeEndDelegate( FadeInGame ) );
	}

	/// <summary>
	/// A last battle skips the card game and effect: the screen fades to white and
	/// FadeOutFromIsLast tears down the cut-in.
	/// </summary>
	private void State_IsLast_Init()
	{
		Global.CameraFade.SetScreenOverlayColor( new Color( 1, 1, 1, 0 ) );
		Global.CameraFade.StartFade( new Color( 1, 1, 1, 1 ), mSpecialEffectEndFadeTime, new CameraFade.FadeEndDelegate(FadeOutFromIsLast));
		mSpecialEffectEndFadeTime = eSpecialEffectEndFadeTime*0.5f;
	}

	private void State_IsLast()
	{
		if( mCutIn != null) {
			mCutIn.updateCutIn();
		}
	}

	private void FadeOutFromIsLast()
	{
		Global.CameraFade.RemoveFadeEndFunction(new CameraFade.FadeEndDelegate(FadeOutFromIsLast));
		if( mCutIn != null) {
			mCutIn.DestroyProc();
			mCutIn = null;
		}
		setupToBattle();
	}

	//正常終了、最初に戻る
	//初期化
	private void State_Finish_Init()
	{
		// For YASHIRO, the first enemy hits the player directly using that enemy's own attack
		// values. Other partners damage the enemies and heal the player through S_SetDamage,
		// except in a last battle, which deals no damage here.
		DestroyAll();
		
		if( mPartnerType == ePartnerType.YASHIRO ) {
			ArrayList list = BattleManager.GetBattleManager.EnemyList;
			if( list.Count != 0 ) {
				BattleObject enObj = list[0] as BattleObject;
				BattlePlayer ari   = BattleManager.GetBattleManager.Player;
				BattleObject.AttackParam param = new BattleObject.AttackParam();
				param.Power = enObj.BaseAttack;
				param.AttackUp = enObj.AttackUp;
				param.AttackDown = enObj.AttackDown;
				BattleDamage.DirectDamage(DamageParam.eDamageID.BOSS1516_UG_SPECIAL, param, ari.ScreenPosition);
			}
		} else if( !isLastBattle ) {
			S_SetDamage(mPartnerType, mPartnerLevel);
		}
	}
	
	//正常終了、最初に戻る
	private void State_Finish()
	{
		// Returns to idle and raises mIsFinished so that IsFinished reports the end of the run.
		mStateFunc.SetState("AllReady");
		mIsFinished = true;
	}
	
	public bool IsFinished()
	{
		// A start asked for since the last finish has not run its init yet.
		return mIsFinished && mStateFunc.GetStateName() == "AllReady";
	}
	
	//破棄
	private void DestroyAll()
	{
		if( Fade != null )
		{
			Fade.Destroy();
			Fade = null;
		}
	}

	/// <summary>
	/// FeatSub is set in AllStart's init and cleared when the effect's closing fade ends; outside
	/// that window this returns UNKNOWN.
	/// </summary>
	public static SPBattleFeatSub.BTLSPCL_NOISE_STAT GetSpclNoiseStat()
	{
		if( FeatSub != null ) {
			return FeatSub.GetSpclNoiseStat();
		}
		return SPBattleFeatSub.BTLSPCL_NOISE_STAT.BTLSPL_NOISE_UNKNOWN;
	}
	
	public static void SetSpclNoiseStat(SPBattleFeatSub.BTLSPCL_NOISE_STAT stat)
	{
		if( FeatSub != null ) {
			FeatSub.SetSpclNoiseStat(stat);
		}
	}
	
	/// <summary>
	/// Both chara and lv index the damage table, so chara must be SHIKI, JOSHUA or BEAT and lv must
	/// be from 1 to 3. For example, JOSHUA at level 2 uses entry 41.
	/// </summary>
	public void S_SetDamage(ePartnerType chara, int lv)
	{
		int[][] DamageID = new int[][] {
			new int[]{ 33, 35, 37 },	// shiki
			new int[]{ 39, 41, 43 },	// joshua
			new int[]{ 45, 47, 49 },	// beat
		};
		BattleObject.AttackParam param = new BattleObject.AttackParam();
		BattleObject attacker = (BattleObject)BattleManager.GetBattleManager.Player;
		//ISSUE_NO.1360 特殊ダメージ最終値計算
		if(mPartnerType != ePartnerType.YASHIRO) {
			// Maps this class's partner enum onto the parameter table's enum, so that the
			// partner's base power can be added to the player's base attack.
			PlayerParam.ePartnerType partnerType;
			switch(mPartnerType) {
			case ePartnerType.SHIKI:
				partnerType = PlayerParam.ePartnerType.Shiki;
				break;
			case ePartnerType.JOSHUA:
				partnerType = PlayerParam.ePartnerType.Joshua;
				break;
			case ePartnerType.BEAT:
				partnerType = PlayerParam.ePartnerType.Beat;
				break;
			default:
				partnerType = PlayerParam.ePartnerType.Shiki;
				break;
			}
			int partnerBasePower = ParameterUtility.GetPartnerBattleBaseParam(partnerType, true);
			param.Power = partnerBasePower + attacker.BaseAttack;
		} else {
			param.Power = attacker.BaseAttack;
		}
		// The damage scale comes from the card multiplier; for example, a scale of 1.35 gives an
		// AttackUp of (int)135.0 = 135.
		float AttackUpValue = FEATLV3_HEAL * SpecialDamegeMag;
		param.AttackUp = (int)AttackUpValue;
		param.AttackDown = 100;
		param.ComboFrame = COMBO_FRAME;
		
		// The drop bonus is registered before any damage is dealt.
		BattlePrize.SetSpecialBouns( SpecialDropBonus );
		ArrayList list = BattleManager.GetBattleManager.EnemyList;
		for( int i = 0; i < list.Count; i++ ) {
			BattleObject target = list[i] as BattleObject;
			//ISSUE_NO.2287 特殊攻撃でダメージが入らずドロップアイテムが発生しないバグを修正
			if(target is BattleMonster)
			{
				int monsterid = (int)((BattleMonster)target).MonsterId;
				// Monsters with ids from 66 to 115 still receive the same damage ID, but with zero
				// power, AttackUp and AttackDown.
				if(66<=monsterid&&monsterid<=115)
				{
					BattleObject.AttackParam p = new BattleObject.AttackParam();
					p.Power = 0;
					p.AttackUp = 0;
					p.AttackDown = 0;
					p.ComboFrame = COMBO_FRAME;
					BattleDamage.DirectDamage(target,  (DamageParam.eDamageID)DamageID[(int)chara][lv - 1] , p, attacker.ScreenPosition);
					continue;
				}
			}
			BattleDamage.DirectDamage(target,  (DamageParam.eDamageID)DamageID[(int)chara][lv - 1] , param, attacker.ScreenPosition);
		}
		
		//HP回復
		{
			int healValue = 0;
			int maxHp = BattleManager.GetBattleManager.Player.GetCalcMaxHP();
			int hp = BattleManager.GetBattleManager.Player.HP;

			// The heal is a share of max HP at 20, 50 or 100 percent by level. For example, maxHp
			// 300 at level 2 gives 150, and with hp at 250 it is capped to the missing 50.
			switch(lv)
			{
			case 1:
				healValue = (int)(maxHp*FEATLV1_HEAL/FEATLV3_HEAL);
				break;
			case 2:
				healValue = (int)(maxHp*FEATLV2_HEAL/FEATLV3_HEAL);
				break;
			case 3:
				healValue = (int)(maxHp*FEATLV3_HEAL/FEATLV3_HEAL);
				break;
			}
			if( maxHp - hp < healValue ){
				healValue = maxHp - hp;
			}

			// Status ailments are cleared after the heal, even when the heal amount is zero.
			BattleManager.GetBattleManager.GainPlayerHP(healValue);
			//状態異常クリア
			BattleManager.GetBattleManager.Player.ClearStatusAilments();
		}
	}



	#region CardGameListener
	/// <summary>
	/// These listener callbacks do nothing; the card game's progress is read by polling instead.
	/// </summary>
	public void GameStart()
	{
	}

	public void GameEnd()
	{
	}

	public void addHitCount(int hitcount)
	{
	}
	#endregion

	//---------------------------
	//以下、ユーティリティ

	private void debugUpdate()
	{
	}
}
