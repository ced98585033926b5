using UnityEngine;

/// <summary>
/// Psychic StardustRapier
/// </summary>
public class StardustRapier : SwordBase
{
	/// <summary>
	/// 攻撃判定オフセットX
	/// </summary>
	private const float	cAttackOffsetX			= 180f;

	/// <summary>
	/// 攻撃判定オフセットZ
	/// </summary>
	private const float	cAttackOffsetZ			= 72f;

	/// <summary>
	/// エフェクト数
	/// </summary>
	private const	int		cEffectNum			= 2;

	/// <summary>
	/// リピートキャンセル時間
	/// </summary>
	private const	float	cRepeatSetFrame			= ( 15f/60f );

	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <remarks>
	/// 渡される引数<br/>
	/// inParentBadge：親バッジ<br/>
	/// </remarks>
	public StardustRapier( BattleBadge inParentBadge ) : base("StardustRapier", inParentBadge, cEffectNum)
	{
		PsychicAction	= BattleBadge.eActionType.PSYCHICS_RUSH;
		PlayerObject.BattleTouch.SetTouchEnableCommand( ParentBadge.Slot , BattleTouch.eEtcCommandType.Repeat );
	}
	/// <summary>
	/// 経過時間
	/// </summary>
	/// <value>記録</value>
	private float	RepeatFrame { get; set; }
	/// <summary>
	/// リピート有効フラグ
	/// </summary>
	private bool	IsRepeatActive	{ get; set; }

	/// <summary>
	/// サイキックス起動判定
	/// </summary>
	/// <returns><c>true</c> if this instance is boot psychic the specified inIsBoot; otherwise, <c>false</c>.</returns>
	/// <param name="inIsBoot">If set to <c>true</c> in is boot.</param>
	public override bool GetIsBootPsychic( bool inIsBoot )
	{
		// A repeat tap alone is not enough; the tap must also be on an enemy.
		if( PlayerObject.BattleTouch.TouchCommand != BattleTouch.eTouchCommand.REPEAT )
		{
			// 連打コマンドでないと発動しない。
			return false;
		}

		BattleObject EnemyObject	= PlayerObject.BattleTouch.GetTouchObject( BattleObject.eBattleObjectType.ENEMY );
		if( EnemyObject == null )
		{
			return false;
		}

		if( inIsBoot )
		{
			PlayerObject.Psychics	= this;
			TargetObject	= EnemyObject;
		}
		
		return true;
	}


	public override void UpdateTask()
	{
		if( PlayerObject.GetIsUsePsychics( PsychicsHandle ) == false || PlayerObject.GetIsCancelPsychics() )
		{
			if( PlayerObject.GetIsCancelPsychics() )
			{
				EndEffect();
			}
			RemoveTask();
			return;
		}

		// Stopping the taps, or running out of badge use, clears queued commands and ends the
		// repeating.
		if( PlayerObject.BattleTouch.RepeatFrame <= 0.0f || ParentBadge.UseNow == 0.0f )
		{
			PlayerObject.CommandReserve.ClearCommand();
			IsRepeatActive	= false;
		}

		if( IsRepeatActive == false )
		{
			return;
		}
		
		RepeatFrame	-= Time.deltaTime;
		// A thrust is queued every 15 / 60 s until SwordCombo reaches ComboMax. Then a finishing
		// thrust (type 1) is queued and repeating stops.
		if( RepeatFrame < 0.0f )
		{
			int AttackType	= 0;
			if( SwordCombo < ComboMax )
			{
				AttackType	= 0;
				SwordCombo++;
				RepeatFrame		= cRepeatSetFrame;
			}
			else
			{
				AttackType	= 1;
				IsRepeatActive	= false;
			}
			PlayerObject.CommandReserve.ClearCommand();
			PlayerObject.CommandReserve.EntryCommand( this, TargetObject , AttackType );
		}
	}

	/// <summary>
	/// ヒット判定
	/// </summary>
	public void UpdateAttack()
	{
		bool IsChain	= GetIsComboFinish();
		if( IsChain )
		{
			AttackParam.IsAttackAura	= true;
		}
		else
		{
			AttackParam.IsAttackAura	= false;
		}

		BattleDamage.eResult Result		= ComboAttack( DamageParam.eDamageID.SWORD_02, DamageParam.eDamageID.SWORD_02, cAttackOffsetX, cAttackOffsetZ );
		if( Result == BattleDamage.eResult.HIT )
		{
			// The combo advances only on a hit, and it resets to 0 after a chained finishing hit.
			SwordCombo++;
			if( IsChain )
			{
				SwordCombo	= 0;
			}
		}
	}

	/// <summary>
	/// プレイヤーのムーブ遷移関数
	/// </summary>
	public void UpdateMove()
	{
		UpdateTargetCorrection( true );
	}

	public override void DoInitTask()
	{
		PsychicsHandle					= PlayerObject.SetUsePsychics();
		// IsRepeatActive is set to true here, so the repeat loop runs after activation.
		IsRepeatActive					= true;
		RepeatFrame						= cRepeatSetFrame;
		PlayerObject.CommandReserve.EntryCommand( this, TargetObject , 0 );
	}

	public override void DoFinishTask()
	{
		TargetObject					= null;
	}
}
