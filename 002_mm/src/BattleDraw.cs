/*
 * Shared battle drawing constants: named depth priorities, small priority offsets, a flash
 * duration and tint colours.
 */
using UnityEngine;

public class BattleDraw {
	public enum ePriority
	{
		PRIORITY_TOP		= 0,

		GAMEOVER			= 38,
		PAUSEUI				= ( GAMEOVER+1 ),

		BADGEUI				= ( PAUSEUI+1 ),

		/// <summary>
		/// TOUCHUI is 45, five above BADGEUI at 40, so POPINFO is 46 and cPsychicsEffectPriority at
		/// 46.9 falls between it and EFFECT at 47.
		/// </summary>
		TOUCHUI				= ( BADGEUI+5 ),
		POPINFO				= ( TOUCHUI+1 ),

		EFFECT				= 47,

		FRONTBG				= ( EFFECT+1 ),

		OBJECT_TOP			= 50,
		OBJECT				= ( OBJECT_TOP+1 ),
		OBJECT_UNDER		= ( OBJECT+1 ),

		SHADOW				= 98,

		BG					= ( SHADOW+1 ),
		PRIORITY_MIN		= ( BG+1 ),
	}

	public const float cScreenPriority			= 0.001f;
	public const float cPsychicsTargetPriority	= 0.0001f;
	public const float cTargetPriority			= 0.00001f;
	public const float cPsychicsEffectPriority	= 46.9f;

	public const float cFlashFrame				= 0.2f;
	public static readonly Color cFlashColor	= new Color( 0.6f, 0.6f, 0.6f, 1 );
	public static readonly Color cSynchroColor	= new Color( 0.0f, 1.0f, 0.8f, 1 );
	public static readonly Color cBigSynchroColor	= new Color( 0.0f, 0.7019608f, 0.56078434f, 1.0f );
}
