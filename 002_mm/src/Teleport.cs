/*
 * Teleports the player to the clicked position as soon as the task starts. On its first update it
 * flashes the badge, consumes the gauge once and removes itself.
 */
using UnityEngine;

public class Teleport : PsychicsBase
{
	/**
	* @brief	コンストラクタ
	*/
	public Teleport( BattleBadge inParentBadge ) : base( "Teleport", inParentBadge )
	{
		// アクションタイプの設定
		PsychicAction	= BattleBadge.eActionType.PSYCHICS_TELEPORT;

		// リソースパックの作成
		SpritePrefab		lPrefab				= BattleManager.GetBattleManager.BattlePrefab;
		SpritePrefab.PrefabInfo	lPrefabInfo	= lPrefab.AddSpritePrefab("Other", "Player/psychics/BtlPsy_Other" );
		ParentBadge.CreateBadgeSprite( lPrefabInfo );
	}

	public override void UpdateTask()
	{
		// ワープエフェクト生成
		ParentBadge.UseFlash();
		ParentBadge.UsePsychics();
		RemoveTask();
	}

	public override void DoInitTask()
	{
		Vector2				lScreenPos		= PlayerObject.BattleTouch.ClipPos;
		float				lDegree			= 0.0f;

		// The teleport angle is fixed at 0 degrees.
		PlayerObject.ProcessTeleport( lScreenPos, lDegree );
	}

	/**
	* @brief ステージ発動の判定
	* @param inIsBoot			起動可能かのフラグ
	* @return	true : 起動可能,false : 起動不可能
	*/
	public override bool GetIsBootPsychic( bool inIsBoot )
	{
		if( PlayerObject.ReviseMove < 100 )
		{
			return false;
		}
		// Boots only on a click with ReviseMove of at least 100 that did not hit a touch-trigger
		// object.
		if( PlayerObject.BattleTouch.TouchCommand != BattleTouch.eTouchCommand.CLICK )
		{
			return false;
		}
		if( PlayerObject.BattleTouch.TouchTriggerObject != null )
		{
			return false;
		}
		return true;
	}
}
