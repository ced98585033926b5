/*
 * Dark-type barrier built on the shared base. With IsMovePsychics set, it releases the psychics
 * handle as soon as the barrier starts rather than at finish.
 */
using UnityEngine;

/// <summary>
/// 負の属性バリア
/// </summary>
public class NegativeBarrier : BarrierBase.PsychicsBarrier
{
	////////////////////////////////////////////////////////////////
	/// メソッド
	////////////////////////////////////////////////////////////////
	
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public NegativeBarrier( BattleBadge inParentBadg ) : base( "NegativeBarrier" , inParentBadg )
	{
		////////////////////////////////
		BarrierType = BarrierBase.eBarrierType.Dark;
		IsMovePsychics = true;
		
		ChildTask.SetTypeParam( BarrierType );
	}
}
