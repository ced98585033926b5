/*
 * Runs a partner psychic that drops in from above the screen, fires lasers on downward swipes
 * while hovering, and then flies out. Each frame UpdateTask steps a named state machine, then
 * applies position, blur and voice. DoInitTask starts it in FallIn, which leads to LockOn; LockOn,
 * Idle, Move, AttackWait and Finish pass control among themselves until Idle sends it to RiseOut,
 * which removes the task, or to BattleEnd. Phase, PhaseTimer, AttackBootFrame, Gravity and ZOffset
 * are shared by all states. Once LaserComboCount reaches eight, the next laser attempt in LockOn
 * or Move goes to Finish, which damages every enemy and resets the count. LockOnPartnerTarget
 * keeps a target list capped by its parent's combo count.
 */
using UnityEngine;

public class PsychicsJoshuaB : PsychicsPartnerBase
{
	// ふわふわ時の高さ
	private const float cFloatZOffset = 72.0f;
	// 出現位置の中心からのオフセット
	private const float cCenterOffset = 64.0f;
	// コンボ上限
	private const int cFinishLaser = 8;
	// 移動にかけるフレーム
	private const float cMoveMoveFrame = 0.16666667f;
	// 攻撃開始までの待機フレーム
	private const float cMoveAttackFrame = 0.1f;
	// 攻撃間隔
	private const float cAttackBootFrame = 0.25f;

	// ここから処理
	// コンストラクタ
	public PsychicsJoshuaB( BattleBadge inParentBadge )
		:base( "JoshuaB", inParentBadge )
	{
		// カメラを取得
		BattleCameraObject = BattleCamera.GetBattleCamera;
		// エフェクターを取得
		BattleEffectObject = BattleEffectManager.GetBattleEffectManager;

		// スプライトリソースを取得
		SpritePrefab aManager = BattleManager.GetBattleManager.BattlePrefab;
		// This one PrefabInfo feeds the badge, own sprite, laser process, finish effects, blur and
		// splash, so all of them draw from the same sprite resource.
		SpritePrefab.PrefabInfo anInfo = aManager.AddSpritePrefab( "JoshuaB", "Player/JOSHUA_B" );

		// バッジを作成
		ParentBadge.CreateBadgeSprite( anInfo );

		// 自身のスプライトを作成
		JoshuaSprite = new AnimSprite( anInfo.CreateSprite( Vector3.zero ) );
		// Paired with RemoveTimeStopSprite in ReleaseTexture; the removal must happen before the
		// sprite is deleted.
		BattleUtility.AddTimeStopSprite( JoshuaSprite.Sprite );

		// 影を作成
		Shadow = new ObjectShadow( ObjectShadow.eShadowSize.SMALL );
		// Kept hidden until Func_FallInInit shows it.
		Shadow.SetShow( false );

		// 動きの処理を準備
		LaserProcess = new JoshuaBLaserProcess( this, anInfo );

		// フィニッシュ演出を準備
		FinishEffectList = new AnimSprite[ 4 ];
		// Four finish sprites: indices 0 and 1 sit at the left quarter of the camera rect, 2 and 3
		// at the right quarter (see UpdateFinishEffectPosition). They stay hidden and inactive
		// until Finish phase 0.
		for ( int i = 0; i < 4; i++ ) {
			FinishEffectList[ i ] = new AnimSprite( anInfo.CreateSprite( Vector3.zero ) );
			FinishEffectList[ i ].Hide( true );
			if ( CalcCamera.IsNeedIPadScreenProccess() ) {
				// Only X and Y are scaled; Z stays 1.
				FinishEffectList[ i ].Sprite.transform.localScale = new Vector3( 1.7f, 1.7f, 1.0f );
			}
			FinishEffectList[ i ].SetActive( false );
		}

		// エフェクトを設定
		SetEffectSprite( JoshuaSprite.Sprite );
		CreateBlurEffect( anInfo );

		// SprashStart follows PC2_R_99_10 (25) in eAnimID, so the splash gets animation 26.
		CreateSplashEffect( anInfo, (int)eAnimID.SprashStart );

		// バッチボタンを作成
		if ( BattleManagerObject.Param.IsSynchroEnable ) {
			// The special badge button exists only when synchro is enabled.
			BattleManagerObject.SpecialBadgeButton = new SpecialBadgeUI( SpecialBadgeUI.eBadgeUIType.Joshua_B, anInfo );
		}

		// 状態遷移クラスの作成
		State.Add( new StateFuncs.StateFuncBase( "AttackWait", new StateFuncs.dStateFunc( Func_AttackWait ), null ) );
		// Each entry holds a name, an update function and an optional init function. AttackWait
		// and BattleEnd have no init. SetState calls must use these names exactly.
		State.Add( new StateFuncs.StateFuncBase( "Finish", new StateFuncs.dStateFunc( Func_Finish ), new StateFuncs.dStateFunc( Func_FinishInit ) ) );
		State.Add( new StateFuncs.StateFuncBase( "LockOn", new StateFuncs.dStateFunc( Func_LockOn ), new StateFuncs.dStateFunc( Func_LockOnInit ) ) );
		State.Add( new StateFuncs.StateFuncBase( "FallIn", new StateFuncs.dStateFunc( Func_FallIn ), new StateFuncs.dStateFunc( Func_FallInInit ) ) );
		State.Add( new StateFuncs.StateFuncBase( "RiseOut", new StateFuncs.dStateFunc( Func_RiseOut ), new StateFuncs.dStateFunc( Func_RiseOutInit ) ) );
		State.Add( new StateFuncs.StateFuncBase( "BattleEnd", new StateFuncs.dStateFunc( Func_BattleEnd ), null ) );
		State.Add( new StateFuncs.StateFuncBase( "Idle", new StateFuncs.dStateFunc( Func_Idle ), new StateFuncs.dStateFunc( Func_IdleInit ) ) );
		State.Add( new StateFuncs.StateFuncBase( "Move", new StateFuncs.dStateFunc( Func_Move ), new StateFuncs.dStateFunc( Func_MoveInit ) ) );

		// 一旦非表示にしておく
		JoshuaSprite.SetActive( false );
	}

	// 途中終了しているかどうか
	private bool IsCanceled { get; set; }
	// 攻撃したコンボ数
	public int LaserComboCount { get; set; }

	// タッチしている座標
	private Vector2 TouchPosition { get; set; }
	// 移動先の座標
	private Vector2 TargetPosition { get; set; }
	// 開始時の座標
	private Vector2 StartPosition { get; set; }

	// 自身のスプライト
	private AnimSprite JoshuaSprite { get; set; }
	// 影
	private ObjectShadow Shadow { get; set; }

	// 向いている方向
	private BattleObject.eBattleObjectDir Dir { get; set; }

	// 攻撃開始フレーム
	private float AttackBootFrame { get; set; }

	// 出現した際の動き用
	// モーションの起動フレーム用
	private float MoveBootFrame { get; set; }
	// 状態遷移用
	private int Phase { get; set; }
	// タイマー
	private float PhaseTimer { get; set; }
	// 重力加算
	private float Gravity { get; set; }
	// 重力加算値
	private float GravityCof { get; set; }

	// レーザー処理クラス
	private JoshuaBLaserProcess LaserProcess { get; set; }

	// フィニッシュ演出用のスプライト
	private AnimSprite[] FinishEffectList { get; set; }

	// スプライトテクスチャの破棄
	public override void ReleaseTexture()
	{
		base.ReleaseTexture();

		// Taken out of the time-stop list while the sprite still exists.
		BattleUtility.RemoveTimeStopSprite( JoshuaSprite.Sprite );
		JoshuaSprite.DeleteSprite();
		JoshuaSprite = null;

		Shadow.ReleaseShadow();
		Shadow = null;

		foreach ( AnimSprite anData in FinishEffectList ) {
			anData.DeleteSprite();
		}
		FinishEffectList = null;

		LaserProcess.ReleaseTexture();
	}

	// レーザーを放つ
	private bool SetLaserAttack( bool inIsChangeMotion )
	{
		// Returns true only when a down swipe happens while LaserComboCount is already 8 or more.
		// In that case resources are still spent and the facing is set, but no laser fires.
		// Without a down swipe it returns false and changes nothing.
		bool aFinishFlag = false;

		// 下スワイプでレーザーを放つ
		if ( IsUnderSlash() ) {
			Vector2 aPosition = PlayerObject.BattleTouch.TouchToScreenPos;
			// リソースを消費する
			ParentBadge.UsePsychics();
			ParentBadge.UseFlash();
			
			SetLookDir( aPosition );
			if ( LaserComboCount < cFinishLaser ) {
				// The 0.25 s countdown means a laser needs this delay to pass before the callers
				// poll for the next swipe.
				AttackBootFrame = cAttackBootFrame;
				LaserProcess.ProcessStart( aPosition );
				// モーションを変更する
				if ( inIsChangeMotion ) {
					// FallIn passes false, so its own charge and attack animations keep playing.
					SetAttackVoice( false );
					JoshuaSprite.PlayAnimation( (int)eAnimID.PC2_R_12_0 );
				}
			} else {
				// 溜まり切ったので終了
				aFinishFlag = true;
			}
		}

		return aFinishFlag;
	}

	// 注視エフェクト固定時の初期化
	private void Func_LockOnInit()
	{
		// 初期化してから攻撃開始
		AttackBootFrame = cAttackBootFrame;
	}
	// 注視エフェクト固定処理
	private void Func_LockOn()
	{
		// キャンセルが入ったり、リソースが丁度切れたら終了させる
		if ( GetIsCancelPsychics() || ParentBadge.UseNow == 0.0f ) {
			// UseNow counts as spent only when exactly zero. The flag stays set until DoInitTask
			// clears it, so this appearance ends through AttackWait and Idle.
			IsCanceled = true;
		}
		if ( IsCanceled ) {
			// A cancelled lock-on waits in AttackWait for the current laser to finish, then goes
			// to Idle, whose set flag sends it out.
			State.SetState("AttackWait");
			return;
		}

		// 攻撃開始フレーム
		if( AttackBootFrame > 0.0f ) {
			AttackBootFrame -= Time.deltaTime;
			// Subtraction overshoots below zero; the clamp makes the exact == 0 test below
			// reachable. Example: at 1/60 s frames, 0.25 reaches zero after about 15 frames.
			if ( AttackBootFrame < 0.0f ) {
				AttackBootFrame = 0.0f;
			}
		}
		if ( AttackBootFrame == 0.0f ) {
			// While the timer is at zero, every frame checks for a swipe. A fired laser restarts
			// the countdown; a swipe with the combo full goes to Finish.
			if ( SetLaserAttack( true ) ) {
				State.SetState( "Finish" );
				return;
			}
		}

		if ( !JoshuaSprite.IsAnimating() ) {
			JoshuaSprite.PlayAnimation( (int)eAnimID.PC2_R_00_3 );
		}
		UpdateFloat();
		// Each new laser restarts LaserProcess, so chained swipes keep the state in LockOn. It
		// drops to Idle only when the last laser ends.
		if ( LaserProcess.IsFinishProcess() ) {
			State.SetState( "Idle" );
		}
	}

	// 攻撃待機処理
	private void Func_AttackWait()
	{
		if ( !JoshuaSprite.IsAnimating() ) {
			JoshuaSprite.PlayAnimation( (int)eAnimID.PC2_R_00_3 );
		}
		if ( LaserProcess.IsFinishProcess() ) {
			State.SetState( "Idle" );
		}
	}

	// 予備動作初期化時処理
	private void Func_IdleInit()
	{
		// Idle lasts 4 seconds unless a down swipe or a cancel comes first.
		MoveBootFrame = 4.0f;
	}

	// 予備動作時処理
	private void Func_Idle()
	{
		if ( !JoshuaSprite.IsAnimating() ) {
			JoshuaSprite.PlayAnimation( (int)eAnimID.PC2_R_00_3 );
		}

		// キャンセルが呼ばれたか
		if ( GetIsCancelPsychics() || ParentBadge.UseNow == 0.0f ) {
			IsCanceled = true;
		}
		MoveBootFrame -= Time.deltaTime;
		if ( MoveBootFrame <= 0.0f || IsCanceled ) {
			// When a battle end result is already set, it stays floating in BattleEnd instead of
			// flying away.
			if ( !BattleManagerObject.IsSetBattleEndResult() ) {
				State.SetState( "RiseOut" );
			} else {
				State.SetState( "BattleEnd" );
			}
		} else if( IsUnderSlash() ) {
			// Only the flash cost is spent here; UsePsychics is charged when Move reaches its
			// target.
			TouchPosition = PlayerObject.BattleTouch.TouchToScreenPos;
			ParentBadge.UseFlash();
			State.SetState("Move");
		}
	}

	// 移動初期化時処理
	private void Func_MoveInit()
	{
		// 移動開始座標と移動先座標を決める
		StartPosition = ScreenPosition;
		Vector2 aTargetPosition = TouchPosition;
		Rect aCameraRect = BattleCameraObject.CameraDrawRect;

		// The target is the touch point shifted 200 toward the horizontal center. Example: with
		// xMin 0 and width 1136 the center is 568, so touch x 300 becomes 500 and 900 becomes 700.
		float aCenter = aCameraRect.xMin + aCameraRect.width / 2.0f;
		if ( aTargetPosition.x < aCenter ) {
			aTargetPosition.x += 200.0f;
		} else if ( aTargetPosition.x >= aCenter ) {
			aTargetPosition.x -= 200.0f;
		}
		TargetPosition = aTargetPosition;

		// 向きを指定する
		SetLookDir( TargetPosition );

		// タメモーションの再生
		JoshuaSprite.PlayAnimation( (int)eAnimID.PC2_R_99_7 );
		// フェーズリセット
		Phase = 0;
		// The Phase and timer reset is needed because FallIn and Finish leave their own values in
		// these shared fields.
		PhaseTimer = 0.0f;
	}

	// 移動時処理
	private void Func_Move()
	{
		// キャンセルが呼ばれたか
		if ( GetIsCancelPsychics() || ParentBadge.UseNow == 0.0f ) {
			IsCanceled = true;
		}

		// フィニッシュへ移行したか
		bool aIsFinish = false;
		switch ( Phase ) {
		case 0:
			// 移動
			PhaseTimer += Time.deltaTime;
			// Vector2.Lerp clamps t to 0..1, so the position stops exactly at the target. The move
			// takes 1/6 s, about 10 frames at 60 fps.
			ScreenPosition = Vector2.Lerp( StartPosition, TargetPosition, PhaseTimer / cMoveMoveFrame );
			if ( PhaseTimer >= cMoveMoveFrame ) {
				PhaseTimer = 0.0f;
				Phase = 1;
				ParentBadge.UsePsychics();
				if ( LaserComboCount < cFinishLaser ) {
					// The laser aims at the touch point, not at TargetPosition, which was offset
					// 200 toward the center.
					LaserProcess.ProcessStart( TouchPosition );
					AttackBootFrame = cAttackBootFrame;
					JoshuaSprite.PlayAnimation( (int)eAnimID.PC2_R_99_8 );
					SetAttackVoice( false );
				} else {
					aIsFinish = true;
					State.SetState( "Finish" );
				}
			}
			break;
		case 1:
			// 注視処理までの待機時間
			PhaseTimer += Time.deltaTime;
			// After a 0.1 s pause it faces the touch point and hands over to LockOn.
			if ( PhaseTimer >= cMoveAttackFrame ) {
				// 向きを指定する
				SetLookDir( TouchPosition );
				JoshuaSprite.PlayAnimation( (int)eAnimID.PC2_R_00_3 );
				State.SetState( "LockOn" );
			}
			break;
		}

		// 攻撃中の場合
		if ( Phase > 1 && !IsCanceled && !aIsFinish ) {
			// 攻撃開始フレーム
			if( AttackBootFrame > 0.0f ) {
				AttackBootFrame -= Time.deltaTime;
				if ( AttackBootFrame < 0.0f ) {
					AttackBootFrame = 0.0f;
				}
			}
			// 攻撃をかける
			if ( AttackBootFrame == 0.0f ) {
				AttackBootFrame = cAttackBootFrame;
				if ( SetLaserAttack( true ) ) {
					State.SetState( "Finish" );
					return;
				}
			}
		}
		// Float easing runs during the move, so height drifts toward the hover band while sliding
		// sideways.
		UpdateFloat();
	}

	// フィニッシュ初期化時処理
	private void Func_FinishInit()
	{
		Phase = 0;
		// Finish phase 0 waits for this animation to end before applying damage.
		JoshuaSprite.PlayAnimation( (int)eAnimID.PC2_R_13_0 );
		SetAttackVoice( true );
	}

	// フィニッシュ処理
	private void Func_Finish()
	{
		UpdateFinishEffectPosition();
		switch ( Phase ) {
		case 0:
			// フィニッシュ演出の状態遷移
			if ( !JoshuaSprite.IsAnimating() ) {
				// ダメージパラメーターをフィニッシュ用に固定
				BattleObject.AttackParam anAttackParam = AttackParam.CopyParam();
				// Fixed finish values: AttackUp 150 and no status ailment, unless the
				// BADSTS_FINISH ability supplies one.
				anAttackParam.AttackUp = 150;
				anAttackParam.AdditionalType = DamageParam.eAdditionalStatus.None;
				if ( BattleAbility.GetBattleAbility.IsEnableAbility( AbilityParam.eExecuteType.BADSTS_FINISH ) ) {
					anAttackParam.AdditionalType = ( DamageParam.eAdditionalStatus )BattleAbility.GetBattleAbility.GetAbilityParam( AbilityParam.eExecuteType.BADSTS_FINISH );
				}

				foreach ( BattleObject aData in BattleManagerObject.EnemyList) {
					// Damage hits every enemy in the list at once, each at its own draw position.
					BattleDamage.DirectDamage( aData, DamageParam.eDamageID.YOSHUA_RASER, anAttackParam, aData.DrawPosition );
				}

				// 演出音を鳴らす
				BattleUtility.BattlePlaySE(SoundManager.eSELabel.SE_joshua_beam_SP);

				// 演出エフェクトを起動
				FinishEffectList[ 0 ].SetActive( true );
				FinishEffectList[ 0 ].PlayAnimation( (int)eEffectID.PC2_R_13_E_0, true );
				// Each pair differs in priority by 0.0001, which fixes the draw order of E_0
				// against E_1 without moving them apart.
				FinishEffectList[ 0 ].Priority = 50.0f;
				FinishEffectList[ 0 ].SetShow( true );

				FinishEffectList[ 1 ].SetActive( true );
				FinishEffectList[ 1 ].PlayAnimation( (int)eEffectID.PC2_R_13_E_1, true );
				FinishEffectList[ 1 ].Priority = 49.9999f;
				FinishEffectList[ 1 ].SetShow( true );

				FinishEffectList[ 2 ].SetActive( true );
				FinishEffectList[ 2 ].PlayAnimation( (int)eEffectID.PC2_R_13_E_0, true );
				FinishEffectList[ 2 ].Priority = 50.0f;
				FinishEffectList[ 2 ].SetShow( true );

				FinishEffectList[ 3 ].SetActive( true );
				FinishEffectList[ 3 ].PlayAnimation( (int)eEffectID.PC2_R_13_E_1, true );
				FinishEffectList[ 3 ].Priority = 49.9999f;
				FinishEffectList[ 3 ].SetShow( true );

				// Positions are set right after activation so the first shown frame is already in
				// place.
				UpdateFinishEffectPosition();

				Phase = 1;
				JoshuaSprite.PlayAnimation( (int)eAnimID.PC2_R_00_3 );
				// Resetting the count lets the next eight lasers build up to another finish.
				LaserComboCount = 0;
			}
			break;
		case 1:
			// フィニッシュ演出の終了状態を検知して終了
			bool isEnd = true;
			// Finish ends only when none of the four effects is still animating.
			for ( int i = 0; i < 4; i++ ) {
				if ( FinishEffectList[ i ].IsAnimating() ) {
					isEnd = false;
					break;
				}
			}
			if ( isEnd ) {
				for ( int i = 0; i < 4; i++ ) {
					FinishEffectList[ i ].Hide( true );
					FinishEffectList[ i ].SetActive( false );
				}

				State.SetState( "Idle" );
			}
			break;
		}
	}

	// 降下初期化
	private void Func_FallInInit()
	{
		JoshuaSprite.PlayAnimation( (int)eAnimID.PC2_R_99_6, true );
		JoshuaSprite.SetShow( true );
		Shadow.SetShow( true );
		Phase = 0;
		// Starts at maximum fall speed, so the drop from a full screen height is quick.
		Gravity = BattleObject.cObjectGravityMax;
		GravityCof = cGravityCofDefault;
		// 落下中に攻撃開始
		LaserProcess.ProcessStart( TouchPosition );
		// The laser is fired at the boot touch point as the fall begins; the countdown gates the
		// next one.
		AttackBootFrame = cAttackBootFrame;
		// 落下中に鳴らす音
		BattleUtility.BattlePlayVoicePartner(SoundManager.eStreamLabel.STRM_yoshua_btl_tubuyaki01,false);

		// ディメンションエフェクトを作り直す
		SetDimensionEffect();
		SetBlur( true );
	}

	// 降下処理
	private void Func_FallIn()
	{
		// キャンセルが呼ばれたか
		if ( GetIsCancelPsychics() || ParentBadge.UseNow == 0.0f ) {
			IsCanceled = true;
		}

		switch ( Phase ) {
		case 0:
			// 落下中までの処理
			UpdatePhysics();

			// ZOffset starts at the camera height (see DoInitTask). The dimension change begins
			// once it falls to 144 or lower.
			if ( ZOffset <= 144.0f ) {
				// ディメンションレベルを上げる
				ChangeDimensionEffect( true );
				PhaseTimer = 0.0f;
				Phase = 1;
			}
			break;
		case 1:
			// ディメンションが上昇している処理

			// 紫のエフェクトも消す
			if ( PsychicInEffect.IsShow() ) {
				if ( !PsychicInEffect.IsAnimating() ) {
					PsychicInEffect.Hide( true );
				}
			}

			PhaseTimer += Time.deltaTime;
			// The rate runs 0 to 1 over 0.5 s; for example, PhaseTimer 0.25 gives 0.5.
			float aRate = Mathf.Clamp( ( PhaseTimer / 0.5f ), 0.0f, 1.0f );

			UpdateChangeDimensionEffect( aRate );

			if ( PhaseTimer >= 0.5f ) {
				Phase = 2;
				ClearDimensionEffect( true );
				ReferenceSprite.SuperUnpauseAnim();
			}
			break;
		case 2:
			// 落下を続ける
			UpdatePhysics();

			// ふわふわ処理時より低くなった場合は補正を掛ける
			if ( ZOffset <= cFloatZOffset ) {
				// The height is snapped to the 72 hover height so the landing does not sink below
				// the float band.
				ZOffset = cFloatZOffset;
				ParentBadge.UsePsychics();
				JoshuaSprite.PlayAnimation( (int)eAnimID.PC2_R_99_7 );
				AttackBootFrame = cAttackBootFrame;
				Phase = 3;
				PhaseTimer = 0.0f;
			}
			break;
		case 3:
			// 攻撃開始までの待機
			PhaseTimer += Time.deltaTime;
			// After 0.1 s it plays the attack animation; phase 4 waits for it to end before
			// LockOn.
			if ( PhaseTimer >= cMoveAttackFrame ) {
				JoshuaSprite.PlayAnimation( (int)eAnimID.PC2_R_99_8 );
				Phase = 4;
			}
			break;
		case 4:
			// ふわふわ処理に移行する
			if ( !JoshuaSprite.IsAnimating() ) {
				JoshuaSprite.PlayAnimation( (int)eAnimID.PC2_R_00_3 );
				State.SetState( "LockOn" );
			}
			break;
		}

		// キャンセルが呼ばれてないなら攻撃をしてみる
		if ( Phase > 2 && !IsCanceled ) {
			// 攻撃開始フレーム
			if ( AttackBootFrame > 0.0f ) {
				AttackBootFrame -= Time.deltaTime;
				if ( AttackBootFrame < 0.0f ) {
					AttackBootFrame = 0.0f;
				}
			}
			// 攻撃をかける
			if ( AttackBootFrame == 0.0f ) {
				// The countdown is reset whether or not a swipe is found, so a swipe counts only
				// on the frame the timer hits zero. The count < 8 guard means SetLaserAttack
				// cannot return true here.
				AttackBootFrame = cAttackBootFrame;
				if ( LaserComboCount < cFinishLaser ) {
					SetLaserAttack( false );
				}
			}
		}
	}

	// 飛翔初期化
	private void Func_RiseOutInit()
	{
		JoshuaSprite.PlayAnimation( (int)eAnimID.PC2_R_99_9, true );

		Phase = 0;
		Gravity = 0.0f;
		// A negative coefficient drives Gravity below zero, so UpdatePhysics raises ZOffset. At
		// 1/60 s frames, Gravity becomes -0.75, -1.5, … and after 10 frames the height has grown
		// by 41.25.
		GravityCof = -0.75f;
	}

	// 飛翔処理
	private void Func_RiseOut()
	{
		switch ( Phase ) {
		case 0:
			// Waits for the take-off animation to end, then loops the rising animation and starts
			// moving.
			if ( !JoshuaSprite.IsAnimating() ) {
				JoshuaSprite.PlayAnimation( (int)eAnimID.PC2_R_99_10, true );
				Phase = 1;
			}
			break;
		case 1:
			// 上昇中までの処理
			UpdatePhysics();

			// 退場演出は地上から浮いて退場する
			Rect aCameraRect = BattleCameraObject.CameraDrawRect;
			// The drawn y is ScreenPosition.y minus ZOffset, as in UpdatePosition. The dimension
			// change starts once that point passes yMin + 144.
			if ( ScreenPosition.y - ZOffset < aCameraRect.yMin + 144.0f ) {
				// ディメンションレベルを下げる
				ChangeDimensionEffect( false );
				PhaseTimer = 0.0f;
				Phase = 2;
			}
			break;
		case 2:
			PhaseTimer += Time.deltaTime;
			// The rate runs from 0.5 down to 0 rather than from 1. For example, PhaseTimer 0.2
			// gives 0.3, and 0.5 or more gives 0.
			float aRate = Mathf.Clamp( 0.5f - PhaseTimer, 0.0f, 1.0f );

			UpdateChangeDimensionEffect( aRate );

			if ( PhaseTimer >= 0.5f ) {
				Phase = 3;
				// ディメンションエフェクト再作成
				SetDimensionEffect();
				SetBlur( true );
				ReferenceSprite.SuperUnpauseAnim();
			}
			break;
		case 3:
			// 上昇中
			UpdatePhysics();

			// 退場演出は地上から浮いて退場する
			Rect aCameraRect2 = BattleCameraObject.CameraDrawRect;
			if ( ScreenPosition.y - ZOffset < aCameraRect2.yMin ) {
				// The task removes itself once the drawn position passes the top edge of the
				// camera rect.
				RemoveTask();
			}
			break;
		}
	}


	// バトルが終了した場合
	private void Func_BattleEnd()
	{
		// 待機モーション
		if ( !JoshuaSprite.IsAnimating() ) {
			JoshuaSprite.PlayAnimation( (int)eAnimID.PC2_R_00_3 );
		}
		UpdateFloat();
	}

	// プロセス処理系
	// 重力計算を更新
	private void UpdatePhysics()
	{
		// 重力分を反映する
		ZOffset -= Gravity * 60.0f * Time.deltaTime;
		if ( ZOffset > 0.0f ) {
			Gravity += GravityCof * 60.0f * Time.deltaTime;
			// The cap applies only to downward speed; the negative Gravity used by RiseOut is
			// unbounded.
			if ( Gravity > BattleObject.cObjectGravityMax ) {
				Gravity = BattleObject.cObjectGravityMax;
			}
		} else if ( ZOffset < 0.0f ) {
			// Going below ground clamps the height to zero and stops motion.
			ZOffset = 0.0f;
			Gravity = 0.0f;
		}
	}

	// タッチ座標から進む方向を決定する
	private void SetLookDir( Vector2 inTargetPos )
	{
		// An equal x counts as LEFT.
		if ( inTargetPos.x > ScreenPosition.x ) {
			Dir = BattleObject.eBattleObjectDir.RIGHT;
		} else {
			Dir = BattleObject.eBattleObjectDir.LEFT;
		}
	}

	// 変更されている各種フィールドを反映する
	private void UpdatePosition()
	{
		float aRot = 0.0f;
		if ( Dir != BattleObject.eBattleObjectDir.RIGHT ) {
			// Any direction other than RIGHT mirrors the sprite with a 180° turn about Y.
			aRot = 180.0f;
		}
		JoshuaSprite.transform.rotation = Quaternion.Euler( 0.0f, aRot, 0.0f );

		Vector2 aCorrectPos = ScreenPosition;
		// Priority comes from the ground position before ZOffset is removed, so height never
		// changes draw order. The shadow also stays at the ground position.
		JoshuaSprite.Priority = BattleObject.CalcDrawPriority( aCorrectPos );
		aCorrectPos.y -= ZOffset;
		JoshuaSprite.transform.position = CalcCamera.ScreenToGlobal( aCorrectPos, JoshuaSprite.Priority );

		Shadow.UpdateShadow( ScreenPosition );
	}

	// フィニッシュエフェクトを更新
	private void UpdateFinishEffectPosition()
	{
		Rect aCamera = BattleCameraObject.CameraDrawRect;
		Vector2 aPosition = Vector2.zero;
		// The effects sit at the left and right quarters at vertical center. Example: xMin 0 and
		// width 1136 give x 284 and 852.
		aPosition.x = aCamera.xMin + aCamera.width / 4.0f;
		aPosition.y = aCamera.yMin + aCamera.height / 2.0f;
		FinishEffectList[ 0 ].Position = CalcCamera.ScreenToGlobal( aPosition, FinishEffectList[ 0 ].Priority );
		FinishEffectList[ 1 ].Position = CalcCamera.ScreenToGlobal( aPosition, FinishEffectList[ 1 ].Priority );
		aPosition.x = aCamera.xMax - aCamera.width / 4.0f;
		aPosition.y = aCamera.yMin + aCamera.height / 2.0f;
		FinishEffectList[ 2 ].Position = CalcCamera.ScreenToGlobal( aPosition, FinishEffectList[ 2 ].Priority );
		FinishEffectList[ 3 ].Position = CalcCamera.ScreenToGlobal( aPosition, FinishEffectList[ 3 ].Priority );
	}

	// 常時ふわふわ
	private void UpdateFloat()
	{
		Gravity = 0.0f;
		// The target height is 72 ± 12 × sin(State.Timer), so it ranges from 60 to 84.
		float aCof = cFloatZOffset + Mathf.Sin( State.Timer ) * 12.0f;
		aCof -= ZOffset;
		// ZOffset moves by the gap times deltaTime, an easing toward the target. Example: ZOffset
		// 144 with target 72 at 1/60 s moves down 1.2. Gravity is zeroed so later physics starts
		// from rest.
		ZOffset += aCof * Time.deltaTime;
	}

	// ブラー更新
	private void UpdateBlur()
	{
		if ( !IsBlur ) {
			return;
		}

		BlurFrame -= Time.deltaTime;
		if ( BlurFrame <= 0.0f ) {
			// Every cBlurEffectFrame seconds, one more afterimage of the sprite is spawned.
			BlurFrame = cBlurEffectFrame;
			SetBlurEffect( JoshuaSprite );
		}
	}

	// スワイプ判定
	private bool IsUnderSlash()
	{
		if ( PlayerObject.BattleTouch.TouchCommand != BattleTouch.eTouchCommand.SLASH ) {
			return false;
		}

		// Only a slash command whose vector PsychicUtility classes as downward counts.
		if ( !PsychicUtility.IsSlashDir( PlayerObject.BattleTouch.SlashVector, PsychicUtility.ePsychicsSlashDir.Under ) ) {
			return false;
		}

		return true;
	}

	// 更新
	public override void UpdateTask()
	{
		// The state update runs first so position, blur and voice reflect this frame's changes.
		State.Update();
		UpdatePosition();
		UpdateBlur();
		UpdateAttackVoice();
	}

	// 開始時処理
	public override void DoInitTask()
	{
		SetReferenceSprite( JoshuaSprite.Sprite );
		SplashEffect.EntryRequestTask();
		FrameEffect.EntryRequestTask();
		JoshuaSprite.SetActive( true );
		LaserComboCount = 0;
		IsCanceled = false;

		// 画面いっぱいの位置から落ちるように処理する
		Rect aClipObjectRect = BattleCameraObject.CameraDrawRect;
		// The start point is the rect center shifted 64 in y, then clipped to the field with a 24
		// × 24 size.
		Vector2 aClipObjectPosition = new Vector2( aClipObjectRect.xMin + aClipObjectRect.width / 2.0f, aClipObjectRect.yMax - aClipObjectRect.height / 2.0f );
		aClipObjectPosition.y += cCenterOffset;

		ScreenPosition = BattleField.GetBattleField.ClipObjectPosition( aClipObjectPosition, new Vector2( 24.0f, 24.0f ) );
		SetLookDir( TouchPosition );
		UpdatePosition();
		ParentBadge.UseFlash();
		// A ZOffset equal to the camera height starts the sprite drawn a full screen above its
		// ground point.
		ZOffset = aClipObjectRect.height;
		State.SetState( "FallIn" );
	}

	// 終了時処理
	public override void DoFinishTask()
	{
		// Hides every sprite and effect and leaves them inactive, ready for the next DoInitTask.
		FrameEffect.RemoveRequestTask();
		FinishPartnerPsychics();
		JoshuaSprite.Hide( true );
		JoshuaSprite.SetActive( false );
		Shadow.SetShow( false );

		for ( int i = 0; i < 4; i++ ) {
			FinishEffectList[ i ].Hide( true );
			FinishEffectList[ i ].SetActive( false );
		}
	}

	// 発動してよいか取得
	public override bool GetIsBootPsychic( bool inIsBoot )
	{
		if ( !IsUnderSlash() ) {
			return false;
		}

		// The touch point cached here drives the first facing and the first laser in FallIn.
		TouchPosition = PlayerObject.BattleTouch.TouchToScreenPos;

		return true;
	}

	// 攻撃ボイスを再生させる
	protected override void PlayAttackVoice( bool inIsFinish )
	{
		SoundManager.eStreamLabel[][] aSTRMList =
		{
			new SoundManager.eStreamLabel[]		// フィニッシュ時用
			{
				SoundManager.eStreamLabel.STRM_yoshua_btl_fb01,
				SoundManager.eStreamLabel.STRM_yoshua_btl_fb02,
				SoundManager.eStreamLabel.STRM_yoshua_btl_fb03,
				SoundManager.eStreamLabel.STRM_yoshua_btl_fb04,
				SoundManager.eStreamLabel.STRM_yoshua_btl_fb05,
				SoundManager.eStreamLabel.STRM_yoshua_btl_fb06,
				SoundManager.eStreamLabel.STRM_yoshua_btl_fb07,
				SoundManager.eStreamLabel.STRM_yoshua_btl_fb08,
				SoundManager.eStreamLabel.STRM_yoshua_btl_fb09,
			},
			new SoundManager.eStreamLabel[]		// 通常攻撃時用
			{
				SoundManager.eStreamLabel.STRM_yoshua_btl_atc01,
				SoundManager.eStreamLabel.STRM_yoshua_btl_atc02,
				SoundManager.eStreamLabel.STRM_yoshua_btl_atc03,
				SoundManager.eStreamLabel.STRM_yoshua_btl_atc04,
				SoundManager.eStreamLabel.STRM_yoshua_btl_atc05,
				SoundManager.eStreamLabel.STRM_yoshua_btl_atc06,
				SoundManager.eStreamLabel.STRM_yoshua_btl_atc07,
				SoundManager.eStreamLabel.STRM_yoshua_btl_atc08,
			}
		};
		if ( inIsFinish ) {
			// Random.Range with ints excludes the max: 0–8 picks one of nine finish lines, 0–7 one
			// of eight attack lines.
			BattleUtility.BattlePlayVoicePartner( aSTRMList[ 0 ][ UnityEngine.Random.Range( 0, 9 ) ], false );
		} else {
			BattleUtility.BattlePlayVoicePartner( aSTRMList[ 1 ][ UnityEngine.Random.Range( 0, 8 ) ], false );
		}
	}

	// ID系
	// アニメーションID
	private enum eAnimID
	{
		/// <summary>
		/// The values are passed to PlayAnimation as ints. The first block runs 1–8.
		/// </summary>
		PC2_R_00_3 = 1,
		PC2_R_12_0,
		PC2_R_07_0,
		PC2_R_07_1,
		PC2_R_07_2,
		PC2_R_07_3,
		PC2_R_07_4,
		PC2_R_13_0,
		/// <summary>
		/// Numbering jumps to 21, so 99_7 through SprashStart are 22–26.
		/// </summary>
		PC2_R_99_6 = 21,
		PC2_R_99_7,
		PC2_R_99_8,
		PC2_R_99_9,
		PC2_R_99_10,
		SprashStart,
	}

	// エフェクトのID
	private enum eEffectID
	{
		/// <summary>
		/// The finish effect animations use IDs 19 and 20.
		/// </summary>
		PC2_R_13_E_0 = 19,
		PC2_R_13_E_1 = 20,
	}
}

// 注視エフェクト用ターゲット積み上げクラス
public class LockOnPartnerTarget : LockOnThunderTarget
{
	// コンストラクタ
	public LockOnPartnerTarget( PsychicsPartnerBase inParentPsychics )
	{
		// The parent is kept so IsFullList can read its current combo count and limit.
		ParentPsychics = inParentPsychics;
	}

	// 親のサイコ魔法
	private PsychicsPartnerBase ParentPsychics { get; set; }

	// 初期化
	public override void InitTarget( BattleObject inTargetObject )
	{
		base.InitTarget( inTargetObject );
	}

	// ターゲットを追加
	public override void EntryTarget( BattleObject inTargetObject )
	{
		// Targets past the cap are dropped without notice.
		if( IsFullList() ) {
			return;
		}
		base.EntryTarget( inTargetObject );
	}

	// ターゲット上限判定
	public bool IsFullList()
	{
		// 溜まったコンボ数＋ターゲットのリスト数が上限なら積まない
		if ( TargetList.Count + ParentPsychics.ComboCount >= ParentPsychics.ComboMax ) {
			// Full when queued targets plus combos already made reach the limit. Example: ComboMax
			// 8 and ComboCount 5 means full at 3 targets.
			return true;
		}

		return false;
	}

	// リストを消去
	public void RemoveAllTarget()
	{
		TargetList.Clear();
		// Each click sprite is deleted before the list is cleared, so none are left on screen.
		foreach ( AnimSprite anAnim in ClickList ) {
			anAnim.DeleteSprite();
		}
		ClickList.Clear();
	}
}
