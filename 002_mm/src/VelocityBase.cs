/*
 * Implements a slide-started tackle shared by the Attack and Clash variants. DoInitTask registers
 * the task with the player and enters Idle, which waits for the battle phase. StartEffect fades
 * the attack effect in from alpha 0.5 while draining the gauge. AttackEffect keeps draining and
 * applies the variant's damage each frame, and EndEffect fades out and removes the task. While the
 * player moves, each frame starts one afterimage from a fixed pool of VelocityBlur tasks, and
 * UpdateTask uses PrevPosition to keep the effect following and facing the player's motion.
 */
using UnityEngine;
using System.Collections;

public class VelocityBase : PsychicsBase
{
	// ********************************************
	//  enum 
	// ********************************************
	public enum eVelocityType
	{
		Attack,
		Clash,
	};

	// ********************************************
	//  const 
	// ********************************************
	protected const float			cAddAlpha				= 5.8064513f;				//!< アルファ値の加算量
	private const float				cAttackEffectOffsetY	= 72.0f;					//!<エフェクトの位置を中央に配置する為の補正

	/// <summary>
	/// Pool size; when all afterimages are busy, no new one starts that frame.
	/// </summary>
	private const int				cBlurEffectNum			= 22;						//!<作成する残像生成数
	/// <summary>
	/// Clash only hits enemies whose ZOffset differs from the player's by at most 180.
	/// </summary>
	private const float				cClashAttackDiffHeight	= 180.0f;					//!<Zオフセットを無視した場合のダメージ計算範囲

	private const float				cClashAttackCheckLength	= 72.0f;						//!<クラッシュ攻撃の援助攻撃距離

	private VelocityBlur[]			mBlurList;
	/**
	* @brief	コンストラクタ
	*/
	public VelocityBase( string inName, BattleBadge inParentBadge ) : base( inName, inParentBadge )
	{
		// アクションタイプの設定
		PsychicAction	= BattleBadge.eActionType.PSYCHICS_TACKLE;

		// リソースパックの作成
		SpritePrefab		lPrefab				= BattleManager.GetBattleManager.BattlePrefab;
		SpritePrefab.PrefabInfo	lPrefabInfo	= lPrefab.AddSpritePrefab("DragAttack", "Player/psychics/BtlPsy_DragAttack" );
		ParentBadge.CreateBadgeSprite( lPrefabInfo );

		AttackEffect					= new AnimSprite( lPrefabInfo.CreateSprite( Vector2.zero ) );
		AttackEffect.Hide( true );
		AttackEffect.SetActive( false );

		BattleUtility.AddTimeStopSprite( AttackEffect.Sprite );

		// Blur tasks are created once and reused; one is added to the task manager only when it is
		// started.
		mBlurList						= new VelocityBlur[cBlurEffectNum];
		for( int i = 0; i < cBlurEffectNum; ++i )
		{
			mBlurList[i]				= new VelocityBlur( lPrefabInfo );
		}

		// 状態遷移関数を追加
		State.Add( new StateFuncs.StateFuncBase( "Idle", Func_Idle, null ) );
		State.Add( new StateFuncs.StateFuncBase( "StartEffect", Func_StartEffect, Func_StartEffectInit ) );
		State.Add( new StateFuncs.StateFuncBase( "AttackEffect", Func_AttackEffect, null ) );
		State.Add( new StateFuncs.StateFuncBase( "EndEffect", Func_EndEffect, null ) );
	}

	protected eVelocityType		VelocityType						{ get; set; }	//!<エフェクトタイプ
	private Vector2				PrevPosition						{ get; set; }	//!<前回の座標
	private AnimSprite			AttackEffect						{ get; set; }	//!<攻撃エフェクト

	/**
	* @brief	テクスチャ破棄
	*/
	public override void ReleaseTexture()
	{
		BattleUtility.RemoveTimeStopSprite( AttackEffect.Sprite );
		AttackEffect.DeleteSprite();
		AttackEffect		= null;

		foreach( VelocityBlur lBlur in mBlurList )
		{
			lBlur.ReleaseTexture();
		}
		mBlurList = null;
	}

	/**
	* @brief ステージ発動の判定
	* @param inIsBoot			起動可能かのフラグ
	* @return	true : 起動可能,false : 起動不可能
	*/
	public override bool GetIsBootPsychic( bool inIsBoot )
	{
		if( PsychicUtility.IsBootSlide( PlayerObject ) == false )
		{
			return false;
		}
		return true;
	}

	/**
	* @brief	中で使用する状態関数
	*/
	private void Func_Idle()
	{
		if( PlayerObject.Phase == (int)BattleObject.ePhase.BATTLE )
		{
			State.SetState( "StartEffect" );
		}
	}

	private void Func_StartEffectInit()
	{
		AttackEffect.SetActive( true );
		AttackEffect.SetShow( true );
		// Plays animation 4, looped, starting at half alpha.
		AttackEffect.PlayAnimation( 4, true );
		AttackEffect.Color	= new Color( 1.0f, 1.0f, 1.0f, 0.5f );

		BattleUtility.BattlePlaySE3D( SoundManager.eSELabel.SE_psy_velocityattack01, PlayerObject.NekuSprite.Position );

		PlayerObject.PlayAttackVoice( false );
	}

	private void Func_StartEffect()
	{
		// Ends if the handle was released elsewhere or a cancel was requested; EndEffect still
		// fades out before the task is removed.
		if( PlayerObject.GetIsUsePsychics( PsychicsHandle ) == false || PlayerObject.GetIsCancelPsychics() == true )
		{
			State.SetState( "EndEffect" );
			return;
		}
		// The gauge cost is scaled by 60 * deltaTime, a per-second rate.
		if( ParentBadge.UsePsychics( (60f) * Time.deltaTime ) == 0 )
		{
			State.SetState( "EndEffect" );
			return;
		}

		// 残念生成開始
		EntryBlurEffect();

		// 以下エフェクト処理（アニメーションではない）
		Color	lEffectColor		= AttackEffect.Color;
		lEffectColor.a				= Mathf.Clamp( lEffectColor.a + ( cAddAlpha * Time.deltaTime ), 0.0f, 1.0f );
		AttackEffect.Color			= lEffectColor;
		// Damage starts only once the effect is fully opaque.
		if( lEffectColor.a >= 1.0f )
		{
			State.SetState( "AttackEffect" );
		}
	}

	private void Func_AttackEffect()
	{
		if( PlayerObject.GetIsUsePsychics( PsychicsHandle ) == false || PlayerObject.GetIsCancelPsychics() == true )
		{
			State.SetState( "EndEffect" );
			return;
		}

		if( ParentBadge.UsePsychics() == 0 )
		{
			State.SetState( "EndEffect" );
			return;
		}

		// 残念生成開始
		EntryBlurEffect();

		// 攻撃処理を行ったりするかも
		UpdateAttack();
	}

	private void Func_EndEffect()
	{
		// 以下エフェクト処理（アニメーションではない）
		Color	lEffectColor		= AttackEffect.Color;
		lEffectColor.a				= Mathf.Clamp( lEffectColor.a - ( cAddAlpha * Time.deltaTime ), 0.0f, 1.0f );
		AttackEffect.Color			= lEffectColor;
		if( lEffectColor.a <= 0.0f )
		{
			RemoveTask();
		}
	}

	private void UpdateAttackEffect()
	{
		// Follows the player only while the effect animation runs. It sits 72 units off the draw
		// position on y, at 0.0001 below the player's priority.
		if( AttackEffect.IsAnimating() == false )
		{
			return ;
		}
		Vector2	lDrawPosition	= PlayerObject.DrawPosition;
		lDrawPosition.y			-= cAttackEffectOffsetY;

		AttackEffect.Priority	= PlayerObject.Priority - 0.0001f;
		AttackEffect.transform.position	= CalcCamera.ScreenToGlobal( lDrawPosition, AttackEffect.Priority );

		// Rotates toward the direction of travel with y negated. Moving right (dx 10, dy 0) gives
		// 0 degrees; moving with dx 0 and dy -10 gives 90 degrees. When the position is unchanged,
		// the last rotation is kept.
		if( PrevPosition.x != PlayerObject.DrawPosition.x || PrevPosition.y != PlayerObject.DrawPosition.y )
		{
			Vector2 lAngleDiff = PlayerObject.DrawPosition - PrevPosition;

			float	lAngle = Mathf.Atan2( -lAngleDiff.y, lAngleDiff.x ) * Mathf.Rad2Deg;
			AttackEffect.transform.rotation		= Quaternion.Euler( 0.0f, 0.0f, lAngle );
		}
	}

	private void EntryBlurEffect()
	{
		// 前回の座標から移動しているなら生成
		if( PrevPosition.x != PlayerObject.DrawPosition.x || PrevPosition.y != PlayerObject.DrawPosition.y )
		{
			foreach( VelocityBlur lBlur in mBlurList )
			{
				// Takes the first idle blur; ProcessStart marks it busy until its DoFinishTask
				// frees it.
				if( lBlur.IsProcessIdle == false )
				{
					continue;
				}
				lBlur.ProcessStart( PlayerObject.DrawPosition, PlayerObject.Dir, PlayerObject.Priority );
				BattleManagerObject.PsychicsTaskManager.AddTask( lBlur );
				break;
			}
		}
	}

	private void UpdateAttack()
	{
		switch( VelocityType )
		{
		case eVelocityType.Attack:
			PsychicUtility.DamageLocate( this, DamageParam.eDamageID.VELOCITYATTACK_D, PlayerObject.ScreenPosition, PlayerObject.ZOffset );
			break;
		case eVelocityType.Clash:
			ArrayList	lEnemyList	= BattleManagerObject.EnemyList;
			foreach( BattleObject lEnemy in lEnemyList )												// 敵キャラの数だけ回す
			{
				// Clash hits enemies inside the Z band and within 72 plus half their Thick. For
				// example, Thick 40 gives a radius of 92, compared as 8464 against the squared
				// distance.
				if( Mathf.Abs( PlayerObject.ZOffset - lEnemy.ZOffset ) > cClashAttackDiffHeight )		// Zオフセットが差分以上ならスルー
				{
					continue;
				}
				Vector2	lDiffLength	= lEnemy.ScreenPosition - PlayerObject.ScreenPosition;				// 自分と敵の距離を計算
				float	lHitRadius	= cClashAttackCheckLength + ( lEnemy.Thick / 2.0f );						// 距離内に入っているかどうかチェック
				if( lDiffLength.sqrMagnitude > lHitRadius * lHitRadius )									// 距離外の場合はスルー
				{
					continue;
				}

				// ダメージ処理
				BattleDamage.eResult	lHitResult;
				lHitResult	= PsychicUtility.DamageDirect( this, lEnemy, DamageParam.eDamageID.REBOUNDTACKLE_D, PlayerObject.ScreenPosition );
				// On a hit, the enemy is thrown along the unit vector from player to enemy scaled
				// by RankValue[0], with RankValue[1] as the throw time.
				if( lHitResult == BattleDamage.eResult.HIT )
				{
					// 投げ飛ばしの追加
					lDiffLength.Normalize();
					lDiffLength	*= RankParam.RankValue[0];
					float	lThrowTime				= RankParam.RankValue[1];
					PsychicUtility.ThrowCatchObject( this, lEnemy, PsychicUtility.ePsychicCatchPriority.REBOUNDTACKLE, DamageParam.eDamageID.REBOUNDTACKLE_D, lDiffLength, lThrowTime );
				}
			}
			break;
		}
	}

	public override void UpdateTask()
	{
		State.Update();

		// エフェクトスプライトの更新
		UpdateAttackEffect();
		// PrevPosition is updated after the state and effect updates, so both compare against the
		// previous frame. It stays frozen while the effect is hidden.
		if( AttackEffect.IsShow() == true )
		{
			PrevPosition	= PlayerObject.DrawPosition;
		}
	}

	public override void DoInitTask()
	{
		// A sentinel that makes the first movement check always see movement.
		PrevPosition            = new Vector2( float.MaxValue, float.MaxValue );

		PlayerObject.Psychics	= this;
		PsychicsHandle			= PlayerObject.SetUsePsychics();
		State.SetState( "Idle" );
	}

	public override void DoFinishTask()
	{
		AttackEffect.Hide( true );
		AttackEffect.SetActive( false );
	}
}

/// <summary>
/// One pooled afterimage: it is placed, shown at alpha 0.258, faded each frame and returned to the
/// pool when its task finishes.
/// </summary>
public class VelocityBlur : TaskBase
{
	// ********************************************
	//  const 
	// ********************************************
	private const int			cBlurAnimID				= 2;						//!<アニメーションのID
	private const float			cBlurBaseAlpha			= 0.2580645f;				//!<描画直後のアルファ値
	private const float			cBlurMinAlpha			= 0.0f;						//!<このアルファ値以下になったら削除
	/// <summary>
	/// Drop per 1/60 s step; 0.258 / 0.0113 is about 23 steps, so an afterimage lasts about 0.38 s
	/// at any frame rate.
	/// </summary>
	private const float			cBlurDiffAlpha			= 0.011290322f;				//!<アルファを1秒間に落とす量

	/**
	* @brief	コンストラクタ
	*/
	public VelocityBlur( SpritePrefab.PrefabInfo inPrefabInfo ) : base("VelocityBlur")
	{
		IsProcessIdle		= true;
		EffectSprite		= new AnimSprite( inPrefabInfo.CreateSprite( Vector2.zero ) );
		EffectSprite.Hide( true );
		
		// 状態遷移関数を追加
		State.Add( new StateFuncs.StateFuncBase( "Main", Func_Main, null ) );
	}

	private AnimSprite			EffectSprite						{ get; set; }	//!<使用エフェクト用のスプライト
	public bool					IsProcessIdle						{ get; set; }	//!<処理する状態かどうか

	public void ReleaseTexture()
	{
		EffectSprite.DeleteSprite();
		EffectSprite		= null;
	}

	/**
	* @brief	メインループ
	*/
	private void Func_Main()
	{
		Color	lCol		= EffectSprite.Color;
		float	lComTime	= 60 * Time.deltaTime;
		lCol.a				= lCol.a - ( cBlurDiffAlpha * lComTime );
		EffectSprite.Color	= lCol;

		// The task is removed once alpha goes below 0; DoFinishTask then hides the sprite and
		// marks it idle.
		if( lCol.a < 0.0f )
		{
			RemoveTask();
		}
	}

	/**
	* @brief	タスク処理
	*/
	public void ProcessStart( Vector2 inEntryPosition, BattleObject.eBattleObjectDir inDir, float inBasePriority )
	{
		IsProcessIdle													= false;
		EffectSprite.transform.position									= CalcCamera.ScreenToGlobal( inEntryPosition, inBasePriority + 0.0001f );
		float	lRotateDegree											= 0.0f;
		// Facing left mirrors the afterimage with a 180 degree Y rotation; it is placed 0.0001
		// past the base priority.
		if( inDir == BattleObject.eBattleObjectDir.LEFT )
		{
			lRotateDegree												= 180.0f;
		}
		EffectSprite.transform.rotation									= Quaternion.Euler( 0.0f, lRotateDegree, 0.0f );
		EffectSprite.PlayAnimation( cBlurAnimID, true );
		EffectSprite.SetShow( true );

		Color	lCol													= EffectSprite.Color;
		lCol.a															= cBlurBaseAlpha;
		EffectSprite.Color												= lCol;

		State.SetState( "Main" );
	}

	public override void UpdateTask()
	{
		State.Update();
	}

	public override void DoFinishTask()
	{
		IsProcessIdle													= true;
		EffectSprite.Hide( true );
	}
}
