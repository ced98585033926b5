/*
 * A bat variant of the beat partner that, only in the BOS_00_01 enemy set, moves between an under
 * field and an upper field. Func_Move watches for the partner's field-change signal and either
 * rises out through FieldChangeUpper or leaves through FrameOut. SetUpperState drops the bat back
 * in through UpperFrameIn until it lands and resumes Move. A static Instanse points to the live
 * object, from construction until ReleaseTexture.
 */
using UnityEngine;
using mm;
using m2d;

public class PsychicsBeatBat : PsychicsBeat
{
	/// <summary>
	/// コンストラクタ.
	/// </summary>
	public PsychicsBeatBat( BattleBadge inParentBadge ) : base( inParentBadge )
	{
		Instanse = this;
		BattleFieldBatObject = BattleField.GetBattleField as BattleFieldBat;
		State.Add( new StateFuncs.StateFuncBase( "FieldChangeUpper", Func_FieldChangeUpper, Func_FieldChangeUpperInit ) );
		State.Add( new StateFuncs.StateFuncBase( "UpperFrameIn", Func_UpperFrameIn ) );
	}

	/// <summary>
    /// インスタンス.
	/// </summary>
	public static PsychicsBeatBat Instanse
	{
		get;
		private set;
	}

	/// <summary>
	/// バトルフィールドのクラスのインスタンス.
	/// </summary>
	private BattleFieldBat BattleFieldBatObject
	{
		get;
		set;
	}

	private bool IsRequestDamage
	{
		get;
		set;
	}

	private int DamageBaseAnimID
	{
		get;
		set;
	}

	private Vector2 InertiaVector
	{
		get;
		set;
	}

	public override void ReleaseTexture()
	{
		base.ReleaseTexture();

		Instanse = null;
	}

	protected override void Func_Move()
	{
		// Outside this enemy set the bat only uses the base movement.
		if( BattleManagerObject.Param.CurrentEnemySetID == EMonsterSet.BOS_00_01 )
		{
			if( BattleFieldBatObject.IsUnderField == true )
			{
				if( BattleManagerObject.IsSpecial() == false
					&& BattleFieldBatObject.IsPartnerFieldChange() == true
					&& BattleManagerObject.IsSetBattleEndResult() == false )
				{
					State.SetState( "FieldChangeUpper" );
					return;
				}
			}
			else
			{
				if( BattleManagerObject.IsSpecial() == false
					&& ( CameraFade.Instance.IsFade() == false && BattleFieldBatObject.IsPartnerFieldChange() == true ) )
				{
					State.SetState( "FrameOut" );
					return;
				}
				else
				{
					// When no field change is pending on the upper field, movement runs with
					// MoveFrame fixed at 4.
					MoveFrame = 4f;
				}
			}
		}

		base.Func_Move();
	}

	private void Func_FieldChangeUpperInit()
	{
		BeatSprite.PlayAnimation( (int)eAnim.PC1_R_bat_beat_loop2, true );
		// FORBID_CUTIN set here stays until UpperFrameIn lands and clears it.
		Gravity = BattleObject.SetCountGravity( 46, cGravityCofDefault );
		GravityCof = cGravityCofDefault;
		Phase = 0;

		BattleManagerObject.SetFlag( BattleManager.eFlag.FORBID_CUTIN );

		StopMoveSE();
	}

	private void Func_FieldChangeUpper()
	{
		switch( Phase )
		{
		case 0:
			if( BeatSprite.IsAnimating() == false )
			{
				BeatSprite.PlayAnimation( (int)eAnim.PC1_R_bat_eless, true );
			}

			// Gravity is never updated in this state, so the bat rises at a constant rate until it
			// leaves the screen.
			ZOffset -= Gravity * 60f * Time.deltaTime;

			// If the battle result is decided during the climb, the camera is released and the bat
			// goes back to Move instead of changing worlds.
			if( BattleManager.GetBattleManager.IsSetBattleEndResult() == true )
			{
				BattleCameraObject.IsSetPriority = false;
				State.SetState( "Move" );
			}
			else if( BattleFieldBatObject.IsScreenOver( DrawPosition, 0f, 0f ) == true )
			{
				PlayerObject.SetFlag( BattleObject.eFlag.IGNORE );

				// Phase 1 does nothing and just waits, so this world change runs once.
				BattleFieldBatObject.SetChangeWorld();

				Phase = 1;
			}
			else
			{
				BattleCameraObject.IsSetPriority = false;
				BattleCameraObject.AimCamera( DrawPosition );
				BattleCameraObject.IsSetPriority = true;
			}
			break;

		case 1:
			break;
		}
	}

	private void Func_UpperFrameIn()
	{
		switch( Phase )
		{
		case 0:
			PhaseTimer += Time.deltaTime;
			if( PhaseTimer > 0.3f )
			{
				BeatSprite.PlayAnimation( (int)eAnim.PC1_R_bat_in );
				Phase = 1;
			}
			break;

		case 1:
			UpperFrameInUpdatePhysics();

			if( BeatSprite.IsAnimating() == false )
			{
				BeatSprite.PlayAnimation( (int)eAnim.PC1_R_bat_beat_loop2 );
			}

			// Once Gravity reaches 0 or more the bat is at the top of its arc, so the shadow
			// returns and physics with landing takes over.
			if( Gravity >= 0f )
			{
				Shadow.SetShow( true );
				Phase = 2;
			}
			break;

		case 2:
			UpdatePhysics();

			if( ZOffset <= 0f )
			{
				BattleManagerObject.DeleteFlag( BattleManager.eFlag.FORBID_CUTIN );

				State.SetState( "Move" );
				IsBatUpper = true;
			}
			break;
		}
	}

	public void SetUpperState()
	{
		// A negative ZOffset places the bat below the floor, with its shadow hidden, so it can
		// climb in from beneath.
		ZOffset = -340;
		Shadow.SetShow( false );

		Gravity = BattleObject.SetCountGravity( 46, cGravityCofDefault );
		GravityCof = cGravityCofDefault;

		ScreenPosition = new Vector2( 480f, 320f );
		UpdatePosition();

		MoveTargetPosition = ScreenPosition;

		Phase = 0;
		PhaseTimer = 0f;

		State.SetState( "UpperFrameIn" );
	}

	private void UpperFrameInUpdatePhysics()
	{
		// Gravity grows only while ZOffset is above 0 and there is no clamp at 0, so from -340 the
		// bat moves at a steady rate until it rises past the floor.
		ZOffset -= Gravity * 60f * Time.deltaTime;

		if( ZOffset > 0f )
		{
			Gravity += GravityCof * 60f * Time.deltaTime;
			if( Gravity > BattleObject.cObjectGravityMax )
			{
				Gravity = BattleObject.cObjectGravityMax;
			}
		}
	}

	public override void DoFinishTask()
	{
		base.DoFinishTask();

		// Leaving the task on the upper field switches the world back, unless the battle result
		// has already been decided.
		if( BattleManagerObject.Param.CurrentEnemySetID == EMonsterSet.BOS_00_01
			&& BattleFieldBatObject.IsUnderField == false
			&& BattleManagerObject.IsSetBattleEndResult() == false )
		{
			BattleFieldBatObject.SetChangeWorld();
		}
	}

	public override void SetSpecial( bool inIsSpecial )
	{
		base.DoSetSpecial( inIsSpecial );

		// Outside BOS_00_01, on the under field, or when the task has not been added, only the
		// base special handling runs.
		if( BattleManagerObject.Param.CurrentEnemySetID != EMonsterSet.BOS_00_01 ||
			BattleFieldBatObject.IsUnderField == true ||
			IsAddTaskManager == false )
		{
			return;
		}

		if( inIsSpecial == true )
		{
			ZOffset = 0f;
			BeatSprite.PlayAnimation( (int)eAnim.PC1_R_bat_beat_start );
			BeatSprite.Hide( true );
			// A null state stops all state functions while the special runs; turning the special
			// off resumes Move with MoveState 2.
			State.SetState( null );
			StopMoveSE();
		}
		else
		{
			BeatSprite.Hide( false );
			State.SetState( "Move" );
			MoveState = 2;
		}
	}
}
