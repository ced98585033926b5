/*
 * Fire barrier built on the shared base. The handle stays held until the task finishes, and the
 * child task is set up with the fire type.
 */
using UnityEngine;

/// <summary>
/// 火の属性バリア
/// </summary>
public class FireBarrier : BarrierBase.PsychicsBarrier
{
	////////////////////////////////////////////////////////////////
	/// メソッド
	////////////////////////////////////////////////////////////////
	
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public FireBarrier( BattleBadge inParentBadg ) : base( "FireBarrier" , inParentBadg )
	{
		////////////////////////////////
		BarrierType = BarrierBase.eBarrierType.Fire;
		IsMovePsychics = false;
		
		ChildTask.SetTypeParam( BarrierType );
	}
}
