/*
 * Runs one homing bind shot fired by a BOSS05 boss, as an enemy object stepped through named
 * states by its Update. The shot homes on the player for up to three seconds and then bursts. If
 * it touches the player while the player's ReviseMove is nonzero, it drags the player into itself,
 * carries them to a fixed point of the Under field, then moves to a point of the Upper field and
 * holds them there bobbing until it is hit or burst. The parent boss's BindShotState,
 * BindAvoidCount and pooled effect sprite are read and written throughout. FinishBindEffect undoes
 * every change to the player and destroys the object.
 */
using UnityEngine;
using mm;

public class Boss05BindEffect : BattleMonster
{
	/// <summary>出現状態でのフレーム数.</summary>
	private const float cExistSetFrame = 3f;

	/// <summary>静止状態でプレイヤーを束縛している時間フレーム数.</summary>
	private const float cStaySetFrame = 4f;

	/// <summary>最大ホーミング角度.</summary>
	private const float cHomingAngle = 2.8125f;

	/// <summary>ホーミング速度.</summary>
	private const float cHomingSpeed = 9f;

	/// <summary>裏世界フェードが始まる座標Y.</summary>
	private const float cFadeStartPosition = -238f;

	/// <summary>束縛移動の角度.</summary>
	private const float cBindMoveAngle = 11.25f;

	/// <summary>束縛移動の速度.</summary>
	private const float cBindMoveSpeed = 9f;

	/// <summary>束縛移動の移動量(フレーム当たり).</summary>
	private const float cBindScaleAdd = 0.03125f;

	/// <summary>裏世界ギズモの表示オフセットY.</summary>
	private const float cBindRGPositionY = -48f;

	/// <summary>裏世界ギズモ出現地点オフセットY.</summary>
	private const float cBindRGStartPositionY = 88f;

	/// <summary>アニメーションindex.</summary>
	private enum eAnimID
	{
		/// <summary>
		/// Move is index 29; Bind and Burst follow as 30 and 31.
		/// </summary>
		Move = 29,
		Bind,
		Burst,
	}

    /// <summary>ボス敵クラスの親オブジェクト.</summary>
    private BOSS05 ParentEnemy
    {
        get;
        set;
    }

    /// <summary>プレイヤーオブジェクト.</summary>
    private BattlePlayer BattlePlayerObject
    {
        get;
        set;
    }

    /// <summary>BattleCameraクラス.</summary>
    private BattleCamera BattleCameraObject
    {
        get;
        set;
    }

    /// <summary>コブラバトルフィールドクラス.</summary>
    private BattleFieldCobra BattleFieldCobraObject
    {
        get;
        set;
    }

	/// <summary>攻撃情報.</summary>
	private AttackParam BindAttack
	{
		get;
		set;
	}

	/// <summary>エフェクトスプライト.</summary>
	private AnimSprite BindEffect
	{
		get;
		set;
	}

	/// <summary>Aパーツの束縛終了フラグ.</summary>
	private bool IsBindFinish
	{
		get;
		set;
	}

	/// <summary>Z座標の基準値.</summary>
	private float BaseZOffset
	{
		get;
		set;
	}

	/// <summary>出現時間.</summary>
	private float ExistFrame
	{
		get;
		set;
	}

	/// <summary>移動ベクトル.</summary>
	private Vector2 MoveVector
	{
		get;
		set;
	}

	/// <summary>ホーミング速度.</summary>
	private float HomingSpeed
	{
		get;
		set;
	}

	/// <summary>ホーミング角度.</summary>
	private float HomingAngle
	{
		get;
		set;
	}

	/// <summary>ヒットフラグ.</summary>
	private bool IsHit
	{
		get;
		set;
	}

	/// <summary>フェード中かフラグ.</summary>
	private bool IsFade
	{
		get;
		set;
	}

    /// <summary>プレイヤー束縛時の開始座標.</summary>
    private Vector2 PlayerStartPosition
    {
        get;
        set;
    }

    /// <summary>プレイヤー束縛時Zオフセットの開始高さ.</summary>
    private float PlayerStartZOffset
    {
        get;
        set;
    }

    /// <summary>停滞時に振動する高さ.</summary>
    private float FloatZOffset
    {
        get;
        set;
    }

	/// <summary>表示スケール値.</summary>
	private Vector2 Scale
	{
		get;
		set;
	}

	/// <summary>ダメージ等によるスケールの状態.</summary>
	private int DamageScaleState
	{
		get;
		set;
	}

	/// <summary>ダメージ等によるスケールの経過フレーム.</summary>
	private float DamageScaleFrame
	{
		get;
		set;
	}

    /// <summary>Uパーツのゴールスクリーン座標.</summary>
    private Vector2 TargetUGPosition
    {
        get;
        set;
    }

    /// <summary>Rパーツのゴールスクリーン座標.</summary>
    private Vector2 TargetRGPosition
    {
        get;
        set;
    }

    /// <summary>Rパーツのスタートスクリーン座標.</summary>
    private Vector2 TargetRGStartPosition
    {
        get;
        set;
    }

	/// <summary>初期化処理・コルーチン開始前処理.</summary>
	public override void DoStart()
	{
		BattleManager.AddEnemy( this );
		SetInitParam();

		//バトルオブジェクトタイプ設定.
		Type = eBattleObjectType.ENEMY;

		//ディレクションの設定.
		Dir = eBattleObjectDir.LEFT;

		//初期フレーム数.
		mSyncFrame = 0f;

		// Zero means no damage squash is playing; UpdateDraw starts one by setting 1.
		DamageScaleState = 0;

		HP = 1000;

		//当たり判定の登録.
		CollisionInfo = BattleManagerObject.CollisionManager.EntryCollision( BattleCollision.eCollisionType.ENEMY, Height, Thick );
		
		//最初は当たり判定を無効.
		CollisionInfo.DisableCollision();
		
		//当たり判定を無効に設定.
		SetFlag( eFlag.IGNORE );
		
		//ターゲットを無効に設定、暫定で出現中は無効にしておく.
		SetFlag( eFlag.TARGET_OFF );

		//攻撃中に設定.
		ParentEnemy.BindShotState = BOSS05.eBindShotState.Exist;

		IsBindFinish = false;

		ExistFrame = cExistSetFrame;

		BindAttack = new AttackParam();

		MoveVector = Vector2.zero;

		Scale = new Vector2( 1f, 1f );

		IsHit = false;

		FloatZOffset = 0f;

		BattlePlayerObject = BattlePlayer.GetBattlePlayer;

		BattleCameraObject = BattleCamera.GetBattleCamera;

		BattleFieldCobraObject = ( BattleFieldCobra )BattleField.GetBattleField;

		//現在のスクリーン座標を、束縛終了地点のUパーツ、Rパーツのスクリーン座標に変換.
		Rect under = BattleFieldCobraObject.GetCobraScreenRect( BattleFieldCobra.eCobraFieldID.Under );
		Rect upper = BattleFieldCobraObject.GetCobraScreenRect( BattleFieldCobra.eCobraFieldID.Upper );

		// The goal points mirror by encounter: for BOS_05_00 they are measured from the left edges
		// of the field rects, otherwise from the right edges with the same distances.
		if( BattleParam.GetBattleParam.CurrentEnemySetID == mm.EMonsterSet.BOS_05_00 ) {
			//終了座標はUとRでオフセットが固定なので先に設定.
			TargetUGPosition = new Vector2( under.xMin + 360f, under.yMin - 128f );

			TargetRGPosition = new Vector2( upper.xMin + 328f, upper.yMax + cBindRGPositionY );

			// The Upper-field leg starts 98 to the side of its goal and 136 further along y (+88
			// against -48 from upper.yMax), and FadeWait travels from here to TargetRGPosition.
			TargetRGStartPosition = new Vector2( TargetRGPosition.x + 98f, upper.yMax + cBindRGStartPositionY );
		}
		else {
			//終了座標はUとRでオフセットが固定なので先に設定.
			TargetUGPosition = new Vector2( under.xMax - 360f, under.yMin - 128f );

			TargetRGPosition = new Vector2( upper.xMax - 328f, upper.yMax + cBindRGPositionY );

			TargetRGStartPosition = new Vector2( TargetRGPosition.x - 98f, upper.yMax + cBindRGStartPositionY );
		}

		//束縛回避数に合わせて速さを可変.
		HomingSpeed = cHomingSpeed;
		HomingAngle = cHomingAngle;

		// Homing is slower and turns less when the player has dodged fewer shots; for example a
		// count of 0 gives speed 9 * 0.5 = 4.5 and turn limit 2.8125 * 0.25 = 0.703125 degrees,
		// and a count of 2 or more gives 7.2 and 2.109375.
		switch( ParentEnemy.BindAvoidCount )
		{
		case 0:
			HomingSpeed *= 0.5f;
			HomingAngle *= 0.25f;
			break;
		case 1:
			HomingSpeed *= 0.7f;
			HomingAngle *= 0.5f;
			break;
		default:
			HomingSpeed *= 0.8f;
			HomingAngle *= 0.75f;
			break;
		}

		// The sprite is borrowed from the parent's pool and is handed back in FinishBindEffect.
		BindEffect = ParentEnemy.RentEffect();
		BindEffect.PlayAnimation( ( int )eAnimID.Move, true );
		SetReferenceSprite( BindEffect );

		// Position and scale are set once before the sprite is shown, so it does not appear for a
		// frame at its old place.
		UpdatePosition();
		UpdateDraw();
		BindEffect.SetShow( true );

		//設定ステートの追加.
		State.Add( new StateFuncs.StateFuncBase( "Move", Func_Move ) );
		State.Add( new StateFuncs.StateFuncBase( "Bind", Func_Bind ) );
		State.Add( new StateFuncs.StateFuncBase( "BindMove", Func_BindMove ) );
		State.Add( new StateFuncs.StateFuncBase( "FadeWait", Func_FadeWait, Func_FadeWaitInit ) );
		State.Add( new StateFuncs.StateFuncBase( "Stay", Func_Stay ) );
		State.Add( new StateFuncs.StateFuncBase( "Dead", Func_Dead, Func_DeadInit ) );

		//先に実行するステート名を登録.
		State.SetState( "Move" );
	}

	#region ステート

	/// <summary>生存時間を減らしながら世界のどこかに存在する.</summary>
	private void Func_Move()
	{
		// Steering runs before the step so the shot moves along the freshly turned direction.
		CalcTargetVector( BattlePlayerObject.ScreenPosition, HomingAngle );

		// Speeds are in units per frame at 60 fps, scaled by deltaTime*60 to stay frame-rate
		// independent.
		ScreenPosition += MoveVector * HomingSpeed * Time.deltaTime * 60f;

		// ExistFrame is counted down in seconds, so the shot lives about 3 seconds.
		ExistFrame -= Time.deltaTime;

		//もし出現し続けたままの状態で一定時間経過したら消滅.
		if( ExistFrame <= 0f )
		{
			//束縛失敗のためカウントを上げる.
			ParentEnemy.BindAvoidCount++;
			// A timeout counts as a dodge, which makes the next shot faster and sharper turning.
			State.SetState( "Dead" );
		}
		else if( BattlePlayerObject.ReviseMove != 0 )
		{
			//接触判定、プレイヤーの制御方向に合わせて束縛する.
			//ダメージ判定IDはUパーツだが、裏世界->Uの順で切り替わるのでRはフェードする.
			BattleDamage.eResult ret = BattleDamage.LocateDamage( BattleDamage.eDamageSrc.ENEMY, DamageParam.eDamageID.BOSS06_UG_BIND, BindAttack,
																	ScreenPosition, ZOffset );
			// A contact is only tested while the player's ReviseMove is nonzero; any non-NONE
			// result starts the bind.
			if( ret != BattleDamage.eResult.NONE )
			{
				//束縛成功、束縛を開始.
				ParentEnemy.BindShotState = BOSS05.eBindShotState.Bind;
				IsHit = true;
				State.SetState( "Bind" );
	
				//束縛用の値を設定.
				BattlePlayerObject.PainFrame = 10f;
				BattlePlayerObject.Boss05BindDirect( true );

				// The player's start position and height are saved so Func_Bind can blend from
				// them.
				PlayerStartPosition = BattlePlayerObject.ScreenPosition;
				PlayerStartZOffset = BattlePlayerObject.ZOffset;

				//効果音.
				BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_B011_kousoku_dan03, transform.localPosition );
			}
		}
	}

	/// <summary>プレイヤーを引き寄せる.</summary>
	private void Func_Bind() {
		
		//プレイヤーを引き寄せるダッシュアニメーション終了まで引き寄せる.
		float t = State.Timer / 0.26666668f;

		// The player is pulled from the saved start to the shot over about 0.267 seconds;
		// Vector2.Lerp clamps t, so after that the player stays at the shot.
		BattlePlayerObject.ScreenPosition = Vector2.Lerp( PlayerStartPosition, ScreenPosition, t );
		BattlePlayerObject.ZOffset = Utility.Smooth( ZOffset, PlayerStartZOffset, t );
		BattlePlayerObject.PainFrame = 10f;
		BattlePlayerObject.Gravity = 0f;
		BattleCameraObject.AimCamera( BattlePlayerObject.ScreenPosition );
		
		float scale = Scale.x;

		// Scale grows 0.03125 per 60 fps frame, so going from 1 to 2 takes 32 frames, about 0.53
		// seconds, before the bind animation starts.
		scale += Time.deltaTime * 60f * cBindScaleAdd;

		//少し時間を置いて、束縛時に広がるようなエフェクトに変更.
		if( scale >= 2f )
		{
			// Scale drops back to 1 on the same frame the Bind animation starts.
			scale = 1f;

			BindEffect.PlayAnimation( ( int )eAnimID.Bind );
			IsFade = false;

			//次の状態に移行.
			State.SetState( "BindMove" );
		}

		Scale = new Vector2( scale, scale );
	}

	/// <summary>Uパーツ部分に移動.</summary>
	private void Func_BindMove()
	{
		//Uパーツ部分に移動する処理.
		float nowLength = CalcTargetVector( TargetUGPosition, cBindMoveAngle );
		
		//ターゲット地点に着いたら落ちる.
		if( ( nowLength < cBindMoveSpeed ) || ( BattleFieldCobraObject.FieldID == BattleFieldCobra.eCobraFieldID.Upper ) )
		{
			// Reaching within one step of the Under goal, or the field already being Upper, ends
			// this leg.
			ParentEnemy.BindShotState = BOSS05.eBindShotState.Stay;

			State.SetState( "FadeWait" );
		}
		else
		{
			// The shot carries the player with it, and the camera follows the player every frame.
			ScreenPosition += MoveVector * cBindMoveSpeed * Time.deltaTime * 60f;

			//一定の高さになったら裏世界のフェードをかける.
			if( !IsFade ) {
				// The world change is requested once, the first frame the shot is at or below y
				// -238; IsFade keeps it from repeating.
				if( ScreenPosition.y <= cFadeStartPosition )
				{
					BattleFieldCobraObject.SetChangeWorld( false );
					IsFade = true;
				}
			}

			BattlePlayerObject.ScreenPosition = ScreenPosition;
			BattlePlayerObject.ZOffset = ZOffset;
			BattlePlayerObject.Gravity = 0f;
			BattlePlayerObject.PainFrame = 10f;
			BattleCameraObject.AimCamera( BattlePlayerObject.ScreenPosition );
		}
	}

	/// <summary>フェード待ちの初期化処理.</summary>
	private void Func_FadeWaitInit()
	{
		// The shot and the player jump straight to the Upper-field start point when this state
		// begins.
		ScreenPosition = TargetRGStartPosition;
		BattlePlayerObject.ScreenPosition = ScreenPosition;
		BattlePlayerObject.ZOffset = ZOffset;
		BattlePlayerObject.PainFrame = 10f;
	}

	/// <summary>Rパーツの位置でフェードするのを待つステート.</summary>
	private void Func_FadeWait()
	{
		BattlePlayerObject.PainFrame = 10f;
		
		// This homes toward the Upper goal at the fixed bind speed and turn limit; arrival is a
		// distance under one step of 9.
		float nowLength = CalcTargetVector( TargetRGPosition, cBindMoveAngle );
		
		//ターゲット地点に着いたら終了.
		if( nowLength < cBindMoveSpeed )
		{
			// Only now can the shot be hit and targeted, so the player can break free by damaging
			// it.
			DeleteFlag( eFlag.IGNORE );
			DeleteFlag( eFlag.TARGET_OFF );

			//最後に位置補正.
			ScreenPosition = TargetRGPosition;
			BattlePlayerObject.ScreenPosition = ScreenPosition;
			BattlePlayerObject.PainFrame = 0f;
			BattlePlayerObject.Gravity = 0f;
			// PainFrame goes back to 0 while IsBind stays true, so the player is held in place for
			// Stay.
			BattlePlayerObject.IsBind = true;
			FloatZOffset = 0f;

			State.SetState( "Stay" );
		}
		else
		{
			ScreenPosition += MoveVector * cBindMoveSpeed * Time.deltaTime * 60f;
		}
		
		// The player is placed on the shot every frame of this state, including the arrival frame.
		BattlePlayerObject.ScreenPosition = ScreenPosition;
		BattlePlayerObject.ZOffset = ZOffset;
		BattlePlayerObject.Gravity = 0f;
	}

	/// <summary>停滞状態で振動しながらプレイヤーを束縛し続けるステート.</summary>
	private void Func_Stay() {
		//少し撓む処理.
		float subZOffset = 24f + ( ( float )Mathf.Sin( State.Timer ) * 18f );

		// FloatZOffset eases toward a target that swings between 6 and 42 with State.Timer,
		// closing its gap at a rate of 1 per second; for example from 0 toward 24 at 1/60 s per
		// frame it rises by 0.4.
		subZOffset -= FloatZOffset;
		FloatZOffset += subZOffset * Time.deltaTime;

		BattlePlayerObject.ScreenPosition = ScreenPosition;
		// The bob height lifts the player, and UpdatePosition also lifts the shot's drawing by it.
		BattlePlayerObject.ZOffset = ZOffset + FloatZOffset;
		BattlePlayerObject.Gravity = 0f;
		BattleCameraObject.AimCamera( BattlePlayerObject.ScreenPosition );
	}

	/// <summary>消滅の初期化処理.</summary>
	private void Func_DeadInit()
	{
		//ダメージを受けたら破裂する.
		BindEffect.PlayAnimation( ( int )eAnimID.Burst );


		// ReviseMove is restored only when a bind actually happened.
		if( IsHit )
		{
			//簡易移動補正を解除.
			BattlePlayerObject.ReviseMove = BattlePlayerObject.PrevReviseMove;
		}

		//効果音.
		BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_B011_kousoku_dan02, transform.localPosition );

		// The player is released as soon as the burst starts, while the animation is still
		// playing.
		BattlePlayerObject.IsBind = false;
		Scale = new Vector2( 1f, 1f );
	}

	/// <summary>破裂後、エフェクト終了待ちのステート.</summary>
	private void Func_Dead()
	{
		//アニメーションの更新終了待ち.
		if( !BindEffect.IsAnimating() )
		{
			//一応アニメ終了で終了ステートに移行.
			BindEffect.Hide( true );
			// Setting this makes the next Update call FinishBindEffect, which destroys the object.
			IsBindFinish = true;
		}
	}

	#endregion

	/// <summary>MoveVectorで指定された座標となす角を指定角度以内に収める.</summary>
	/// <param name="inTargetPosition">指定座標.</param>
	/// <param name="inAngle">角度.</param>
	/// <returns>指定座標までの距離.</returns>
	private float CalcTargetVector( Vector2 inTargetPosition, float inAngle )
	{
		// The distance is measured before the direction is normalized and is the value returned.
		Vector2 vec = inTargetPosition - ScreenPosition;
		float length = vec.magnitude;

		vec.Normalize();

		// On the first call MoveVector is zero, so the shot takes the exact direction to the
		// target. After that, the angle between the current motion and the target direction is
		// capped at inAngle, and that capped angle is passed with the target direction to
		// Utility.Vector2AddRotate.
		if( MoveVector != Vector2.zero )
		{
			//MoveVectorとmovableの方向なす角を計算.
			float over = Vector2.Angle( MoveVector, vec );
			
			//maxAngleに収める.
			if( over > inAngle ) {
				over = inAngle;
			}
			else if( over > ( 360f - inAngle ) ) {
				over = 360f - inAngle;
			}

			//MoveVectorの方向に調整したベクトルに収める。
			vec = Utility.Vector2AddRotate( vec, over );
		}

		// The result is stored for the caller's step, which multiplies it by a speed.
		MoveVector = vec;

		return length;
	}

	public override void Update()
	{
		// During hit stop or pause nothing moves, and no timer or state advances.
		if( IsHitStop || BattleManagerObject.IsPause )
		{
			return;
		}

		//終了フラグも立っていたらここで終了してスキップ。
		if( IsBindFinish || BattleManagerObject.IsSpecial() || ParentEnemy.IsEffectOff() || ParentEnemy.IsRelease )
		{
			// Being finished, a special sequence, the parent's effects being off, or the parent
			// being released all tear the shot down at once.
			FinishBindEffect();
			return;
		}

		//リクエスト処理.
		eRequestType request = GetRequest();

		switch( request )
		{
		// A forced removal resets the dodge count, so the next shot starts slow again.
		case eRequestType.DEAD:		//強制消失.
			
			//束縛回避数を0に.
			ParentEnemy.BindAvoidCount = 0;

			State.SetState( "Dead" );
			break;
		}

		//バーストだったら強制で終了
		if( State.GetStateName() != "Dead" && ParentEnemy.BindShotState == BOSS05.eBindShotState.Burst )
		{
			//束縛回避数を0に.
			ParentEnemy.BindAvoidCount = 0;

			// The parent's Burst state forces the burst once; the name check keeps Dead from being
			// set again on later frames.
			State.SetState( "Dead" );
		}

		//ステート更新.
		State.Update();
		
		//ステータス更新.
		UpdateStatus();
		
		//座標更新.
		UpdatePosition();
		// Draw runs after the position update, so the sprite uses this frame's transform.
		UpdateDraw();
	}

	/// <summary>座標更新.</summary>
	private void UpdatePosition()
	{
		//当たり判定を更新.
		CollisionInfo.UpdateCollisoin( ScreenPosition, ZOffset );

		//表示優先度の更新。
		Priority = BattleObject.CalcDrawPriority( ScreenPosition ) - 0.00001f;
		
		Vector2 draw = ScreenPosition;
		
		// The shot is drawn 80 above its ground point, plus its height and any bob.
		draw.y -= ZOffset + FloatZOffset + 80f;
		
		// DrawPosition keeps the lifted point, while collision uses the unlifted ScreenPosition
		// and ZOffset.
		DrawPosition = draw;

		//スクリーン座標を実空間に反映.
		transform.position = CalcCamera.ScreenToGlobal( draw, Priority );
	}

	/// <summary>描画更新.</summary>
	private void UpdateDraw()
	{
		// The squash runs first so this frame's Scale reaches the sprite below.
		UpdateDamageScale();

		// The sprite follows the object's transform and is drawn 1.5 times the Scale value.
		BindEffect.transform.position = transform.position;
		//少し拡大させる.
		BindEffect.transform.localScale = new Vector3( 1.5f * Scale.x, 1.5f * Scale.y, 1f );

		//ダメージを受けていたら白フラッシュ.
		if( IsFlag( eFlag.DMG_FLASH ) )
		{
			//ダメージフラグを削除.
			DeleteFlag( eFlag.DMG_FLASH );
			
			//白点滅.
			SetFlashSprite( 0.2f );
            // A new squash starts only from the idle state, so hits during one do not restart it.
            if( DamageScaleState == 0 )
            {
                DamageScaleState = 1;
            }
		}

		//フラッシュスプライトの更新.
		UpdateFlashSprite();
	}

    /// <summary>Monster基本クラスのUpdateDrawにある描画関数の交換関数を行う。</summary>
    /// <param name="inPlayer">交換関数先の対象となるBattlePlayerクラス</param>
    public void UpdateDrawSetDelegateFunc( BattlePlayer inPlayer ) {
        // The player's NekuSprite keeps its own depth while being placed at the shot's screen
        // point lifted by ZOffset.
        float z = inPlayer.NekuSprite.Position.z;
        Vector2 screenPos = ScreenPosition;
        
        screenPos.y -= ZOffset;
        
        inPlayer.NekuSprite.Position = CalcCamera.ScreenToGlobal( screenPos, z );
    }


	/// <summary>ダメージを受けた際の挙動.</summary>
	private void UpdateDamageScale()
	{
		// Runs a hit squash as a chain: 1 resets the timer, 2 to 4 blend Scale through three
		// shapes, and 5 waits with Scale back at 1 before returning to 0.
		switch( DamageScaleState )
		{
		case 1:
			DamageScaleFrame = 0f;
			DamageScaleState = 2;
			break;
		case 2:
			// Scale goes from (1,1) to (1.5,0.8) over 0.1 seconds; at 0.05 seconds it is
			// (1.25,0.9).
			float endTime = 0.1f;	
			DamageScaleFrame += Time.deltaTime;
			
			Scale = Vector2.Lerp( new Vector2( 1f, 1f ), new Vector2( 1.5f, 0.8f ), DamageScaleFrame / endTime );
			
			//経過時間.
			if( DamageScaleFrame >= endTime )
			{
				DamageScaleFrame = 0f;
				DamageScaleState = 3;
			}
			break;
		case 3:	
			// Next it stretches the other way, from (1.5,0.8) to (0.8,1.5), over about 0.067
			// seconds.
			float endTime2 = 0.06666667f;	
			DamageScaleFrame += Time.deltaTime;
			
			Scale = Vector2.Lerp( new Vector2( 1.5f, 0.8f ), new Vector2( 0.8f, 1.5f ), DamageScaleFrame / endTime2 );
			
			//経過時間.
			if( DamageScaleFrame >= endTime2 )
			{
				DamageScaleFrame = 0f;
				DamageScaleState = 4;
			}
			break;
		case 4:
			// Finally it settles back to (1,1) over about 0.033 seconds.
			float endTime3 = 0.033333335f;	
			DamageScaleFrame += Time.deltaTime;
			
			Scale = Vector2.Lerp( new Vector2( 0.8f, 1.5f ), new Vector2( 1f, 1f ), DamageScaleFrame / endTime3 );
			
			//経過時間.
			if( DamageScaleFrame >= endTime3 )
			{
				// The timer is not cleared here, so state 5 only waits out what remains up to
				// about 0.067 seconds in total.
				DamageScaleState = 5;
			}
			break;
		case 5:
			float endTime4 = 0.06666667f;	
			DamageScaleFrame += Time.deltaTime;

			if( DamageScaleFrame >= endTime4 )
			{
				DamageScaleState = 0;
			}
			break;
		}
	}
	
	/// <summary>束縛オブジェクトを消す処理.</summary>
	private void FinishBindEffect()
	{
		// Clearing the parent's state first lets the boss start another shot.
		ParentEnemy.BindShotState = BOSS05.eBindShotState.None;
		
		BattleManagerObject.CollisionManager.RemoveCollisionItem( CollisionInfo );

		//簡易移動補正が切れていなかったら戻しておく。
		if( BattlePlayerObject.ReviseMove == 0 ) {
			// ReviseMove is restored only while it is still zero.
			BattlePlayerObject.ReviseMove = BattlePlayerObject.PrevReviseMove;
		}

		//個人管理束縛フラグをfalse.
		BattlePlayerObject.IsBind = false;

		//プレイヤーの束縛フラグをfalse.
		BattlePlayerObject.Boss05BindDirect( false );

		//エフェクトの削除.
		BattleManager.RemoveEnemy( this );
		
		// The pooled sprite is reset and returned only while the parent still exists.
		if( !ParentEnemy.IsRelease )
		{
			//スケールを元に戻す。
			BindEffect.transform.localScale = new Vector3( 1.5f, 1.5f, 1f );
			ResetFlashSprite();
			ParentEnemy.ReturnEffect( BindEffect );
		}

		// References are cleared before Destroy so the parent and the sprite are not kept alive
		// through this object.
		ParentEnemy = null;
		ReferenceSprite = null;
		TempMaterial = null;

		Destroy( this.gameObject );
	}

	/// <summary>実体生成後のパラメーターセット.</summary>
	/// <param name="inParentEnemy">親のボス敵.</param>
	/// <param name="inParamID">モンスターパラメーター番号.</param>
	public void CreateEnemyParam( BOSS05 inParentEnemy, int inParamID )
	{
		mParam = MonsterManager.Instance.Param[ inParamID ];
		// DoStart reads ParentEnemy, so this must run before DoStart.
		ParentEnemy = inParentEnemy;
	}

	/// <summary>エントリーポイント</summary>
	public static Boss05BindEffect EntryBindEffect( BOSS05 inParentEnemy, Vector2 inScreenPosition, float inZOffset )
	{
		GameObject createObject = new GameObject( "Boss05BindEffect" );

		// AddComponent creates the behaviour; its setup in DoStart runs later, after the fields
		// below are filled.
		Boss05BindEffect effect = createObject.AddComponent< Boss05BindEffect >();
		
		//モンスターのデータは154番を参照する.
		effect.CreateEnemyParam( inParentEnemy, 154 );
		
		//ステージのフィールド情報読み込んで描画.
		effect.ScreenPosition = inScreenPosition;
		// BaseZOffset and ZOffset both start at the height passed in.
		effect.BaseZOffset = effect.ZOffset = inZOffset;

		return effect;
	}
}
