using System;

/// <summary>
/// Badge parameters for the badge game, one row per badge (0..304, then the extra badges from
/// id 900 on) and one column per BADGEPARAM.
/// </summary>
public class BeBadge_Parm
{
	public enum BADGEPARAM
	{
		NEEDLE_NUM = 0,
		METEOR_NUM,
		HAMMER_NUM,
		TURN_NUM,
		WEIGHT_CLASS,
		SPIN,
		SPEED,
		ANGLE_OFS,
		INTERVAL,
		ATTACK_TIME,
		NEEDLE_INTERVAL,
		NEEDLE_ATTACK_TIME,
		TARGET_TIME,
		FALL_TIME,
		PIYO_TIME,
		MAX
	}

	private const int BADGE_ROW_MAX = Item.ItemParam.cBadgeMax + 1 + Item.ItemParam.cExtraBadgeMax;

	// The first commit holds no badge values; every row is a plain badge (no specials, lightest
	// weight class) until the table is supplied.
	public static int[,] badgeparam = new int[BADGE_ROW_MAX, (int)BADGEPARAM.MAX];
}
