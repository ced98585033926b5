/*
 * Holds static lookup data for field NPCs: each ETBL value is cast to int and used directly as an
 * index into cFileName for a file name and into Anm_Tbl for a per-kind table of animation numbers,
 * so the order of ETBL, cFileName and Anm_Tbl must stay aligned. GetAnm reads one number from that
 * table by kind, row and ANM column; -1 stands for a column a row does not fill. The six RDM kinds
 * also map each row to an NPC_GRP value through Rdm_Grp and TblToGrp. A separate set of data gives
 * per-area Vector2 points in cTwitterNpcPos and a per-area count pair in cHashTagNpcNum, two
 * 44-slot arrays that share their index. UnityEngine supplies the Vector2 type used by the
 * position arrays.
 */
using UnityEngine;

public class FieldHumanTbl
{
	/// <summary>
	/// Every field and method of the class is static, so an instance created here carries no state
	/// of its own.
	/// </summary>
	public FieldHumanTbl()
	{
	}

	/// <summary>
	/// Twenty names, one per ETBL member in the same order. GetFileName reads this array by the
	/// enum's integer value, so adding a member or a name in only one place shifts every later
	/// lookup. For example, ETBL.HATI is 13 and selects "NPCza_Hachi", and ETBL.RDM_A is 14 and
	/// selects "NPCza_Rdm_A".
	/// </summary>
	public static readonly string[] cFileName = new string[]
	{
		"NPCza_Rat",
		"NPCza_Cow",
		"NPCza_Tiger",
		"NPCza_Rabbit",
		"NPCza_Dragon",
		"NPCza_Snake",
		"NPCza_Horse",
		"NPCza_Sheep",
		"NPCza_Ape",
		"NPCza_Bird",
		"NPCza_Dog",
		"NPCza_Wildboar",
		"NPCza_Cat",
		"NPCza_Hachi",
		"NPCza_Rdm_A",
		"NPCza_Rdm_B",
		"NPCza_Rdm_C",
		"NPCza_Rdm_D",
		"NPCza_Rdm_E",
		"NPCza_Rdm_F"
	};

	/// <summary>
	/// Values run from 0 to 19 with no explicit numbers and index cFileName and Anm_Tbl directly.
	/// RDM_A through RDM_F must stay last and consecutive, because TblToGrp subtracts RDM_A to find
	/// a row of Rdm_Grp.
	/// </summary>
	public enum ETBL
	{
		RAT,
		COW,
		TIGER,
		RABBIT,
		DRAGON,
		SNAKE,
		HORSE,
		SHEEP,
		APE,
		BIRD,
		DOG,
		WILDBOAR,
		CAT,
		HATI,
		/// <summary>
		/// Value 14; TblToGrp maps this member to row 0 of Rdm_Grp and RDM_F, value 19, to row 5.
		/// </summary>
		RDM_A,
		RDM_B,
		RDM_C,
		RDM_D,
		RDM_E,
		RDM_F
	}

	/// <summary>
	/// Returns the name at the enum's integer position with no range check, so a value outside 0 to
	/// 19 reached through a cast throws IndexOutOfRangeException.
	/// </summary>
	public static string GetFileName(FieldHumanTbl.ETBL inTbl)
	{
		return FieldHumanTbl.cFileName[(int)inTbl];
	}

	/// <summary>
	/// Every row in these tables has seven columns, one per ANM member in order, and -1 marks a
	/// column the row does not fill. This table has 12 rows numbered three at a time: row r holds
	/// 3r, 3r+1 and 3r+2 in WAIT, WALK_DL and WALK_UL, so row 4 gives 12, 13 and 14 and the last
	/// row ends at 35.
	/// </summary>
	public static readonly int[][] Rat_Tbl = new int[][]
	{
		new int[]
		{
			0,
			1,
			2,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			3,
			4,
			5,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			6,
			7,
			8,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			9,
			10,
			11,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			12,
			13,
			14,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			15,
			16,
			17,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			18,
			19,
			20,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			21,
			22,
			23,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			24,
			25,
			26,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			27,
			28,
			29,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			30,
			31,
			32,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			33,
			34,
			35,
			-1,
			-1,
			-1,
			-1
		}
	};

	/// <summary>
	/// Rows 0 to 5 follow the Rat_Tbl pattern and use 0 to 17. Rows 6 to 11 also fill WALK_D and
	/// advance four at a time from 18, so row r starts at 18 + 4(r − 6); row 8 gives 26, 27, 28 and
	/// 29, and the table ends at 41.
	/// </summary>
	public static readonly int[][] Cow_Tbl = new int[][]
	{
		new int[]
		{
			0,
			1,
			2,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			3,
			4,
			5,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			6,
			7,
			8,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			9,
			10,
			11,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			12,
			13,
			14,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			15,
			16,
			17,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			18,
			19,
			20,
			21,
			-1,
			-1,
			-1
		},
		new int[]
		{
			22,
			23,
			24,
			25,
			-1,
			-1,
			-1
		},
		new int[]
		{
			26,
			27,
			28,
			29,
			-1,
			-1,
			-1
		},
		new int[]
		{
			30,
			31,
			32,
			33,
			-1,
			-1,
			-1
		},
		new int[]
		{
			34,
			35,
			36,
			37,
			-1,
			-1,
			-1
		},
		new int[]
		{
			38,
			39,
			40,
			41,
			-1,
			-1,
			-1
		}
	};

	/// <summary>
	/// Same 12-row layout and numbers as Rat_Tbl: row r holds 3r to 3r+2 in the first three
	/// columns.
	/// </summary>
	public static readonly int[][] Tiger_Tbl = new int[][]
	{
		new int[]
		{
			0,
			1,
			2,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			3,
			4,
			5,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			6,
			7,
			8,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			9,
			10,
			11,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			12,
			13,
			14,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			15,
			16,
			17,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			18,
			19,
			20,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			21,
			22,
			23,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			24,
			25,
			26,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			27,
			28,
			29,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			30,
			31,
			32,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			33,
			34,
			35,
			-1,
			-1,
			-1,
			-1
		}
	};

	/// <summary>
	/// Same 12-row layout and numbers as Rat_Tbl, with only WAIT, WALK_DL and WALK_UL filled.
	/// </summary>
	public static readonly int[][] Rabbit_Tbl = new int[][]
	{
		new int[]
		{
			0,
			1,
			2,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			3,
			4,
			5,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			6,
			7,
			8,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			9,
			10,
			11,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			12,
			13,
			14,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			15,
			16,
			17,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			18,
			19,
			20,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			21,
			22,
			23,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			24,
			25,
			26,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			27,
			28,
			29,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			30,
			31,
			32,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			33,
			34,
			35,
			-1,
			-1,
			-1,
			-1
		}
	};

	/// <summary>
	/// Same 12-row layout and numbers as Rat_Tbl; it is a separate array, so changing it leaves the
	/// others alone.
	/// </summary>
	public static readonly int[][] Dragon_Tbl = new int[][]
	{
		new int[]
		{
			0,
			1,
			2,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			3,
			4,
			5,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			6,
			7,
			8,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			9,
			10,
			11,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			12,
			13,
			14,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			15,
			16,
			17,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			18,
			19,
			20,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			21,
			22,
			23,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			24,
			25,
			26,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			27,
			28,
			29,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			30,
			31,
			32,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			33,
			34,
			35,
			-1,
			-1,
			-1,
			-1
		}
	};

	/// <summary>
	/// Same 12-row layout and numbers as Rat_Tbl, ending at 35 in row 11.
	/// </summary>
	public static readonly int[][] Snake_Tbl = new int[][]
	{
		new int[]
		{
			0,
			1,
			2,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			3,
			4,
			5,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			6,
			7,
			8,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			9,
			10,
			11,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			12,
			13,
			14,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			15,
			16,
			17,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			18,
			19,
			20,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			21,
			22,
			23,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			24,
			25,
			26,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			27,
			28,
			29,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			30,
			31,
			32,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			33,
			34,
			35,
			-1,
			-1,
			-1,
			-1
		}
	};

	/// <summary>
	/// Same 12-row layout and numbers as Rat_Tbl, with columns 3 to 6 all -1.
	/// </summary>
	public static readonly int[][] Horse_Tbl = new int[][]
	{
		new int[]
		{
			0,
			1,
			2,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			3,
			4,
			5,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			6,
			7,
			8,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			9,
			10,
			11,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			12,
			13,
			14,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			15,
			16,
			17,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			18,
			19,
			20,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			21,
			22,
			23,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			24,
			25,
			26,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			27,
			28,
			29,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			30,
			31,
			32,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			33,
			34,
			35,
			-1,
			-1,
			-1,
			-1
		}
	};

	/// <summary>
	/// Same 12-row layout and numbers as Rat_Tbl, three numbers per row.
	/// </summary>
	public static readonly int[][] Sheep_Tbl = new int[][]
	{
		new int[]
		{
			0,
			1,
			2,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			3,
			4,
			5,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			6,
			7,
			8,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			9,
			10,
			11,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			12,
			13,
			14,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			15,
			16,
			17,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			18,
			19,
			20,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			21,
			22,
			23,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			24,
			25,
			26,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			27,
			28,
			29,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			30,
			31,
			32,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			33,
			34,
			35,
			-1,
			-1,
			-1,
			-1
		}
	};

	/// <summary>
	/// Rows advance four numbers at a time, so row r starts at 4r, and the fourth number sits in
	/// the WALK_U column rather than WALK_D. Rows 1, 4, 9 and 10 leave WALK_U at -1, so their
	/// fourth numbers (7, 19, 39 and 43) appear nowhere and the next row still starts four higher;
	/// row 2 starts at 8.
	/// </summary>
	public static readonly int[][] Ape_Tbl = new int[][]
	{
		new int[]
		{
			0,
			1,
			2,
			-1,
			3,
			-1,
			-1
		},
		new int[]
		{
			4,
			5,
			6,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			8,
			9,
			10,
			-1,
			11,
			-1,
			-1
		},
		new int[]
		{
			12,
			13,
			14,
			-1,
			15,
			-1,
			-1
		},
		new int[]
		{
			16,
			17,
			18,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			20,
			21,
			22,
			-1,
			23,
			-1,
			-1
		},
		new int[]
		{
			24,
			25,
			26,
			-1,
			27,
			-1,
			-1
		},
		new int[]
		{
			28,
			29,
			30,
			-1,
			31,
			-1,
			-1
		},
		new int[]
		{
			32,
			33,
			34,
			-1,
			35,
			-1,
			-1
		},
		new int[]
		{
			36,
			37,
			38,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			40,
			41,
			42,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			44,
			45,
			46,
			-1,
			47,
			-1,
			-1
		}
	};

	/// <summary>
	/// Rows 0 to 5 fill WALK_D and hold 4r to 4r+3, covering 0 to 23. Rows 6 to 11 drop WALK_D and
	/// continue three at a time from 24, so row 7 gives 27, 28 and 29 and the table ends at 41.
	/// </summary>
	public static readonly int[][] Bird_Tbl = new int[][]
	{
		new int[]
		{
			0,
			1,
			2,
			3,
			-1,
			-1,
			-1
		},
		new int[]
		{
			4,
			5,
			6,
			7,
			-1,
			-1,
			-1
		},
		new int[]
		{
			8,
			9,
			10,
			11,
			-1,
			-1,
			-1
		},
		new int[]
		{
			12,
			13,
			14,
			15,
			-1,
			-1,
			-1
		},
		new int[]
		{
			16,
			17,
			18,
			19,
			-1,
			-1,
			-1
		},
		new int[]
		{
			20,
			21,
			22,
			23,
			-1,
			-1,
			-1
		},
		new int[]
		{
			24,
			25,
			26,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			27,
			28,
			29,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			30,
			31,
			32,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			33,
			34,
			35,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			36,
			37,
			38,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			39,
			40,
			41,
			-1,
			-1,
			-1,
			-1
		}
	};

	/// <summary>
	/// Rows come in pairs that share one block of six numbers. For block k, made of rows 2k and
	/// 2k+1, the even row takes 6k, 6k+2 and 6k+4 and the odd row takes 6k+1, 6k+3 and 6k+5; rows 2
	/// and 3 hold 6, 8, 10 and 7, 9, 11.
	/// </summary>
	public static readonly int[][] Dog_Tbl = new int[][]
	{
		new int[]
		{
			0,
			2,
			4,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			1,
			3,
			5,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			6,
			8,
			10,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			7,
			9,
			11,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			12,
			14,
			16,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			13,
			15,
			17,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			18,
			20,
			22,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			19,
			21,
			23,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			24,
			26,
			28,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			25,
			27,
			29,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			30,
			32,
			34,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			31,
			33,
			35,
			-1,
			-1,
			-1,
			-1
		}
	};

	/// <summary>
	/// Numbered down each column rather than along each row. In rows 0 to 5 the first three columns
	/// hold 6c + r, and WALK_U, filled only in rows 1, 2 and 4, holds 18 + r (19, 20, 22). Rows 6
	/// to 11 fill four columns with 24 + 6c + (r − 6), so row 9 gives 27, 33, 39 and 45.
	/// </summary>
	public static readonly int[][] Wildboar_Tbl = new int[][]
	{
		new int[]
		{
			0,
			6,
			12,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			1,
			7,
			13,
			-1,
			19,
			-1,
			-1
		},
		new int[]
		{
			2,
			8,
			14,
			-1,
			20,
			-1,
			-1
		},
		new int[]
		{
			3,
			9,
			15,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			4,
			10,
			16,
			-1,
			22,
			-1,
			-1
		},
		new int[]
		{
			5,
			11,
			17,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			24,
			30,
			36,
			42,
			-1,
			-1,
			-1
		},
		new int[]
		{
			25,
			31,
			37,
			43,
			-1,
			-1,
			-1
		},
		new int[]
		{
			26,
			32,
			38,
			44,
			-1,
			-1,
			-1
		},
		new int[]
		{
			27,
			33,
			39,
			45,
			-1,
			-1,
			-1
		},
		new int[]
		{
			28,
			34,
			40,
			46,
			-1,
			-1,
			-1
		},
		new int[]
		{
			29,
			35,
			41,
			47,
			-1,
			-1,
			-1
		}
	};

	public static readonly int[][] Cat_Tbl = new int[][]
	{
		new int[]
		{
			0,
			1,
			2,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			3,
			4,
			5,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			6,
			7,
			8,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			9,
			10,
			11,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			12,
			13,
			14,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			15,
			16,
			17,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			18,
			19,
			20,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			21,
			22,
			23,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			24,
			25,
			26,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			27,
			28,
			29,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			30,
			31,
			32,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			33,
			34,
			35,
			-1,
			-1,
			-1,
			-1
		}
	};

	/// <summary>
	/// Six rows, and the only table that fills S_1 and S_2 while leaving WALK_DL and WALK_UL at -1.
	/// WAIT runs 7 to 12 by row; S_1 is 0 in row 0 and r + 1 in rows 1 to 5, and only row 0 has an
	/// S_2 number, 1. GetAnm with HATI therefore accepts inIdx 0 to 5 only.
	/// </summary>
	public static readonly int[][] Hati_Tbl = new int[][]
	{
		new int[]
		{
			7,
			-1,
			-1,
			-1,
			-1,
			0,
			1
		},
		new int[]
		{
			8,
			-1,
			-1,
			-1,
			-1,
			2,
			-1
		},
		new int[]
		{
			9,
			-1,
			-1,
			-1,
			-1,
			3,
			-1
		},
		new int[]
		{
			10,
			-1,
			-1,
			-1,
			-1,
			4,
			-1
		},
		new int[]
		{
			11,
			-1,
			-1,
			-1,
			-1,
			5,
			-1
		},
		new int[]
		{
			12,
			-1,
			-1,
			-1,
			-1,
			6,
			-1
		}
	};

	/// <summary>
	/// Eight rows, matching the eight NPC_GRP values per row of Rdm_Grp, so one inIdx serves both
	/// GetAnm and TblToGrp. Row r holds 16 + r in WAIT and 2r and 2r+1 in WALK_DL and WALK_UL; row
	/// 3 gives 19, 6 and 7.
	/// </summary>
	public static readonly int[][] Rdm_A_Tbl = new int[][]
	{
		new int[]
		{
			16,
			0,
			1,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			17,
			2,
			3,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			18,
			4,
			5,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			19,
			6,
			7,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			20,
			8,
			9,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			21,
			10,
			11,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			22,
			12,
			13,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			23,
			14,
			15,
			-1,
			-1,
			-1,
			-1
		}
	};

	/// <summary>
	/// Same contents as Rdm_A_Tbl in a separate array; its kind differs in file name and in its
	/// Rdm_Grp row, which is 1.
	/// </summary>
	public static readonly int[][] Rdm_B_Tbl = new int[][]
	{
		new int[]
		{
			16,
			0,
			1,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			17,
			2,
			3,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			18,
			4,
			5,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			19,
			6,
			7,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			20,
			8,
			9,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			21,
			10,
			11,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			22,
			12,
			13,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			23,
			14,
			15,
			-1,
			-1,
			-1,
			-1
		}
	};

	/// <summary>
	/// Same contents as Rdm_A_Tbl in a separate array; its kind uses Rdm_Grp row 2.
	/// </summary>
	public static readonly int[][] Rdm_C_Tbl = new int[][]
	{
		new int[]
		{
			16,
			0,
			1,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			17,
			2,
			3,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			18,
			4,
			5,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			19,
			6,
			7,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			20,
			8,
			9,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			21,
			10,
			11,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			22,
			12,
			13,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			23,
			14,
			15,
			-1,
			-1,
			-1,
			-1
		}
	};

	/// <summary>
	/// Same contents as Rdm_A_Tbl in a separate array; its kind uses Rdm_Grp row 3.
	/// </summary>
	public static readonly int[][] Rdm_D_Tbl = new int[][]
	{
		new int[]
		{
			16,
			0,
			1,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			17,
			2,
			3,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			18,
			4,
			5,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			19,
			6,
			7,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			20,
			8,
			9,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			21,
			10,
			11,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			22,
			12,
			13,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			23,
			14,
			15,
			-1,
			-1,
			-1,
			-1
		}
	};

	/// <summary>
	/// Same contents as Rdm_A_Tbl in a separate array; its kind uses Rdm_Grp row 4.
	/// </summary>
	public static readonly int[][] Rdm_E_Tbl = new int[][]
	{
		new int[]
		{
			16,
			0,
			1,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			17,
			2,
			3,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			18,
			4,
			5,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			19,
			6,
			7,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			20,
			8,
			9,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			21,
			10,
			11,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			22,
			12,
			13,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			23,
			14,
			15,
			-1,
			-1,
			-1,
			-1
		}
	};

	/// <summary>
	/// Same contents as Rdm_A_Tbl in a separate array; its kind uses Rdm_Grp row 5.
	/// </summary>
	public static readonly int[][] Rdm_F_Tbl = new int[][]
	{
		new int[]
		{
			16,
			0,
			1,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			17,
			2,
			3,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			18,
			4,
			5,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			19,
			6,
			7,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			20,
			8,
			9,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			21,
			10,
			11,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			22,
			12,
			13,
			-1,
			-1,
			-1,
			-1
		},
		new int[]
		{
			23,
			14,
			15,
			-1,
			-1,
			-1,
			-1
		}
	};

	/// <summary>
	/// Twenty entries whose index is the ETBL value, so this list must follow ETBL order exactly.
	/// It holds references to the tables above, and readonly fixes only these references: the rows
	/// and numbers inside can still be written through either name, and such a write shows up
	/// through both.
	/// </summary>
	public static readonly int[][][] Anm_Tbl = new int[][][]
	{
		FieldHumanTbl.Rat_Tbl,
		FieldHumanTbl.Cow_Tbl,
		FieldHumanTbl.Tiger_Tbl,
		FieldHumanTbl.Rabbit_Tbl,
		FieldHumanTbl.Dragon_Tbl,
		FieldHumanTbl.Snake_Tbl,
		FieldHumanTbl.Horse_Tbl,
		FieldHumanTbl.Sheep_Tbl,
		FieldHumanTbl.Ape_Tbl,
		FieldHumanTbl.Bird_Tbl,
		FieldHumanTbl.Dog_Tbl,
		FieldHumanTbl.Wildboar_Tbl,
		FieldHumanTbl.Cat_Tbl,
		FieldHumanTbl.Hati_Tbl,
		FieldHumanTbl.Rdm_A_Tbl,
		FieldHumanTbl.Rdm_B_Tbl,
		FieldHumanTbl.Rdm_C_Tbl,
		FieldHumanTbl.Rdm_D_Tbl,
		FieldHumanTbl.Rdm_E_Tbl,
		FieldHumanTbl.Rdm_F_Tbl
	};

	/// <summary>
	/// Column names for the rows of every Anm_Tbl table; the member's integer value, 0 to 6, is the
	/// column index.
	/// </summary>
	public enum ANM
	{
		/// <summary>
		/// Column 0, the one column with a number in every row of every table.
		/// </summary>
		WAIT,
		/// <summary>
		/// Columns 1 and 2 are -1 only in Hati_Tbl; every other table fills them in each row.
		/// </summary>
		WALK_DL,
		WALK_UL,
		/// <summary>
		/// Column 3, filled only in Cow_Tbl rows 6 to 11, Bird_Tbl rows 0 to 5 and Wildboar_Tbl
		/// rows 6 to 11.
		/// </summary>
		WALK_D,
		/// <summary>
		/// Column 4, filled only in some Ape_Tbl rows and in Wildboar_Tbl rows 1, 2 and 4.
		/// </summary>
		WALK_U,
		/// <summary>
		/// Columns 5 and 6 hold numbers only in Hati_Tbl; every other table has -1 here.
		/// </summary>
		S_1,
		S_2
	}

	/// <summary>
	/// Three chained index lookups: kind to table, inIdx to row, inAnmType to column. A -1 entry is
	/// returned unchanged, so a caller must test for it itself, and an inIdx past the table's row
	/// count (12, or 6 for HATI, or 8 for the RDM kinds) throws IndexOutOfRangeException.
	/// GetAnm(ETBL.DOG, 3, ANM.WALK_UL) reads Dog_Tbl[3][2] and returns 11, while GetAnm(ETBL.RAT,
	/// 0, ANM.WALK_D) returns -1.
	/// </summary>
	public static int GetAnm(FieldHumanTbl.ETBL inTbl, int inIdx, FieldHumanTbl.ANM inAnmType)
	{
		return FieldHumanTbl.Anm_Tbl[(int)inTbl][inIdx][(int)inAnmType];
	}

	/// <summary>
	/// Six rows in RDM_A to RDM_F order, each with eight NPC_GRP values that line up with the eight
	/// rows of the matching Rdm table. The row order must follow the RDM members of ETBL, because
	/// TblToGrp finds the row by subtraction.
	/// </summary>
	public static readonly FieldHumanGrpMgr.NPC_GRP[][] Rdm_Grp = new FieldHumanGrpMgr.NPC_GRP[][]
	{
		new FieldHumanGrpMgr.NPC_GRP[]
		{
			FieldHumanGrpMgr.NPC_GRP.SPORTSMAN_A,
			FieldHumanGrpMgr.NPC_GRP.HIGHSCHOOLGIRL_A,
			FieldHumanGrpMgr.NPC_GRP.GALO_1_C,
			FieldHumanGrpMgr.NPC_GRP.B_KIREI_WOMAN_A,
			FieldHumanGrpMgr.NPC_GRP.CONSERVATIVE_MAN_A,
			FieldHumanGrpMgr.NPC_GRP.PUNKWOMAN_A,
			FieldHumanGrpMgr.NPC_GRP.HIGHFASHION_WOMAN_A,
			FieldHumanGrpMgr.NPC_GRP.INTERESTNONE_MAN_A
		},
		new FieldHumanGrpMgr.NPC_GRP[]
		{
			FieldHumanGrpMgr.NPC_GRP.SPORTSWOMAN_C,
			FieldHumanGrpMgr.NPC_GRP.HIGHSCHOOLGIRL_B,
			FieldHumanGrpMgr.NPC_GRP.B_KIREI_MAN_A,
			FieldHumanGrpMgr.NPC_GRP.CASUAL_WOMAN_A,
			FieldHumanGrpMgr.NPC_GRP.KIREI_MAN_B,
			FieldHumanGrpMgr.NPC_GRP.PUNKMAN_1_C,
			FieldHumanGrpMgr.NPC_GRP.HIGHFASHION_MAN_A,
			FieldHumanGrpMgr.NPC_GRP.INTERESTNONE_WOMAN_B
		},
		new FieldHumanGrpMgr.NPC_GRP[]
		{
			FieldHumanGrpMgr.NPC_GRP.SPORTSMAN_1_B,
			FieldHumanGrpMgr.NPC_GRP.HIGHSCHOOLGIRL_C,
			FieldHumanGrpMgr.NPC_GRP.GALO_A,
			FieldHumanGrpMgr.NPC_GRP.CASUAL_MAN_A,
			FieldHumanGrpMgr.NPC_GRP.CONSERVATIVE_WOMAN_A,
			FieldHumanGrpMgr.NPC_GRP.ECCENTRIC_WOMAN_1_C,
			FieldHumanGrpMgr.NPC_GRP.ROCK_MAN_A,
			FieldHumanGrpMgr.NPC_GRP.GOTHLOLI_WOMAN_A
		},
		new FieldHumanGrpMgr.NPC_GRP[]
		{
			FieldHumanGrpMgr.NPC_GRP.HIGHSCHOOLGIRL_1_A,
			FieldHumanGrpMgr.NPC_GRP.GALONNA_A,
			FieldHumanGrpMgr.NPC_GRP.B_KIREI_MAN_1_B,
			FieldHumanGrpMgr.NPC_GRP.CONSERVATIVE_MAN_1_A,
			FieldHumanGrpMgr.NPC_GRP.KIREI_WOMAN_A,
			FieldHumanGrpMgr.NPC_GRP.ECCENTRIC_MAN_A,
			FieldHumanGrpMgr.NPC_GRP.ETHNIC_WOMAN_C,
			FieldHumanGrpMgr.NPC_GRP.GOTHLOLI_MAN_1_A
		},
		new FieldHumanGrpMgr.NPC_GRP[]
		{
			FieldHumanGrpMgr.NPC_GRP.HIGHSCHOOLGIRL_1_B,
			FieldHumanGrpMgr.NPC_GRP.GALONNA_1_A,
			FieldHumanGrpMgr.NPC_GRP.KIREI_MAN_1_A,
			FieldHumanGrpMgr.NPC_GRP.PUNKMAN_B,
			FieldHumanGrpMgr.NPC_GRP.ETHNIC_MAN_A,
			FieldHumanGrpMgr.NPC_GRP.ROCK_WOMAN_1_A,
			FieldHumanGrpMgr.NPC_GRP.GOTHLOLI_WOMAN_1_B,
			FieldHumanGrpMgr.NPC_GRP.INTERESTNONE_MAN_1_A
		},
		new FieldHumanGrpMgr.NPC_GRP[]
		{
			FieldHumanGrpMgr.NPC_GRP.SPORTSWOMAN_1_B,
			FieldHumanGrpMgr.NPC_GRP.HIGHSCHOOLGIRL_1_C,
			FieldHumanGrpMgr.NPC_GRP.CASUAL_MAN_1_A,
			FieldHumanGrpMgr.NPC_GRP.PUNKWOMAN_1_A,
			FieldHumanGrpMgr.NPC_GRP.ETHNIC_MAN_1_A,
			FieldHumanGrpMgr.NPC_GRP.ROCK_MAN_1_A,
			FieldHumanGrpMgr.NPC_GRP.GOTHLOLI_MAN_B,
			FieldHumanGrpMgr.NPC_GRP.INTERESTNONE_WOMAN_1_C
		}
	};

	/// <summary>
	/// Subtracting two enum values gives an int, so RDM_A picks row 0 and RDM_D, value 17, picks
	/// row 3; TblToGrp(ETBL.RDM_D, 3) returns CONSERVATIVE_MAN_1_A cast to int. Any kind before
	/// RDM_A gives a negative row and throws IndexOutOfRangeException, as does an inIdx outside 0
	/// to 7.
	/// </summary>
	public static int TblToGrp(FieldHumanTbl.ETBL inTbl, int inIdx)
	{
		return (int)FieldHumanTbl.Rdm_Grp[inTbl - FieldHumanTbl.ETBL.RDM_A][inIdx];
	}

	/// <summary>
	/// Neither const nor readonly, so any code can overwrite its starting value of -1, and the
	/// change is seen by every reader, since the field is static.
	/// </summary>
	public static int START_IDX = -1;

	/// <summary>
	/// Slot 0 of cTwitterNpcPos; each area array holds its points in a fixed order, so an index
	/// picks the same point every time. Its count pair in cHashTagNpcNum is {1,3}.
	/// </summary>
	public static readonly Vector2[] cTwitterNpcPos_Ce001 = new Vector2[]
	{
		new Vector2(234f, 477f),
		new Vector2(562f, 581f),
		new Vector2(788f, 610f),
		new Vector2(1271f, 61f),
		new Vector2(1500f, 553f),
		new Vector2(1773f, 544f)
	};

	/// <summary>
	/// Slot 1 of cTwitterNpcPos, paired with {1,3} in cHashTagNpcNum.
	/// </summary>
	public static readonly Vector2[] cTwitterNpcPos_Ce002 = new Vector2[]
	{
		new Vector2(127f, 131f),
		new Vector2(254f, 397f),
		new Vector2(377f, 231f),
		new Vector2(681f, 306f),
		new Vector2(1212f, 0f),
		new Vector2(1579f, 161f)
	};

	/// <summary>
	/// Slot 2 of cTwitterNpcPos, paired with {1,3}.
	/// </summary>
	public static readonly Vector2[] cTwitterNpcPos_Ce003 = new Vector2[]
	{
		new Vector2(772f, 92f),
		new Vector2(310f, 187f),
		new Vector2(425f, 330f),
		new Vector2(445f, 590f),
		new Vector2(643f, 714f),
		new Vector2(467f, 882f)
	};

	/// <summary>
	/// Slot 3 of cTwitterNpcPos, paired with {1,2}.
	/// </summary>
	public static readonly Vector2[] cTwitterNpcPos_Ce004 = new Vector2[]
	{
		new Vector2(280f, 37f),
		new Vector2(302f, 334f),
		new Vector2(366f, 136f),
		new Vector2(597f, 110f),
		new Vector2(979f, 73f),
		new Vector2(1049f, 184f)
	};

	/// <summary>
	/// Slot 4 of cTwitterNpcPos, paired with {1,3}.
	/// </summary>
	public static readonly Vector2[] cTwitterNpcPos_No001 = new Vector2[]
	{
		new Vector2(306f, 367f),
		new Vector2(429f, 300f),
		new Vector2(640f, 359f),
		new Vector2(877f, 134f),
		new Vector2(1242f, 382f),
		new Vector2(1417f, 143f)
	};

	/// <summary>
	/// Slot 5 of cTwitterNpcPos, paired with {1,2}.
	/// </summary>
	public static readonly Vector2[] cTwitterNpcPos_No002 = new Vector2[]
	{
		new Vector2(131f, 255f),
		new Vector2(656f, 252f),
		new Vector2(1000f, 10f),
		new Vector2(1161f, 56f),
		new Vector2(1299f, 136f),
		new Vector2(1428f, 22f)
	};

	/// <summary>
	/// Slot 6 of cTwitterNpcPos, paired with {1,3}.
	/// </summary>
	public static readonly Vector2[] cTwitterNpcPos_No003 = new Vector2[]
	{
		new Vector2(305f, 210f),
		new Vector2(677f, 50f),
		new Vector2(1109f, 217f),
		new Vector2(1338f, 317f),
		new Vector2(1736f, 75f),
		new Vector2(2765f, 487f)
	};

	/// <summary>
	/// Slot 7 of cTwitterNpcPos, paired with {1,2}.
	/// </summary>
	public static readonly Vector2[] cTwitterNpcPos_No004 = new Vector2[]
	{
		new Vector2(314f, 399f),
		new Vector2(607f, 20f),
		new Vector2(1149f, 400f),
		new Vector2(1398f, 40f),
		new Vector2(1822f, 470f),
		new Vector2(1977f, 350f)
	};

	/// <summary>
	/// Slot 8 of cTwitterNpcPos, paired with {1,2}.
	/// </summary>
	public static readonly Vector2[] cTwitterNpcPos_No005 = new Vector2[]
	{
		new Vector2(964f, 100f),
		new Vector2(512f, 316f),
		new Vector2(618f, 602f),
		new Vector2(930f, 665f),
		new Vector2(1116f, 796f),
		new Vector2(797f, 896f)
	};

	/// <summary>
	/// Slot 9 of cTwitterNpcPos, paired with {1,1}; slot 10 after it is null.
	/// </summary>
	public static readonly Vector2[] cTwitterNpcPos_No006 = new Vector2[]
	{
		new Vector2(912f, 0f),
		new Vector2(722f, 176f),
		new Vector2(951f, 327f),
		new Vector2(504f, 373f),
		new Vector2(356f, 523f),
		new Vector2(316f, 671f)
	};

	/// <summary>
	/// Slot 11 of cTwitterNpcPos, paired with {1,2}.
	/// </summary>
	public static readonly Vector2[] cTwitterNpcPos_No008 = new Vector2[]
	{
		new Vector2(175f, 344f),
		new Vector2(358f, 78f),
		new Vector2(569f, 149f),
		new Vector2(654f, 20f),
		new Vector2(729f, 362f),
		new Vector2(916f, 280f)
	};

	/// <summary>
	/// Slot 12 of cTwitterNpcPos, paired with {1,2}.
	/// </summary>
	public static readonly Vector2[] cTwitterNpcPos_No009 = new Vector2[]
	{
		new Vector2(287f, 274f),
		new Vector2(428f, 31f),
		new Vector2(764f, 253f),
		new Vector2(990f, 128f),
		new Vector2(1155f, 195f),
		new Vector2(1468f, 46f)
	};

	/// <summary>
	/// Slot 13 of cTwitterNpcPos, paired with {1,3}.
	/// </summary>
	public static readonly Vector2[] cTwitterNpcPos_No010 = new Vector2[]
	{
		new Vector2(1109f, 250f),
		new Vector2(1321f, 431f),
		new Vector2(920f, 446f),
		new Vector2(697f, 628f),
		new Vector2(461f, 746f),
		new Vector2(237f, 884f)
	};

	/// <summary>
	/// Slot 14 of cTwitterNpcPos, paired with {1,1}.
	/// </summary>
	public static readonly Vector2[] cTwitterNpcPos_Ea001 = new Vector2[]
	{
		new Vector2(186f, 282f),
		new Vector2(344f, 94f),
		new Vector2(611f, 39f),
		new Vector2(1026f, 20f),
		new Vector2(1155f, 184f),
		new Vector2(1546f, 132f)
	};

	/// <summary>
	/// Slot 15 of cTwitterNpcPos, paired with {1,1}.
	/// </summary>
	public static readonly Vector2[] cTwitterNpcPos_Ea002 = new Vector2[]
	{
		new Vector2(189f, 232f),
		new Vector2(248f, 10f),
		new Vector2(917f, 17f),
		new Vector2(1235f, 200f),
		new Vector2(1556f, 20f),
		new Vector2(1934f, 227f)
	};

	/// <summary>
	/// Slot 16 of cTwitterNpcPos, paired with {1,2}.
	/// </summary>
	public static readonly Vector2[] cTwitterNpcPos_Ea003 = new Vector2[]
	{
		new Vector2(489f, 324f),
		new Vector2(1066f, 283f),
		new Vector2(1478f, 312f),
		new Vector2(1648f, 53f),
		new Vector2(2105f, 119f),
		new Vector2(2363f, 397f)
	};

	/// <summary>
	/// Slot 17 of cTwitterNpcPos, paired with {1,2}.
	/// </summary>
	public static readonly Vector2[] cTwitterNpcPos_So001 = new Vector2[]
	{
		new Vector2(822f, 1220f),
		new Vector2(488f, 978f),
		new Vector2(1027f, 696f),
		new Vector2(385f, 755f),
		new Vector2(1123f, 441f),
		new Vector2(1439f, 157f)
	};

	/// <summary>
	/// Slot 18 of cTwitterNpcPos, paired with {1,1}.
	/// </summary>
	public static readonly Vector2[] cTwitterNpcPos_So002 = new Vector2[]
	{
		new Vector2(289f, 175f),
		new Vector2(463f, 23f),
		new Vector2(738f, 20f),
		new Vector2(893f, 174f),
		new Vector2(1000f, 13f),
		new Vector2(1154f, 170f)
	};

	/// <summary>
	/// Slot 19 of cTwitterNpcPos, paired with {1,2}; slot 20 after it is null.
	/// </summary>
	public static readonly Vector2[] cTwitterNpcPos_We001 = new Vector2[]
	{
		new Vector2(3146f, 150f),
		new Vector2(2935f, 31f),
		new Vector2(2033f, 71f),
		new Vector2(1265f, 139f),
		new Vector2(858f, 173f),
		new Vector2(553f, 353f)
	};

	/// <summary>
	/// Slot 21 of cTwitterNpcPos, paired with {1,1}.
	/// </summary>
	public static readonly Vector2[] cTwitterNpcPos_We003 = new Vector2[]
	{
		new Vector2(1097f, 460f),
		new Vector2(725f, 820f),
		new Vector2(479f, 1017f),
		new Vector2(628f, 1305f),
		new Vector2(310f, 1219f),
		new Vector2(348f, 1426f)
	};

	/// <summary>
	/// Slot 22 of cTwitterNpcPos, the last non-null slot, paired with {1,3}.
	/// </summary>
	public static readonly Vector2[] cTwitterNpcPos_We004 = new Vector2[]
	{
		new Vector2(552f, 201f),
		new Vector2(965f, 560f),
		new Vector2(1082f, 91f),
		new Vector2(1415f, 483f),
		new Vector2(1708f, 258f),
		new Vector2(2072f, 142f)
	};

	/// <summary>
	/// Has 44 slots indexed by an area number shared with cHashTagNpcNum, which has the same
	/// length. Slots 10 and 20 and all slots from 23 to 43 are null, so a reader must test for null
	/// before indexing a point. The entries are references to the arrays above, so their points can
	/// still be changed in place.
	/// </summary>
	public static readonly Vector2[][] cTwitterNpcPos = new Vector2[][]
	{
		FieldHumanTbl.cTwitterNpcPos_Ce001,
		FieldHumanTbl.cTwitterNpcPos_Ce002,
		FieldHumanTbl.cTwitterNpcPos_Ce003,
		FieldHumanTbl.cTwitterNpcPos_Ce004,
		FieldHumanTbl.cTwitterNpcPos_No001,
		FieldHumanTbl.cTwitterNpcPos_No002,
		FieldHumanTbl.cTwitterNpcPos_No003,
		FieldHumanTbl.cTwitterNpcPos_No004,
		FieldHumanTbl.cTwitterNpcPos_No005,
		FieldHumanTbl.cTwitterNpcPos_No006,
		null,
		FieldHumanTbl.cTwitterNpcPos_No008,
		FieldHumanTbl.cTwitterNpcPos_No009,
		FieldHumanTbl.cTwitterNpcPos_No010,
		FieldHumanTbl.cTwitterNpcPos_Ea001,
		FieldHumanTbl.cTwitterNpcPos_Ea002,
		FieldHumanTbl.cTwitterNpcPos_Ea003,
		FieldHumanTbl.cTwitterNpcPos_So001,
		FieldHumanTbl.cTwitterNpcPos_So002,
		FieldHumanTbl.cTwitterNpcPos_We001,
		null,
		FieldHumanTbl.cTwitterNpcPos_We003,
		FieldHumanTbl.cTwitterNpcPos_We004,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null,
		null
	};

	/// <summary>
	/// Parallel to cTwitterNpcPos, with one pair per area. The pairs have values such as {1,3}, and
	/// the second value never exceeds 3 while every area that has data holds six positions. Areas
	/// with null positions use new int[2], which holds {0,0}.
	/// </summary>
	// Column of cHashTagNpcNum: the fewest and the most hashtag people of an area.
	public enum cHashTagNpcNumParam { MIN, MAX }

	/// <summary>
	/// Read as cHashTagNpcNum[area][(int)cHashTagNpcNumParam.MIN] or MAX, with the same area index
	/// as cTwitterNpcPos. The first value is 1 in every non-zero pair, and a pair such as {1,1} at
	/// slot 9 allows exactly one. Slots 23 to 43 are all zero pairs, matching the 21 trailing nulls
	/// of cTwitterNpcPos.
	/// </summary>
	public static readonly int[][] cHashTagNpcNum = new int[][]
	{
		new int[]
		{
			1,
			3
		},
		new int[]
		{
			1,
			3
		},
		new int[]
		{
			1,
			3
		},
		new int[]
		{
			1,
			2
		},
		new int[]
		{
			1,
			3
		},
		new int[]
		{
			1,
			2
		},
		new int[]
		{
			1,
			3
		},
		new int[]
		{
			1,
			2
		},
		new int[]
		{
			1,
			2
		},
		new int[]
		{
			1,
			1
		},
		new int[2],
		new int[]
		{
			1,
			2
		},
		new int[]
		{
			1,
			2
		},
		new int[]
		{
			1,
			3
		},
		new int[]
		{
			1,
			1
		},
		new int[]
		{
			1,
			1
		},
		new int[]
		{
			1,
			2
		},
		new int[]
		{
			1,
			2
		},
		new int[]
		{
			1,
			1
		},
		new int[]
		{
			1,
			2
		},
		new int[2],
		new int[]
		{
			1,
			1
		},
		new int[]
		{
			1,
			3
		},
		new int[2],
		new int[2],
		new int[2],
		new int[2],
		new int[2],
		new int[2],
		new int[2],
		new int[2],
		new int[2],
		new int[2],
		new int[2],
		new int[2],
		new int[2],
		new int[2],
		new int[2],
		new int[2],
		new int[2],
		new int[2],
		new int[2],
		new int[2],
		new int[2]
	};
}
