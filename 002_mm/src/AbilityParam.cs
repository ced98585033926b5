/*
 * Keeps a fixed table of 223 equippable abilities and looks them up by position. Each AbilityData
 * row holds a display name, an eAbilityID, the IsNekuEpuip flag, a partner bitmask and exactly
 * four FuncParamData slots. Each slot pairs an eExecuteType effect with a number. A caller passes
 * an index to GetAbilityData, which returns the shared row, or null for 9999. The caller then
 * reads FuncParamTable for the effects and calls IsPartnerEquip to test the mask against a partner
 * type. The table is built once when the static field initializes, so every caller sees the same
 * AbilityData objects.
 */
using UnityEngine;

/// <summary>
/// AbilityParam has no instance fields. All data is in the static table, so nothing has to be
/// constructed or initialised before GetAbilityData is called.
/// </summary>
public class AbilityParam
{
	/// <summary>
	/// Lists the effect kinds a FuncParamData slot can name. Members take implicit values in
	/// declaration order from 0, so LUCK_UP is 0, ATK_UP is 1, BP_BONUS is 75 and MAX is 76. Table
	/// rows write (int)eExecuteType.X and the FuncParamData constructor casts back, so rows refer
	/// to effects by name. An insertion here keeps the table consistent, but it shifts the number
	/// of every later member, which matters for any effect held as a raw integer.
	/// </summary>
	public enum eExecuteType
	{
		/// <summary>
		/// Used by IDs 0 to 13 as the only effect, with values 1, 3, 5, 7, 9, 11, 13, 15, 17, 20,
		/// 23, 26, 30 and then 2 at ID 13. The amount therefore follows the label, not the row
		/// position. ID 209 pairs LUCK_UP 10 with NO_EXP and NO_BP in the same row.
		/// </summary>
		LUCK_UP,
		/// <summary>
		/// Value 1, appearing with values 1 to 5 in single-effect rows under every mask (0x00, each
		/// single partner bit, and 0x07). It appears as 10 in ID 178 alongside MORTAL_START and
		/// BLOW_EVERY, and as the first slot of the combined rows 205 and 206.
		/// </summary>
		ATK_UP,
		/// <summary>
		/// Value 2. IDs 179 to 191 mirror the ATK_UP rows 165 to 177 one for one: the same amounts
		/// (1, 3, 5 under 0x00; 1 and 2 for bit 0x1, 2 and 3 for bit 0x2, 3 and 4 for bit 0x4; then
		/// 5, 1, 2, 3 under 0x07) and the same masks.
		/// </summary>
		DEF_UP,
		/// <summary>
		/// Value 3, with larger amounts than ATK_UP and DEF_UP: 20, 40, 70 under mask 0x00; 10 or
		/// 20, 20 or 40, and 30 or 70 for the single partner bits; 5 to 100 under 0x07. It also
		/// appears as 85 in ID 205 and as 50 in ID 206.
		/// </summary>
		HP_UP,
		/// <summary>
		/// Value 4. Every row that uses it (IDs 14, 160 and 161) stores 0, so the slot carries no
		/// amount, only the effect kind.
		/// </summary>
		DISP_TIME,
		/// <summary>
		/// Value 5, used by ID 15 with amount 0 and mask 0x00. NO_ARROBJ, BGM, TECH_EXP,
		/// DISP_ENEMYHP, GUARD_EX, BLOW_RESIST, BLOW_EVERY, ESCAPE_OK, MORTAL_START, NO_PRIZE,
		/// NO_BP, NO_EXP and the lettered SYNCHRO_INVINCIBLE and BOOT_FREE kinds also store 0 in
		/// every row that names them.
		/// </summary>
		NO_ARROBJ,
		BGM,
		/// <summary>
		/// Value 7. Only single-partner rows use it (masks 0x01, 0x02, 0x04), in steps of 20 from
		/// 20 to 80, and all of them have IsNekuEpuip false. For example, ID 25 stores 80 with mask
		/// 0x04, so IsPartnerEquip returns true only for Beat.
		/// </summary>
		SYNCHRO_ADD,
		/// <summary>
		/// Value 8, stored as 5, 10 or 15 in IDs 27 to 29. IDs 157 to 159 pair it with a CARDTIME
		/// of opposite sign: 5 with -60, -5 with 60, and 15 with -120. A negative amount is
		/// therefore valid table data and is stored as a negative float.
		/// </summary>
		SYNCHRO_PLUS,
		/// <summary>
		/// Value 9. It is never the first slot. It is the second slot of IDs 83 and 208 and of ID
		/// 178, where BLOW_EVERY follows it. It always stores 0.
		/// </summary>
		MORTAL_START,
		/// <summary>
		/// Value 10. Most rows store 30, 60 or 90, ID 162 stores 180, and IDs 157 and 159 store -60
		/// and -120. Partner-specific rows and 0x07 rows share the same ladder of amounts; for
		/// example, IDs 31, 33 and 34 give bit 0x1 the amounts 30, 60 and 90.
		/// </summary>
		CARDTIME,
		/// <summary>
		/// Value 11. Used only by single-partner rows, with 300, 600 or 900 per partner bit; for
		/// example, IDs 38, 39 and 44 cover bit 0x1. The rows for the three partners are
		/// interleaved rather than grouped.
		/// </summary>
		DROPBOUNS,
		COMBOMAP_TURN_PLUS,
		/// <summary>
		/// Value 13, stored as 1, 2 and 3 by IDs 50 to 52, all with mask 0x00 and IsNekuEpuip true.
		/// </summary>
		ARROBJ_HP_UP,
		COMBOMAP_LONGDISP,
		/// <summary>
		/// Value 15. IDs 54 to 59, 163 and 164 each store a different integer here (17, 18, 21, 22,
		/// 26, 27, 29, 30). This file only stores these numbers and does not interpret them.
		/// </summary>
		BADSTS_START,
		/// <summary>
		/// Value 16, stored as 1 or 2 by IDs 60 and 61 under mask 0x00.
		/// </summary>
		BADGE_STOCK_PLUS,
		/// <summary>
		/// Value 17, stored as 15 or 30 by IDs 62 and 63 under mask 0x00.
		/// </summary>
		BADGE_GAGE_PLUS,
		/// <summary>
		/// Value 18. ID 207 uses it alone with amount 10. ID 89 uses it as the second slot with
		/// amount 0, after a BADSTS_FINISH of 31.
		/// </summary>
		HEAVY_MOVE,
		TECH_EXP,			//テクニカルＥＸＰ
		/// <summary>
		/// Values 20 to 23 are the four boost kinds. IDs 65 to 72 give each of them amounts 2 and 3
		/// in that order (life, attack, defence, stun), all under mask 0x00.
		/// </summary>
		LIFEDOWN_BOOST,
		ATKDOWN_BOOST,
		DEFDOWN_BOOST,
		STUN_BOOST,
		/// <summary>
		/// Values 24 to 27. IDs 73 to 80 give each kind 15 and 30 under mask 0x07. STUN_UPRATE also
		/// appears with 20 as the second slot of ID 90.
		/// </summary>
		LIFEDOWN_UPRATE,
		ATKDOWN_UPRATE,
		DEFDOWN_UPRATE,
		STUN_UPRATE,
		/// <summary>
		/// Value 28. Besides the 10, 20 and 50 of IDs 81, 82 and 84, ID 83 pairs 50 with
		/// MORTAL_START, and IDs 161 and 208 carry 20 in a later slot.
		/// </summary>
		EXP_UP,				//ＥＸＰ＋１０％、２０％、５０％
		NO_PRIZE,
		NO_BP,
		NO_EXP,
		DISP_ENEMYHP,
		/// <summary>
		/// Value 33. IDs 86 to 90 store 27, 19, 23, 31 and 31, all with IsNekuEpuip false and mask
		/// 0x07. The last two add a second effect: HEAVY_MOVE 0 and STUN_UPRATE 20 respectively.
		/// </summary>
		BADSTS_FINISH,
		/// <summary>
		/// Value 34, stored as 20, 40 or 60. ID 93 adds BLOW_EVERY to 60, ID 162 places 40 after a
		/// CARDTIME of 180, and ID 206 places 60 in the fourth slot.
		/// </summary>
		HIT_BOOST,
		BRAND_UP,
		/// <summary>
		/// The thirteen brand members run contiguously from 36 (RAT) to 48 (CAT) in this order. IDs
		/// 210 to 222 each use one brand with amount 20 and mask 0x00, but the rows list the brands
		/// in a different order, starting with COW and ending with CAT.
		/// </summary>
		ATK_UP_BRAND_RAT,
		ATK_UP_BRAND_COW,	//うしブランドのバッジの威力をアップ
		ATK_UP_BRAND_TIGER,	//とらブランドのバッジの威力をアップ
		ATK_UP_BRAND_RABBIT,//うさぎブランドのバッジの威力をアップ
		ATK_UP_BRAND_DRAGON,//りゅうブランドのバッジの威力をアップ
		ATK_UP_BRAND_SNAKE,	//へびブランドのバッジの威力をアップ
		ATK_UP_BRAND_PONY,	//うまブランドのバッジの威力をアップ
		ATK_UP_BRAND_SHEEP,	//ひつじブランドのバッジの威力をアップ
		ATK_UP_BRAND_APE,	//さるブランドのバッジの威力をアップ
		ATK_UP_BRAND_BIRD,	//とりブランドのバッジの威力をアップ
		ATK_UP_BRAND_DOG,	//いぬブランドのバッジの威力をアップ
		ATK_UP_BRAND_WILDBOAR,	//いのししブランドのバッジの威力をアップ
		ATK_UP_BRAND_CAT,	//ねこブランドのバッジの威力をアップ
		/// <summary>
		/// Value 49, used only by ID 95 with amount 0. That row has IsNekuEpuip false and mask
		/// 0x07.
		/// </summary>
		GUARD_EX,			//ガード性能ＵＰ
		/// <summary>
		/// Values 50 to 53 are the four resist kinds, each stored as 25, 50 or 100 in IDs 96 to
		/// 107. IDs 152 and 153 combine two of them at 100. ID 154 fills all four slots with the
		/// four kinds at 100, one of the rows that uses every slot.
		/// </summary>
		LIFEDOWN_RESIST,	//体力減少レジスト（２５％）、５０％、１００％
		ATKDOWN_RESIST,		//攻撃力低下レジスト（２５％）、５０％、１００％
		DEFDOWN_RESIST,		//防御力低下レジスト（２５％）、５０％、１００％
		STUN_RESIST,		//行動不能レジスト（２５％）、５０％、１００％
		/// <summary>
		/// Value 54, used only by ID 108 with amount 0.
		/// </summary>
		BLOW_RESIST,		//ふっとびレジスト
		/// <summary>
		/// Value 55. It appears only after another effect: the second slot of ID 93 and the third
		/// slot of ID 178.
		/// </summary>
		BLOW_EVERY,
		/// <summary>
		/// Value 56, stored as 15 by ID 109.
		/// </summary>
		MORTAL_NODAMAGE,
		/// <summary>
		/// Value 57, stored as 5, 10 or 15 by IDs 110 to 112, and as 40 in the second slot of each
		/// of IDs 134 to 138.
		/// </summary>
		SYNCHRO_DAMAGE,
		/// <summary>
		/// Value 58, stored as 30, 45 and 60 by IDs 113, 114 and 116. ID 115 repeats 60 and adds
		/// NO_PRIZE, and IDs 134 to 138 carry 30 in their third slot.
		/// </summary>
		SYNCHRO_FRAME,
		/// <summary>
		/// Value 59, stored as 10, 20, -10 and -20 by IDs 117 to 120, and as 10 in the fourth slot
		/// of IDs 134 to 138.
		/// </summary>
		SYNCHRO_BOUNS,
		/// <summary>
		/// Value 60, stored as 1, 2, 3, 4 and 3 by IDs 121 to 125. The two rows with 3 differ only
		/// in that ID 123 adds NO_BP as a second slot.
		/// </summary>
		REGENE,
		/// <summary>
		/// Value 61, stored as 20 and 50 alone (IDs 126, 127), as 10 and 15 before a MORTAL_DEFUP
		/// of 5 (IDs 155, 156), and as 30 in ID 208.
		/// </summary>
		MORTAL_ATKUP,
		/// <summary>
		/// Value 62, stored as 5 or 15 by IDs 128 and 129, and as 5 in the second slot of IDs 155
		/// and 156.
		/// </summary>
		MORTAL_DEFUP,
		/// <summary>
		/// Value 63, stored as 50 by ID 130 only. That row's mask is 0x02, so IsPartnerEquip
		/// returns true only for Joshua.
		/// </summary>
		ENEMY_WARP_DOWN,
		/// <summary>
		/// Value 64, used by IDs 131 to 133 with one row per partner bit (0x01, 0x02, 0x04), each
		/// with amount 0.
		/// </summary>
		ESCAPE_OK,
		/// <summary>
		/// Values 65 to 69 are the five lettered members. IDs 134 to 138 each put one letter in
		/// slot 0 and the same three further slots (SYNCHRO_DAMAGE 40, SYNCHRO_FRAME 30,
		/// SYNCHRO_BOUNS 10), so those rows differ only in slot 0.
		/// </summary>
		SYNCHRO_INVINCIBLE_A,
		SYNCHRO_INVINCIBLE_B,
		SYNCHRO_INVINCIBLE_C,
		SYNCHRO_INVINCIBLE_D,
		SYNCHRO_INVINCIBLE_E,
		/// <summary>
		/// Values 70 to 72. IDs 139 to 141 each put one letter in slot 0 followed by REBOOT_FAST
		/// 15, under mask 0x00.
		/// </summary>
		BOOT_FREE_A,
		BOOT_FREE_B,
		BOOT_FREE_C,
		/// <summary>
		/// Value 73, stored as 15 after a BOOT_FREE letter, or as 20 on its own in ID 142.
		/// </summary>
		REBOOT_FAST,
		/// <summary>
		/// Value 74, stored as 50 or 100 by IDs 143 and 144.
		/// </summary>
		RECOVER_UP,
		/// <summary>
		/// Value 75. IDs 145 to 151 store 120, 130, 140, 150, 160, 180 and 200, which are the ×1.2
		/// to ×2 of their labels scaled by 100. The rows from 160 upward add NO_PRIZE as a second
		/// slot.
		/// </summary>
		BP_BONUS,

		/// <summary>
		/// Equals 76, the count of effect kinds above it, so a loop from 0 to MAX-1 visits each
		/// real kind once. It names no effect itself.
		/// </summary>
		MAX,
		/// <summary>
		/// Fills every unused FuncParamData slot, always with amount 0. Its 9999 lies far outside 0
		/// to MAX and is the same number used by eAbilityID.None and tested by GetAbilityData.
		/// </summary>
		None							= 9999,
	}

	/// <summary>
	/// Has 223 members before ABILITY_MAX, with implicit values 0 to 222. The numeric suffix is not
	/// the value: ABILITY_0100 is 14 and ABILITY_6112 is 222. The AbilityData constructor casts
	/// each row's integer ID into this enum, so the row with ID n gets the nth member. Inserting or
	/// removing a member relabels every later row.
	/// </summary>
	public enum eAbilityID
	{
		/// <summary>
		/// ABILITY_0000 to ABILITY_0013 take values 0 to 13 and match the fourteen LUCK_UP rows.
		/// </summary>
		ABILITY_0000,
		ABILITY_0001,
		ABILITY_0002,
		ABILITY_0003,
		ABILITY_0004,
		ABILITY_0005,
		ABILITY_0006,
		ABILITY_0007,
		ABILITY_0008,
		ABILITY_0009,
		ABILITY_0010,
		ABILITY_0011,
		ABILITY_0012,
		ABILITY_0013,
		/// <summary>
		/// ABILITY_0100 is 14, the DISP_TIME row. From here on, the suffix and the value diverge.
		/// </summary>
		ABILITY_0100,
		ABILITY_0200,
		ABILITY_0300,
		ABILITY_0400,
		ABILITY_0401,
		ABILITY_0402,
		ABILITY_0403,
		ABILITY_0404,
		ABILITY_0405,
		ABILITY_0406,
		ABILITY_0407,
		ABILITY_0408,
		ABILITY_0409,
		ABILITY_0500,
		ABILITY_0501,
		ABILITY_0502,
		ABILITY_0600,
		ABILITY_0601,
		ABILITY_0602,
		ABILITY_0603,
		ABILITY_0604,
		ABILITY_0605,
		ABILITY_0606,
		ABILITY_0607,
		ABILITY_0608,
		ABILITY_0700,
		ABILITY_0701,
		ABILITY_0702,
		ABILITY_0703,
		ABILITY_0704,
		ABILITY_0705,
		ABILITY_0706,
		ABILITY_0707,
		ABILITY_0708,
		ABILITY_0800,
		ABILITY_0801,
		ABILITY_0900,
		ABILITY_0901,
		ABILITY_0902,
		ABILITY_1000,
		ABILITY_1100,
		ABILITY_1101,
		ABILITY_1102,
		ABILITY_1103,
		ABILITY_1104,
		ABILITY_1105,
		ABILITY_1200,
		ABILITY_1201,
		ABILITY_1300,
		ABILITY_1301,
		ABILITY_1400,
		ABILITY_1500,
		ABILITY_1501,
		ABILITY_1600,
		ABILITY_1601,
		ABILITY_1700,
		ABILITY_1701,
		ABILITY_1800,
		ABILITY_1801,
		ABILITY_1900,
		ABILITY_1901,
		ABILITY_2000,
		ABILITY_2001,
		ABILITY_2100,
		ABILITY_2101,
		ABILITY_2200,
		ABILITY_2201,
		ABILITY_2300,
		ABILITY_2301,
		ABILITY_2302,
		ABILITY_2303,
		ABILITY_2400,
		ABILITY_2500,
		ABILITY_2501,
		ABILITY_2502,
		ABILITY_2503,
		ABILITY_2504,
		ABILITY_2600,
		ABILITY_2601,
		ABILITY_2602,
		ABILITY_2603,
		/// <summary>
		/// ABILITY_2800 is 95, the GUARD_EX row. The suffix jumps from 2603 to 2800 while the value
		/// continues 94, 95 without a gap.
		/// </summary>
		ABILITY_2800,
		ABILITY_2900,
		ABILITY_2901,
		ABILITY_2902,
		ABILITY_3000,
		ABILITY_3001,
		ABILITY_3002,
		ABILITY_3100,
		ABILITY_3101,
		ABILITY_3102,
		ABILITY_3200,
		ABILITY_3201,
		ABILITY_3202,
		ABILITY_3300,
		ABILITY_3400,
		ABILITY_3500,
		ABILITY_3501,
		ABILITY_3502,
		ABILITY_3600,
		ABILITY_3601,
		ABILITY_3602,
		ABILITY_3603,
		ABILITY_3700,
		ABILITY_3701,
		ABILITY_3702,
		ABILITY_3703,
		ABILITY_3800,
		ABILITY_3801,
		ABILITY_3802,
		ABILITY_3803,
		ABILITY_3804,
		ABILITY_3900,
		ABILITY_3901,
		ABILITY_4000,
		ABILITY_4001,
		ABILITY_4100,
		ABILITY_4200,
		ABILITY_4201,
		ABILITY_4202,
		ABILITY_4300,
		ABILITY_4301,
		ABILITY_4302,
		ABILITY_4303,
		ABILITY_4304,
		ABILITY_4400,
		ABILITY_4401,
		ABILITY_4402,
		ABILITY_4500,
		ABILITY_4600,
		ABILITY_4601,
		ABILITY_4700,
		ABILITY_4701,
		ABILITY_4702,
		ABILITY_4703,
		ABILITY_4704,
		ABILITY_4705,
		ABILITY_4706,
		ABILITY_4800,
		ABILITY_4801,
		ABILITY_4802,
		ABILITY_4900,
		ABILITY_4901,
		ABILITY_5000,
		ABILITY_5001,
		ABILITY_5002,
		ABILITY_5100,
		ABILITY_5101,
		ABILITY_5200,
		ABILITY_5300,
		ABILITY_5301,
		ABILITY_5400,
		ABILITY_5401,
		ABILITY_5402,
		ABILITY_5403,
		ABILITY_5404,
		ABILITY_5405,
		ABILITY_5406,
		ABILITY_5407,
		ABILITY_5408,
		ABILITY_5409,
		ABILITY_5410,
		ABILITY_5411,
		ABILITY_5412,
		ABILITY_5413,
		ABILITY_5500,
		ABILITY_5501,
		ABILITY_5502,
		ABILITY_5503,
		ABILITY_5504,
		ABILITY_5505,
		ABILITY_5506,
		ABILITY_5507,
		ABILITY_5508,
		ABILITY_5509,
		ABILITY_5510,
		ABILITY_5511,
		ABILITY_5512,
		ABILITY_5600,
		ABILITY_5601,
		ABILITY_5602,
		ABILITY_5603,
		ABILITY_5604,
		ABILITY_5605,
		ABILITY_5606,
		ABILITY_5607,
		ABILITY_5608,
		ABILITY_5609,
		ABILITY_5610,
		ABILITY_5611,
		ABILITY_5612,
		ABILITY_5700,
		ABILITY_5701,
		ABILITY_5800,
		/// <summary>
		/// ABILITY_6000 is 208, the row combining MORTAL_ATKUP 30, MORTAL_START and EXP_UP 20. The
		/// suffix skips 5900 without a gap in value.
		/// </summary>
		ABILITY_6000,
		ABILITY_6001,
		ABILITY_6100,
		ABILITY_6101,
		ABILITY_6102,
		ABILITY_6103,
		ABILITY_6104,
		ABILITY_6105,
		ABILITY_6106,
		ABILITY_6107,
		ABILITY_6108,
		ABILITY_6109,
		ABILITY_6110,
		ABILITY_6111,
		ABILITY_6112,
		/// <summary>
		/// Equals 223, the length of sAbilityDataTable. Valid arguments to GetAbilityData therefore
		/// run from 0 to ABILITY_MAX-1, and passing ABILITY_MAX itself would index past the end.
		/// </summary>
		ABILITY_MAX,
		/// <summary>
		/// Casts to 9999, which GetAbilityData turns into null. A caller holding eAbilityID.None
		/// can pass (int)id without special handling.
		/// </summary>
		None								= 9999,
	}

	/// <summary>
	/// Rows are listed in ascending ID order, 0 to 222, so a row's array position equals its ID,
	/// and GetAbilityData relies on that to index by ID. Each row supplies name, ID, IsNekuEpuip,
	/// partner mask and four slots, padded with (None, 0). For example, position 83 holds EXP_UP
	/// 50, MORTAL_START 0 and two None slots under mask 0x07. readonly fixes only the array
	/// reference: the AbilityData objects keep public setters.
	/// </summary>
	private static readonly AbilityData[] sAbilityDataTable = {
		new AbilityData("ラック＋１",		0,	true,	0x07,	new FuncParamData((int)eExecuteType.LUCK_UP,	1),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ラック＋３",		1,	true,	0x07,	new FuncParamData((int)eExecuteType.LUCK_UP,	3),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ラック＋５",		2,	true,	0x07,	new FuncParamData((int)eExecuteType.LUCK_UP,	5),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ラック＋７",		3,	true,	0x07,	new FuncParamData((int)eExecuteType.LUCK_UP,	7),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ラック＋９",		4,	true,	0x07,	new FuncParamData((int)eExecuteType.LUCK_UP,	9),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ラック＋１１",		5,	true,	0x07,	new FuncParamData((int)eExecuteType.LUCK_UP,	11),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ラック＋１３",		6,	true,	0x07,	new FuncParamData((int)eExecuteType.LUCK_UP,	13),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ラック＋１５",		7,	true,	0x07,	new FuncParamData((int)eExecuteType.LUCK_UP,	15),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ラック＋１７",		8,	true,	0x07,	new FuncParamData((int)eExecuteType.LUCK_UP,	17),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ラック＋２０",		9,	true,	0x07,	new FuncParamData((int)eExecuteType.LUCK_UP,	20),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ラック＋２３",		10,	true,	0x07,	new FuncParamData((int)eExecuteType.LUCK_UP,	23),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ラック＋２６",		11,	true,	0x07,	new FuncParamData((int)eExecuteType.LUCK_UP,	26),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ラック＋３０",		12,	true,	0x07,	new FuncParamData((int)eExecuteType.LUCK_UP,	30),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ラック＋２",		13,	true,	0x07,	new FuncParamData((int)eExecuteType.LUCK_UP,	2),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("タイム表示",		14,	true,	0x07,	new FuncParamData((int)eExecuteType.DISP_TIME,	0),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("配置物なし",		15,	true,	0x00,	new FuncParamData((int)eExecuteType.NO_ARROBJ,	0),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＢＧＭ変化",		16,	true,	0x07,	new FuncParamData((int)eExecuteType.BGM,	0),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("シンクロ＋１・シキ",		17,	false,	0x01,	new FuncParamData((int)eExecuteType.SYNCHRO_ADD,	20),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("シンクロ＋２・シキ",		18,	false,	0x01,	new FuncParamData((int)eExecuteType.SYNCHRO_ADD,	40),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("シンクロ＋１・ヨシュア",		19,	false,	0x02,	new FuncParamData((int)eExecuteType.SYNCHRO_ADD,	20),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("シンクロ＋２・ヨシュア",		20,	false,	0x02,	new FuncParamData((int)eExecuteType.SYNCHRO_ADD,	40),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("シンクロ＋３・ヨシュア",		21,	false,	0x02,	new FuncParamData((int)eExecuteType.SYNCHRO_ADD,	60),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("シンクロ＋１・ビイト",		22,	false,	0x04,	new FuncParamData((int)eExecuteType.SYNCHRO_ADD,	20),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("シンクロ＋２・ビイト",		23,	false,	0x04,	new FuncParamData((int)eExecuteType.SYNCHRO_ADD,	40),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("シンクロ＋３・ビイト",		24,	false,	0x04,	new FuncParamData((int)eExecuteType.SYNCHRO_ADD,	60),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("シンクロ＋４・ビイト",		25,	false,	0x04,	new FuncParamData((int)eExecuteType.SYNCHRO_ADD,	80),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("シンクロ＋３・シキ",		26,	false,	0x01,	new FuncParamData((int)eExecuteType.SYNCHRO_ADD,	60),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("シンクロアップ＋１",		27,	false,	0x07,	new FuncParamData((int)eExecuteType.SYNCHRO_PLUS,	5),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("シンクロアップ＋２",		28,	false,	0x07,	new FuncParamData((int)eExecuteType.SYNCHRO_PLUS,	10),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("シンクロアップ＋３",		29,	false,	0x07,	new FuncParamData((int)eExecuteType.SYNCHRO_PLUS,	15),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("必殺技カードタイム＋１・ビイト",	30,	false,	0x04,	new FuncParamData((int)eExecuteType.CARDTIME,	30),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("必殺技カードタイム＋１・シキ",		31,	false,	0x01,	new FuncParamData((int)eExecuteType.CARDTIME,	30),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("必殺技カードタイム＋１・ヨシュア",	32,	false,	0x02,	new FuncParamData((int)eExecuteType.CARDTIME,	30),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("必殺技カードタイム＋２・シキ",		33,	false,	0x01,	new FuncParamData((int)eExecuteType.CARDTIME,	60),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("必殺技カードタイム＋３・シキ",		34,	false,	0x01,	new FuncParamData((int)eExecuteType.CARDTIME,	90),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("必殺技カードタイム＋２・ヨシュア",	35,	false,	0x02,	new FuncParamData((int)eExecuteType.CARDTIME,	60),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("必殺技カードタイム＋２・ビイト",	36,	false,	0x04,	new FuncParamData((int)eExecuteType.CARDTIME,	60),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("必殺技カードタイム＋３・ヨシュア",	37,	false,	0x02,	new FuncParamData((int)eExecuteType.CARDTIME,	90),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ドロップボーナス＋１・シキ",		38,	false,	0x01,	new FuncParamData((int)eExecuteType.DROPBOUNS,	300),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ドロップボーナス＋２・シキ",		39,	false,	0x01,	new FuncParamData((int)eExecuteType.DROPBOUNS,	600),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("必殺技カードタイム＋３・ビイト",	40,	false,	0x04,	new FuncParamData((int)eExecuteType.CARDTIME,	90),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ドロップボーナス＋１・ヨシュア",	41,	false,	0x02,	new FuncParamData((int)eExecuteType.DROPBOUNS,	300),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ドロップボーナス＋１・ビイト",		42,	false,	0x04,	new FuncParamData((int)eExecuteType.DROPBOUNS,	300),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ドロップボーナス＋２・ビイト",		43,	false,	0x04,	new FuncParamData((int)eExecuteType.DROPBOUNS,	600),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ドロップボーナス＋３・シキ",		44,	false,	0x01,	new FuncParamData((int)eExecuteType.DROPBOUNS,	900),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ドロップボーナス＋２・ヨシュア",	45,	false,	0x02,	new FuncParamData((int)eExecuteType.DROPBOUNS,	600),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ドロップボーナス＋３・ビイト",		46,	false,	0x04,	new FuncParamData((int)eExecuteType.DROPBOUNS,	900),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ドロップボーナス＋３・ヨシュア",	47,	false,	0x02,	new FuncParamData((int)eExecuteType.DROPBOUNS,	900),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("必殺技カードタイム＋１",		48,	false,	0x07,	new FuncParamData((int)eExecuteType.CARDTIME,	30),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("必殺技カードタイム＋２",		49,	false,	0x07,	new FuncParamData((int)eExecuteType.CARDTIME,	60),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("配置物ＨＰ＋１",		50,	true,	0x00,	new FuncParamData((int)eExecuteType.ARROBJ_HP_UP,	1),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("配置物ＨＰ×２",		51,	true,	0x00,	new FuncParamData((int)eExecuteType.ARROBJ_HP_UP,	2),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("配置物ＨＰ×３",		52,	true,	0x00,	new FuncParamData((int)eExecuteType.ARROBJ_HP_UP,	3),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("必殺技カードタイム＋３",		53,	false,	0x07,	new FuncParamData((int)eExecuteType.CARDTIME,	90),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("戦闘開始で体力減少",		54,	true,	0x00,	new FuncParamData((int)eExecuteType.BADSTS_START,	27),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("戦闘開始で攻撃力低下",		55,	true,	0x00,	new FuncParamData((int)eExecuteType.BADSTS_START,	18),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("戦闘開始で防御力低下",		56,	true,	0x00,	new FuncParamData((int)eExecuteType.BADSTS_START,	22),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("戦闘開始で行動不能",		57,	true,	0x00,	new FuncParamData((int)eExecuteType.BADSTS_START,	30),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("戦闘開始で確実に攻撃力低下",		58,	true,	0x00,	new FuncParamData((int)eExecuteType.BADSTS_START,	17),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("戦闘開始で確実に防御力低下",		59,	true,	0x00,	new FuncParamData((int)eExecuteType.BADSTS_START,	21),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("バッジストック＋１",		60,	true,	0x00,	new FuncParamData((int)eExecuteType.BADGE_STOCK_PLUS,	1),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("バッジストック＋２",		61,	true,	0x00,	new FuncParamData((int)eExecuteType.BADGE_STOCK_PLUS,	2),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("バッジゲージ＋１５％",		62,	true,	0x00,	new FuncParamData((int)eExecuteType.BADGE_GAGE_PLUS,	15),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("バッジゲージ＋３０％",		63,	true,	0x00,	new FuncParamData((int)eExecuteType.BADGE_GAGE_PLUS,	30),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("テクニカルＥＸＰ",		64,	true,	0x00,	new FuncParamData((int)eExecuteType.TECH_EXP,	0),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("体力減少効果２倍",		65,	true,	0x00,	new FuncParamData((int)eExecuteType.LIFEDOWN_BOOST,	2),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("体力減少効果３倍",		66,	true,	0x00,	new FuncParamData((int)eExecuteType.LIFEDOWN_BOOST,	3),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("攻撃力低下効果２倍",		67,	true,	0x00,	new FuncParamData((int)eExecuteType.ATKDOWN_BOOST,	2),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("攻撃力低下効果３倍",		68,	true,	0x00,	new FuncParamData((int)eExecuteType.ATKDOWN_BOOST,	3),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("防御力低下効果２倍",		69,	true,	0x00,	new FuncParamData((int)eExecuteType.DEFDOWN_BOOST,	2),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("防御力低下効果３倍",		70,	true,	0x00,	new FuncParamData((int)eExecuteType.DEFDOWN_BOOST,	3),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("行動不能効果２倍",		71,	true,	0x00,	new FuncParamData((int)eExecuteType.STUN_BOOST,	2),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("行動不能効果３倍",		72,	true,	0x00,	new FuncParamData((int)eExecuteType.STUN_BOOST,	3),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("体力減少発生確率＋１５％",		73,	true,	0x07,	new FuncParamData((int)eExecuteType.LIFEDOWN_UPRATE,	15),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("体力減少発生確率＋３０％",		74,	true,	0x07,	new FuncParamData((int)eExecuteType.LIFEDOWN_UPRATE,	30),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("攻撃力低下発生確率＋１５％",		75,	true,	0x07,	new FuncParamData((int)eExecuteType.ATKDOWN_UPRATE,	15),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("攻撃力低下発生確率＋３０％",		76,	true,	0x07,	new FuncParamData((int)eExecuteType.ATKDOWN_UPRATE,	30),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("防御力低下発生確率＋１５％",		77,	true,	0x07,	new FuncParamData((int)eExecuteType.DEFDOWN_UPRATE,	15),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("防御力低下発生確率＋３０％",		78,	true,	0x07,	new FuncParamData((int)eExecuteType.DEFDOWN_UPRATE,	30),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("行動不能発生確率＋１５％",		79,	true,	0x07,	new FuncParamData((int)eExecuteType.STUN_UPRATE,	15),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("行動不能発生確率＋３０％",		80,	true,	0x07,	new FuncParamData((int)eExecuteType.STUN_UPRATE,	30),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＥＸＰ＋１０％",		81,	true,	0x07,	new FuncParamData((int)eExecuteType.EXP_UP,	10),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＥＸＰ＋２０％",		82,	true,	0x07,	new FuncParamData((int)eExecuteType.EXP_UP,	20),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＥＸＰ＋５０％＆瀕死スタート",		83,	true,	0x07,	new FuncParamData((int)eExecuteType.EXP_UP,	50),
						new FuncParamData((int)eExecuteType.MORTAL_START,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＥＸＰ＋５０％",		84,	true,	0x07,	new FuncParamData((int)eExecuteType.EXP_UP,	50),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("敵ＨＰ表示",		85,	true,	0x07,	new FuncParamData((int)eExecuteType.DISP_ENEMYHP,	0),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("フィニッシュで体力減少",		86,	false,	0x07,	new FuncParamData((int)eExecuteType.BADSTS_FINISH,	27),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("フィニッシュで攻撃力低下",		87,	false,	0x07,	new FuncParamData((int)eExecuteType.BADSTS_FINISH,	19),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("フィニッシュで防御力低下",		88,	false,	0x07,	new FuncParamData((int)eExecuteType.BADSTS_FINISH,	23),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("フィニッシュで行動不能＆ヘビームーブ",	89,	false,	0x07,	new FuncParamData((int)eExecuteType.BADSTS_FINISH,	31),
						new FuncParamData((int)eExecuteType.HEAVY_MOVE,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("フィニッシュで行動不能＆行動不能発生確率＋２０％",	90,	false,	0x07,	new FuncParamData((int)eExecuteType.BADSTS_FINISH,	31),
						new FuncParamData((int)eExecuteType.STUN_UPRATE,	20),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＨＩＴブースト＋２０",		91,	true,	0x00,	new FuncParamData((int)eExecuteType.HIT_BOOST,	20),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＨＩＴブースト＋４０",		92,	true,	0x00,	new FuncParamData((int)eExecuteType.HIT_BOOST,	40),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＨＩＴブースト＋６０＆毎回ふっとぶ",	93,	true,	0x00,	new FuncParamData((int)eExecuteType.HIT_BOOST,	60),
						new FuncParamData((int)eExecuteType.BLOW_EVERY,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＨＩＴブースト＋６０",		94,	true,	0x00,	new FuncParamData((int)eExecuteType.HIT_BOOST,	60),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ガード性能ＵＰ",		95,	false,	0x07,	new FuncParamData((int)eExecuteType.GUARD_EX,	0),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("体力減少レジスト（２５％）",		96,	true,	0x07,	new FuncParamData((int)eExecuteType.LIFEDOWN_RESIST,	25),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("体力減少レジスト（５０％）",		97,	true,	0x07,	new FuncParamData((int)eExecuteType.LIFEDOWN_RESIST,	50),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("体力減少レジスト（１００％）",		98,	true,	0x07,	new FuncParamData((int)eExecuteType.LIFEDOWN_RESIST,	100),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("攻撃力低下レジスト（２５％）",		99,	true,	0x07,	new FuncParamData((int)eExecuteType.ATKDOWN_RESIST,	25),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("攻撃力低下レジスト（５０％）",		100,	true,	0x07,	new FuncParamData((int)eExecuteType.ATKDOWN_RESIST,	50),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("攻撃力低下レジスト（１００％）",	101,	true,	0x07,	new FuncParamData((int)eExecuteType.ATKDOWN_RESIST,	100),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("防御力低下レジスト（２５％）",		102,	true,	0x07,	new FuncParamData((int)eExecuteType.DEFDOWN_RESIST,	25),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("防御力低下レジスト（５０％）",		103,	true,	0x07,	new FuncParamData((int)eExecuteType.DEFDOWN_RESIST,	50),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("防御力低下レジスト（１００％）",	104,	true,	0x07,	new FuncParamData((int)eExecuteType.DEFDOWN_RESIST,	100),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("行動不能レジスト（２５％）",		105,	true,	0x07,	new FuncParamData((int)eExecuteType.STUN_RESIST,	25),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("行動不能レジスト（５０％）",		106,	true,	0x07,	new FuncParamData((int)eExecuteType.STUN_RESIST,	50),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("行動不能レジスト（１００％）",		107,	true,	0x07,	new FuncParamData((int)eExecuteType.STUN_RESIST,	100),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ふっとびレジスト",		108,	true,	0x07,	new FuncParamData((int)eExecuteType.BLOW_RESIST,	0),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("瀕死時ノーダメージ",		109,	true,	0x07,	new FuncParamData((int)eExecuteType.MORTAL_NODAMAGE,	15),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("シンクロダメージアップ＋１",		110,	true,	0x07,	new FuncParamData((int)eExecuteType.SYNCHRO_DAMAGE,	5),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("シンクロダメージアップ＋２",		111,	true,	0x07,	new FuncParamData((int)eExecuteType.SYNCHRO_DAMAGE,	10),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("シンクロダメージアップ＋３",		112,	true,	0x07,	new FuncParamData((int)eExecuteType.SYNCHRO_DAMAGE,	15),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("シンクロフレームアップ＋１",		113,	true,	0x07,	new FuncParamData((int)eExecuteType.SYNCHRO_FRAME,	30),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("シンクロフレームアップ＋２",		114,	true,	0x07,	new FuncParamData((int)eExecuteType.SYNCHRO_FRAME,	45),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("シンクロフレームアップ＋３（ノープライズ）",	115,	true,	0x07,	new FuncParamData((int)eExecuteType.SYNCHRO_FRAME,	60),
						new FuncParamData((int)eExecuteType.NO_PRIZE,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("シンクロフレームアップ＋３",		116,	true,	0x07,	new FuncParamData((int)eExecuteType.SYNCHRO_FRAME,	60),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("シンクロ中＋１",		117,	true,	0x07,	new FuncParamData((int)eExecuteType.SYNCHRO_BOUNS,	10),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("シンクロ中＋２",		118,	true,	0x07,	new FuncParamData((int)eExecuteType.SYNCHRO_BOUNS,	20),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("シンクロ中－１",		119,	true,	0x07,	new FuncParamData((int)eExecuteType.SYNCHRO_BOUNS,	-10),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("シンクロ中－２",		120,	true,	0x07,	new FuncParamData((int)eExecuteType.SYNCHRO_BOUNS,	-20),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("リジェネ（１％）",		121,	true,	0x07,	new FuncParamData((int)eExecuteType.REGENE,	1),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("リジェネ（２％）",		122,	true,	0x07,	new FuncParamData((int)eExecuteType.REGENE,	2),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("リジェネ（３％）＆ノーＢＰ",		123,	true,	0x07,	new FuncParamData((int)eExecuteType.REGENE,	3),
						new FuncParamData((int)eExecuteType.NO_BP,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("リジェネ（４％）",		124,	true,	0x07,	new FuncParamData((int)eExecuteType.REGENE,	4),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("リジェネ（３％）",		125,	true,	0x07,	new FuncParamData((int)eExecuteType.REGENE,	3),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("瀕死ＡＴＫ＋２０％",		126,	true,	0x07,	new FuncParamData((int)eExecuteType.MORTAL_ATKUP,	20),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("瀕死ＡＴＫ＋５０％",		127,	true,	0x07,	new FuncParamData((int)eExecuteType.MORTAL_ATKUP,	50),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("瀕死時ダメージカット２０％",		128,	true,	0x07,	new FuncParamData((int)eExecuteType.MORTAL_DEFUP,	5),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("瀕死時ダメージカット５０％",		129,	true,	0x07,	new FuncParamData((int)eExecuteType.MORTAL_DEFUP,	15),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("敵ＬＲ移動ダウン",		130,	false,	0x02,	new FuncParamData((int)eExecuteType.ENEMY_WARP_DOWN,	50),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("逃げても怒られない（シキ）",		131,	false,	0x01,	new FuncParamData((int)eExecuteType.ESCAPE_OK,	0),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("逃げても怒られない（ヨシュア）",	132,	false,	0x02,	new FuncParamData((int)eExecuteType.ESCAPE_OK,	0),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("逃げても怒られない（ビイト）",		133,	false,	0x04,	new FuncParamData((int)eExecuteType.ESCAPE_OK,	0),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("５ペア・シンクロコンボ時に無敵Ａ",	134,	true,	0x07,	new FuncParamData((int)eExecuteType.SYNCHRO_INVINCIBLE_A,	0),
						new FuncParamData((int)eExecuteType.SYNCHRO_DAMAGE,	40),	new FuncParamData((int)eExecuteType.SYNCHRO_FRAME,	30),	new FuncParamData((int)eExecuteType.SYNCHRO_BOUNS,	10)),
		new AbilityData("５ペア・シンクロコンボ時に無敵Ｂ",	135,	true,	0x07,	new FuncParamData((int)eExecuteType.SYNCHRO_INVINCIBLE_B,	0),
						new FuncParamData((int)eExecuteType.SYNCHRO_DAMAGE,	40),	new FuncParamData((int)eExecuteType.SYNCHRO_FRAME,	30),	new FuncParamData((int)eExecuteType.SYNCHRO_BOUNS,	10)),
		new AbilityData("５ペア・シンクロコンボ時に無敵Ｃ",	136,	true,	0x07,	new FuncParamData((int)eExecuteType.SYNCHRO_INVINCIBLE_C,	0),
						new FuncParamData((int)eExecuteType.SYNCHRO_DAMAGE,	40),	new FuncParamData((int)eExecuteType.SYNCHRO_FRAME,	30),	new FuncParamData((int)eExecuteType.SYNCHRO_BOUNS,	10)),
		new AbilityData("５ペア・シンクロコンボ時に無敵Ｄ",	137,	true,	0x07,	new FuncParamData((int)eExecuteType.SYNCHRO_INVINCIBLE_D,	0),
						new FuncParamData((int)eExecuteType.SYNCHRO_DAMAGE,	40),	new FuncParamData((int)eExecuteType.SYNCHRO_FRAME,	30),	new FuncParamData((int)eExecuteType.SYNCHRO_BOUNS,	10)),
		new AbilityData("５ペア・シンクロコンボ時に無敵Ｅ",	138,	true,	0x07,	new FuncParamData((int)eExecuteType.SYNCHRO_INVINCIBLE_E,	0),
						new FuncParamData((int)eExecuteType.SYNCHRO_DAMAGE,	40),	new FuncParamData((int)eExecuteType.SYNCHRO_FRAME,	30),	new FuncParamData((int)eExecuteType.SYNCHRO_BOUNS,	10)),
		new AbilityData("３ペア・バッジ起動条件無視Ａ",		139,	true,	0x00,	new FuncParamData((int)eExecuteType.BOOT_FREE_A,	0),
						new FuncParamData((int)eExecuteType.REBOOT_FAST,	15),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("３ペア・バッジ起動条件無視Ｂ",		140,	true,	0x00,	new FuncParamData((int)eExecuteType.BOOT_FREE_B,	0),
						new FuncParamData((int)eExecuteType.REBOOT_FAST,	15),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("３ペア・バッジ起動条件無視Ｃ",		141,	true,	0x00,	new FuncParamData((int)eExecuteType.BOOT_FREE_C,	0),
						new FuncParamData((int)eExecuteType.REBOOT_FAST,	15),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("バッジゲージのリブート高速化",		142,	true,	0x00,	new FuncParamData((int)eExecuteType.REBOOT_FAST,	20),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("回復効果ＵＰ（５０％）",		143,	true,	0x00,	new FuncParamData((int)eExecuteType.RECOVER_UP,	50),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("回復効果ＵＰ（１００％）",		144,	true,	0x00,	new FuncParamData((int)eExecuteType.RECOVER_UP,	100),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＢＰボーナス×１．２",		145,	true,	0x00,	new FuncParamData((int)eExecuteType.BP_BONUS,	120),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＢＰボーナス×１．３",		146,	true,	0x00,	new FuncParamData((int)eExecuteType.BP_BONUS,	130),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＢＰボーナス×１．４",		147,	true,	0x00,	new FuncParamData((int)eExecuteType.BP_BONUS,	140),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＢＰボーナス×１．５",		148,	true,	0x00,	new FuncParamData((int)eExecuteType.BP_BONUS,	150),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＢＰボーナス×１．６",		149,	true,	0x00,	new FuncParamData((int)eExecuteType.BP_BONUS,	160),
						new FuncParamData((int)eExecuteType.NO_PRIZE,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＢＰボーナス×１．８",		150,	true,	0x00,	new FuncParamData((int)eExecuteType.BP_BONUS,	180),
						new FuncParamData((int)eExecuteType.NO_PRIZE,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＢＰボーナス×２",		151,	true,	0x00,	new FuncParamData((int)eExecuteType.BP_BONUS,	200),
						new FuncParamData((int)eExecuteType.NO_PRIZE,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("攻撃力＆防御力低下レジスト（１００％）",	152,	true,	0x07,	new FuncParamData((int)eExecuteType.ATKDOWN_RESIST,	100),
						new FuncParamData((int)eExecuteType.DEFDOWN_RESIST,	100),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("体力減少＆行動不能レジスト（１００％）",	153,	true,	0x07,	new FuncParamData((int)eExecuteType.LIFEDOWN_RESIST,	100),
						new FuncParamData((int)eExecuteType.STUN_RESIST,	100),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("全状態異常レジスト（１００％）",	154,	true,	0x07,	new FuncParamData((int)eExecuteType.LIFEDOWN_RESIST,	100),
						new FuncParamData((int)eExecuteType.ATKDOWN_RESIST,	100),	new FuncParamData((int)eExecuteType.DEFDOWN_RESIST,	100),	new FuncParamData((int)eExecuteType.STUN_RESIST,	100)),
		new AbilityData("瀕死ＡＴＫ＋２０％＆ダメージカット１５％",	155,	true,	0x07,	new FuncParamData((int)eExecuteType.MORTAL_ATKUP,	10),
						new FuncParamData((int)eExecuteType.MORTAL_DEFUP,	5),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("瀕死ＡＴＫ＋４５％＆ダメージカット３５％",	156,	true,	0x07,	new FuncParamData((int)eExecuteType.MORTAL_ATKUP,	15),
						new FuncParamData((int)eExecuteType.MORTAL_DEFUP,	5),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("シンクロアップ＋１＆必殺技カードタイム－１",	157,	false,	0x07,	new FuncParamData((int)eExecuteType.SYNCHRO_PLUS,	5),
						new FuncParamData((int)eExecuteType.CARDTIME,	-60),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("シンクロアップ－１＆必殺技カードタイム＋１",	158,	false,	0x07,	new FuncParamData((int)eExecuteType.SYNCHRO_PLUS,	-5),
						new FuncParamData((int)eExecuteType.CARDTIME,	60),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("シンクロアップ＋２＆必殺技カードタイム－２",	159,	false,	0x07,	new FuncParamData((int)eExecuteType.SYNCHRO_PLUS,	15),
						new FuncParamData((int)eExecuteType.CARDTIME,	-120),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("タイム＆敵ＨＰ表示",		160,	false,	0x07,	new FuncParamData((int)eExecuteType.DISP_TIME,	0),
						new FuncParamData((int)eExecuteType.DISP_ENEMYHP,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("タイム表示＆ＥＸＰアップ＋２０％",	161,	false,	0x07,	new FuncParamData((int)eExecuteType.DISP_TIME,	0),
						new FuncParamData((int)eExecuteType.EXP_UP,	20),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("必殺技カードタイム＋３＆ＨＩＴブースト＋４０",	162,	true,	0x07,	new FuncParamData((int)eExecuteType.CARDTIME,	180),
						new FuncParamData((int)eExecuteType.HIT_BOOST,	40),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("戦闘開始時に高確率で体力減少",		163,	true,	0x00,	new FuncParamData((int)eExecuteType.BADSTS_START,	26),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("戦闘開始時に高確率で行動不能",		164,	true,	0x00,	new FuncParamData((int)eExecuteType.BADSTS_START,	29),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＡＴＫ＋１（ネク）",		165,	true,	0x00,	new FuncParamData((int)eExecuteType.ATK_UP,	1),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＡＴＫ＋３（ネク）",		166,	true,	0x00,	new FuncParamData((int)eExecuteType.ATK_UP,	3),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＡＴＫ＋５（ネク）",		167,	true,	0x00,	new FuncParamData((int)eExecuteType.ATK_UP,	5),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＡＴＫ＋１（シキ）",		168,	false,	0x01,	new FuncParamData((int)eExecuteType.ATK_UP,	1),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＡＴＫ＋２（シキ）",		169,	false,	0x01,	new FuncParamData((int)eExecuteType.ATK_UP,	2),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＡＴＫ＋２（ヨシュア）",		170,	false,	0x02,	new FuncParamData((int)eExecuteType.ATK_UP,	2),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＡＴＫ＋３（ヨシュア）",		171,	false,	0x02,	new FuncParamData((int)eExecuteType.ATK_UP,	3),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＡＴＫ＋３（ビイト）",		172,	false,	0x04,	new FuncParamData((int)eExecuteType.ATK_UP,	3),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＡＴＫ＋４（ビイト）",		173,	false,	0x04,	new FuncParamData((int)eExecuteType.ATK_UP,	4),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＡＴＫ＋５",		174,	true,	0x07,	new FuncParamData((int)eExecuteType.ATK_UP,	5),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＡＴＫ＋１",		175,	true,	0x07,	new FuncParamData((int)eExecuteType.ATK_UP,	1),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＡＴＫ＋２",		176,	true,	0x07,	new FuncParamData((int)eExecuteType.ATK_UP,	2),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＡＴＫ＋３",		177,	true,	0x07,	new FuncParamData((int)eExecuteType.ATK_UP,	3),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＡＴＫ＋１０＆瀕死スタート＆毎回ふっとぶ",	178,	true,	0x07,	new FuncParamData((int)eExecuteType.ATK_UP,	10),
						new FuncParamData((int)eExecuteType.MORTAL_START,	0),	new FuncParamData((int)eExecuteType.BLOW_EVERY,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＤＥＦ＋１（ネク）",		179,	true,	0x00,	new FuncParamData((int)eExecuteType.DEF_UP,	1),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＤＥＦ＋３（ネク）",		180,	true,	0x00,	new FuncParamData((int)eExecuteType.DEF_UP,	3),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＤＥＦ＋５（ネク）",		181,	true,	0x00,	new FuncParamData((int)eExecuteType.DEF_UP,	5),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＤＥＦ＋１（シキ）",		182,	false,	0x01,	new FuncParamData((int)eExecuteType.DEF_UP,	1),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＤＥＦ＋２（シキ）",		183,	false,	0x01,	new FuncParamData((int)eExecuteType.DEF_UP,	2),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＤＥＦ＋２（ヨシュア）",		184,	false,	0x02,	new FuncParamData((int)eExecuteType.DEF_UP,	2),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＤＥＦ＋３（ヨシュア）",		185,	false,	0x02,	new FuncParamData((int)eExecuteType.DEF_UP,	3),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＤＥＦ＋３（ビイト）",		186,	false,	0x04,	new FuncParamData((int)eExecuteType.DEF_UP,	3),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＤＥＦ＋４（ビイト）",		187,	false,	0x04,	new FuncParamData((int)eExecuteType.DEF_UP,	4),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＤＥＦ＋５",		188,	true,	0x07,	new FuncParamData((int)eExecuteType.DEF_UP,	5),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＤＥＦ＋１",		189,	true,	0x07,	new FuncParamData((int)eExecuteType.DEF_UP,	1),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＤＥＦ＋２",		190,	true,	0x07,	new FuncParamData((int)eExecuteType.DEF_UP,	2),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＤＥＦ＋３",		191,	true,	0x07,	new FuncParamData((int)eExecuteType.DEF_UP,	3),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＨＰ＋２０（ネク）",		192,	true,	0x00,	new FuncParamData((int)eExecuteType.HP_UP,	20),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＨＰ＋４０（ネク）",		193,	true,	0x00,	new FuncParamData((int)eExecuteType.HP_UP,	40),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＨＰ＋７０（ネク）",		194,	true,	0x00,	new FuncParamData((int)eExecuteType.HP_UP,	70),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＨＰ＋１０（シキ）",		195,	false,	0x01,	new FuncParamData((int)eExecuteType.HP_UP,	10),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＨＰ＋２０（シキ）",		196,	false,	0x01,	new FuncParamData((int)eExecuteType.HP_UP,	20),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＨＰ＋２０（ヨシュア）",		197,	false,	0x02,	new FuncParamData((int)eExecuteType.HP_UP,	20),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＨＰ＋４０（ヨシュア）",		198,	false,	0x02,	new FuncParamData((int)eExecuteType.HP_UP,	40),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＨＰ＋３０（ビイト）",		199,	false,	0x04,	new FuncParamData((int)eExecuteType.HP_UP,	30),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＨＰ＋７０（ビイト）",		200,	false,	0x04,	new FuncParamData((int)eExecuteType.HP_UP,	70),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＨＰ＋１００",		201,	true,	0x07,	new FuncParamData((int)eExecuteType.HP_UP,	100),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＨＰ＋５",		202,	true,	0x07,	new FuncParamData((int)eExecuteType.HP_UP,	5),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＨＰ＋１５",		203,	true,	0x07,	new FuncParamData((int)eExecuteType.HP_UP,	15),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＨＰ＋３５",		204,	true,	0x07,	new FuncParamData((int)eExecuteType.HP_UP,	35),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＡＴＫ＋２＆ＤＥＦ＋２＆ＨＰ＋８５",	205,	true,	0x07,	new FuncParamData((int)eExecuteType.ATK_UP,	2),
						new FuncParamData((int)eExecuteType.DEF_UP,	2),	new FuncParamData((int)eExecuteType.HP_UP,	85),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＡＴＫ＋３＆ＤＥＦ＋３＆ＨＰ＋５０＆ＨＩＴブースト＋６０",	206,	true,	0x00,	new FuncParamData((int)eExecuteType.ATK_UP,	3),
						new FuncParamData((int)eExecuteType.DEF_UP,	3),	new FuncParamData((int)eExecuteType.HP_UP,	50),	new FuncParamData((int)eExecuteType.HIT_BOOST,	60)),
		new AbilityData("ヘビームーブ",		207,	true,	0x00,	new FuncParamData((int)eExecuteType.HEAVY_MOVE,	10),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("瀕死ＡＴＫ＋３０％＆瀕死スタート＆ＥＸＰ＋２０％",	208,	true,	0x00,	new FuncParamData((int)eExecuteType.MORTAL_ATKUP,	30),
						new FuncParamData((int)eExecuteType.MORTAL_START,	0),	new FuncParamData((int)eExecuteType.EXP_UP,	20),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ＬＵＣＫ＋１０＆ノーＥＸＰ＆ノーＢＰ",	209,	true,	0x00,	new FuncParamData((int)eExecuteType.LUCK_UP,	10),
						new FuncParamData((int)eExecuteType.NO_EXP,	0),	new FuncParamData((int)eExecuteType.NO_BP,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("うしブランドのバッジの威力をアップ",	210,	true,	0x00,	new FuncParamData((int)eExecuteType.ATK_UP_BRAND_COW,	20),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("いぬブランドのバッジの威力をアップ",	211,	true,	0x00,	new FuncParamData((int)eExecuteType.ATK_UP_BRAND_DOG,	20),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("とりブランドのバッジの威力をアップ",	212,	true,	0x00,	new FuncParamData((int)eExecuteType.ATK_UP_BRAND_BIRD,	20),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ねずみブランドのバッジの威力をアップ",	213,	true,	0x00,	new FuncParamData((int)eExecuteType.ATK_UP_BRAND_RAT,	20),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("さるブランドのバッジの威力をアップ",	214,	true,	0x00,	new FuncParamData((int)eExecuteType.ATK_UP_BRAND_APE,	20),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("へびブランドのバッジの威力をアップ",	215,	true,	0x00,	new FuncParamData((int)eExecuteType.ATK_UP_BRAND_SNAKE,	20),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ひつじブランドのバッジの威力をアップ",	216,	true,	0x00,	new FuncParamData((int)eExecuteType.ATK_UP_BRAND_SHEEP,	20),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("とらブランドのバッジの威力をアップ",	217,	true,	0x00,	new FuncParamData((int)eExecuteType.ATK_UP_BRAND_TIGER,	20),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("りゅうブランドのバッジの威力をアップ",	218,	true,	0x00,	new FuncParamData((int)eExecuteType.ATK_UP_BRAND_DRAGON,	20),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("うさぎブランドのバッジの威力をアップ",	219,	true,	0x00,	new FuncParamData((int)eExecuteType.ATK_UP_BRAND_RABBIT,	20),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("うまブランドのバッジの威力をアップ",	220,	true,	0x00,	new FuncParamData((int)eExecuteType.ATK_UP_BRAND_PONY,	20),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("いのししブランドのバッジの威力をアップ",	221,	true,	0x00,	new FuncParamData((int)eExecuteType.ATK_UP_BRAND_WILDBOAR,	20),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
		new AbilityData("ねこブランドのバッジの威力をアップ",	222,	true,	0x00,	new FuncParamData((int)eExecuteType.ATK_UP_BRAND_CAT,	20),
						new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0),	new FuncParamData((int)eExecuteType.None,	0)),
	};

	/// <summary>
	/// One effect slot of an ability: an eExecuteType plus the amount the table attaches to it.
	/// </summary>
	public class FuncParamData
	{
		/// <summary>
		/// The effect arrives as an int and is cast without any range check, so any integer is
		/// accepted. 9999 becomes None, and a number with no declared member is kept as that raw
		/// value.
		/// </summary>
		public FuncParamData(int inFunctionID, int inValue)
		{
			Function = (eExecuteType)inFunctionID;
			// The int amount is widened to float. Every table amount is an integer between -120
			// and 900, all exactly representable, so -120 is stored as -120.0 with nothing lost.
			Value = inValue;
		}
		/// <summary>
		/// Both properties have public setters, so a caller can change a slot of a shared table row
		/// after construction.
		/// </summary>
		public eExecuteType	Function{ get; set;}
		public float		Value	{ get; set;}
	}

	/// <summary>
	/// One table row, combining identity, equip rules and up to four effects.
	/// </summary>
	public class AbilityData
	{
		/// <summary>
		/// inPartnerEquip is a bitmask: bit 0x1 is tested for Shiki, 0x2 for Joshua and 0x4 for
		/// Beat. For example, 0x07 sets all three and 0x00 sets none.
		/// </summary>
		public AbilityData(string inName, int inID, bool inIsNekuEquip, int inPartnerEquip,
			FuncParamData inFuncParamData0, FuncParamData inFuncParamData1,
			FuncParamData inFuncParamData2, FuncParamData inFuncParamData3)
		{
			Name = inName;
			// The integer is cast to eAbilityID by position, not matched against the suffix in
			// member names. For example, 14 gives ABILITY_0100.
			ID = (eAbilityID)inID;
			// The property keeps the spelling IsNekuEpuip. In the table, every mask 0x00 row has
			// it true and every single-bit row has it false, while 0x07 rows come both ways, for
			// example ID 0 true and ID 48 false.
			IsNekuEpuip = inIsNekuEquip;
			PartnerEquip = inPartnerEquip;
			// A new four-slot array is allocated per row. Table rows fill all four slots with real
			// FuncParamData objects, padding with (None, 0), so a reader can index 0 to 3 and
			// check Function against None to skip empty slots.
			FuncParamTable = new FuncParamData[4];
			FuncParamTable[0] = inFuncParamData0;
			FuncParamTable[1] = inFuncParamData1;
			FuncParamTable[2] = inFuncParamData2;
			FuncParamTable[3] = inFuncParamData3;
		}

		public string			Name			{ get; set;}
		public eAbilityID		ID				{ get; set;}
		public bool				IsNekuEpuip		{ get; set;}
		/// <summary>
		/// Stored as the raw int mask. IsPartnerEquip is what decodes it, and bits above 0x4 are
		/// never tested.
		/// </summary>
		public int				PartnerEquip	{ get; set;}
		/// <summary>
		/// The setter is public, so the whole array of a shared row can be replaced, not just its
		/// elements.
		/// </summary>
		public FuncParamData[]	FuncParamTable	{ get; set;}

		/// <summary>
		/// Tests the bit for the given partner type and returns whether it is set. For ID 130, mask
		/// 0x02: Joshua gives true, while Shiki and Beat give false. A mask of 0x00 gives false for
		/// every type.
		/// </summary>
		public bool IsPartnerEquip(PlayerParam.ePartnerType inType)
		{
			// Defaults to false, so a partner type not matched by any case below returns false.
			bool	result = false;
			// There is no default case. Only Shiki, Joshua and Beat can produce true.
			switch(inType)
			{
			case PlayerParam.ePartnerType.Shiki:
				// With mask 0x07, 0x07 & 0x1 is 1, which is greater than 0, so the result is true.
				// With mask 0x02, 0x02 & 0x1 is 0, so the result stays false.
				if((PartnerEquip & 0x1) > 0)
				{
					result = true;
				}
				break;
			case PlayerParam.ePartnerType.Joshua:
				// With mask 0x02, 0x02 & 0x2 is 2, so the result is true. With mask 0x01, 0x01 &
				// 0x2 is 0, so the result is false.
				if((PartnerEquip & 0x2) > 0)
				{
					result = true;
				}
				break;
			case PlayerParam.ePartnerType.Beat:
				// With ID 25's mask 0x04, 0x04 & 0x4 is 4, so the result is true for Beat. Under
				// 0x07, all three partners pass.
				if((PartnerEquip & 0x4) > 0)
				{
					result = true;
				}
				break;
			}
			// Returns false unless exactly the tested bit for the given type is set. Other bits in
			// the mask never affect the answer.
			return result;
		}
	};
	
	/// <summary>
	/// Maps an integer, usually an eAbilityID cast to int, straight to the table row at that
	/// position. There is no range check other than the 9999 test: negative values and values 223
	/// and above, except 9999, raise IndexOutOfRangeException.
	/// </summary>
	public static AbilityData GetAbilityData(int inIndex)
	{
		// Tested before indexing because 9999 is far past the last index, 222, and would otherwise
		// throw. This lets eAbilityID.None and eExecuteType.None's shared 9999 mean "nothing
		// equipped" and return null, so callers must check for null.
		if(inIndex == 9999)
		{
			return null;
		}
		// Returns the shared AbilityData instance itself. Because its properties are settable, a
		// write through the returned object is seen by every later lookup of the same index.
		return sAbilityDataTable[(int)inIndex];
	}


};
