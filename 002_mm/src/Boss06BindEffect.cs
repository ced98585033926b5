/*
 * Runs a homing bind shot for the BOSS06 boss. EntryBindEffect builds a GameObject, adds this
 * component and sets its start position, height and heading. DoStart then registers it as an
 * enemy, rents a sprite from the parent and starts the state machine Move → Bind → FadeWait →
 * FadeStay → BindMove → Stay → Dead. Along the way the static BOSS06.BindShotState is set to
 * Exist, Bind and Stay, and outside code can force Dead by setting it to Burst. Once Dead has
 * finished its animation, the next Update calls FinishBindEffect. It resets the shared state,
 * gives the player back ReviseMove, returns the sprite and destroys the object.
 */
using UnityEngine;
using System;
using elledex;

public class Boss06BindEffect : BattleMonster
{
	public override void DoStart()
	{
		BattleManager.AddEnemy( this );

		SetInitParam();

		Type = eBattleObjectType.ENEMY;
		Dir  = eBattleObjectDir.LEFT;

		mSyncFrame = 0.0f;

		// The collision is registered but disabled. UpdatePosition still moves it every frame, and
		// FinishBindEffect unregisters it.
		CollisionInfo = BattleManagerObject.CollisionManager.EntryCollision( BattleCollision.eCollisionType.ENEMY, Height, Thick );
		CollisionInfo.DisableCollision();
		
		// These flags stay set until Func_FadeStay deletes them, just before the player is carried
		// in BindMove.
		SetFlag( BattleObject.eFlag.IGNORE );
		SetFlag( BattleObject.eFlag.TARGET_OFF );
		
		BOSS06.BindShotState = BOSS06.eBindShotState.Exist;
		IsBindFinish  = false;
		// ExistFrame counts down in seconds, because Func_Move subtracts Time.deltaTime. The shot
		// homes for 3 seconds and then bursts if it has not caught the player.
		ExistFrame    = cExistSetFrame;
		BindAttack    = new BattleObject.AttackParam();
		MoveVector    = Vector2.zero;
		Scale         = new Vector2( 1.0f, 1.0f );
		DamageScaleState = 0;
		FloatZOffset = 0.0f;

		Rect Screen = BattleField.GetBattleField.GetScreenRect();
		TargetBitePosition      = new Vector2( Screen.xMin + Screen.width / 2.0f, Screen.yMin + Screen.height / 2.0f + 288.0f );
		// This is the screen centre moved 384 units in y. Func_BindMove carries the captured
		// player to this point.
		TargetSwordBombPosition = new Vector2( Screen.xMin + Screen.width / 2.0f, Screen.yMin + Screen.height / 2.0f + 384.0f );

		BattlePlayerObject      = BattlePlayer.GetBattlePlayer;
		BattleCameraObject      = BattleCamera.GetBattleCamera;
		// The cast throws InvalidCastException unless the current field is a BattleFieldDragon.
		BattleFieldDragonObject = (BattleFieldDragon)BattleField.GetBattleField;
		
		// ParentEnemy must already be set by CreateEnemyParam. FinishBindEffect returns the sprite
		// unless the parent has been released.
		BindEffect = ParentEnemy.RentEffect();
		BindEffect.PlayAnimation( (int)eAnimID.Move, true );
		SetReferenceSprite( BindEffect );
		
		// Positioning and drawing before SetShow keeps the first visible frame from appearing at a
		// stale transform.
		UpdatePosition();
		UpdateDraw();
		BindEffect.SetShow( true );
		
		State.Add( new StateFuncs.StateFuncBase( "Move",     Func_Move,     null ) );
		State.Add( new StateFuncs.StateFuncBase( "Bind",     Func_Bind,     null ) );
		State.Add( new StateFuncs.StateFuncBase( "BindMove", Func_BindMove, null ) );
		State.Add( new StateFuncs.StateFuncBase( "FadeWait", Func_FadeWait, null ) );
		State.Add( new StateFuncs.StateFuncBase( "FadeStay", Func_FadeStay, null ) );
		State.Add( new StateFuncs.StateFuncBase( "Stay",     Func_Stay,     null ) );
		
		// Dead is the only state with an init function, so Func_DeadInit runs once on each entry
		// into Dead.
		State.Add( new StateFuncs.StateFuncBase( "Dead",     Func_Dead, Func_DeadInit ) );
		State.SetState( "Move" );
	}
	
	private BOSS06                      ParentEnemy              { set; get; }
	private BattlePlayer                BattlePlayerObject       { set; get; }
	private BattleCamera                BattleCameraObject       { set; get; }
	private BattleObject.AttackParam    BindAttack               { set; get; }
	private BattleFieldDragon           BattleFieldDragonObject  { set; get; }
	private AnimSprite                  BindEffect               { set; get; }
	
	private bool    IsBindFinish        { set; get; }
	private Vector2 PlayerStartPosition { set; get; }
	private float   PlayerStartZOffset  { set; get; }
	/// <summary>
	/// This is the bobbing height used in Stay. UpdatePosition adds it to the draw offset and
	/// Func_Stay adds it to the player's ZOffset.
	/// </summary>
	private float   FloatZOffset        { set; get; }
	private Vector2 Scale               { set; get; }
	private int     DamageScaleState    { set; get; }
	private float   DamageScaleFrame    { set; get; }
	private float   ExistFrame          { set; get; }
	/// <summary>
	/// Holds the player's ReviseMove from the moment of capture. Every restore path writes it back
	/// only while the player's value is still 0.
	/// </summary>
	private int     PrevReviseMove      { set; get; }
	
	/// <summary>
	/// This is the heading rotation used on the first steering call, while MoveVector is still
	/// zero. EntryBindEffect stores the given angle plus 180.
	/// </summary>
	public float    StartAngle          { set; get; }

	private Vector2 MoveVector              { set; get; }
	private Vector2 TargetBitePosition      { set; get; }
	private Vector2 TargetSwordBombPosition { set; get; }

	
	private const float cExistSetFrame   = 3.0f;
	private const float cStaySetFrame    = 8.0f;
	private const float cHomingAngle     = 2.8125f;
	private const float cBindMoveAngle   = 11.25f;
	private const float cHomingSpeed     = 9.0f;
	private const float cBindMoveSpeed   = 0.75f;
	/// <summary>
	/// Scale grows by 1/32 per 60 fps frame, so going from 1 to 2 in Func_Bind takes 32 frames,
	/// about 0.53 seconds.
	/// </summary>
	private const float cBindScaleAdd    = 0.5f / 16.0f;
	/// <summary>
	/// FinishBindEffect sets BOSS06.BindWaitFrame to a random value from 10 to 20 built from these
	/// two constants.
	/// </summary>
	private const float cBindWaitFrameMin  = 10.0f;
	private const float cBindWaitFrameRand = 10.0f;
	
	private void Func_Move()
	{
		// Steering turns at most cHomingAngle per call. Movement is 9 units per 60 fps frame,
		// scaled by frame time.
		CalcTargetVector( BattlePlayerObject.ScreenPosition, cHomingAngle );
		ScreenPosition += MoveVector * cHomingSpeed * Time.deltaTime * 60.0f;

		ExistFrame -= Time.deltaTime;
		if( ExistFrame <= 0.0f )
		{
			State.SetState( "Dead" );
		}
		else if( BattlePlayerObject.ReviseMove != 0 )
		{
			BattleDamage.eResult resultVal = BattleDamage.LocateDamage( BattleDamage.eDamageSrc.ENEMY, DamageParam.eDamageID.BOSS06_UG_BIND, BindAttack, ScreenPosition, ZOffset );
			if( resultVal != BattleDamage.eResult.NONE )
			{
				BOSS06.BindShotState = BOSS06.eBindShotState.Bind;
				State.SetState( "Bind" );
				
				// ReviseMove is saved before it is zeroed so Func_DeadInit, SpecialObject or
				// FinishBindEffect can give it back.
				PrevReviseMove = BattlePlayerObject.ReviseMove;
				BattlePlayerObject.ReviseMove = 0;
				BattlePlayerObject.PainFrame = 10.0f;
				PlayerStartPosition = BattlePlayerObject.ScreenPosition;
				PlayerStartZOffset  = BattlePlayerObject.ZOffset;
				BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_B011_kousoku_dan03, transform.localPosition );
			}
		}
	}
	
	private void Func_Bind()
	{
		// Progress reaches 1 after 16/60 seconds. Vector2.Lerp clamps it, so after that the player
		// stays at the shot until the scale loop ends.
		float progress = State.Timer / ( 16.0f / 60.0f );
		BattlePlayerObject.ScreenPosition = Vector2.Lerp( PlayerStartPosition, ScreenPosition, progress );
		BattlePlayerObject.ZOffset        = Utility.Smooth( ZOffset, PlayerStartZOffset, progress );
		BattlePlayerObject.PainFrame      = 10.0f;
		BattlePlayerObject.Gravity        = 0.0f;
		BattleCameraObject.AimCamera( BattlePlayerObject.ScreenPosition );
		
		float val = Scale.x;
		val += Time.deltaTime * 60.0f * cBindScaleAdd;
		// When scale reaches 2 it snaps back to 1, the Bind animation plays and the state moves
		// on. The player is already in place by then, at 16 of the 32 frames.
		if( val >= 2.0f )
		{
			val = 1.0f;
			BindEffect.PlayAnimation( (int)eAnimID.Bind );
			BattleFieldDragonObject.SetSwordBomb( false );
			State.SetState( "FadeWait" );
		}
		
		Scale = new Vector2( val, val );
	}
	
	private void Func_FadeWait()
	{
		BattlePlayerObject.PainFrame = 10.0f;
		BattlePlayerObject.Gravity   = 0.0f;
		
		// The effect is hidden while waiting until the dragon field reports Under.
		if( BattleFieldDragonObject.FieldID == BattleFieldCobra.eCobraFieldID.Under )
		{
			BindEffect.Hide( true );
			State.SetState( "FadeStay" );
		}
	}
	
	private void Func_FadeStay()
	{
		BattlePlayerObject.PainFrame = 10.0f;
		BattlePlayerObject.Gravity   = 0.0f;
		
		// This tests the same condition as Func_FadeWait, so it normally passes on the next
		// update. It then re-shows the effect, sets IsBind and starts carrying the player.
		if( BattleFieldDragonObject.FieldID == BattleFieldCobra.eCobraFieldID.Under )
		{
			BattlePlayerObject.PainFrame = 0.0f;
			BattlePlayerObject.IsBind    = true;
			
			BindEffect.Hide( false );
			DeleteFlag( BattleObject.eFlag.IGNORE );
			DeleteFlag( BattleObject.eFlag.TARGET_OFF );
			State.SetState( "BindMove" );
		}
	}
	
	private void Func_BindMove()
	{
		float len = CalcTargetVector( TargetSwordBombPosition, cBindMoveAngle );
		// Once the shot is within one homing step (9 units) it snaps onto the target and switches
		// to Stay.
		if( len < cHomingSpeed )
		{
			ScreenPosition = TargetSwordBombPosition;
			BOSS06.BindShotState = BOSS06.eBindShotState.Stay;
			FloatZOffset = 0.0f;
			State.SetState( "Stay" );
		}
		else
		{
			float speed = cBindMoveSpeed;
			// div is the time left until State.Timer reaches 10 seconds, floored at 0.1 so the
			// division below cannot blow up.
			float div = 10.0f - State.Timer;
			if( div <= 0.0f )
			{
				div = 0.1f;
			}
			// If the shot is too far to arrive in time at the base speed (minus a 50-unit margin),
			// speed is raised to distance/div/60. For example, with Timer 2 and distance 400 the
			// threshold is 45×8−50 = 310, so speed = 400/8/60 ≈ 0.83 per frame.
			if( ( TargetSwordBombPosition - ScreenPosition ).magnitude > ( cBindMoveSpeed * 60.0f * div ) - ( 5.0f * 60.0f / 6.0f ) )
			{
				speed = ( ScreenPosition - TargetSwordBombPosition ).magnitude / div / 60.0f;
			}
			ScreenPosition += MoveVector * speed * Time.deltaTime * 60.0f;
		}
		
		// The player is pinned to the shot every frame, with gravity zeroed and the camera
		// following.
		BattlePlayerObject.ScreenPosition = ScreenPosition;
		BattlePlayerObject.ZOffset        = ZOffset;
		BattlePlayerObject.Gravity        = 0.0f;
		BattleCameraObject.AimCamera( BattlePlayerObject.ScreenPosition );
	}
	
	private void Func_Stay()
	{
		// The hold lasts 8 seconds of State.Timer, then the shot bursts.
		if( State.Timer >= cStaySetFrame )
		{
			State.SetState( "Dead" );
		}
		else
		{
			// The target height swings between 6 and 42. FloatZOffset closes the gap by a fraction
			// of Time.deltaTime each update, so it lags behind the sine smoothly.
			float val = 24.0f + ( (float)Math.Sin( (double)State.Timer ) * 18.0f );
			val = ( val - FloatZOffset );
			FloatZOffset += val * Time.deltaTime;
			
			BattlePlayerObject.ScreenPosition = ScreenPosition;
			BattlePlayerObject.ZOffset        = ZOffset + FloatZOffset;
			BattlePlayerObject.Gravity        = 0.0f;
			BattleCameraObject.AimCamera( BattlePlayerObject.ScreenPosition );
		}
	}

	private enum eAnimID
	{
		Move  = 17,
		Bind  = 18,
		Burst = 19,
	}
	
	private void Func_DeadInit()
	{
		BindEffect.PlayAnimation( (int)eAnimID.Burst );
		
		// Restoring only when the value is still 0 avoids overwriting a ReviseMove that was set
		// while the player was bound.
		if( BattlePlayerObject.ReviseMove == 0 )
		{
			BattlePlayerObject.ReviseMove = PrevReviseMove;
		}
		BattlePlayerObject.IsBind = false;
		BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_B011_kousoku_dan02, transform.localPosition );
		Scale = new Vector2( 1.0f, 1.0f );
	}
	
	private void Func_Dead()
	{
		// IsBindFinish is set only after the burst animation stops, and the next Update tears the
		// object down.
		if( !BindEffect.IsAnimating() )
		{
			BindEffect.Hide( true );
			IsBindFinish = true;
		}
	}

	private float CalcTargetVector( Vector2 inTargetPosition, float inAngle )
	{
		// The distance is taken before normalising, and callers use it for arrival checks.
		Vector2 vector = inTargetPosition - ScreenPosition;
		float length = vector.magnitude;
		vector.Normalize();
		
		if( MoveVector != Vector2.zero )
		{
			// Vector2.Angle gives the unsigned angle in degrees, 0 to 180, between the current
			// heading and the target direction. It is capped at inAngle before the rotation is
			// applied.
			float angle = Vector2.Angle( MoveVector, vector );
			if( angle > inAngle )
			{
				angle = inAngle;
			}
			else if( angle > 360.0f - inAngle )
			{
				angle = 360.0f - inAngle;
			}
			vector = Utility.Vector2AddRotate( vector, angle );
		}
		else
		{
			vector = Utility.Vector2AddRotate( vector, StartAngle );
		}
		MoveVector = vector;
		
		return length;
	}
	
	/// <summary>
	/// Releases the player straight away and marks the shot finished, so the next Update calls
	/// FinishBindEffect.
	/// </summary>
	public override void SpecialObject( bool inIsSpecial )
	{
		if( BattlePlayerObject.ReviseMove == 0 )
		{
			BattlePlayerObject.ReviseMove = PrevReviseMove;
		}
		BattlePlayerObject.IsBind    = false;
		BattlePlayerObject.PainFrame = 0.0f;
		IsBindFinish = true;
		
		base.SpecialObject( inIsSpecial );
	}
	
	public override void Update()
	{
		// Teardown is checked before the pause and hit-stop checks, so it runs even while the game
		// is paused.
		if( IsBindFinish )
		{
			FinishBindEffect();
			return;
		}
		
		if( IsHitStop || BattleManagerObject.IsPause || ParentEnemy.IsEffectOff() )
		{
			return;
		}
		
		BattleObject.eRequestType request = GetRequest();
		switch( request )
		{
		case eRequestType.DEAD:              State.SetState( "Dead" );        break;
		}
		
		// A Burst state set from outside forces Dead once. The name check keeps Dead from being
		// re-entered every frame.
		if( State.GetStateName() != "Dead" && BOSS06.BindShotState == BOSS06.eBindShotState.Burst )
		{
			State.SetState( "Dead" );
		}
		
		State.Update();
		UpdateStatus();
		UpdatePosition();
		UpdateDraw();
	}

	private void UpdatePosition()
	{
		CollisionInfo.UpdateCollisoin( ScreenPosition, ZOffset );
		
		// Priority is offset slightly from the value for this screen position, so the effect does
		// not tie with objects at the same spot.
		Priority = BattleObject.CalcDrawPriority( ScreenPosition ) - 0.00001f;
		Vector2 drawPosition = ScreenPosition;
		// The sprite is drawn raised by its height, the Stay bob and a fixed 80 units.
		drawPosition.y -= ( ZOffset + FloatZOffset + 80.0f );
		DrawPosition = drawPosition;
		transform.position = CalcCamera.ScreenToGlobal( drawPosition, Priority );
	}
	
	/// <summary>
	/// Plays a squash-and-stretch after a hit. Step 1 is requested by UpdateDraw, steps 2 to 4 lerp
	/// the scale (Lerp clamps t) and step 5 waits before returning to 0. Step 4 does not reset
	/// DamageScaleFrame, so step 5 keeps counting from where step 4 stopped.
	/// </summary>
	private void UpdateDamageScale()
	{
		switch( DamageScaleState )
		{
		case 1:
			DamageScaleFrame = 0;
			DamageScaleState = 2;
			break;
			
		case 2:
			{
				const float scaleFullSetTime = 6.0f / 60.0f;
				DamageScaleFrame += Time.deltaTime;
				Scale = Vector2.Lerp( new Vector2( 1.0f, 1.0f ), new Vector2( 1.5f, 0.8f ), DamageScaleFrame / scaleFullSetTime );
				if( DamageScaleFrame >= scaleFullSetTime )
				{
					DamageScaleFrame = 0;
					DamageScaleState = 3;
				}
			}
			break;
			
		case 3:
			{
				const float scaleFullSetTime = 4.0f / 60.0f;
				DamageScaleFrame += Time.deltaTime;
				Scale = Vector2.Lerp( new Vector2( 1.5f, 0.8f ), new Vector2( 0.8f, 1.5f ), DamageScaleFrame / scaleFullSetTime );
				if( DamageScaleFrame >= scaleFullSetTime )
				{
					DamageScaleFrame = 0;
					DamageScaleState = 4;
				}
			}
			break;
			
		case 4:
			{
				const float scaleFullSetTime = 2.0f / 60.0f;
				DamageScaleFrame += Time.deltaTime;
				Scale = Vector2.Lerp( new Vector2( 0.8f, 1.5f ), new Vector2( 1.0f, 1.0f ), DamageScaleFrame / scaleFullSetTime );
				if( DamageScaleFrame >= scaleFullSetTime )
				{
					DamageScaleState = 5;
				}
			}
			break;
		
		case 5:
			{
				const float scaleFullSetTime = 4.0f / 60.0f;
				DamageScaleFrame += Time.deltaTime;
				if( DamageScaleFrame >= scaleFullSetTime )
				{
					DamageScaleState = 0;
				}
			}
			break;
		}
	}

	private void UpdateDraw()
	{
		UpdateDamageScale();
		Vector3 pos = transform.position;
		pos.z = Priority;
		BindEffect.transform.position   = pos;
		BindEffect.transform.localScale = new Vector3( 1.5f * Scale.x, 1.5f * Scale.y, 1.0f );
		
		if( IsFlag( BattleObject.eFlag.DMG_FLASH ) )
		{
			DeleteFlag( BattleObject.eFlag.DMG_FLASH );
			SetFlashSprite( 0.2f );
			// A hit only starts the scale sequence when none is running, so repeated hits do not
			// restart it partway.
			if( DamageScaleState == 0 )
			{
				DamageScaleState = 1;
			}
		}
		UpdateFlashSprite();
	}
	
	private void FinishBindEffect()
	{
		// Clearing the shared state and setting a random wait lets a head choose another bind shot
		// once BindWaitFrame reaches 0.
		BOSS06.BindShotState = BOSS06.eBindShotState.None;
		BOSS06.BindWaitFrame = cBindWaitFrameMin + UnityEngine.Random.Range( 0.0f, cBindWaitFrameRand );
		BattleManagerObject.CollisionManager.RemoveCollisionItem( CollisionInfo );
		
		if( BattlePlayerObject.ReviseMove == 0 )
		{
			BattlePlayerObject.ReviseMove = PrevReviseMove;
		}
		BattlePlayerObject.IsBind = false;
		
		BattleManager.RemoveEnemy( this );
		
		// A sprite goes back to the pool with its scale and flash reset, but only while the parent
		// still exists.
		if( !ParentEnemy.IsRelease )
		{
			BindEffect.transform.localScale = new Vector3( 1.5f, 1.5f, 1.0f );
			ResetFlashSprite();
			ParentEnemy.ReturnEffect( BindEffect );
		}
		ReferenceSprite = null;
		BindEffect      = null;
		ParentEnemy     = null;
		
		UnityEngine.Object.Destroy( gameObject );
	}
	
	public void CreateEnemyParam( elledex.BOSS06 inParentEnemy, int inParamID )
	{
		mParam       = MonsterManager.Instance.Param[ inParamID ];
		ParentEnemy  = inParentEnemy;
	}
	
	/// <summary>
	/// The new component gets its parameters and parent before its own start runs, because DoStart
	/// needs ParentEnemy.
	/// </summary>
	public static void EntryBindEffect( elledex.BOSS06 inParentEnemy, Vector2 inScreenPosition, float inZOffset, float inAngle )
	{
		GameObject obj = new GameObject( "Boss06BindEffect" );
		Boss06BindEffect instance = obj.AddComponent<Boss06BindEffect>();
		instance.CreateEnemyParam( inParentEnemy, (int)mm.EMonster.Boss06_BindShot_a );
		
		instance.ScreenPosition = inScreenPosition;
		instance.ZOffset        = inZOffset;
		instance.StartAngle     = inAngle + 180.0f;
	}
}
