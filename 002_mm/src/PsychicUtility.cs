/*
 * Static helpers shared by psychic abilities: swipe-direction tests, touch-gesture checks, a
 * catch-and-throw protocol built on each BattleObject's PsychicCatchPriority, and wrappers around
 * BattleDamage calls. The Locate, Display and Direct wrappers add hits to the calling ability's
 * ComboCount. For catching, IsCheckCatchObject decides whether a catcher may take an object, and
 * SetCatchObject then records its priority and requests CATCH. IsCatchObject confirms the caller
 * is the current holder before ReleaseCatchObject hands the object back to NONE with a THROW
 * request. ThrowCatchObject accepts either case.
 */
using System;
using System.Collections;
using UnityEngine;

// 超能力で利用するユーティリティクラス.
public class PsychicUtility
{
	public enum ePsychicsSlashDir
	{
		Upper = 0,
		Under,
		Side,
	}


	/// <summary>
	/// Minimum drag distance, 240 screen units; it is compared squared to avoid a square root.
	/// </summary>
	private const float cBootSlideCheckLength = 8*30;
	
	/// <summary>
	/// Upper needs a mostly vertical vector with negative y, Under one with positive y, and Side a
	/// mostly horizontal one. For example (3,-5) is Upper and (5,3) is Side. An exact diagonal such
	/// as (4,4), or a zero vector, matches none of them.
	/// </summary>
	public static bool IsSlashDir( Vector2 inSlashVector, ePsychicsSlashDir inDir )
	{
		bool thResult = false;

		switch( inDir )
		{
		case ePsychicsSlashDir.Upper:
			if( Mathf.Abs(inSlashVector.x) < Mathf.Abs(inSlashVector.y) && 
				inSlashVector.y < 0.0f )
			{
				thResult = true;
			}
			break;
		case ePsychicsSlashDir.Under:
			if( Mathf.Abs(inSlashVector.x) < Mathf.Abs(inSlashVector.y) && 
				inSlashVector.y > 0.0f )
			{
				thResult = true;
			}
			break;
		case ePsychicsSlashDir.Side:
			if( Mathf.Abs(inSlashVector.x) > Mathf.Abs(inSlashVector.y) )
			{
				thResult = true;
			}
			break;
		}
		
		return( thResult );
	}
	
	// ブート超能力のスライド判定.
	public static bool IsBootSlide( BattlePlayer inPlayer )
	{
		BattleTouch thTouch = inPlayer.BattleTouch;
		
		// スライド以外.
		if( thTouch.TouchCommand != BattleTouch.eTouchCommand.DRAG )
		{
			return( false );
		}
		
		// プレーヤー以外から開始した.
		if( thTouch.GetIsTouchPlayer() == false )
		{
			return( false );
		}

		Vector2 thTouchPosition = thTouch.TouchToScreenPos;
		// The touch point is clipped to the field before measuring, so dragging off the field
		// counts only as far as the field edge.
		thTouchPosition = BattleField.GetBattleField.ClipObjectPosition( thTouchPosition, Vector2.zero );
		
		// 一定距離以上離れていなければ無効.
		if( ( thTouchPosition - inPlayer.ScreenPosition ).sqrMagnitude < 
			(cBootSlideCheckLength*cBootSlideCheckLength) )
		{
			// For example, a player at (0,0) and a touch at (200,100) give 50000, below 240² =
			// 57600, so there is no slide yet.
			return( false );
		}
		
		return( true );
	}

	/// <summary>
	/// True only for a drag that began away from the player and has a positive PushTime. It is the
	/// counterpart of IsBootSlide, which requires the drag to start on the player.
	/// </summary>
	public static bool CheckTouchPush( BattlePlayer inPlayer )
	{
		if( inPlayer.BattleTouch.TouchCommand != BattleTouch.eTouchCommand.DRAG )
		{
			return( false );
		}

		// プレーヤーから開始したらキャンセル.
		if( inPlayer.BattleTouch.GetIsTouchPlayer() == true )
		{
			return( false );
		}
		
		if( inPlayer.BattleTouch.PushTime <= 0.0f )
		{
			return( false );
		}
		
		return( true );
	}
	
	///////////////////
	// 捕獲系超能力.
	///////////////////
	// 発動チェック.
	public enum ePsychicCatchPriority{
		/// <summary>
		/// Declaration order is the priority order: IsCheckCatchObject compares values with &gt;=,
		/// so later members can take objects held by earlier ones, from MIN lowest to PSYCHOKINESIS
		/// highest.
		/// </summary>
		NONE = 0,
		
		MIN,
		REBOUNDTACKLE,	// ツバ返しダッシュ.
		BLACKHOLL,		// ブラックホール発生.
		ELEMENTBIND,	// 元素バインド.
		FIELDVIBRATE,	// フィールド震わせ.
		PSYCHOKINESIS,	// サイコキネシス.
		
		MAX
	}

	/// <summary>
	/// True only for a live, CATCH-flagged object whose recorded priority equals the caller's,
	/// meaning the caller is the current holder.
	/// </summary>
	public static bool IsCatchObject( BattleObject inBattleObject, ePsychicCatchPriority inCatchPriority )
	{
		// やられ状態では捕まらない.
		if( inBattleObject.IsFlag( BattleObject.eFlag.DESTROY ) == true )
		{
			return( false );
		}

		// 捕獲対応していない.
		if( inBattleObject.IsFlag( BattleObject.eFlag.CATCH ) == false )
		{
			return( false );
		}
		
		// 自分の捕獲状態ではない.
		if( inBattleObject.PsychicCatchPriority != inCatchPriority )
		{
			return( false );
		}

		return( true );
	}

	/// <summary>
	/// An object without the CATCH flag counts as free and passes regardless of priority. A held
	/// one passes only for a strictly higher priority, so PSYCHOKINESIS can take an object from
	/// BLACKHOLL, but equal priority fails.
	/// </summary>
	public static bool IsCheckCatchObject( BattleObject inBattleObject, ePsychicCatchPriority inCatchPriority )
	{
		// やられ状態では捕まらない.
		if( inBattleObject.IsFlag( BattleObject.eFlag.DESTROY ) == true )
		{
			return( false );
		}
		
		// 捕獲不可・ボス
		if( inBattleObject.Type == BattleObject.eBattleObjectType.ENEMY )
		{
			// Any ENEMY-typed object is assumed to be a BattleMonster; RegCatch or RegBoss set on
			// it refuses the catch outright.
			BattleMonster thMonster = (BattleMonster)inBattleObject;
			if( thMonster.RegCatch == true || thMonster.RegBoss == true )
				return false;
		}
		
		// 捕獲対応していない.
		if( inBattleObject.IsFlag( BattleObject.eFlag.CATCH ) == false )
		{
			return( true );
		}
		
		// 優先度が低い.
		if( inBattleObject.PsychicCatchPriority >= inCatchPriority )
		{
			return( false );
		}

		return( true );
	}
	
	// 捕獲処理.
	public static bool SetCatchObject( BattleObject inBattleObject, ePsychicCatchPriority inCatchPriority )
	{
		// All refusal rules live in IsCheckCatchObject, so this adds none of its own.
		if( PsychicUtility.IsCheckCatchObject( inBattleObject, inCatchPriority ) == false )
		{
			return( false );
		}

		// The request and the new priority are set together; the priority is what IsCatchObject
		// and later catchers compare against.
		inBattleObject.SetRequest( BattleObject.eRequestType.CATCH );

		// オブジェクト状態設定.
		inBattleObject.PsychicCatchPriority = inCatchPriority;
		
		return( true );
	}
	/// <summary>
	/// Does nothing unless the caller is the holder at that exact priority. The object gets a THROW
	/// request with cleared throw info, zero velocity and zero gravity.
	/// </summary>
	public static void ReleaseCatchObject( BattleObject inBattleObject, ePsychicCatchPriority inCatchPriority )
	{
		if( PsychicUtility.IsCatchObject( inBattleObject, inCatchPriority ) == false )
		{
			return;
		}
		
		inBattleObject.SetRequest( BattleObject.eRequestType.THROW );
		
		// オブジェクト状態設定.
		inBattleObject.PsychicCatchPriority = PsychicUtility.ePsychicCatchPriority.NONE;
		
		// 対象をブッ飛ばす.
		inBattleObject.ThrowInfo.ClearParam();
		inBattleObject.InertiaVector = Vector2.zero;
		inBattleObject.Gravity = 0.0f;
		inBattleObject.GravityCof = 0.75f;
	}

	public static void ThrowCatchObject( PsychicsBase inPsychics, BattleObject inBattleObject, ePsychicCatchPriority inCatchPriority, DamageParam.eDamageID inDamageID, Vector2 inThrowVector, float inGravity )
	{
		// Uses the catch check as well as the held check, so an object that nobody holds can also be
		// thrown.
		if( PsychicUtility.IsCheckCatchObject( inBattleObject, inCatchPriority ) == false &&
			PsychicUtility.IsCatchObject( inBattleObject, inCatchPriority ) == false )
		{
			return;
		}
		
		// Unlike ReleaseCatchObject, this attaches player damage info so the thrown object can hit
		// things.
		inBattleObject.SetRequest( BattleObject.eRequestType.THROW );
		
		// オブジェクト状態設定.
		inBattleObject.PsychicCatchPriority = PsychicUtility.ePsychicCatchPriority.NONE;
		
		// 対象をブッ飛ばす.
		inBattleObject.ThrowInfo.SetParam( BattleDamage.eDamageSrc.PLAYER, inDamageID, inPsychics.AttackParam );
		// Velocity and gravity are tripled; a throw vector of (2,0) becomes an inertia of (6,0).
		inBattleObject.InertiaVector = inThrowVector*3.0f;
		inBattleObject.Gravity = inGravity*3.0f;
		inBattleObject.GravityCof = 0.75f;
	}
	
	// オブジェクトにダメージを与える.
	public static BattleDamage.eResult DamagePhysics( PsychicsBase inPsychics, BattleObject inSrcObject, DamageParam.eDamageID inDamageID )
	{
		// Fills the object's throw info, then damages with a copy of its attack data, so the power
		// scaling below does not alter ThrowInfo itself. No combo is counted here.
		inSrcObject.ThrowInfo.SetParam( BattleDamage.eDamageSrc.PLAYER, inDamageID, inPsychics.AttackParam );
		
		// 投げパワー計算.
		BattleObject.AttackParam paramSetAttackParam = inSrcObject.ThrowInfo.AttackParam.CopyParam();
		// RevThrow acts as a percentage, truncated by the int cast; Power 120 with RevThrow 50
		// gives 60, and 75 with 33 gives 24.
		paramSetAttackParam.Power = (int)( paramSetAttackParam.Power*inSrcObject.RevThrow/100.0f );
		
		return BattleDamage.ThrowDamage( BattleDamage.eDamageSrc.PLAYER, inDamageID, paramSetAttackParam, inSrcObject, false );
	}
	// 任意位置にダメージ.
	public static BattleDamage.eResult DamageLocate( PsychicsBase inPsychics, DamageParam.eDamageID inDamageID, Vector2 inScreenPos, float inZOffset )
	{
		BattleDamage.eResult thResult = BattleDamage.LocateDamage( BattleDamage.eDamageSrc.PLAYER, inDamageID, inPsychics.AttackParam, inScreenPos, inZOffset );
		
		// コンボ加算
		if( thResult == BattleDamage.eResult.HIT )
		{
			// Only a HIT result counts toward the combo; any other result is returned unchanged.
			inPsychics.ComboCount++;
		}

		return( thResult );
	}
	
	// 画面位置指定でダメージ.
	public static BattleDamage.eResult DamageDisplay( PsychicsBase inPsychics, DamageParam.eDamageID inDamageID, Vector2 inDispPos )
	{
		BattleDamage.eResult thResult = BattleDamage.DisplayDamage( BattleDamage.eDamageSrc.PLAYER, inDamageID, inPsychics.AttackParam, inDispPos );
		
		// コンボ加算
		if( thResult == BattleDamage.eResult.HIT )
		{
			inPsychics.ComboCount++;
		}
		
		return( thResult );
	}
	// 指定した相手にダメージ.
	public static BattleDamage.eResult DamageDirect( PsychicsBase inPsychics, BattleObject inTargetObject, DamageParam.eDamageID inDamageID, Vector2 inDispPos )
	{
		BattleDamage.eResult thResult = BattleDamage.DirectDamage( inTargetObject, inDamageID, inPsychics.AttackParam, inDispPos );
		
		// コンボ加算
		if( thResult == BattleDamage.eResult.HIT )
		{
			inPsychics.ComboCount++;
			// 特定のボスのみ追加リクエスト
			if(inTargetObject.Type == BattleObject.eBattleObjectType.ENEMY)
			{
				// For this one monster id a HIT also raises a DAMAGE request on the target.
				if(((BattleMonster)inTargetObject).MonsterId == mm.EMonster.Boss02_02_a)
					inTargetObject.SetRequest( BattleObject.eRequestType.DAMAGE );
			}
		}
		
		return( thResult );
	}
	
	// 線状のものにダメージ.
	public static BattleDamage.eResult DamageLine( PsychicsBase inPsychics, DamageParam.eDamageID inDamageID, Vector2 inDispPos, Vector2 inStartPosition, Vector2 inEndPosition )
	{
		// Every enemy whose slash check crosses the segment is damaged through DamageDirect, so
		// each hit adds to ComboCount.
		ArrayList thEnemyList = BattleManager.GetBattleManager.EnemyList;
		BattleDamage.eResult thResult = BattleDamage.eResult.NONE;
		
		foreach( BattleObject thEnemy in thEnemyList )
		{
			if( thEnemy.IsSlashCheck( inStartPosition, inEndPosition ) == true )
			{
				BattleDamage.eResult thLocalResult = DamageDirect( inPsychics, thEnemy, inDamageID, inDispPos );
				
				// 当たっていたらセット.
				if( thLocalResult == BattleDamage.eResult.HIT )
				{
					// The overall result becomes HIT if any enemy was hit, and stays NONE
					// otherwise, even when individual calls returned other results.
					thResult = thLocalResult;
				}
			}
		}

		return( thResult );
	}
	
	///////////////////
	// フィールド座標系.
	///////////////////
	// フィールド外かどうか(指定座標 + マージン).
	public static bool IsCheckFieldOut( Vector2 inScreenPos, float inMargin )
	{
		// The margin is passed negated for both axes.
		return BattleField.GetBattleField.IsFieldOver( inScreenPos, -inMargin, -inMargin );
	}
	
	// 画面内かどうか
	public static bool IsCheckDisplayOut(Vector2 inScreenPos, float inMargin)
	{
		return BattleCamera.GetBattleCamera.IsCheckCameraOut(inScreenPos,inMargin);
	}
}
