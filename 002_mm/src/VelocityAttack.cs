/*
 * Chooses the Attack variant, which damages around the player each frame.
 */
using UnityEngine;

public class VelocityAttack : VelocityBase
{
	/**
	* @brief	コンストラクタ
	*/
	public VelocityAttack( BattleBadge inParentBadge ) : base( "VelocityAttack", inParentBadge )
	{
		VelocityType	= eVelocityType.Attack;
	}
}
