/*
 * Chooses the Clash variant, which hits and throws nearby enemies.
 */
using UnityEngine;

public class VelocityClash : VelocityBase
{
	/**
	* @brief	コンストラクタ
	*/
	public VelocityClash( BattleBadge inParentBadge ) : base( "VelocityClash", inParentBadge )
	{
		VelocityType	= eVelocityType.Clash;
	}
}
