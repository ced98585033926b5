/*
 * Drives the partner psychic summoned from a badge: it flies in from a screen edge, skates toward
 * where the player touches, strikes the nearest enemy in reach and flies back out. The constructor
 * registers seven named states, each an update delegate plus an optional init delegate. UpdateTask
 * runs the current state, then UpdatePosition turns ScreenPosition and ZOffset into the sprite
 * transform. DoInitTask must run first: it picks the entry side from MoveTargetPosition, which
 * GetIsBootPsychic records from the boot touch, and it enters FrameIn. The attack states share
 * Phase, AttackFrame and IsAttack, need the TargetObject that Func_Move sets, and always return to
 * Move, which ends in FrameOut or BattleEnd.
 */
using UnityEngine;

//------------------------------------------------------------------------------

/// <summary>
/// サイキック「ビート」クラス
/// </summary>
public class PsychicsBeat : PsychicsPartnerBase
{
	#region 変数宣言
	
	/// <summary>アニメーションID</summary>
	protected enum eAnimID
	{
		/// <summary>
		/// Each value is cast to int and handed to AnimSprite.PlayAnimation; SprashStart is also
		/// passed to CreateSplashEffect as the splash animation.
		/// </summary>
		PC3_R_00_0 	= 1,	//初期
		PC3_R_20_0 	= 2,	//タメ
		PC3_R_20_1 	= 3,	//落下
		PC3_R_20_2 	= 4,	//着地
		PC3_R_10_1 	= 5,	//てしたたきおとし
		PC3_R_11_1 	= 7,	//てしたたき
		PC3_R_12_1 	= 10,	//とりじゃんぷ落下
		PC3_R_12_2 	= 11,	//とり落下
		PC3_R_13_1 	= 12,	//エクトビームジャンプ
		PC3_R_13_2 	= 13,	//エクトビーム
		PC3_R_12_0 	= 14,	//とりじゃんぷ
		PC3_R_13_0 	= 15,	//えくとびーむ
		PC3_R_99_0 	= 16,	//瞬間移動 1
		PC3_R_99_1 	= 17,	//瞬間移動 2
		PC3_R_99_2 	= 18,	//瞬間移動 3
		PC3_R_99_3 	= 19,	//回転 1
		PC3_R_99_4 	= 20,	//回転 2
		PC3_R_99_5 	= 21,	//退場1
		PC3_R_99_6 	= 22,	//退場2
		PC3_R_99_7 	= 23,	//退場3
		SprashStart = 24,	//スプラッシュ開始
		PC3_R_Turn1 = 32,	//旋回
		PC3_R_Turn2 = 33,	//旋回
		PC3_R_Tame	= 34,	//進行ためアニメ
		PC3_R_00_0_IDLE = 35, // idle
		PC3_R_ori = 36,
	}
	
	/// <summary>
	/// シール
	/// </summary>
	public enum eSticker
	{
		// 特殊能力発動回数UP
		SpecialPlus			= 730,
		BootPlus			= 731,
		// 攻撃力増加
		ATKPlus				= 732,
		// 防御力増加
		DEFPlus				= 733,
		// 攻撃間の追撃アニメーション
		Extension			= 734,
		// バッジゲージ増加量UP
		GaugePlus			= 735,
		// 移動速度UP [C]
		MoveUp				= 736,
	}
	
	/// <summary> ターゲットオフセットY</summary>
	private const float	cTargetOffset 		= 72.0f;
	
	/// <summary> 飛来時の落下するフレーム数</summary>
	private const int	cStartGravityCount	= 8;
	
	/// <summary> 飛来時に前景にくるフレーム数 </summary>
	private const float	cStartOffsetZ		= 96.0f;
	
	/// <summary>飛来移動フレーム</summary>
	private const float	cStartMoveFrame		= 0.3f;
	
	/// <summary>退場時の落下するフレーム数</summary>
	private const int	cEndGravityCount	= 42;
	
	/// <summary>退場移動フレーム</summary>
	private const float	cEndMoveFrame		= 0.25f;
	
	/// <summary>入力待ちフレーム</summary>
	protected const float cInputIdleFrame	= 4.0f;
	
	/// <summary>移動で停止する長さ</summary>
	private const float cCheckMoveLength	= 24.0f;

	/// <summary>攻撃で停止する長さ</summary>
	private const float cCheckAttackMoveLength	= 96.0f;

	/// <summary>移動のゆらぎ度合い</summary>
	private const float cMoveInertia		= 0.05f;
	
	/// <summary>攻撃を行う長さ</summary>
	private const float	cAttackLength		= 288.0f;
	
	/// <summary>攻撃後の待ちフレーム </summary>
	private const float	cAttackIdleFrame	= 22.0f / 60.0f;
	
	/// <summary>攻撃アニメーション 1段階目のチェックフレーム </summary>
	private const float cAttack00CheckFrame	= 8.0f / 60.0f;
	
	/// <summary>攻撃アニメーション 2段階目のチェックフレーム </summary>
	private const float cAttack01CheckFrame	= 12.0f / 60.0f;
	
	/// <summary>飛び上がり重力係数のデフォルト </summary>
	private const float cBeatGravityCofDefault = 1.5f;
	
	/// <summary>上昇時間フレーム </summary>
	private const int cJumpRiseCount		= 16;
	
	/// <summary>敵を探す回数 </summary>
	private const int cFindCount			= 3;
	
	/// <summary>追加攻撃1チェックフレーム</summary>
	private const float cExtension1MoveFrame1	= 11.0f / 60.0f;
	
	/// <summary>追加攻撃1チェックフレーム</summary>
	private const float cExtension1MoveFrame2	= 8.0f / 60.0f;
	
	/// <summary>追加攻撃1慣性速度</summary>
	private const float cExtension1InertiaSpeed	= 900.0f;
	
	/// <summary>追加攻撃2チェックフレーム</summary>
	private const float cExtension2MoveFrame1	= 18.0f / 60.0f;
	
	/// <summary>追加攻撃2チェックフレーム</summary>
	private const float cExtension2MoveFrame2	= 6.0f / 60.0f;
	
	/// <summary>追加攻撃2エフェクト数</summary>
	private const int cBeatEffectNum		= 2;
	
	/// <summary>
	/// Holds cBeatEffectNum (2) effect tasks created in the constructor. AttackEffectEntry starts
	/// an effect on the first idle one, so at most two attack effects overlap.
	/// </summary>
	private BeatEffectTask[]	BeatEffectList { get; set; }

	/// <summary>スプライト</summary>
	protected AnimSprite BeatSprite {
		get;
		set;
	}
	
	/// <summary>影</summary>
	protected ObjectShadow	Shadow {
		get;
		set;
	}
	
	/// <summary>方向</summary>
	public BattleObject.eBattleObjectDir	Dir {
		get;
		set;
	}

	/// <summary>優先度 </summary>
	public float	Priority {
		get;
		set;
	}
	
	/// <summary>重力</summary>
	protected float Gravity {
		// UpdatePhysics treats this as vertical velocity. A negative value raises ZOffset, and the
		// value grows toward cObjectGravityMax while airborne, so the "Gravity >= 0" checks
		// elsewhere mark the top of a jump.
		get;
		set;
	}
	
	/// <summary>重力係数 </summary>
	protected float GravityCof {
		get;
		set;
	}
	
	/// <summary>フェーズ </summary>
	protected int Phase {
		get;
		set;
	}
	
	/// <summary>フェーズタイマー</summary>
	protected float PhaseTimer {
		get;
		set;
	}
	
	/// <summary>アイドルタイマー</summary>
	protected float IdleTimer {
		get;
		set;
	}
	
	/// <summary>スタート時間</summary>
	protected float StartMoveTimer {
		get;
		set;
	}
	
	/// <summary>前の重力</summary>
	protected float PrevGravity {
		get;
		set;
	}
	
	/// <summary>攻撃対象の敵</summary>
	private BattleObject TargetObject {
		get;
		set;
	}
	
	/// <summary>攻撃をしているかどうか</summary>
	private bool IsAttack {
		get;
		set;
	}
	
	/// <summary>ターンアニメの状態</summary>
	private int TurnState {
		get;
		set;
	}
	
	/// <summary>攻撃のアイドルフレーム</summary>
	private float AttackIdleFrame {
		// Delay in seconds set after each attack. FindEnemy counts it down and returns null until
		// it reaches zero.
		get;
		set;
	}
	
	/// <summary>攻撃フレーム</summary>
	private float AttackFrame {
		get;
		set;
	}
	
	/// <summary>目標とする場所</summary>
	private Vector2	TargetPosition {
		get;
		set;
	}
	
	/// <summary>開始時の場所 </summary>
	private Vector2 StartPosition {
		get;
		set;
	}
	
	/// <summary>移動するフレーム</summary>
	protected float MoveFrame {
		get;
		set;
	}
	
	/// <summary>移動速度</summary>
	private float MoveSpeed {
		get;
		set;
	}
	
	/// <summary>移動ベクトル</summary>
	private Vector2 MoveVector {
		get;
		set;
	}
	
	/// <summary>
	/// Sub-state of Func_Move: 0 is skating toward MoveTargetPosition, 1 is the stop clip, 2 is
	/// idle until the destination moves away, and 3 is the wind-up before skating again.
	/// </summary>
	protected int MoveState {
		get;
		set;
	}
	
	/// <summary>
	/// Counts attacks started without a touch since the last touch. After cFindCount (3) of them,
	/// Func_Move stops searching until the next touch, which resets this to 0.
	/// </summary>
	private int FindCount {
		get;
		set;
	}
	
	/// <summary>移動時の目標位置</summary>
	protected Vector2 MoveTargetPosition {
		get;
		set;
	}
	
	/// <summary>追加攻撃1と2の選択フラグ</summary>
	private bool IsAttackExtension {
		get;
		set;
	}
	
	/// <summary>追加攻撃1と2の選択フラグ</summary>
	private bool IsAttackSelect {
		// Picks which of Extension1 and Extension2 runs next. Each extension flips it when it
		// finishes, so the two alternate.
		get;
		set;
	}

	/// <summary>強敵のみか否か</summary>
	private bool IsExtraEnemy {
		get;
		set;
	}

	/// <summary>攻撃時のスクリーン位置iOSのレア落のため</summary>	
	private Vector2 AttackScreenPosition {
		get;
		set;
	}
	
	/// <summary>攻撃時のZ位置　iOSのレア落のため</summary>	
	private float AttackZOffset {
		get;
		set;
	}

	/// <summary>Soundを止める</summary>
	private bool IsSoundTimeStop {
		get;
		set;
	}

	// 動いてる間のSE
	private SoundObject MoveSE { get; set; }

	/// <summary>上投げ専用</summary>
	protected bool IsBatUpper {
	    get;
	    set;
	}
	
	#endregion

	/// <summary>
	/// Builds the sprite from the BEAT prefab, registers it for time-stop handling, and creates a
	/// hidden small shadow and the effect tasks. The sprite is left inactive until DoInitTask.
	/// </summary>
	public PsychicsBeat (BattleBadge inParentBadge) : base("Beat", inParentBadge)
	{
		// 取得
		BattleCameraObject = BattleCamera.GetBattleCamera;
		BattleEffectObject = BattleEffectManager.GetBattleEffectManager;
		
		// スプライトの作成と設定
		SpritePrefab prefab		= BattleManager.GetBattleManager.BattlePrefab;
		SpritePrefab.PrefabInfo pre	= prefab.AddSpritePrefab("BEAT","Player/" + "BEAT");
		
		ParentBadge.CreateBadgeSprite(pre);
		BeatSprite = new AnimSprite(pre.CreateSprite(Vector2.zero));
		BattleUtility.AddTimeStopSprite(BeatSprite.Sprite);
		Shadow					= new ObjectShadow(ObjectShadow.eShadowSize.SMALL);
		Shadow.SetShow(false);
		
		BeatEffectList = new BeatEffectTask[cBeatEffectNum];
		for(int i = 0; i < cBeatEffectNum; ++i)
		{
			BeatEffectList[i] = new BeatEffectTask(this, pre);
		}
		
		SetEffectSprite(BeatSprite.Sprite);
		CreateBlurEffect(pre);
		CreateSplashEffect(pre, (int)eAnimID.SprashStart);
		
		// 特殊バッジを有効化
		if(BattleManagerObject.Param.IsSynchroEnable == true)
		{
			BattleManagerObject.SpecialBadgeButton = new SpecialBadgeUI(SpecialBadgeUI.eBadgeUIType.Beat, pre);
		}

		// シール関連
		{
			// The Extension sticker routes every attack into the alternating Extension1/Extension2
			// states instead of Attack.
			if(ParameterUtility.GetItemNum((int)eSticker.Extension) > 0)
			{
				IsAttackExtension = true;
			}
			
			// Skating speed in screen units per second, since Func_Move multiplies it by
			// Time.deltaTime. The MoveUp sticker raises it from about 756 to about 882.
			MoveSpeed = 755.99994f;
			int itemNum = ParameterUtility.GetItemNum((int)eSticker.MoveUp);
			if(itemNum > 0)
			{
				MoveSpeed = 882.00006f;
			}
		}
		
		IsExtraEnemy = false;
		// Each entry is a predicate on the current enemy set; if any returns true, FindEnemy drops
		// the cAttackLength range limit. The table holds one predicate.
		System.Func<bool>[] extraSet = 
		{
			() => BattleManagerObject.Param.CurrentEnemySetID == mm.EMonsterSet.BOS_05_01 	, 
		};
		for(int i = 0; i < extraSet.Length; ++i)
		{
			if(extraSet[i]() == true)
			{
				IsExtraEnemy = true;
				break;
			}
		}
		
		// ステートを登録	
		MoveState = 0;
		IsSoundTimeStop	= false;
		// Each state pairs a per-frame update delegate run by State.Update with an init delegate
		// for entering it. Extension1 and Extension2 share Func_ExtensionInit, and BattleEnd has
		// no init and an empty update, so Beat just stays where it is.
		State.Add(new StateFuncs.StateFuncBase("FrameIn", 		new StateFuncs.dStateFunc(Func_FrameIn)			, new StateFuncs.dStateFunc(Func_FrameInInit)		));
		State.Add(new StateFuncs.StateFuncBase("FrameOut", 		new StateFuncs.dStateFunc(Func_FrameOut)		, new StateFuncs.dStateFunc(Func_FrameOutInit)		));
		State.Add(new StateFuncs.StateFuncBase("Move", 			new StateFuncs.dStateFunc(Func_Move)			, new StateFuncs.dStateFunc(Func_MoveInit)			));
		State.Add(new StateFuncs.StateFuncBase("Attack", 		new StateFuncs.dStateFunc(Func_Attack)			, new StateFuncs.dStateFunc(Func_AttackInit)		));
		State.Add(new StateFuncs.StateFuncBase("Extension1", 	new StateFuncs.dStateFunc(Func_Extension1)		, new StateFuncs.dStateFunc(Func_ExtensionInit)		));
		State.Add(new StateFuncs.StateFuncBase("Extension2", 	new StateFuncs.dStateFunc(Func_Extension2)		, new StateFuncs.dStateFunc(Func_ExtensionInit)		));
		State.Add(new StateFuncs.StateFuncBase("BattleEnd",		new StateFuncs.dStateFunc(Func_BattleEnd)		, null												));

		BeatSprite.SetActive(false);
		
		// 上投げ専用
		IsBatUpper = false;
	}
		
	/// <summary>
	/// テクスチャを解放する
	/// </summary>
	public override void ReleaseTexture()
	{
		// 親クラスの処理を呼ぶ
		base.ReleaseTexture();
		
		// スプライトの削除と解放
		BattleUtility.RemoveTimeStopSprite(BeatSprite.Sprite);
		
		BeatSprite.DeleteSprite();
		BeatSprite = null;
		
		if(Shadow != null)
		{
			Shadow.ReleaseShadow();
			Shadow = null;
		}
		
		foreach(BeatEffectTask effect in BeatEffectList)
		{
			effect.ReleaseTexture();
		}
		BeatEffectList = null;
	}
	
	protected void StartMoveSE()
	{
		// Starts the looping skate sound only when none is held, so calls on successive frames
		// don't stack sounds. StopMoveSE clears the reference, so the next call creates a new
		// sound.
		if(MoveSE == null)
		{
			MoveSE = BattleUtility.BattlePlaySE3D(SoundManager.eSELabel.SE_biitoskate02_lp, BeatSprite.Position);
		}
	}
	
	protected void StopMoveSE()
	{
		if(MoveSE != null)
		{
			// Flags the sound for automatic disposal before stopping it and dropping the
			// reference.
			MoveSE.IsAutoDestroy = true;
			MoveSE.Stop();
			MoveSE = null;
		}
	}
	
	/// <summary>
	/// 方向転換アニメの更新
	/// </summary>
	private void UpdateTurnAnim()
	{
		// Advances the turn sequence one step per call from Func_Move while skating. Step 1 starts
		// the first turn clip; step 2 waits for it to end, plays the second and flips Dir toward
		// MoveTargetPosition; step 3 waits again, returns to the skate clip and resets TurnState
		// to 0. Func_Move only sets TurnState to 1 while it is 0, so a running turn is never
		// restarted.
		switch(TurnState)
		{
		case 1:
			BeatSprite.PlayAnimation((int)eAnimID.PC3_R_Turn1, true);
			TurnState = 2;
			break;
		case 2:
			if(BeatSprite.IsAnimating() != true)
			{
				BeatSprite.PlayAnimation((int)eAnimID.PC3_R_Turn2, true);
				SetLookDir(MoveTargetPosition);
				TurnState = 3;
			}
			break;
		case 3:
			if(BeatSprite.IsAnimating() != true)
			{
				BeatSprite.PlayAnimation((int)eAnimID.PC3_R_99_7);
				TurnState = 0;
			}
			break;
		}
	}
	
	/// <summary>
	/// 初期化 ぶっ飛んで来る
	/// </summary>
	private void Func_FrameInInit()
	{
		// Sets up the entry jump. ZOffset starts at cStartOffsetZ (96) with gravity from
		// SetCountGravity(cStartGravityCount). StartPosition keeps the off-screen spot DoInitTask
		// chose, so the horizontal path can be lerped toward TargetPosition.
		Phase 					= 0;
		StartMoveTimer			= 0.0f;
		FindCount				= 0;
		
		GravityCof 				= cGravityCofDefault;
		Gravity					= BattleObject.SetCountGravity(cStartGravityCount, GravityCof);
		ZOffset					= cStartOffsetZ;
		StartPosition			= ScreenPosition;
		
		BeatSprite.PlayAnimation((int)eAnimID.PC3_R_99_1, true);
		BeatSprite.SetShow(true);
		// The shadow stays hidden for the BOS_02_01 enemy set.
		if(BattleManagerObject.Param.CurrentEnemySetID != mm.EMonsterSet.BOS_02_01
		){
			Shadow.SetShow(true);
		}
		
		// 音声を再生
		BattleUtility.BattlePlayVoicePartner(SoundManager.eStreamLabel.STRM_biito_btl_tubuyaki01, false);
		
		SetDimensionEffect();
		SetBlur(true);
	}
	
	private void Func_FrameIn()
	{
		// Physics runs on every frame of the entry, but phase 2 zeroes Gravity on each frame, so
		// ZOffset holds still during the freeze.
		UpdatePhysics();
		switch(Phase)
		{
		// Phase 0 rises until Gravity turns non-negative at the top of the arc. Vector2.Lerp
		// clamps its rate at 1, so once StartMoveTimer reaches cStartMoveFrame (0.3 s) the
		// position stays at TargetPosition.
		case 0:
			StartMoveTimer += Time.deltaTime;
			ScreenPosition = Vector2.Lerp(StartPosition, TargetPosition, StartMoveTimer / cStartMoveFrame);
			if(Gravity >= 0.0f)
			{
				// 落下開始
				BeatSprite.PlayAnimation((int)eAnimID.PC3_R_20_2);
				Phase = 1;
			}
			break;
		case 1:
			StartMoveTimer += Time.deltaTime;
			ScreenPosition = Vector2.Lerp(StartPosition, TargetPosition, StartMoveTimer / cStartMoveFrame);
			// After cAttack01CheckFrame (12/60 s) of travel the motion freezes: Gravity is parked
			// in PrevGravity and the dimension effect starts.
			if(StartMoveTimer >= cAttack01CheckFrame)
			{
				// 次元を崩す
				PrevGravity 	= Gravity;
				Gravity 		= 0.0f;
				
				// 着地時は次元エフェクトはセルアニメだよ!
				ChangeDimensionEffect(true);
				
				PhaseTimer = 0.0f;
				Phase = 2;
				
			}
			break;
		// Phase 2 holds for 0.5 s while the dimension effect runs from 0 to 1; for example,
		// PhaseTimer 0.25 gives 0.5. StartMoveTimer is not advanced here, so the horizontal travel
		// also pauses, and phase 3 resumes it with the saved Gravity.
		case 2:
			Gravity 		= 0.0f;
			
			if(PsychicInEffect.IsShow() == true)
			{
				if(PsychicInEffect.IsAnimating() != true)
				{
					PsychicInEffect.Hide(true);
				}
			}
			
			
			PhaseTimer 		+= Time.deltaTime;

			float currentTimer = Mathf.Clamp(PhaseTimer / 0.5f, 0.0f, 1.0f);
			UpdateChangeDimensionEffect(currentTimer);
			
			if(PhaseTimer >= 0.5f)
			{
				Gravity 		= PrevGravity;
				Phase			= 3;
				
				ClearDimensionEffect(true);
				
				// スプライトを補完よりにする
				ReferenceSprite.SuperUnpauseAnim();
			}
			break;
		case 3:
			StartMoveTimer += Time.deltaTime;
			ScreenPosition = Vector2.Lerp(StartPosition, TargetPosition, StartMoveTimer / cStartMoveFrame);
			// Move starts only after Beat has landed, the horizontal lerp is complete and the
			// landing clip has ended, so Func_Move never begins mid-air.
			if(ZOffset <= 0.0f
			&& StartMoveTimer >= cStartMoveFrame
			&& BeatSprite.IsAnimating() != true)
			{
				State.SetState("Move");
			}
			break;
		}
	}
	
	/// <summary>
	/// 移動初期化 
	/// </summary>
	virtual protected void Func_MoveInit()
	{
		// cInputIdleFrame is in seconds here because Func_Move subtracts Time.deltaTime, so Beat
		// leaves after 4 s without a touch. TargetObject is cleared, so a new target can only come
		// from FindEnemy.
		BeatSprite.PlayAnimation((int)eAnimID.PC3_R_99_7);
		MoveFrame 		= cInputIdleFrame;
		MoveVector 		= Vector2.zero;
		TurnState 		= 0;
		IdleTimer 		= 0.0f;
		MoveState 		= 0;
		TargetObject 	= null;
		
		if(BeatSprite.IsShow() == true)
		{
			StartMoveSE();
		}
	}
	
	/// <summary>
	/// 移動状態 入力を待つ
	/// </summary>
	virtual protected void Func_Move()
	{
		// On each frame the method reads the touch, decides whether to leave, retargets on a
		// touch, searches for an enemy, then advances the MoveState machine and the physics.
		// Leaving or starting an attack returns early, so the movement below is skipped on that
		// frame.
		bool isEnd 		= false;
		bool isCommand 	= false;
		
		// コマンド開始 
		if(CheckTouchCommand() == true)
		{
			isCommand = true;
		}
		
		// 終了判定
		if(GetIsCancelPsychics() == true
		|| ParentBadge.UseNow == 0.0f)
		{
			isEnd = true;
		}
		
		// フレームアウト
		MoveFrame -= Time.deltaTime;
		if(MoveFrame <= 0.0f)
		{
			isEnd = true;
		}
		
		// 終了処理
		if(isEnd == true)
		{
			// SEを止める
			StopMoveSE();
			// Once a battle result is set, Beat goes to BattleEnd and stays, instead of flying
			// out.
			if(BattleManagerObject.IsSetBattleEndResult() != true)
			{
				State.SetState("FrameOut");
			}
			else
			{
				State.SetState("BattleEnd");
			}
			return;
		}
		
		// 入力を受け取って場所を変更する
		if(isCommand == true)
		{
			MoveFrame 			= cInputIdleFrame;
			// A touch restarts the 4 s idle countdown, sets a new vertically clipped destination,
			// and allows three more automatic attacks.
			MoveTargetPosition 	= GetTargetPosition(PlayerObject.BattleTouch.ClipPos);
			FindCount			= 0;
		}
		
		// 敵を探す場所
		if(isCommand == true
		|| FindCount < cFindCount)
		{
			BattleObject enemy = FindEnemy();
			if(enemy != null)
			{
				if(isCommand == true && MoveState == 0
				||FindCount < cFindCount)
				{
					StopMoveSE();
					
					// Any enemy found here starts an attack: a touch has just reset FindCount, and
					// without a touch the outer test already required FindCount below cFindCount.
					// Only attacks started without a touch count toward FindCount.
					TargetObject = enemy;
					
					// 試し実行の時はチャンスをカウントしない
					if(isCommand == false)
					{
						FindCount++;
					}
					
					if(IsAttackExtension != true)
					{
						State.SetState("Attack");
					}
					else
					{
						if(IsAttackSelect != true)
						{
							State.SetState("Extension1");
						}
						else
						{
							State.SetState("Extension2");
						}
					}
					return;
				}
			}
		}
		
		switch(MoveState)
		{
		case 0:
			{
				// Beyond 24 units from the destination, the heading eases 5% per frame toward the
				// direct direction. For example, heading (1,0) with the destination straight up
				// gives (0.95,0.05) on the next frame; the blend is not renormalized, so the speed
				// dips slightly while turning.
				Vector2 diffVector = MoveTargetPosition - ScreenPosition;
				if(diffVector.sqrMagnitude > cCheckMoveLength * cCheckMoveLength)
				{
					IdleTimer = 0.0f;
					
					diffVector = diffVector.normalized;
					if(MoveVector != Vector2.zero)
					{
						diffVector = Vector2.Lerp(MoveVector, diffVector, cMoveInertia);
					}
					MoveVector = diffVector;
					ScreenPosition += (MoveVector * MoveSpeed) * Time.deltaTime;
					
					// A turn is requested when the sign of the heading's x opposes Dir; a zero x
					// never requests one.
					if(TurnState == 0)
					{
						if(MoveVector.x < 0.0f
						&& Dir != BattleObject.eBattleObjectDir.LEFT)
						{
							TurnState = 1;
						}
						else if(MoveVector.x > 0.0f
						&& Dir != BattleObject.eBattleObjectDir.RIGHT)
						{
							TurnState = 1;
						}
					}
					
					UpdateTurnAnim();
				}
				else
				{
					// Once Beat has been within 24 units for over 0.5 s, it stops skating,
					// silences the loop and plays the stop clip.
					IdleTimer += Time.deltaTime;
					if(IdleTimer > 0.5f)
					{
						// SEを止める
						StopMoveSE();
						
						MoveVector = Vector2.zero;
						
						BeatSprite.PlayAnimation((int)eAnimID.PC3_R_ori);
						MoveState = 1;
						PhaseTimer = 0.0f;
					}
				}
			}
			break;
		// After cExtension2MoveFrame2 (6/60 s) of the stop clip, Beat switches to idle.
		case 1:
			PhaseTimer += Time.deltaTime;
			if(PhaseTimer >= cExtension2MoveFrame2)
			{
				BeatSprite.PlayAnimation((int)eAnimID.PC3_R_00_0_IDLE);
				MoveState = 2;
			}
			break;
		// Beat idles until a later touch moves the destination more than 24 units away, then plays
		// the wind-up clip.
		case 2:
			{
				Vector2 diffVector = MoveTargetPosition - ScreenPosition;
				if(diffVector.sqrMagnitude > cCheckMoveLength * cCheckMoveLength)
				{
					BeatSprite.PlayAnimation((int)eAnimID.PC3_R_Tame);
					MoveState = 3;
					PhaseTimer = 0.0f;
				}
			}
			break;
		// After cMoveInertia (0.05) seconds of wind-up, skating resumes. The skate clip starts
		// here only if the destination is not behind Dir; otherwise the turn logic in MoveState 0
		// takes over.
		case 3:
			PhaseTimer += Time.deltaTime;
			if(PhaseTimer >= cMoveInertia)
			{
				Vector2 diffVector = MoveTargetPosition - ScreenPosition;
				
				if(!(diffVector.x < 0.0f
				&& Dir != BattleObject.eBattleObjectDir.LEFT))
				{
					if(!(diffVector.x > 0.0f
					&& Dir != BattleObject.eBattleObjectDir.RIGHT))
					{
						// この状態へ
						BeatSprite.PlayAnimation((int)eAnimID.PC3_R_99_7);
					}
				}
				
				StartMoveSE();
				
				MoveState  = 0;
			}

			break;
		}
		
		// 常時物理を計算
		UpdatePhysics();
	}
	
	/// <summary>
	/// 攻撃初期化
	/// </summary>
	private void Func_AttackInit()
	{		
		// The plain attack opens with the first strike clip, its effect and the non-finishing
		// voice.
		BeatSprite.PlayAnimation((int)eAnimID.PC3_R_10_1);
		AttackEffectEntry(eAnimID.PC3_R_10_1);
		
		SetAttackVoice(false);
		Phase 		= 0;
		AttackFrame = 0.0f;
		IsAttack	= false;
	}
	
	/// <summary>
	/// 攻撃中
	/// </summary>
	private void Func_Attack()
	{
		// Func_Move sets TargetObject before switching here, and it is read on every frame of the
		// attack.
		SetLookDir(TargetObject.DrawPosition);
		AttackFrame += Time.deltaTime;
		switch(Phase)
		{
		case 0:
			// The first strike lands one direct BEAT_GROUND hit on the target once AttackFrame
			// reaches cAttack00CheckFrame (8/60 s). IsAttack limits it to one hit per clip.
			if(IsAttack != true)
			{
				if(AttackFrame >= cAttack00CheckFrame)
				{
					AttackParam.AdditionalType =  DamageParam.eAdditionalStatus.None;
					PsychicUtility.DamageDirect(
						(PsychicsBase)this,
						TargetObject, 
						DamageParam.eDamageID.BEAT_GROUND, 
						DrawPosition
					);
					IsAttack = true;
				}
			}
			
			// 部分移動モードを追加(移動物には部分移動を利用したほうがある)
			{
				// While more than 96 units from the target, Beat chases at MoveSpeed, so the
				// strike follows a moving enemy.
				Vector2 diffVector = TargetObject.ScreenPosition - ScreenPosition;
				if(diffVector.sqrMagnitude > cCheckAttackMoveLength * cCheckAttackMoveLength)
				{
					diffVector = diffVector.normalized;
					MoveVector = diffVector;
					
					// あたり判定も移動させていくので、新しい敵の位置にどんどん移動してくる
					ScreenPosition += (MoveVector * MoveSpeed) * Time.deltaTime;
				}
			}
			
			// When the first clip ends, the second strike starts with AttackFrame and IsAttack
			// reset.
			if(BeatSprite.IsAnimating() != true)
			{
				BeatSprite.PlayAnimation((int)eAnimID.PC3_R_11_1);
				AttackEffectEntry(eAnimID.PC3_R_11_1);
				Phase 		= 1;
				AttackFrame	= 0.0f;
				IsAttack	= false;
			}
			break;
		case 1:
			if(IsAttack != true)
			{
				// The finishing hit lands at 12/60 s. Normally it is a located BEAT_GROUND_FIN at
				// Beat's own position and height, carrying the bad-status ability value when that
				// ability is enabled. With IsBatUpper set, it is another direct BEAT_GROUND hit on
				// the target instead.
				if(AttackFrame >= cAttack01CheckFrame)
				{
					AttackParam.AdditionalType =  DamageParam.eAdditionalStatus.None;
					if(IsBatUpper != true)
					{
						if(BattleAbility.GetBattleAbility.IsEnableAbility(
							AbilityParam.eExecuteType.BADSTS_FINISH
						)){
							AttackParam.AdditionalType = (DamageParam.eAdditionalStatus)BattleAbility.GetBattleAbility.GetAbilityParam(
								AbilityParam.eExecuteType.BADSTS_FINISH
							);
						}
						
						PsychicUtility.DamageLocate(
							(PsychicsBase)this, 
							DamageParam.eDamageID.BEAT_GROUND_FIN, 
							ScreenPosition,
							ZOffset
						);
					}
					else
					{
						PsychicUtility.DamageDirect(
							(PsychicsBase)this, 
							TargetObject,
							DamageParam.eDamageID.BEAT_GROUND, 
							DrawPosition
						);
					}
					IsAttack = true;
				}
			}
			
			if(BeatSprite.IsAnimating() != true)
			{
				// 一回防御力を落とす
				ParentBadge.UsePsychics();
				
				// Ending the attack charges one use to the badge. It sets the destination to the
				// current spot so Beat doesn't skate back, and AttackIdleFrame (22/60 s) delays
				// the next search.
				MoveTargetPosition 	= ScreenPosition;
				AttackIdleFrame 	= cAttackIdleFrame;
				State.SetState("Move");
			}
			break;
		}
	}
	
	/// <summary>
	/// 追加攻撃初期化
	/// </summary>
	private void Func_ExtensionInit()
	{
		// 追加攻撃があるときはアニメーションの長さを短くする
		if(IsAttackSelect != true)
		{
			BeatSprite.PlayAnimation((int)eAnimID.PC3_R_10_1);
			AttackEffectEntry(eAnimID.PC3_R_10_1);
			
			SetAttackVoice(false);
		}
		else
		{
			BeatSprite.PlayAnimation((int)eAnimID.PC3_R_11_1);
			AttackEffectEntry(eAnimID.PC3_R_11_1);
			
			SetAttackVoice(true);
		}
		Phase 		= 0;
		AttackFrame = 0.0f;
		IsAttack	= false;
	}
	
	/// <summary>
	/// 追加攻撃攻撃中
	/// </summary>
	private void Func_Extension1()
	{
		// Extension1 is a ground hit, then a jump, then a dive onto the target followed by a
		// slide. TargetObject is read in phases 0 to 4.
		AttackFrame += Time.deltaTime;
		switch(Phase)
		{
		case 0:
			SetLookDir(TargetObject.DrawPosition);
			
			if(IsAttack != true)
			{
				// A single direct hit lands 8/60 s into the opening clip.
				float checkFrame = cAttack00CheckFrame;
				if(AttackFrame >= checkFrame)
				{
					AttackParam.AdditionalType =  DamageParam.eAdditionalStatus.None;
					PsychicUtility.DamageDirect(
						(PsychicsBase)this,
						TargetObject, 
						DamageParam.eDamageID.BEAT_GROUND, 
						DrawPosition
					);
					IsAttack = true;
				}
			}
			if(BeatSprite.IsAnimating() != true)
			{
				BeatSprite.PlayAnimation((int)eAnimID.PC3_R_20_0);
				Phase = 1;
				IsAttack = false;
			}
			break;
		case 1:
			SetLookDir(TargetObject.DrawPosition);
			
			if(BeatSprite.IsAnimating() != true)
			{
				BeatSprite.PlayAnimation((int)eAnimID.PC3_R_20_1);
				
				// The jump uses GravityCof 1.5 and a rise count of 32 frames; phase 2 runs physics
				// until the apex.
				GravityCof 				= cBeatGravityCofDefault;
				Gravity					= BattleObject.SetCountGravity(cJumpRiseCount * 2, GravityCof);
				Phase = 2;
			}
			break;
		case 2:
			SetLookDir(TargetObject.DrawPosition);
			
			UpdatePhysics();
			if(Gravity >= 0.0f)
			{
				// 落下開始
				BeatSprite.PlayAnimation((int)eAnimID.PC3_R_20_2);
				Phase = 3;
			}
			break;
		case 3:
			SetLookDir(TargetObject.DrawPosition);
			
			// 着地するまで元に戻らない
			if(BeatSprite.IsAnimating() != true)
			{
				// Position and height are captured here, so the dive in phase 4 interpolates from
				// fixed start values.
				BeatSprite.PlayAnimation((int)eAnimID.PC3_R_12_0);
				AttackEffectEntry(eAnimID.PC3_R_12_1);

				// iOSのレア落のため
				AttackScreenPosition = ScreenPosition;
				AttackZOffset		 = ZOffset;
					
				AttackFrame = 0.0f;
				Phase = 4;
			}
			break;
		case 4:
			SetLookDir(TargetObject.DrawPosition);
			
			// The dive lasts cExtension1MoveFrame1 (11/60 s). The ground position lerps from the
			// captured spot to the target's current ScreenPosition, clamped once rate passes 1,
			// and the height blends toward the target's ZOffset. MoveVector keeps the latest
			// direction from Beat to the target.
			float rate = AttackFrame / cExtension1MoveFrame1;
			MoveVector = TargetObject.DrawPosition - DrawPosition;
			ScreenPosition 	= Vector2.Lerp(AttackScreenPosition, TargetObject.ScreenPosition, rate);
			ZOffset			= Utility.Smooth(TargetObject.ZOffset, AttackZOffset, rate);
			
			if(AttackFrame >= cExtension1MoveFrame1)
			{
				// The direction is normalized at impact for the slide in phase 5.
				MoveVector = MoveVector.normalized;
				
				// ダメージを与える
				AttackParam.AdditionalType =  DamageParam.eAdditionalStatus.None;
				if(IsBatUpper != true)
				{
					if(BattleAbility.GetBattleAbility.IsEnableAbility(
						AbilityParam.eExecuteType.BADSTS_FINISH
					)){
						AttackParam.AdditionalType = (DamageParam.eAdditionalStatus)BattleAbility.GetBattleAbility.GetAbilityParam(
							AbilityParam.eExecuteType.BADSTS_FINISH
						);
					}
					
					PsychicUtility.DamageLocate(
						(PsychicsBase)this, 
						DamageParam.eDamageID.BEAT_AIR_FIN, 
						ScreenPosition,
						ZOffset
					);
				}
				else
				{
					PsychicUtility.DamageDirect(
						(PsychicsBase)this, 
						TargetObject,
						DamageParam.eDamageID.BEAT_AIR_FIN, 
						DrawPosition
					);
				}
				
				BeatSprite.PlayAnimation((int)eAnimID.PC3_R_12_1);
				
				AttackFrame = 0.0f;
				Phase = 5;
			}
			break;
		case 5:
			// Beat slides along MoveVector at 900 units per second for 8/60 s, which is about 120
			// units.
			ScreenPosition += MoveVector * cExtension1InertiaSpeed * Time.deltaTime;
			if(AttackFrame >= cExtension1MoveFrame2)
			{
				BeatSprite.PlayAnimation((int)eAnimID.PC3_R_12_2);
				Phase = 6;
			}
			break;
		case 6:
			// Beat falls under physics; the state ends only after landing and after the landing
			// clip finishes.
			UpdatePhysics();
			if(ZOffset <= 0.0f)
			{
				if(BeatSprite.IsAnimating() != true)
				{
					// 一回防御力を落とす
					ParentBadge.UsePsychics();
				
					// Flipping the flag makes the next attack run Extension2.
					IsAttackSelect = !IsAttackSelect;
					
					AttackIdleFrame = cAttackIdleFrame;
					State.SetState("Move");
				}
			}
			break;
		}
	}
	
	/// <summary>
	/// 追加攻撃攻撃中
	/// </summary>
	private void Func_Extension2()
	{
		// Runs the same sequence as Extension1 with different timing: the hit lands at 12/60 s,
		// the jump uses the default gravity coefficient, the dive lasts 18/60 s, and the slide
		// runs 6/60 s at the same 900 units/s, about 90 units.
		AttackFrame += Time.deltaTime;
		switch(Phase)
		{
		case 0:
			SetLookDir(TargetObject.DrawPosition);
			
			if(IsAttack != true)
			{
				float checkFrame = cAttack01CheckFrame;
				if(AttackFrame >= checkFrame)
				{
					AttackParam.AdditionalType =  DamageParam.eAdditionalStatus.None;
					PsychicUtility.DamageDirect(
						(PsychicsBase)this,
						TargetObject, 
						DamageParam.eDamageID.BEAT_GROUND, 
						DrawPosition
					);
					IsAttack = true;
				}
			}
			if(BeatSprite.IsAnimating() != true)
			{
				BeatSprite.PlayAnimation((int)eAnimID.PC3_R_20_0);
				Phase = 1;
				IsAttack = false;
			}
			break;
		case 1:
			SetLookDir(TargetObject.DrawPosition);
			if(BeatSprite.IsAnimating() != true)
			{
				BeatSprite.PlayAnimation((int)eAnimID.PC3_R_20_1);
				
				// Using cGravityCofDefault here, rather than 1.5 as in Extension1, changes the
				// jump arc while keeping the same rise count.
				GravityCof 				= cGravityCofDefault;
				Gravity					= BattleObject.SetCountGravity(cJumpRiseCount * 2, GravityCof);
				Phase = 2;
			}
			break;
		case 2:
			SetLookDir(TargetObject.DrawPosition);
			
			UpdatePhysics();
			if(Gravity >= 0.0f)
			{
				// 落下開始
				BeatSprite.PlayAnimation((int)eAnimID.PC3_R_20_2);
				Phase = 3;
			}
			break;
		case 3:
			SetLookDir(TargetObject.DrawPosition);
			
			// 着地するまで元に戻らない
			if(BeatSprite.IsAnimating() != true)
			{
				BeatSprite.PlayAnimation((int)eAnimID.PC3_R_13_0);
				AttackEffectEntry(eAnimID.PC3_R_12_1);
				
				// iOSのレア落のため
				AttackScreenPosition = ScreenPosition;
				AttackZOffset		 = ZOffset;
					
				AttackFrame = 0.0f;
				Phase = 4;
			}
			break;
		case 4:
			SetLookDir(TargetObject.DrawPosition);
			
			float rate = AttackFrame / cExtension2MoveFrame1;
			MoveVector = TargetObject.DrawPosition - DrawPosition;
			ScreenPosition 	= Vector2.Lerp(AttackScreenPosition, TargetObject.ScreenPosition, rate);
			ZOffset			= Utility.Smooth(TargetObject.ZOffset, AttackZOffset, rate);		
			if(AttackFrame >= cExtension2MoveFrame1)
			{
				MoveVector = MoveVector.normalized;
				
				// ダメージを与える
				AttackParam.AdditionalType =  DamageParam.eAdditionalStatus.None;
				if(IsBatUpper != true)
				{
					if(BattleAbility.GetBattleAbility.IsEnableAbility(
						AbilityParam.eExecuteType.BADSTS_FINISH
					)){
						AttackParam.AdditionalType = (DamageParam.eAdditionalStatus)BattleAbility.GetBattleAbility.GetAbilityParam(
							AbilityParam.eExecuteType.BADSTS_FINISH
						);
					}
					
					PsychicUtility.DamageLocate(
						(PsychicsBase)this, 
						DamageParam.eDamageID.BEAT_AIR_FIN, 
						ScreenPosition,
						ZOffset
					);
				}
				else
				{
					PsychicUtility.DamageDirect(
						(PsychicsBase)this, 
						TargetObject,
						DamageParam.eDamageID.BEAT_AIR_FIN, 
						DrawPosition
					);
				}
				
				BeatSprite.PlayAnimation((int)eAnimID.PC3_R_13_1);
				
				AttackFrame = 0.0f;
				Phase = 5;
			}
			break;
		case 5:
			ScreenPosition += MoveVector * cExtension1InertiaSpeed * Time.deltaTime;
			if(AttackFrame >= cExtension2MoveFrame2)
			{
				BeatSprite.PlayAnimation((int)eAnimID.PC3_R_13_2);
				Phase = 6;
			}
			break;
		case 6:
			UpdatePhysics();
			if(ZOffset <= 0.0f)
			{
				if(BeatSprite.IsAnimating() != true)
				{
					// 一回防御力を落とす
					ParentBadge.UsePsychics();
				
					IsAttackSelect = !IsAttackSelect;
					
					AttackIdleFrame = cAttackIdleFrame;
					State.SetState("Move");
				}
			}
			break;
		}
	}
	
	
	/// <summary>
	/// フレームアウト の初期化
	/// 逆に吹っ飛んで帰る
	/// </summary>
	private void Func_FrameOutInit()
	{
		// The exit first waits for the opening exit clip, then jumps toward the screen edge behind
		// Beat.
		Phase 					= 0;
		StartMoveTimer			= 0.0f;
		BeatSprite.PlayAnimation((int)eAnimID.PC3_R_99_5);
	}
	
	private void Func_FrameOut()
	{
		UpdatePhysics();
		switch(Phase)
		{
		case 0:
			if(BeatSprite.IsAnimating() != true)
			{
				// StartPosition is recaptured, so the exit path lerps from where Beat stands;
				// SetCountGravity(cEndGravityCount) gives a 42-frame rise.
				PhaseTimer 				= 0.0f;
				BeatSprite.PlayAnimation((int)eAnimID.PC3_R_99_6);
				StartPosition			= ScreenPosition;
				
				GravityCof 				= cGravityCofDefault;
				Gravity					= BattleObject.SetCountGravity(cEndGravityCount, GravityCof);
				
				Phase = 1;
			}
			break;
		case 1:
			PhaseTimer += Time.deltaTime;
			Vector2 movePosition = StartPosition;
			Rect bounds = BattleCameraObject.CameraDrawRect;
			
			// The exit x lies cStartOffsetZ (96) beyond an edge: past the left edge unless Beat
			// faces left, and past the right edge when it faces left.
			if(Dir != BattleObject.eBattleObjectDir.LEFT)
			{
				movePosition.x = bounds.xMin - cStartOffsetZ;
			}
			else
			{
				movePosition.x = bounds.xMax + cStartOffsetZ;
			}
			
			ScreenPosition = Vector2.Lerp(StartPosition, movePosition, PhaseTimer / cEndMoveFrame);
			// After cAttack00CheckFrame (8/60 s) the motion freezes. StartMoveTimer saves the
			// elapsed exit time so phase 3 can resume the lerp from the same point.
			if(PhaseTimer >= cAttack00CheckFrame)
			{
				// 次元を崩す
				PrevGravity 	= Gravity;
				Gravity 		= 0.0f;
				StartMoveTimer	= PhaseTimer;
				
				// 着地時は次元エフェクトはセルアニメだよ!
				ChangeDimensionEffect(false);
				
				PhaseTimer = 0.0f;
				Phase = 2;
				
			}
			break;
		case 2:
			{
				PhaseTimer += Time.deltaTime;
				
				// The effect value runs down from 0.5 to 0 over the 0.5 s freeze; for example,
				// PhaseTimer 0.2 gives 0.3.
				float currentTimer = Mathf.Clamp(0.5f - PhaseTimer, 0.0f, 1.0f);
				UpdateChangeDimensionEffect(currentTimer);
				
				Gravity 		= 0.0f;
				if(PhaseTimer >= 0.5f)
				{
					Gravity 		= PrevGravity;
					// Restoring PhaseTimer to the saved time continues the exit lerp where it
					// paused.
					PhaseTimer		= StartMoveTimer;
					Phase			= 3;
					
					SetDimensionEffect();
					SetBlur(true);
					
					// スプライトを補完よりにする
					ReferenceSprite.SuperUnpauseAnim();
				}
				break;
			}
		case 3:
			{
				PhaseTimer += Time.deltaTime;
				// Downward motion is cancelled on each frame, so Beat keeps rising or holds its
				// height until it leaves.
				if(Gravity >= 0.0f)
				{
					Gravity			= 0.0f;
				}
				
				Vector2 endPosition = StartPosition;
				Rect endBounds = BattleCameraObject.CameraDrawRect;
				if(Dir != BattleObject.eBattleObjectDir.LEFT)
				{
					endPosition.x = endBounds.xMin - cStartOffsetZ;
				}
				else
				{
					endPosition.x = endBounds.xMax + cStartOffsetZ;
				}
				ScreenPosition = Vector2.Lerp(StartPosition, endPosition, PhaseTimer / cEndMoveFrame);
				if(PhaseTimer >= cEndMoveFrame)
				{
					// The task removes itself once the lerp reaches the exit point, after
					// cEndMoveFrame (0.25 s) in total.
					RemoveTask();
				}
				break;
			}
		}
		// IsBatUpper is cleared on every frame of FrameOut.
		IsBatUpper = false;
	}
	
	/// <summary>
	/// バトル終了時
	/// </summary>
	private void Func_BattleEnd()
	{
	}
	
	/// <summary>
	/// Returns the nearest enemy, measured from Beat's DrawPosition to the enemy's DrawPosition
	/// shifted by MarkOffset.y, within cAttackLength (288) unless IsExtraEnemy is set. An empty
	/// list gives null, and equal distances keep the later enemy because only strictly greater ones
	/// are skipped. For example, enemies at 150 and 300 units return the first, while a lone enemy
	/// at 300 gives null.
	/// </summary>
	private BattleObject FindEnemy()
	{
		if(AttackIdleFrame > 0.0f)
		{
			AttackIdleFrame -= Time.deltaTime;
			return null;
		}
		// Clamping the overshoot makes the next delay start from zero.
		AttackIdleFrame = 0.0f;
		
		BattleObject result 	= null;
		float checkDistance		= float.MaxValue;
		foreach(BattleObject enemy in BattleManagerObject.EnemyList)
		{
			// Enemies flagged as attacking or dying are skipped, and so are those no hit reaches, such
			// as the boss left on the lower field while Beat fights on the upper one.
			if(enemy.IsFlag( 
				BattleObject.eFlag.ATTACK | 
				BattleObject.eFlag.DYING |
				BattleObject.eFlag.IGNORE) == true)
			{
				continue;
			}
				
			Vector2 position 	= enemy.DrawPosition;
			position.y 			+= enemy.MarkOffset.y;
			float distance 		= Vector2.Distance(DrawPosition, position);

			if(IsExtraEnemy != true
			&& distance > cAttackLength){
				continue;
			}
			
			if(distance > checkDistance){
				continue;
			}
			
			checkDistance 	= distance;
			result 			= enemy;
		}
		return result;
	}
	
	/// <summary>
	/// アニメーションエントリー
	/// </summary>
	/// <param name="inAnimID">あにめーしょんえんとり-</param>
	private void AttackEffectEntry(eAnimID inAnimID)
	{
		// The first idle effect task is used; if both are busy, no effect is shown. Animation IDs
		// not listed fall back to Attack01.
		foreach(BeatEffectTask effect in BeatEffectList)
		{
			if(effect.IsProcessIdle == true)
			{
				BeatEffectTask.eEffectType type = BeatEffectTask.eEffectType.Attack01;
				switch(inAnimID)
				{
				case eAnimID.PC3_R_10_1:
					type = BeatEffectTask.eEffectType.Attack01;
					break;
				case eAnimID.PC3_R_11_1:
					type = BeatEffectTask.eEffectType.Attack02;
					break;
				case eAnimID.PC3_R_12_1:
					type = BeatEffectTask.eEffectType.Attack03;
					break;
				}
				
				BeatEffectTask.EntryEffect(type, effect);
				break;
			}
		}	
	}
	
	/// <summary>
	/// 後ろを見せないようにして見る
	/// </summary>
	/// <param name="inTargetPos"></param>
	private void SetLookDir(Vector2 inTargetPos)
	{
		// An equal x counts as LEFT.
		if(inTargetPos.x > ScreenPosition.x)
		{
			Dir = BattleObject.eBattleObjectDir.RIGHT;
		}
		else
		{
			Dir = BattleObject.eBattleObjectDir.LEFT;
		}
	}
	
	/// <summary>
	/// 物理コントロール
	/// </summary>
	protected void UpdatePhysics()
	{
		// Gravity is scaled to per-frame units at 60 fps. For example, ZOffset 10, Gravity -4 and
		// dt 1/60 give ZOffset 14, and Gravity rises by GravityCof. Below zero, Beat snaps to the
		// ground and stops falling.
		ZOffset -= Gravity * 60.0f * Time.deltaTime;
		if(ZOffset > 0.0f)
		{
			Gravity += GravityCof * 60.0f * Time.deltaTime;
			if(Gravity > BattleObject.cObjectGravityMax)
			{
				Gravity = BattleObject.cObjectGravityMax;
			}
		}
		else if(ZOffset < 0.0f)
		{
			ZOffset = 0.0f;
			Gravity = 0.0f;
		}
	}
		
	/// <summary>
	/// 位置を直接指定とか
	/// </summary>
	protected void UpdatePosition()
	{
		// 向き
		float dirY = 0.0f;
		// Any Dir other than LEFT yaws the sprite 180 degrees about Y, which mirrors it.
		if(Dir != BattleObject.eBattleObjectDir.LEFT)
		{
			dirY = 180.0f;
		}
		BeatSprite.transform.rotation = Quaternion.Euler(0.0f, dirY, 0.0f);
		
		// 表示
		Vector2 position	= ScreenPosition;
		// Draw priority comes from the ground position before clipping and is also exposed through
		// Priority.
		BeatSprite.Priority	= BattleObject.CalcDrawPriority(position);
		Priority			= BeatSprite.Priority;
		// ScreenPosition is written back clipped with a 24-unit margin. DrawPosition is that point
		// shifted by ZOffset in y, and it is what hits and FindEnemy measure from.
		position			= BattleField.GetBattleField.ClipObjectVertical(position, cCheckMoveLength);
		ScreenPosition		= position;
		position.y			-= ZOffset;
		DrawPosition		= position;
		BeatSprite.transform.position = CalcCamera.ScreenToGlobal(position, BeatSprite.Priority);
		
		Shadow.UpdateShadow(ScreenPosition);
	}
	
	/// <summary>
	/// 残像を行う
	/// </summary>
	private void UpdateBlur()
	{
		// Spawns one afterimage of the sprite every cBlurEffectFrame seconds while blur is on.
		if(IsBlur == false)
		{
			return;
		}
		BlurFrame -= Time.deltaTime;
		if(BlurFrame <= 0.0f)
		{
			BlurFrame = cBlurEffectFrame;
			SetBlurEffect(BeatSprite);
		}
	}
	
	/// <summary>
	/// タッチ判定
	/// </summary>
	/// <returns>
	/// True - タッチ状態です
	/// </returns>
	private bool CheckTouchCommand()
	{
		// Only DRAG and PUSH count as touches; every other command is ignored.
		BattleTouch.eTouchCommand command = PlayerObject.BattleTouch.TouchCommand;
		if(command != BattleTouch.eTouchCommand.DRAG
		&& command != BattleTouch.eTouchCommand.PUSH)
		{
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// 対象とすべき位置を配置しなおす
	/// </summary>
	/// <param name="inTargetPosition">指定位置</param>
	/// <returns>対象とするべき場所</returns>
	private Vector2 GetTargetPosition(Vector2 inTargetPosition)
	{
		// Clips with a zero margin; the sprite's own position later uses a 24-unit margin in
		// UpdatePosition.
		Vector2 result = inTargetPosition;
		// 制限位置へ行っていれば足を戻す
		result = BattleField.GetBattleField.ClipObjectVertical(result, 0.0f);
		
		return result;
	}
	
	/// <summary>
	/// 更新処理
	/// </summary>
	public override void UpdateTask()
	{
		// State logic runs first, then UpdatePosition applies ZOffset, clipping and the transform,
		// so positions set by a state show on the same frame.
		State.Update();
		UpdatePosition();
		UpdateBlur();
		UpdateAttackVoice();
	}
	
	/// <summary>
	/// タスク開始直後のアクティブ化
	/// </summary>
	public override void DoInitTask()
	{
		// The effect tasks are requested and the sprite is activated before placement.
		SetReferenceSprite(BeatSprite.Sprite);
		
		// エフェクト更新
		SplashEffect.EntryRequestTask();
		FrameEffect.EntryRequestTask();
		BeatSprite.SetActive(true);
		
		// 目標位置を設定
		Rect rect 				= BattleCameraObject.CameraDrawRect;
		Vector2 targetPosition 	= MoveTargetPosition;
		
		// テーブルが出る+αの位置に目標とスタート位置を設定				
		Vector2 tempPos = targetPosition;
		// Beat enters from the edge opposite the boot touch and aims 350 units in from that edge.
		// For example, with rect xMin 0 and width 1136, a touch at x 300 starts Beat at x 1136 and
		// targets x 786. A touch exactly at the center uses the player's side instead, and the y
		// comes from the touch.
		float centerX 	= rect.xMin + rect.width / 2.0f;
		if(targetPosition.x < centerX)
		{
			tempPos.x 	= rect.xMax;
			targetPosition.x = tempPos.x - 350.0f;
		}	
		else if(targetPosition.x > centerX)
		{
			tempPos.x 	= rect.xMin;
			targetPosition.x = tempPos.x + 350.0f;
		}
		else if(PlayerObject.ScreenPosition.x < centerX)
		{
			tempPos.x		= rect.xMin;
			targetPosition.x= tempPos.x + 350.0f;
		}
		else
		{
			tempPos.x 		= rect.xMax;
			targetPosition.x= tempPos.x - 350.0f;
		}
		
		// The landing spot is clipped with no margin and the start spot with 24 units, matching
		// GetTargetPosition and UpdatePosition.
		targetPosition	= BattleField.GetBattleField.ClipObjectVertical(targetPosition, 	0.0f);
		tempPos 		= BattleField.GetBattleField.ClipObjectVertical(tempPos, 			cCheckMoveLength);
		
		TargetPosition 	= targetPosition;
		ScreenPosition	= tempPos;
		
		ZOffset = 0.0f;
		
		// バッジの使用を登録
		ParentBadge.UseFlash();
		
		// SE
		MoveSE = null;

		// Each summon starts with Extension1 next and no target.
		IsAttackSelect 	= false;
		TargetObject 	= null;
		State.SetState("FrameIn");
	}
	
	/// <summary>
	/// タスク終了直前の非アクティブ化
	/// </summary>
	public override void DoFinishTask()
	{
		// SEを止める
		StopMoveSE();
		
		FrameEffect.RemoveRequestTask();

		// アプリフラグを降ろすイベントを呼ぶ(起動している経験値分回復時間を減らす)
		FinishPartnerPsychics();
		// The sprite is hidden and deactivated here; DoInitTask activates it again.
		BeatSprite.Hide(true);
		BeatSprite.SetActive(false);
		Shadow.SetShow(false);
	}
	
	/// <summary>
	/// サイキック起動取得
	/// </summary>
	/// <param name="inIsBoot">見たら発動するぞ</param>
	/// <returns>
	/// True - 発動させても良い
	/// </returns>
	public override bool GetIsBootPsychic(bool inIsBoot)
	{
		// Boots only on a DRAG or PUSH that is not on the player. With inIsBoot set, the touch
		// position becomes the entry reference that DoInitTask reads.
		if(CheckTouchCommand() != true)
		{
			return false;
		}
		if(PlayerObject.BattleTouch.GetIsTouchPlayer() == true)
		{
			return false;
		}
		
		if(inIsBoot == true)
		{
			MoveTargetPosition = PlayerObject.BattleTouch.ClipPos;
		}
		
		return true;
	}
	
	/// <summary>
	/// 攻撃対象とぶつかった際の音声を再生
	/// </summary>
	/// <param name="inIsFinish">
	/// 最後の攻撃
	/// </param>
	protected override void PlayAttackVoice(bool inIsFinish)
	{
		SoundManager.eStreamLabel[][] voices = new SoundManager.eStreamLabel[][]
		{
			new SoundManager.eStreamLabel[]
			{
				SoundManager.eStreamLabel.STRM_biito_btl_fb01,
				SoundManager.eStreamLabel.STRM_biito_btl_fb02,
				SoundManager.eStreamLabel.STRM_biito_btl_fb03,
				SoundManager.eStreamLabel.STRM_biito_btl_fb04,
				SoundManager.eStreamLabel.STRM_biito_btl_fb05,
				SoundManager.eStreamLabel.STRM_biito_btl_fb06,
				SoundManager.eStreamLabel.STRM_biito_btl_fb07,
				SoundManager.eStreamLabel.STRM_biito_btl_fb08,
				SoundManager.eStreamLabel.STRM_biito_btl_fb09
			},
			new SoundManager.eStreamLabel[]
			{
				SoundManager.eStreamLabel.STRM_biito_btl_atc01,
				SoundManager.eStreamLabel.STRM_biito_btl_atc02,
				SoundManager.eStreamLabel.STRM_biito_btl_atc03,
				SoundManager.eStreamLabel.STRM_biito_btl_atc04,
				SoundManager.eStreamLabel.STRM_biito_btl_atc05,
				SoundManager.eStreamLabel.STRM_biito_btl_atc06,
				SoundManager.eStreamLabel.STRM_biito_btl_atc07,
				SoundManager.eStreamLabel.STRM_biito_btl_atc08
			}
		};
		
		if(inIsFinish == true)
		{
			// Random.Range with int bounds excludes the maximum, so 0 to 8 covers all nine
			// finishing voices and 0 to 7 covers the eight others.
			BattleUtility.BattlePlayVoicePartner(voices[0][UnityEngine.Random.Range(0, 9)], false);
		}
		else
		{
			BattleUtility.BattlePlayVoicePartner(voices[1][UnityEngine.Random.Range(0, 8)], false);
		}
	}
}
