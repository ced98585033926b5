/*
 * Water barrier built on the shared base. It keeps the psychics handle held for the whole barrier
 * and hands its type to the child task.
 */
using UnityEngine;

/// <summary>
/// 水の属性バリア
/// </summary>
public class AquaBarrier : BarrierBase.PsychicsBarrier
{
	////////////////////////////////////////////////////////////////
	/// メソッド
	////////////////////////////////////////////////////////////////
	
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public AquaBarrier( BattleBadge inParentBadg ) : base( "AquaBarrier" , inParentBadg )
	{
		////////////////////////////////
		BarrierType = BarrierBase.eBarrierType.Water;
		IsMovePsychics = false;
		
		ChildTask.SetTypeParam( BarrierType );
	}
}
