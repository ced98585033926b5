using System;

/// <summary>
/// Single-play rounds of the badge game. A row is a round: column 0 the floor (map) number,
/// column 1 the time in seconds, then for each of up to three enemies (at 2 + Single_enemy_offset)
/// its AI number (0: no enemy) followed by its seven badge ids.
/// </summary>
public class BeBadge_SingleData
{
	public enum stage
	{
		MABSLA_GECEN_01 = 0,
		MABSLA_GECEN_02,
		MABSLA_GECEN_03,
		MABSLA_GECEN_04,
		MABSLA_GECEN_05,
		MABSLA_GECEN_06,
		MABSLA_YS_01,
		MABSLA_YS_02,
		MABSLA_KABE_01,
		MABSLA_DAYX_01,
		MABSLA_DAYX_02,
		MABSLA_DAYX_03,
		MABSLA_DAYX_04,
		MABSLA_DAYX_05,
		MABSLA_DAYX_06,
		MABSLA_DAYX_07,
		MABSLA_DAYX_08,
		MABSLA_DAYX_09,
		MABSLA_DAYX_10,
		MABSLA_DAYX_11,
		MABSLA_DAYX_12,
		MABSLA_DAYX_13,
		MABSLA_DAYX_14,
		MABSLA_DAYX_15,
		MABSLA_DAYX_16,
		MABSLA_DAYX_17,
		MABSLA_DAYX_18,
		MABSLA_DAYX_19,
		MABSLA_DAYX_20,
		MABSLA_DAYX_21,
		MABSLA_DAYX_22,
		MABSLA_DAYX_23,
		MABSLA_DAYX_24,
		MABSLA_DAYX_25,
		MABSLA_DAYX_26,
		MABSLA_DAYX_27,
		MABSLA_DAYX_28,
		MABSLA_DAYX_29,
		MABSLA_DAYX_30,
		MABSLA_DAYX_31,
		MABSLA_DAYX_32,
		MABSLA_DAYX_33,
		MABSLA_DAYX_34,
	}

	// Practice play draws a round from 0 to 43 (UI_MiniGameResult), so there are 44 rows.
	private const int ROUND_MAX = 44;
	private const int ENEMY_COLUMNS = 1 + 7;
	private const int COLUMN_MAX = 2 + 3 * ENEMY_COLUMNS;

	public int[] Single_enemy_offset = new int[] { 0, ENEMY_COLUMNS, ENEMY_COLUMNS * 2 };

	public int[,] SingleData;

	public BeBadge_SingleData()
	{
		// The first commit holds no round values: every round is floor 0, 60 seconds, one enemy
		// with AI 1 and the plain badge 0 followed by graves.
		SingleData = new int[ROUND_MAX, COLUMN_MAX];
		for (int i = 0; i < ROUND_MAX; i++) {
			SingleData[i, 0] = 0;
			SingleData[i, 1] = 60;
			SingleData[i, 2 + Single_enemy_offset[0]] = 1;
			for (int n = 1; n < 7; n++) {
				SingleData[i, 2 + Single_enemy_offset[0] + 1 + n] = TSK_Badge.BADGE_ID_GRAVE;
			}
		}
	}
}
